using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LinkWare;
using LinkWareData;
using TesterArroyo;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// Report jobs besides those of ReportExportTests, on two LinkIQ records added through 008: the expanded
    /// summary, the 606 horizontal-link and notes reports as PDF; the -PV= (with -SET=) and CSV2= command-line
    /// modes of LinkWare.exe, and -PV= while the program is open; Preview and Print from the menus onto a CUPS PDF printer.
    /// </summary>
    public class ReportJobTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lw011r_" + Path.GetRandomFileName());

        public ReportJobTests() { Directory.CreateDirectory(m_dir); }
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        /// <summary>Writes a report of all records as PDF the way File>PDF does, and gives back its text.</summary>
        string PdfText(DocForm doc, RepManager.ReportType type)
        {
            string pdf = Path.Combine(m_dir, type + ".pdf");
            ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
            config.FilePath = pdf;
            RepManager rm = new RepManager();
            Assert.True(rm.Start(type, config, doc, true, false, true));
            bool first = true;
            while (first || rm.HasMorePages())
            {
                config.Landscape = rm.IsNextPageLandscape();
                rm.PreOutputPage(config);
                rm.OutputPage();
                first = false;
            }
            rm.Finish();
            Assert.False(rm.Aborted);
            return PdfToText(pdf);
        }

        static string PdfToText(string pdf)
        {
            return Tool("pdftotext", "-layout \"" + pdf + "\" -");
        }

        /// <summary>What a command-line tool writes to its standard output.</summary>
        static string Tool(string exe, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>A .flw file on disk holding A-01 (pass) and A-02 (fail), saved the way DocForm.SaveIt saves it.</summary>
        string SaveTwoRecordFlw()
        {
            string flwPath = Path.Combine(m_dir, "two.flw");
            LinkWareFile flw = new LinkWareFile();
            Assert.True(flw.NewDoc(Path.Combine(m_dir, "new.tmp"), "two.flw"));
            flw.AddRecord(TwoRecordDoc.CableRec("A-01", "pass"), null);
            flw.AddRecord(TwoRecordDoc.CableRec("A-02", "fail"), null);
            flw.FilePath = flwPath;
            flw.Save(new TaskManager(), true);
            flw.SetVersions("1.0", "1");
            Assert.True(flw.FileCopy(flw.TmpPath, flwPath, null));
            flw.Close();
            // The 4 bytes at offset 24 repeated at the end mark a file last written by LinkWare.
            using (FileStream fs = new FileStream(flwPath, FileMode.Open, FileAccess.ReadWrite))
            {
                byte[] mark = new byte[4];
                fs.Seek(24, SeekOrigin.Begin);
                fs.Read(mark, 0, 4);
                fs.Seek(0, SeekOrigin.End);
                fs.Write(mark, 0, 4);
            }
            return flwPath;
        }

        static Form WaitForm(string typeName, int seconds)
        {
            for (int i = 0; i < seconds * 4; i++)
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typeName && x.Visible);
                if (f != null)
                    return f;
                Thread.Sleep(250);
            }
            return null;
        }

        /// <summary>Clicks a menu or tool bar item of a form, as the user does.</summary>
        static void ClickItem(Form form, string field)
        {
            object item = form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
            ToolStripItem tsi = (ToolStripItem)typeof(DevComponents.DotNetBar.BaseItem).GetField("Item", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            form.BeginInvoke(new Action(() => tsi.PerformClick()));
        }

        /// <summary>Runs f on the window's thread; false when that thread does not answer within a minute.</summary>
        static bool OnUi(Control c, Func<bool> f)
        {
            IAsyncResult r = c.BeginInvoke(f);
            return r.AsyncWaitHandle.WaitOne(60000) && (bool)c.EndInvoke(r);
        }

        static IEnumerable<Control> AllControls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
        }

        /// <summary>
        /// File>Preview>Summary on a file opened by File>Open shows the preview; its Print button opens the
        /// print dialog, and OK there with All chosen prints both records on the system's default printer
        /// (the CUPS PDF printer, which writes the job to ~/PDF), each page whole. File>Print>Reports with All
        /// prints the summary and a report a record, every page at the scale of the first, with a report's frame
        /// drawn at the scale of its text; with no printer named it prints nothing and the program runs on.
        /// </summary>
        [Fact]
        public void PreviewThenPrintFromTheMenus()
        {
            string flwPath = SaveTwoRecordFlw();
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            DocumentTests.InProgram(m_dir, main =>
            {
                SettingsTesterTests.Menu(main, "tbOpen_Click", DocumentTests.FileDialog(flwPath));
                Assert.True(OnUi(main, () => main.ActiveMdiChild is DocForm d && d.Rec.RowCount == 2));

                // The print dialog answered with All; the job's PDF, moved into the test's folder.
                Func<Action, string> printAll = open =>
                {
                    DateTime start = DateTime.Now;
                    open();
                    Form dlg = null;
                    for (int i = 0; i < 120 && dlg == null; i++)
                    {
                        Thread.Sleep(250);
                        dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                    }
                    Assert.NotNull(dlg);
                    dlg.Invoke(new Action(() =>
                    {
                        AllControls(dlg).OfType<RadioButton>().First(r => r.Text.Replace("&", "") == "All").Checked = true;
                        dlg.AcceptButton.PerformClick();
                    }));
                    string pdf = null;
                    for (int i = 0; i < 120 && pdf == null; i++)
                    {
                        Thread.Sleep(500);
                        if (Directory.Exists(pdfDir))
                            pdf = new DirectoryInfo(pdfDir).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).Select(f => f.FullName).FirstOrDefault();
                    }
                    Assert.NotNull(pdf);
                    Thread.Sleep(1000);
                    string kept = Path.Combine(m_dir, Path.GetFileName(pdf));
                    File.Move(pdf, kept);
                    return kept;
                };

                ClickItem(main, "menuPrevSummary");
                Form prev = WaitForm("CoolPrintPreviewDialog", 60);
                Assert.NotNull(prev);
                string text = Tool("pdftotext", "\"" + printAll(() => ClickItem(prev, "bPrint")) + "\" -");
                Assert.Contains("A-01", text);
                Assert.Contains("A-02", text);
                // The page as previewed: its right-hand column and its footer are on the paper.
                Assert.Contains(TextLib.Txt.DATE_TIME_LABEL, text);
                Assert.Contains(TextLib.Txt.PAGE + " 1", text);

                // Two pages of the summary, then a test report a record: each page's lowest word (its footer) stands as
                // low as on the page before of the same report, so no page is drawn smaller.
                string reports = printAll(() => ClickItem(main, "menuPrintReports"));
                string[] pages = Tool("pdftotext", "-bbox \"" + reports + "\" -").Split(new[] { "<page " }, StringSplitOptions.None).Skip(1).ToArray();
                Func<string, string, double> max = (page, edge) => Regex.Matches(page, edge + "=\"([0-9.]+)\"").Cast<Match>().Max(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
                double[] bottoms = pages.Select(page => max(page, "yMax")).ToArray();
                Assert.Equal(4, bottoms.Length);
                Assert.InRange(bottoms[1], bottoms[0] - 1, bottoms[0] + 1);
                Assert.InRange(bottoms[3], bottoms[2] - 1, bottoms[2] + 1);

                // The first record's report page drawn at 72 dpi (one pixel a point): its blue frame reaches past its text.
                Tool("pdftoppm", "-r 72 -f 3 -l 3 -singlefile -png \"" + reports + "\" \"" + Path.Combine(m_dir, "page3") + "\"");
                using (System.Drawing.Bitmap page3 = new System.Drawing.Bitmap(Path.Combine(m_dir, "page3.png")))
                {
                    int frameRight = Enumerable.Range(0, page3.Width).Reverse()
                        .First(x => Enumerable.Range(0, page3.Height).Select(y => page3.GetPixel(x, y)).Any(c => c.B > c.R + 30));
                    Assert.InRange(frameRight, max(pages[2], "xMax"), page3.Width);
                }

                // Print>Reports with no printer named, as when the program starts with none installed, ends with the program
                // running, its cursor back and the current record kept.
                DocForm doc = (DocForm)main.ActiveMdiChild;
                string second = (string)main.Invoke(new Func<string>(() => { doc.Rec.Move(1); doc.LwFile.UpdateCurrentRecord(1); return doc.Rec.cableId; }));
                SettingsTesterTests.Field<System.Drawing.Printing.PrintDocument>(main, "printDoc").DefaultPageSettings.PrinterSettings.PrinterName = "";
                ClickItem(main, "menuPrintReports");
                Form dialog = WaitForm("DialogForm", 30);
                dialog.Invoke(new Action(() =>
                {
                    AllControls(dialog).OfType<ComboBox>().First().SelectedIndex = -1;
                    SettingsTesterTests.Field<PrintDialog>(main, "printDlg").PrinterSettings.PrinterName = "";
                    dialog.AcceptButton.PerformClick();
                }));
                Assert.True(Enumerable.Range(0, 40).Any(i => { Thread.Sleep(250); return OnUi(main, () => main.Cursor == Cursors.Default && !dialog.Visible); }));
                Assert.True(OnUi(main, () => doc.Rec.RowPos == 2 && doc.Rec.cableId == second));
            });
        }

        [Fact]
        public void ExpandedSummaryPdfListsEachRecord()
        {
            bool old = MySettings.ExpandedSummary;
            MySettings.ExpandedSummary = true;
            try
            {
                using (DocForm doc = TwoRecordDoc.New(m_dir))
                {
                    string text = PdfText(doc, RepManager.ReportType.Summary);
                    Assert.True(text.IndexOf("A-01") >= 0 && text.IndexOf("A-02") > text.IndexOf("A-01"));
                }
            }
            finally { MySettings.ExpandedSummary = old; }
        }

        [Fact]
        public void AdminHorizontalAndNotesPdf()
        {
            using (DocForm doc = TwoRecordDoc.New(m_dir))
            {
                // As the notes dialog of the document stores them.
                doc.Admin.SetDbNotes("Riser B closet notes");
                string horz = PdfText(doc, RepManager.ReportType.HorzontialLinks);
                Assert.Contains(horz.Split('\n'), l => l.Contains("A-01") && !l.Contains("A-02"));
                Assert.Contains(horz.Split('\n'), l => l.Contains(EnumString.Text(ResultStatus.Fail).ToUpperInvariant()));
                Assert.Contains("Riser B closet notes", PdfText(doc, RepManager.ReportType.dbNotes));
            }
        }

        /// <summary>
        /// Utilities > Merge of two fiber records of one fiber, then the merge report as PDF the way the merge dialog's
        /// PDF button writes it: each merged test listed under the record it came from.
        /// </summary>
        [Fact]
        public void FiberMergeReportListsTheMergedTests()
        {
            LinkWareFile flw = new LinkWareFile();
            Assert.True(flw.NewDoc(Path.Combine(m_dir, "merge.tmp"), "merge.flw"));
            flw.AddRecord(LinkWareDataTests.FiberRec("F-1", new DateTime(2024, 1, 1), TestID.LossEnd1), null);
            flw.AddRecord(LinkWareDataTests.FiberRec("F-1", new DateTime(2024, 1, 2), TestID.OtdrEnd1), null);
            flw.Recs.Filter = "[Deleted] = 'NO'";
            FiberMerger merger = new FiberMerger(flw.DbMgr);
            merger.FindRecordsToProcess();
            merger.SelectAll();
            merger.ProcessSelectedRecords(null);

            string pdf = Path.Combine(m_dir, "merge.pdf");
            PdfWriter writer = new PdfWriter(ReportWriter.OutputType.Pdf);
            ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
            config.FilePath = pdf;
            Assert.True(writer.Start(config));
            ReportFiberMerge report = new ReportFiberMerge();
            report.InitReport(writer, merger);
            report.ReportTime = DateTime.Now;
            while (report.HasMorePages())
                report.GeneratePage();
            writer.Finish();
            merger.Dispose();
            flw.Close();

            string[] lines = PdfToText(pdf).Split('\n');
            Assert.Contains(lines, l => l.Contains(EnumString.Text(TestIDFiber.LossEnd1) + " ") && l.Contains(LWDate.DateTimeString(new DateTime(2024, 1, 1)).Split(' ')[0]));
            Assert.Contains(lines, l => l.Contains(EnumString.Text(TestIDFiber.OtdrEnd1) + " ") && l.Contains(LWDate.DateTimeString(new DateTime(2024, 1, 2)).Split(' ')[0]));
        }

        static void RunExe(params string[] args)
        {
            TwoRecordDoc.NoServers(1);
            string exe = new Uri(typeof(MySettings).Assembly.CodeBase).LocalPath;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                bool done = p.WaitForExit(120000);
                if (!done)
                    p.Kill();
                Assert.True(done);
            }
        }

        /// <summary>-PV= writes the text Autotest report; the -SET= file sorts it by cable ID, descending, and sets the header text.</summary>
        [Fact]
        public void PvModeWithSettingsFileSortsAndSetsHeader()
        {
            string flw = SaveTwoRecordFlw();
            string set = Path.Combine(m_dir, "pv.set"), txt = Path.Combine(m_dir, "pv.txt");
            File.WriteAllText(set, "SORT=1\r\nSORT_DIR=1\r\nHEADER_TEXT=\"ACME Wiring\"\r\nUSE_HDR_TEXT=1\r\n");
            RunExe(flw, "-PV=" + txt, "-SET=" + set);
            string text = File.ReadAllText(txt);
            Assert.Contains("ACME Wiring", text);
            Assert.True(text.IndexOf("A-02") >= 0 && text.IndexOf("A-01") > text.IndexOf("A-02"));
        }

        /// <summary>
        /// A -PV= start while the program is open hands its file to the running copy, which opens it in a tab;
        /// the second copy ends without writing a report.
        /// </summary>
        [Fact]
        public void PvStartWhileOpenHandsItsFileToTheRunningCopy()
        {
            string flw = SaveTwoRecordFlw(), txt = Path.Combine(m_dir, "pv.txt");
            string json = Path.Combine(m_dir, "C-01.json");
            File.WriteAllText(json, TwoRecordDoc.CableJson("C-01", "pass"));
            DocumentTests.InProgram(m_dir, main =>
            {
                // A result file opened first leaves no queue behind that would hold the handed-over file back.
                SettingsTesterTests.Menu(main, "tbOpen_Click", DocumentTests.FileDialog(json));
                RunExe(flw, "-PV=" + txt);
                Assert.True(OnUi(main, () => main.ActiveMdiChild is DocForm d && d.Text == "two.flw" && d.Rec.RowCount == 2));
                Assert.False(File.Exists(txt));
            });
        }

        /// <summary>CSV2= adds the per-pair detail columns to what CSV= writes: one row per record, under the header.</summary>
        [Fact]
        public void Csv2ModeAddsDetailColumns()
        {
            string flw = SaveTwoRecordFlw();
            string csv1 = Path.Combine(m_dir, "one.csv"), csv2 = Path.Combine(m_dir, "two.csv");
            RunExe(flw, "CSV=" + csv1);
            RunExe(flw, "CSV2=" + csv2);
            string[] lines1 = File.ReadAllLines(csv1), lines2 = File.ReadAllLines(csv2);
            Assert.Equal(3, lines1.Length);
            Assert.Equal(3, lines2.Length);
            Assert.Contains("\"Insertion Loss 1,2 Margin\"", lines2[0]);
            Assert.DoesNotContain("\"Insertion Loss 1,2 Margin\"", lines1[0]);
            Assert.Contains(lines2, l => l.StartsWith("A-01,") || l.StartsWith("\"A-01\""));
        }
    }
}
