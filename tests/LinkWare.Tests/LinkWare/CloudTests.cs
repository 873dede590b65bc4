/*
 * Serves a temporary folder of organisations, projects and LinkIQ result files through a
 * LiveService on a loopback port, and points the program's alternate API URL setting at it. The
 * test then runs File > Import > LinkWare Live and answers each form as it appears: it fills in
 * the login, keeps the first organisation, accepts the terms, picks the first project and chooses
 * Import All. Finally it checks the signed-in menu labels and the imported cable IDs. The finally
 * block stops the service and clears the URL setting again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LinkWare;
using LinkWareLive;
using Xunit;
using static LinkWare.Tests.DocumentTests;
using static LinkWare.Tests.SettingsTesterTests;

namespace LinkWare.Tests
{
    /// <summary>
    /// LinkWare Live through its stand-in (stubs/LinkWareLive) on a free loopback port, the program pointed at it by the
    /// API host setting: File > Import > LinkWare Live signs in (organisation and terms accepted as a user does) and
    /// brings a project's LinkIQ results into the active document.
    /// </summary>
    public class CloudTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own random folder, and Dispose deletes it.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lwlive_" + Path.GetRandomFileName());

        public CloudTests()
        {
            Directory.CreateDirectory(Path.Combine(m_dir, "tos"));
            File.WriteAllText(Path.Combine(m_dir, "tos", "1.txt"), "terms, version 1");
            // Org A's Project 1 holds L-01 and L-02, and Org B holds M-01. Because the first
            // organisation is kept, only the L records should arrive, so M-01 shows whether the
            // wrong organisation was read.
            foreach (string id in new[] { "L-01", "L-02" })
                Write(Path.Combine("Org A", "Project 1"), id);
            Write(Path.Combine("Org B", "Project 2"), "M-01");
        }

        /// <summary>
        /// Lays each record out as organizations/&lt;org&gt;/&lt;project&gt;/&lt;id&gt;.json,
        /// holding a passing cable result.
        /// </summary>
        void Write(string project, string id)
        {
            string dir = Path.Combine(m_dir, "organizations", project);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, id + ".json"), TwoRecordDoc.CableJson(id, "pass"));
        }

        /// <summary>
        /// Deletion errors are swallowed so that cleanup never fails the test.
        /// </summary>
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        [Fact]
        public void SignInAndImportAProjectFromLinkWareLive()
        {
            // Port 0 makes the system choose a free port. The listener is stopped again so the
            // service can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            LiveService live = new LiveService("http://127.0.0.1:" + port + "/", m_dir, "ann@example.com", "secret", "Ann");
            live.Start();
            // The settings are read first, so Write saves them back with only the URL changed.
            MySettings.Read();
            MyAccountCredentials.ClearCache();
            MySettings.SetS(MySettings.Name.LopezApiAltUrl, "http://127.0.0.1:" + port);
            Assert.True(MySettings.Write());
            try
            {
                InProgram(m_dir, main =>
                {
                    // signIn fills in the login once, and pick stays true until the project
                    // dialog's OK button is enabled.
                    bool signIn = true, pick = true;
                    var importAll = ClickOnce(typeof(ImportDialog), "btnImportAll", f => { });
                    Menu(main, "tbImportCloud_Click", f =>
                    {
                        if (f is UserLogin && signIn)
                        {
                            signIn = false;
                            Field<TextBox>(f, "tbUser").Text = "ann@example.com";
                            Field<TextBox>(f, "tbPassword").Text = "secret";
                            // Posted rather than clicked directly, so the click runs after this
                            // handler returns None and the login form stays open for it.
                            f.BeginInvoke(new Action(Field<Button>(f, "bLogin").PerformClick));
                        }
                        else if (f is ListSelectDialog)
                            return DialogResult.OK;     // the first organisation
                        else if (f is TosDialog)
                        {
                            Field<CheckBox>(f, "cbAccept").Checked = true;
                            return DialogResult.OK;
                        }
                        else if (f is CloudProjectSelectDialog && pick)
                        {
                            // A row picked while the dialog still loads its list is dropped, and OK
                            // stays disabled: picked again at the next look until OK takes it.
                            DataGridView grid = Field<DataGridView>(f, "dataGridViewX1");
                            if (grid.Rows.Count > 0)
                                grid.Rows[0].Selected = true;
                            pick = !Field<Button>(f, "buttonOK").Enabled;
                            if (!pick)
                                f.BeginInvoke(new Action(Field<Button>(f, "buttonOK").PerformClick));
                        }
                        else if (f is ImportDialog)
                            return importAll(f);
                        // None leaves the form running, as with the progress and contacting forms.
                        return DialogResult.None;   // the "contacting" note and the import's progress run on
                    });

                    Assert.Equal("Org A", OnUi(main, () => Field<DevComponents.DotNetBar.ButtonItem>(main, "menuOrg").Text));
                    // These are the organisation that was kept and the display name given to
                    // LiveService.
                    Assert.Equal("Ann", OnUi(main, () => Field<DevComponents.DotNetBar.LabelItem>(main, "menuLabelSignedIn").Text));
                    DocForm doc = Active(main);
                    ShowAll(main, doc);
                    // The order is ignored; only the two records of Org A's Project 1 are
                    // expected.
                    Assert.Equal(new[] { "L-01", "L-02" }, Ids(main, doc).OrderBy(s => s));
                });
            }
            finally
            {
                live.Stop();
                // The settings are read again so that only the URL is reset to empty before they
                // are written.
                MySettings.Read();
                MyAccountCredentials.ClearCache();
                MySettings.SetS(MySettings.Name.LopezApiAltUrl, "");
                MySettings.Write();
            }
        }
    }
}
