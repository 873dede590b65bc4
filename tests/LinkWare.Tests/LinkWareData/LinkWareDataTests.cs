/*
 * Exercises the .flw data layer on real files under a temp folder of its own for each test
 * instance: the constructor makes the folder and Dispose deletes it. Cable records come from Json
 * and CableRec as result JSON, while fiber records come from FiberRec as metadata alone, with no
 * results behind them. NewFlw and SaveAndReopen fix the order create, add, save, copy, close and
 * reopen, which the storage tests depend on. Import tests send MemoryCard or CloudResultImporter
 * sources through ImportManager into one file. The merge and average tests call find, select all,
 * process and dispose in that order, and only then read the results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LinkWareData;
using TesterArroyo;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using Xunit;

namespace LinkWare.Tests
{
    /// <summary>
    /// The .flw database of 008 on real SQLite files in a temp folder: records made by TestRecordArroyo
    /// from LinkIQ result JSON are stored, saved, reopened, imported from a folder, merged and averaged.
    /// </summary>
    public class LinkWareDataTests : IDisposable
    {
        /// <summary>
        /// A random folder name keeps each instance's files apart from other instances and from
        /// earlier runs.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lw008_" + Path.GetRandomFileName());

        public LinkWareDataTests() { Directory.CreateDirectory(m_dir); }
        /// <summary>
        /// Delete errors are swallowed so that a file still held open cannot fail a test that has
        /// already passed.
        /// </summary>
        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        /// <summary>
        /// Compared byte for byte after a reopen, so the same id and time must always give the same
        /// text; the status is fixed at pass and only the time varies.
        /// </summary>
        static string Json(string id, string time) =>
            ("{'metadata':{'type':'Cable','uuid':'u-" + id + "','testId':'" + id + "','status':'pass','timestamp':'" + time +
             "','project':'P1','operatorName':'ann'},'sysinfo':{'model':'LinkIQ','serialNumber':'SN1','swVersion':'1.0'}," +
             "'result':{'_variantValue':{'overallStatus':{'status':'pass'},'lengths':{'overall':{'rawData':30.5,'number':30.5,'unit':'Meters'}}}}}")
            .Replace('\'', '"');

        /// <summary>
        /// The default time serves tests where the time does not matter; FlwKeepsRecords gives A-02
        /// a later one so the two rows differ.
        /// </summary>
        static TestRecordArroyo CableRec(string id, string time = "2024-05-01T10:20:30")
        {
            TestRecordArroyo rec = new TestRecordArroyo();
            rec.SerializedResult = Encoding.UTF8.GetBytes(Json(id, time));
            return rec;
        }

        /// <summary>A fiber record holding the given fiber tests (the multi-reference record class of 009).</summary>
        internal static TestRecordMultiRefFiber FiberRec(string id, DateTime date, params TestID[] tests)
        {
            // Only metadata is set and no serialized result, so these records hold no traces; each
            // test brief takes the record's date as its test time.
            RecordMetaData md = new RecordMetaData();
            md.CableID = id;
            md.Media = MediaType.Fiber;
            md.Platform = ResultPlatform.MultiRefFiber;
            md.TestDate = date;
            md.Status = ResultStatus.Pass;
            md.Brief = new ResultBrief();
            foreach (TestID t in tests)
            {
                // Each TestID in tests becomes one brief in the record, so FiberRec with two IDs
                // gives a record holding both tests.
                TestBrief tb = new TestBrief(t, 0);
                tb.MetaData = new TestMetaData();
                tb.MetaData.TestTime = date;
                md.Brief.AddTestBrief(tb);
            }
            TestRecordMultiRefFiber rec = new TestRecordMultiRefFiber();
            rec.SetMetaData(md);
            return rec;
        }

        /// <summary>
        /// Each file gets its own random working database path; the Assert fails the test if NewDoc
        /// returns false.
        /// </summary>
        LinkWareFile NewFlw()
        {
            LinkWareFile flw = new LinkWareFile();
            Assert.True(flw.NewDoc(Path.Combine(m_dir, Path.GetRandomFileName() + ".tmp"), "test.flw"));
            return flw;
        }

        /// <summary>Saves as the program does (data files, then a copy of the temp database), closes and reopens.</summary>
        LinkWareFile SaveAndReopen(LinkWareFile flw, string flwPath)
        {
            flw.FilePath = flwPath;
            // The record data is saved first and the versions are stamped; only then is the
            // working database copied to flwPath, which is the file the reopen reads.
            flw.Save(new TaskManager(), true);
            flw.SetVersions("1.0", "1");
            Assert.True(flw.FileCopy(flw.TmpPath, flwPath, null));
            flw.Close();
            LinkWareFile again = new LinkWareFile();
            // The reopen uses a new working path so it does not share the closed file's temp
            // database, and it must report good.
            Assert.Equal(LinkWareFile.FileStatus.good, again.OpenDoc(Path.Combine(m_dir, Path.GetRandomFileName() + ".tmp"), flwPath, null));
            return again;
        }

        [Fact]
        public void FlwKeepsRecordsAcrossSaveAndReopen()
        {
            LinkWareFile flw = NewFlw();
            Assert.Equal(ImportStatus.OK, flw.AddRecord(CableRec("A-01"), null));
            Assert.Equal(ImportStatus.OK, flw.AddRecord(CableRec("A-02", "2024-05-01T11:00:00"), null));

            LinkWareFile again = SaveAndReopen(flw, Path.Combine(m_dir, "a.flw"));
            Assert.Equal(2, again.Recs.RowCount);
            // Row order after the reopen is not assumed: each row's time is looked up by its id,
            // and the ids are sorted before they are compared.
            Dictionary<string, string> times = new Dictionary<string, string> { { "A-01", "2024-05-01T10:20:30" }, { "A-02", "2024-05-01T11:00:00" } };
            List<string> ids = new List<string>();
            for (int row = 0; row < 2; row++)
            {
                // UpdateCurrentRecord loads the row as a record, which must come back as the same
                // class that was stored, with its JSON bytes unchanged.
                TestRecord rec = again.UpdateCurrentRecord(row);
                Assert.IsType<TestRecordArroyo>(rec);
                string id = rec.GetMetaData().RawCableID;
                ids.Add(id);
                Assert.Equal(Json(id, times[id]), Encoding.UTF8.GetString(rec.GetSerializedResult()));
            }
            ids.Sort();
            Assert.Equal(new[] { "A-01", "A-02" }, ids);
            again.Close();
        }

        [Fact]
        public void DamagedOrMissingFileIsReportedNotOpened()
        {
            string bad = Path.Combine(m_dir, "bad.flw");
            // A file of 200 zero bytes is not a database, so OpenDoc reports corrupt; a path with
            // no file behind it reports missing.
            File.WriteAllBytes(bad, new byte[200]);
            Assert.Equal(LinkWareFile.FileStatus.corrupt, new LinkWareFile().OpenDoc(Path.Combine(m_dir, "t1.tmp"), bad, null));
            Assert.Equal(LinkWareFile.FileStatus.missing, new LinkWareFile().OpenDoc(Path.Combine(m_dir, "t2.tmp"), Path.Combine(m_dir, "none.flw"), null));
        }

        [Fact]
        public void RecordsFillThe606TreeAtTheChosenLocation()
        {
            LinkWareFile flw = NewFlw();
            // Only project, site and building are set, so the tree checked below is three levels
            // deep under its root.
            Node606APath where = new Node606APath();
            where.Project = "P1";
            where.Site = "North";
            where.Building = "B2";
            Assert.Equal(ImportStatus.OK, flw.AddRecord(CableRec("A-01"), where));

            LinkWareFile again = SaveAndReopen(flw, Path.Combine(m_dir, "t.flw"));
            Node606APath stored = again.UpdateCurrentRecord(0).GetMetaData().Node606APath;
            Assert.Equal("North", stored.Site);
            Assert.Equal("B2", stored.Building);
            // Each level is reached through FirstChild, root to project to site to building, which
            // works because this file holds a single record.
            Node606A root = (Node606A)again.Get606ATree();
            Node606A project = root.FirstChild;
            Assert.Equal("P1", project.NodeID.Name);
            Assert.Equal("North", project.FirstChild.NodeID.Name);
            Assert.Equal("B2", project.FirstChild.FirstChild.NodeID.Name);
            again.Close();
        }

        /// <summary>
        /// Shows nothing and always answers SkipDuplicates with true, so a record already in the
        /// file is counted as skipped and no question is asked.
        /// </summary>
        class SkipDuplicatesUI : IImportUI
        {
            public void ShowmessageBox(string cableID) { }
            public void DisplayCounts(int imported, int skipped, int failures, int recCount) { }
            public bool SkipDuplicates() { return true; }
            public void ProcessUIEvents() { }
            public void UpdateMajorProgress(int progress, int maxValue, string info) { }
            public void UpdateMinorProgress(int progress, int maxValue, string info) { }
        }

        [Fact]
        public void MemoryCardFindsResultFilesAndImportsThemOnceSkippingDuplicates()
        {
            string card = Path.Combine(m_dir, "card");
            Directory.CreateDirectory(Path.Combine(card, "PROJ", "sub"));
            // The .tst and ._AT files are counted by name alone, including the one in a sub
            // folder, so the count is 2 and the .json file is not among them.
            File.WriteAllBytes(Path.Combine(card, "PROJ", "sub", "x._AT"), Encoding.ASCII.GetBytes("FPxx"));
            File.WriteAllBytes(Path.Combine(card, "PROJ", "y.tst"), Encoding.ASCII.GetBytes("????"));
            string json = Path.Combine(card, "PROJ", "A-07.json");
            File.WriteAllText(json, Json("A-07", "2024-06-01T08:00:00"));

            MemoryCard mc = new MemoryCard(false);
            Assert.True(mc.SetPath(card));
            Assert.Equal(2, mc.GetRecordCount());      // *.tst first, then *._AT, through the sub folders

            LinkWareFile flw = NewFlw();
            // Each pass builds a new card and manager over the same file, limited to the one JSON
            // file: pass 0 imports it (1 imported, 0 skipped), and pass 1 finds it already stored
            // (0 imported, 1 skipped).
            for (int pass = 0; pass < 2; pass++)
            {
                MemoryCard jsonCard = new MemoryCard(false);
                Assert.True(jsonCard.SetPath(card));
                jsonCard.FileInfoArray = new[] { new FileInfo(json) };
                ImportManager mgr = new ImportManager(jsonCard, flw);
                mgr.SetUiInterface(new SkipDuplicatesUI());
                mgr.ImportAll(null);
                Assert.Equal(pass == 0 ? 1 : 0, mgr.RecordsImportedCount);
                Assert.Equal(pass == 0 ? 0 : 1, mgr.DuplicatesSkippedCount);
            }
            Assert.Equal(1, flw.Recs.RowCount);
            Assert.Equal("A-07", flw.UpdateCurrentRecord(0).GetMetaData().RawCableID);
            flw.Close();
        }

        [Fact]
        public void CloudImportCountsAFailedDownloadAsAnErrorNotAsAnEarlierRecord()
        {
            // 11 results: the 11th is downloaded in the slot of the 1st, and its download fails
            List<CloudResultSummary> summaries = new List<CloudResultSummary>();
            // Summaries r1 to r11 are named C-1 to C-11.
            for (int i = 1; i <= 11; i++)
                summaries.Add(new CloudResultSummary { id = "r" + i, name = "C-" + i });
            // The list call returns all eleven summaries; the download call throws for r11 and
            // otherwise builds cable JSON from the number, so r7 gives id C-7 with minute 07.
            CloudResultImporter cloud = new CloudResultImporter(null, null, new List<CloudResultImporter.ProjDesc> { new CloudResultImporter.ProjDesc("P1", "p1") },
                (string proj, ICloudService svc, ref WebService.ReturnCode rc, ref string log) => { rc = WebService.ReturnCode.Success; return summaries.ToArray(); },
                (string id, ICloudService svc, ref WebService.ReturnCode rc, ref string err, ref string log) =>
                {
                    if (id == "r11")
                        throw new IOException("connection reset");
                    rc = WebService.ReturnCode.Success;
                    return Encoding.UTF8.GetBytes(Json("C-" + id.Substring(1), "2024-05-01T10:" + id.Substring(1).PadLeft(2, '0') + ":00"));
                }, null, false);
            LinkWareFile flw = NewFlw();
            ImportManager mgr = new ImportManager(cloud, flw);
            mgr.ImportAll(null);
            // Ten good downloads give ten records and ten rows; the failed eleventh adds neither.
            Assert.Equal(10, mgr.RecordsImportedCount);
            Assert.Equal(10, flw.Recs.RowCount);
            flw.Close();
        }

        [Fact]
        public void FiberMergeJoinsTheTestsOfOneFiberOnce()
        {
            LinkWareFile flw = NewFlw();
            Assert.Equal(ImportStatus.OK, flw.AddRecord(FiberRec("F-1", new DateTime(2024, 1, 1), TestID.LossEnd1), null));
            // Recs.hash is read right after each add, which gives the hash of the record just
            // stored; these hashes are checked later against the merged record's references.
            long lossHash = flw.Recs.hash;
            Assert.Equal(ImportStatus.OK, flw.AddRecord(FiberRec("F-1", new DateTime(2024, 1, 2), TestID.OtdrEnd1), null));
            long otdrHash = flw.Recs.hash;
            // F-2 has only one test and no partner record with the same ID.
            Assert.Equal(ImportStatus.OK, flw.AddRecord(FiberRec("F-2", new DateTime(2024, 1, 2), TestID.OtdrEnd1), null));

            flw.Recs.Filter = "[Deleted] = 'NO'";      // the "all records" view of the program
            FiberMerger merger = new FiberMerger(flw.DbMgr);
            merger.FindRecordsToProcess();
            Assert.Equal(1, merger.RecordCount);       // F-2 alone has nothing to merge with
            merger.SelectAll();
            merger.ProcessSelectedRecords(null);
            merger.Dispose();
            // An empty issue list together with AllTestsMerged means both F-1 tests went into one
            // record without trouble.
            Assert.Equal("", string.Join(",", merger.MergeDataList[0].GetIssueList()));
            Assert.Equal(MergeData.State.AllTestsMerged, merger.MergeDataList[0].MergeState);

            flw.Recs.Query();
            // Four rows means the three source records stay and the merged record is added to
            // them.
            Assert.Equal(4, flw.Recs.RowCount);
            // The merged record is found by the HashID the merger reports, and its references
            // point back to the loss and OTDR records by their stored hashes.
            Assert.True(flw.Recs.MoveToHash(merger.MergeDataList[0].HashID));
            RecordMetaData merged = new RecordMetaData();
            flw.Recs.LoadMetaData(merged);
            ResultMultiTestReferences refs = (ResultMultiTestReferences)merged.ResultTestReferences;
            Assert.Equal(lossHash, refs.GetHashID(TestID.LossEnd1));
            Assert.Equal(otdrHash, refs.GetHashID(TestID.OtdrEnd1));

            // merging again finds the merged record holding the newest tests: nothing is added
            FiberMerger again = new FiberMerger(flw.DbMgr);
            again.FindRecordsToProcess();
            again.SelectAll();
            again.ProcessSelectedRecords(null);
            again.Dispose();
            Assert.Equal(MergeData.State.AlreadyMerged, again.MergeDataList[0].MergeState);
            flw.Recs.Query();
            // The second run adds no row, so the count stays at four.
            Assert.Equal(4, flw.Recs.RowCount);
            flw.Close();
        }

        [Fact]
        public void FiberMergeLeavesOutATestOfAnotherFiberMode()
        {
            LinkWareFile flw = NewFlw();
            TestRecordMultiRefFiber loss = FiberRec("F-1", new DateTime(2024, 1, 1), TestID.LossEnd1);
            TestRecordMultiRefFiber otdr = FiberRec("F-1", new DateTime(2024, 1, 2), TestID.OtdrEnd1);
            // Same fiber ID, but one test is multimode 50 and the other singlemode, so the two
            // tests cannot share one record.
            loss.GetBrief()[TestID.LossEnd1].MetaData.CableInfo = new Cable { CoreType = FiberCoreType.Multimode_50 };
            otdr.GetBrief()[TestID.OtdrEnd1].MetaData.CableInfo = new Cable { CoreType = FiberCoreType.Singlemode };
            Assert.Equal(ImportStatus.OK, flw.AddRecord(loss, null));
            Assert.Equal(ImportStatus.OK, flw.AddRecord(otdr, null));

            flw.Recs.Filter = "[Deleted] = 'NO'";
            FiberMerger merger = new FiberMerger(flw.DbMgr);
            merger.FindRecordsToProcess();
            merger.SelectAll();
            merger.ProcessSelectedRecords(null);
            merger.Dispose();
            MergeData md = merger.MergeDataList[0];
            // Nothing is merged: the primary error names the fiber mode mismatch, the OTDR test's
            // first entry is marked with an error, and the row count stays at two.
            Assert.Equal(MergeData.State.NoTestsMerged, md.MergeState);
            Assert.Equal(ErrorID.MergedInconsistentFiberMode, md.Error.Primary);
            Assert.True(md.GetTestTypeInfo(TestIDFiber.OtdrEnd1).GetTestInfo(0).HasError);
            flw.Recs.Query();
            Assert.Equal(2, flw.Recs.RowCount);
            flw.Close();
        }

        [Fact]
        public void BidirAverageFindsBothEndOtdrRecordsAndAddsNothingWithoutTraces()
        {
            LinkWareFile flw = NewFlw();
            // F-1 holds OTDR tests from both ends, while F-2 holds only one end, so F-1 is the
            // single record found.
            Assert.Equal(ImportStatus.OK, flw.AddRecord(FiberRec("F-1", new DateTime(2024, 1, 1), TestID.OtdrEnd1, TestID.OtdrEnd2), null));
            Assert.Equal(ImportStatus.OK, flw.AddRecord(FiberRec("F-2", new DateTime(2024, 1, 1), TestID.OtdrEnd1), null));

            flw.Recs.Filter = "[Deleted] = 'NO'";
            OtdrBidirAvgGenerator gen = new OtdrBidirAvgGenerator(flw);
            gen.FindRecordsToProcess();
            Assert.Equal(1, gen.RecordCount);
            gen.SelectAll();
            gen.ProcessSelectedRecords(null);
            gen.Dispose();
            List<OtdrBidirAvgInfo> done = gen.GetProcessedData();
            Assert.Single(done);
            Assert.Equal("F-1", done[0].FiberID);
            // FiberRec gives no trace data, so averaging F-1 is marked failed and no record is
            // added, which leaves two rows.
            Assert.True(done[0].Failed);
            flw.Recs.Query();
            Assert.Equal(2, flw.Recs.RowCount);
            flw.Close();
        }

        [Fact]
        public void ASecondImportAllOnTheSameManagerReadsTheRecordsAgain()
        {
            string card = Path.Combine(m_dir, "card");
            Directory.CreateDirectory(card);
            string json = Path.Combine(card, "A-07.json");
            File.WriteAllText(json, Json("A-07", "2024-06-01T08:00:00"));
            MemoryCard jsonCard = new MemoryCard(false);
            Assert.True(jsonCard.SetPath(card));
            // One card and one manager are used for both ImportAll calls, limited to the single
            // JSON file.
            jsonCard.FileInfoArray = new[] { new FileInfo(json) };
            LinkWareFile flw = NewFlw();
            ImportManager mgr = new ImportManager(jsonCard, flw);
            mgr.SetUiInterface(new SkipDuplicatesUI());

            mgr.ImportAll(null);
            mgr.ImportAll(null);

            // These are the counts after both calls: the first call stored the record and the
            // second found it already there.
            Assert.Equal(1, mgr.RecordsImportedCount);
            Assert.Equal(1, mgr.DuplicatesSkippedCount);   // the second pass sees the record as a duplicate
            flw.Close();
        }
    }
}
