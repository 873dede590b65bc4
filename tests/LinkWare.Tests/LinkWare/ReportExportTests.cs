/*
 * Tests the report and export jobs on a document holding cable records A-01 and A-02: the Autotest
 * report as PDF and as text, the summary as text, the XML and CSV exports, and the ways CSV and
 * PDF output refuse a bad target. Report jobs follow one order: RepManager.Start, then a page loop
 * on HasMorePages and OutputPage, then Finish. PDF output is turned back into text by the
 * pdftotext tool and searched; text, CSV and XML output are read straight from the files written.
 * Each test gets its own temporary folder from the constructor, which Dispose deletes.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using LinkWare;
using LinkWareData;
using TesterArroyo;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// Report jobs on a .flw made through 008 from two LinkIQ records: the Autotest report as PDF,
    /// as text (the -PV= mode), the XML export, and the CSV export to a folder that does not exist.
    /// </summary>
    public class ReportExportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the random name gives every test a folder
        /// of its own and no test sees another's files.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lw011_" + Path.GetRandomFileName());

        public ReportExportTests() { Directory.CreateDirectory(m_dir); }
        /// <summary>
        /// Delete errors are swallowed, so a file still held open does not turn a passed test into
        /// a failure.
        /// </summary>
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        /// <summary>Runs an Autotest report for all records the way the PDF menu and the -PV= mode do.</summary>
        static void RunAutotest(DocForm doc, ReportWriterConfig config)
        {
            RepManager rm = new RepManager();
            // Nothing else runs unless Start succeeds, so a refused start fails here rather than
            // in the page loop.
            Assert.True(rm.Start(RepManager.ReportType.Autotest, config, doc, true, false, true));
            bool first = true;
            // The first pass always outputs a page, even when HasMorePages is already false after
            // Start.
            while (first || rm.HasMorePages())
            {
                // The orientation the report wants for the coming page is put into the config
                // before PreOutputPage receives it.
                config.Landscape = rm.IsNextPageLandscape();
                rm.PreOutputPage(config);
                rm.OutputPage();
                first = false;
            }
            rm.Finish();
            Assert.False(rm.Aborted);
        }

        [Fact]
        public void AutotestPdfHoldsEachRecordsCableIdAndResult()
        {
            string pdf = Path.Combine(m_dir, "auto.pdf");
            using (DocForm doc = TwoRecordDoc.New(m_dir))
            {
                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
                config.FilePath = pdf;
                RunAutotest(doc, config);
            }

            // With "-" as the output, pdftotext writes the text to standard output. The output is
            // read to its end before WaitForExit, so a full pipe cannot hold the tool up.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Contains("A-01", text);
            Assert.Contains("A-02", text);
            // Both sides are upper-cased, so the status is found whatever case the report prints
            // it in.
            Assert.Contains(EnumString.Text(ResultStatus.Pass).ToUpperInvariant(), text.ToUpperInvariant());
            Assert.Contains(EnumString.Text(ResultStatus.Fail).ToUpperInvariant(), text.ToUpperInvariant());
        }

        [Fact]
        public void MiniatureAutotestPdfOfLinkIqRecordsUsesTheirOwnPageNotTheMiniPage()
        {
            string pdf = Path.Combine(m_dir, "mini.pdf");
            // This is a global setting, so it is put back to Graphical once the report is written.
            MySettings.CopperReportType = (int)RepManager.CopperReportType.Miniature;
            using (DocForm doc = TwoRecordDoc.New(m_dir))
            {
                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
                config.FilePath = pdf;
                RunAutotest(doc, config);
            }
            MySettings.CopperReportType = (int)RepManager.CopperReportType.Graphical;

            // The footer of a record page stands at its bottom: on the 6.5 x 4.6 in miniature page that is 4.6 in (331 pt) down.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "-bbox \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string words = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // In -bbox output each word is an element with its box as attributes; this captures
            // the yMin of the word PAGE.
            Match page = Regex.Match(words, "yMin=\"([0-9.]+)\"[^>]*>PAGE<");
            Assert.True(page.Success);
            // On the miniature page the footer would stand near 331 pt (4.6 x 72), so a value
            // above 400 shows the record was laid out on its own larger page.
            Assert.True(double.Parse(page.Groups[1].Value, CultureInfo.InvariantCulture) > 400);
        }

        [Fact]
        public void PvTextOutputHoldsBothRecords()
        {
            // As the -PV= mode writes it.
            string txt = Path.Combine(m_dir, "auto.txt");
            using (DocForm doc = TwoRecordDoc.New(m_dir))
            {
                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Text);
                config.FilePath = txt;
                RepManager rm = new RepManager();
                Assert.True(rm.Start(RepManager.ReportType.Autotest, config, doc, true, false, false));
                // The text output has no forced first page, no orientation switch and no
                // PreOutputPage, unlike RunAutotest.
                while (rm.HasMorePages())
                    rm.OutputPage();
                rm.Finish();
            }

            string text = File.ReadAllText(txt);
            // Checks both presence and order: A-02 must come after A-01.
            Assert.True(text.IndexOf("A-01") >= 0 && text.IndexOf("A-02") > text.IndexOf("A-01"));
        }

        [Fact]
        public void SummaryTextListsEachRecordWithItsResult()
        {
            string txt = Path.Combine(m_dir, "sum.txt");
            using (DocForm doc = TwoRecordDoc.New(m_dir))
            {
                // A LinkIQ type that no test-limit branch names.
                TestRecordArroyo telco = new TestRecordArroyo();
                telco.SerializedResult = Encoding.UTF8.GetBytes(TwoRecordDoc.CableJson("A-03", "pass").Replace("\"Cable\"", "\"TelcoCripple\""));
                Assert.Equal(ImportStatus.OK, doc.LwFile.AddRecord(telco, null));
                // The record set is queried again so that the record just added is part of the
                // summary.
                doc.Rec.Query();
                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Text);
                config.FilePath = txt;
                RepManager rm = new RepManager();
                Assert.True(rm.Start(RepManager.ReportType.Summary, config, doc, true, false, false));
                while (rm.HasMorePages())
                    rm.OutputPage();
                rm.Finish();
            }

            string[] lines = File.ReadAllLines(txt);
            string pass = EnumString.Text(ResultStatus.Pass), fail = EnumString.Text(ResultStatus.Fail);
            Assert.Contains(lines, l => l.Contains("A-01") && l.Contains(pass) && !l.Contains(fail) && l.Contains("10:20"));   // the date column keeps its width
            Assert.Contains(lines, l => l.Contains("A-02") && l.Contains(fail));
            // IndexOf equals LastIndexOf when the status text appears at most once on the line
            // (both are -1 when it is absent).
            Assert.Contains(lines, l => l.Contains("A-03") && l.IndexOf(pass) == l.LastIndexOf(pass));   // no status left in the limit column
        }

        [Fact]
        public void XmlExportWritesIndexAndOneFilePerRecord()
        {
            string outDir = Path.Combine(m_dir, "xml");
            Directory.CreateDirectory(outDir);
            using (DocForm doc = TwoRecordDoc.New(m_dir))
            {
                TestRecordQueue q = new RepManager().GetTestRecordQueue(doc, true, false, 0);
                XmlRepGenAutotest xml = new XmlRepGenAutotest("1.0");
                Assert.True(xml.StartExport(q, outDir));
                int n = 0;
                while (xml.HasMoreRecords())
                {
                    xml.ExportNextRecord();
                    n++;
                }
                xml.FinishExport();
                // n counts one ExportNextRecord call for each record, so the two records give 2.
                Assert.Equal(2, n);
                Assert.True(File.Exists(xml.IndexFilePath));
                Assert.Contains("A-02", File.ReadAllText(xml.IndexFilePath));
            }
            // Three files: the index file plus one file for each of the two records.
            Assert.Equal(3, Directory.GetFiles(outDir, "*.xml").Length);
        }

        [Fact]
        public void IndentedCellWrapsEveryLineToTheSameWidth()
        {
            // One unit per character, as the text report measures; a 16 wide column, indent 2.
            ReportWriter.ConvertToReportUnits same = (v, u) => v;
            // Measuring width as the string's length and height as 1, with the unit conversions
            // left as identity, makes every width a count of characters.
            ReportTable tbl = new ReportTable((s, f) => new SizeF(s.Length, 1), same, same);
            tbl.NewColumn(16f, ReportUnits.ReportPageUnits);
            int r = tbl.NewRow();
            tbl.Row[r].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
            tbl.Cell[r, 0].OverrideDefaultFont(SystemFonts.DefaultFont);
            tbl.Cell[r, 0].SetIndent(2f, ReportUnits.ReportPageUnits);
            tbl.Cell[r, 0].SetText("aaaa bbbb cccc dddd eeee ffff gggg hhhh iiii");
            Assert.Equal(3, tbl.Cell[r, 0].LineCount);
            // With 2 taken by the indent, 14 of the 16 are left; "gggg hhhh iiii" is three
            // four-letter words and two spaces, 14 characters, so the nine words fill three lines
            // of three.
            Assert.Equal("gggg hhhh iiii", tbl.Cell[r, 0].LineText(2));
        }

        /// <summary>A switch test's CSV row, as File > Export > CSV writes it: a ping block with no target keeps the later blocks under their headers.</summary>
        [Fact]
        public void CsvSwitchRowWithoutADevicePingTargetStaysUnderItsHeader()
        {
            MySettings.Read();
            string path = Path.Combine(m_dir, "switch.csv");
            TestRecordArroyo rec = new TestRecordArroyo();
            // The JSON is written with single quotes, which are turned into double quotes before
            // encoding. PingTest is on with only a gateway address and no device ping target.
            rec.SerializedResult = Encoding.UTF8.GetBytes(("{'metadata':{'type':'SwitchAndPoe','uuid':'u-S-01','testId':'S-01','status':'pass','timestamp':'2024-05-01T11:00:00'}," +
                "'sysinfo':{'model':'LinkIQ'},'result':{'_variantValue':{'overallStatus':{'status':'pass'},'PingTest':'True','gatewayIpv4':'192.0.2.1'}}}").Replace('\'', '"'));
            CsvWriter csv = new CsvWriter();
            Assert.True(csv.Start(path));
            csv.HeaderLine(0, 0);
            Assert.True(csv.OutputCsvLine(rec));
            csv.Finish(false);

            string[] lines = File.ReadAllLines(path);
            // Matches a comma only when an even number of quote marks follows it to the end of the
            // line, that is, a comma outside any quoted field: "a,b",c splits into "a,b" and c.
            string outsideQuotes = ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)";
            string[] header = Regex.Split(lines[0], outsideQuotes), row = Regex.Split(lines[1], outsideQuotes);
            // The column is found by its header name, so the check holds wherever that column
            // stands in the row.
            Assert.Equal("\"192.0.2.1\"", row[Array.IndexOf(header, "\"Ping-Gateway-IPv4-Server\"")]);
        }

        [Fact]
        public void CsvToAFolderThatDoesNotExistOrAStatisticsFileThatIsGoneIsRefused()
        {
            CsvWriter csv = new CsvWriter();
            // The folder does not exist, so Start returns false.
            Assert.False(csv.Start(Path.Combine(m_dir, "missing", "out.csv")));
            // After the refused Start, writing a row also returns false.
            Assert.False(csv.OutputCsvLine(TwoRecordDoc.CableRec("A-01", "pass")));

            // A statistics file that is gone when it is read back for its rewrite.
            string stats = Path.Combine(m_dir, "stats.csv");
            Assert.True(csv.Start(stats));
            // The file is removed between Start and Finish, so it is gone when Finish(true) reads
            // it back.
            File.Delete(stats);
            Assert.False(csv.Finish(true));
        }

        [Fact]
        public void PdfToAPathThatCannotBePreparedIsRefused()
        {
            PdfWriter pdf = new PdfWriter(ReportWriter.OutputType.Pdf);
            ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
            // An empty file path is a target Start cannot prepare, so it returns false.
            config.FilePath = "";
            Assert.False(pdf.Start(config));
        }
    }
}
