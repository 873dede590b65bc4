using System;
using System.Diagnostics;
using System.IO;
using System.Text;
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
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lw011_" + Path.GetRandomFileName());

        public ReportExportTests() { Directory.CreateDirectory(m_dir); }
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        static TestRecordArroyo CableRec(string id, string status)
        {
            string json = ("{'metadata':{'type':'Cable','uuid':'u-" + id + "','testId':'" + id + "','status':'" + status +
                "','timestamp':'2024-05-01T10:20:30','project':'P1','operatorName':'ann'},'sysinfo':{'model':'LinkIQ','serialNumber':'SN1','swVersion':'1.0'}," +
                "'result':{'_variantValue':{'overallStatus':{'status':'" + status + "'},'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'}},'wiremap':{'status':'" + status + "'}," +
                "'settings':{'Shield Required':'False','AllowCrossover':'False','WireColor':'T568B','testLimit':'Cat6','NVP':'69'}}}}")
                .Replace('\'', '"');
            TestRecordArroyo rec = new TestRecordArroyo();
            rec.SerializedResult = Encoding.UTF8.GetBytes(json);
            return rec;
        }

        /// <summary>A new document holding records A-01 (pass) and A-02 (fail), added through 008 as an import adds them.</summary>
        DocForm NewTwoRecordDoc()
        {
            DocForm doc = new DocForm();
            Assert.True(doc.NewDoc(Path.Combine(m_dir, Path.GetRandomFileName() + ".tmp"), "two.flw"));
            Assert.Equal(ImportStatus.OK, doc.LwFile.AddRecord(CableRec("A-01", "pass"), null));
            Assert.Equal(ImportStatus.OK, doc.LwFile.AddRecord(CableRec("A-02", "fail"), null));
            doc.Rec.Query();
            doc.Rec.Move(1);
            return doc;
        }

        /// <summary>Runs an Autotest report for all records the way the PDF menu and the -PV= mode do.</summary>
        static void RunAutotest(DocForm doc, ReportWriterConfig config)
        {
            RepManager rm = new RepManager();
            Assert.True(rm.Start(RepManager.ReportType.Autotest, config, doc, true, false, true));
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
        }

        [Fact]
        public void AutotestPdfHoldsEachRecordsCableIdAndResult()
        {
            string pdf = Path.Combine(m_dir, "auto.pdf");
            using (DocForm doc = NewTwoRecordDoc())
            {
                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Pdf);
                config.FilePath = pdf;
                RunAutotest(doc, config);
            }

            Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Contains("A-01", text);
            Assert.Contains("A-02", text);
            Assert.Contains(EnumString.Text(ResultStatus.Pass).ToUpperInvariant(), text.ToUpperInvariant());
            Assert.Contains(EnumString.Text(ResultStatus.Fail).ToUpperInvariant(), text.ToUpperInvariant());
        }

        [Fact]
        public void PvTextOutputHoldsBothRecords()
        {
            // As the -PV= mode writes it.
            string txt = Path.Combine(m_dir, "auto.txt");
            using (DocForm doc = NewTwoRecordDoc())
            {
                ReportWriterConfig config = new ReportWriterConfig(ReportWriter.OutputType.Text);
                config.FilePath = txt;
                RepManager rm = new RepManager();
                Assert.True(rm.Start(RepManager.ReportType.Autotest, config, doc, true, false, false));
                while (rm.HasMorePages())
                    rm.OutputPage();
                rm.Finish();
            }

            string text = File.ReadAllText(txt);
            Assert.True(text.IndexOf("A-01") >= 0 && text.IndexOf("A-02") > text.IndexOf("A-01"));
        }

        [Fact]
        public void SummaryTextListsEachRecordWithItsResult()
        {
            string txt = Path.Combine(m_dir, "sum.txt");
            using (DocForm doc = NewTwoRecordDoc())
            {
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
            Assert.Contains(lines, l => l.Contains("A-01") && l.Contains(pass) && !l.Contains(fail));
            Assert.Contains(lines, l => l.Contains("A-02") && l.Contains(fail));
        }

        [Fact]
        public void XmlExportWritesIndexAndOneFilePerRecord()
        {
            string outDir = Path.Combine(m_dir, "xml");
            Directory.CreateDirectory(outDir);
            using (DocForm doc = NewTwoRecordDoc())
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
                Assert.Equal(2, n);
                Assert.True(File.Exists(xml.IndexFilePath));
                Assert.Contains("A-02", File.ReadAllText(xml.IndexFilePath));
            }
            Assert.Equal(3, Directory.GetFiles(outDir, "*.xml").Length);
        }

        [Fact]
        public void CsvToAFolderThatDoesNotExistIsRefused()
        {
            CsvWriter csv = new CsvWriter();
            Assert.False(csv.Start(Path.Combine(m_dir, "missing", "out.csv")));
            Assert.False(csv.OutputCsvLine(CableRec("A-01", "pass")));
        }
    }
}
