/*
 * Imports an older test-result database, given as a .mdb file or as a zip holding one, into the
 * RecTbl, RecDataTbl, Tbl606 and AdminTbl objects passed in by the caller. ConvertFlw opens the
 * file over ODBC and checks its version from the Info table. It then walks Autotests3_0 row by
 * row: LoadRecTbl fills the current RecTbl row and gathers that row's blobs and tester data into a
 * DbConvertParams, and LoadRecDataTbl turns them into RecDataTbl rows and an in-memory test record
 * whose brief, references and headroom go back into the RecTbl row. After the rows,
 * Convert606Table and ConvertAdminTable copy the 606 and DirInfo tables. GetOrdinals and
 * LoadRecTbl must walk the columns in the same order.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using SQLiteSpace;
using TesterInterfaceBase;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using TesterMergedFiber;

namespace LinkWareData
{
    public class DbConvert
    {
        /// <summary>
        /// Maps the stored media code to the new enum: 0 gives TwistedPair, 100 and 200 both give
        /// Fiber, and any other code, e.g. 50, falls through to NotSet.
        /// </summary>
        public MediaType ConvertOldMediaType(int oldMediaType)
        {
            switch (oldMediaType)
            {
                case 0: //AttenuationDlg.COPPER_MEDIA:
                    return MediaType.TwistedPair;
                case 100: //AttenuationDlg.MULTI_FIBER_MEDIA:
                    return MediaType.Fiber;
                case 200: //AttenuationDlg.SINGLE_FIBER_MEDIA:
                    return MediaType.Fiber;
            }
            return MediaType.NotSet;
        }

        /// <summary>
        /// Per-row bundle built by LoadRecTbl and read by LoadRecDataTbl and its helpers; being a
        /// struct, it is passed by value, so ConvertFlw sets the last three fields on its own copy
        /// before handing it on.
        /// </summary>
        struct DbConvertParams
        {
            public ResultPlatform Platform;
            /// <summary>
            /// Raw BinExtra column, read only when the database version is above 3.7; otherwise it
            /// stays null.
            /// </summary>
            public byte[] BinExtra;
            public byte[] BinRec;
            public byte[] BinCbl;
            /// <summary>
            /// Tester data gathered from the row (model, versions, serial number, limit, cable,
            /// operator, length); CreateDataCanisterResult packs it into the result canister.
            /// </summary>
            public TesterGeneric TGen;
            /// <summary>
            /// Name taken from the DataFile column; GetResultFromZip looks up a zip entry by this
            /// name.
            /// </summary>
            public string RecDataZipName;
            /// <summary>
            /// Set by LoadRecTbl when the merged id is positive and is not MixedFormat; it sends
            /// LoadRecDataTbl to the single-blob branch instead of unpacking sub-records.
            /// </summary>
            public bool OldMergedFormat;
            /// <summary>
            /// DbVersion, Zip and FilePath are filled by ConvertFlw after LoadRecTbl returns, not
            /// by LoadRecTbl itself.
            /// </summary>
            public string DbVersion;
            public bool Zip;
            public string FilePath;

            /// <summary>
            /// True only when the blob exists, its first byte is above zero and it holds more than
            /// 10 bytes; LoadRecDataTbl uses it only on the DspGranite path for 4.0 and newer
            /// databases.
            /// </summary>
            public bool ValidBinExtra { get { return (BinExtra != null) && (BinExtra[0] > 0) && (BinExtra.Length > 10); } }
            /// <summary>
            /// Accepts any blob of two or more bytes, or a one-byte blob whose byte is not the
            /// character '0'.
            /// </summary>
            public bool ValidBinCbl() { return (BinCbl != null) && ((BinCbl.Length > 1) || (BinCbl[0] != '0')); }

            public bool IsDsp4100or4300()
            {
                // Requires a DspGranite platform and a model number from 400 to 500 inclusive; a
                // null TGen yields false.
                if ((Platform == ResultPlatform.DspGranite) && (TGen != null) && (TGen.Model >= 400) && (TGen.Model <= 500)) return true;
                return false;
            }

            public bool IsDsp() { return (Platform == ResultPlatform.DspGranite) || (Platform == ResultPlatform.DspDyna); }
        }

        /// <summary>
        /// Result codes returned by ConvertFlw.
        /// </summary>
        public enum Stat
        {
            good = 0,
            error = 1,
            corrupt = 2,
            tooNew = 3,
            tooOld = 4,
            canceled = 5
        }

        /// <summary>
        /// Requires all three target tables to be open, otherwise returns error at once. Fills rec
        /// and recDataMgr from Autotests3_0, then t606 and admin, and returns good only after all
        /// of that; a version outside 3.7 to 4.1 gives tooOld or tooNew, and cancelling through
        /// taskMgr gives canceled with the 606 and admin tables left unconverted.
        /// </summary>
        public Stat ConvertFlw(string path, bool zip, ref RecTbl rec, ref RecDataTblManager recDataMgr, ref Tbl606 t606, ref AdminTbl admin, TaskManager taskMgr)
        {
            Stat stat = Stat.error;
            string usePath = path;
            if (rec.IsOpen && t606.IsOpen && admin.IsOpen)
            {
                string tmpPath = "";
                if (zip == true)
                {
                    // A zip is unpacked to one fixed temp file, which is removed first; if it
                    // still exists after the delete attempt the conversion stops with error rather
                    // than reading a stale copy.
                    tmpPath = System.IO.Path.GetTempPath() + "lw_convert.mdb";
                    try { File.Delete(tmpPath); }catch { }
                    if (File.Exists(tmpPath))
                    {
                        return Stat.error;
                    }
                    ZipFile zipF = new ZipFile(path);
                    for (int i = 0; i < zipF.Count; i++)
                    {
                        // Every entry whose name contains ".mdb" is written to the same temp path
                        // with FileMode.Create, so when the zip holds several, the last one copied
                        // is the file that gets opened.
                        if (zipF[i].Name.Contains(".mdb"))
                        {
                            FileStream fs = new FileStream(tmpPath, FileMode.Create, FileAccess.Write);
                            Stream zIs = zipF.GetInputStream(zipF[i]);
                            if (zIs != null)
                            {
                                int bufSize = 100000;
                                byte[] buffer = new byte[bufSize];
                                int n = bufSize;
                                // The copy stops when a read returns no bytes, which marks the
                                // end of the entry.
                                while (n > 0)
                                {
                                    n = zIs.Read(buffer, 0, bufSize);
                                    fs.Write(buffer, 0, n);
                                }
                            }
                            fs.Close();
                            fs.Dispose();
                            zIs.Close();
                            zIs.Dispose();
                        }
                    }
                    zipF.Close();
                    // From here on the extracted copy is read, while path still refers to the
                    // original zip, which GetResultFromZip reopens later through FilePath.
                    usePath = tmpPath;
                }

                if (usePath.Length > 0)
                {
                    // The file is opened read-only through the ODBC Access driver with DBQ
                    // pointing at usePath.
                    OdbcConnection conn = new OdbcConnection(string.Format("Driver={{Microsoft Access Driver (*.mdb)}}; DBQ={0}; readonly=1; Pwd=DB_PASSWORD_PLACEHOLDER;", usePath));
                    if (conn != null)
                    {
                        try
                        {
                            // An open failure is swallowed; the State check below then skips the
                            // whole import, leaving stat as error, and the temp file is still
                            // removed afterwards.
                            conn.Open();
                        }
                        catch { }
                        if (conn.State == ConnectionState.Open)
                        {
                            // The row count is taken first so the task manager can report progress
                            // and the read loop has an upper bound.
                            OdbcCommand cmd = new OdbcCommand("SELECT COUNT (*) FROM [" + "Autotests3_0" + "]", conn);

                            int NumRows = (int)cmd.ExecuteScalar();
                            cmd.Dispose();

                            OdbcCommand infoCmd = new OdbcCommand("SELECT * FROM [" + "Info" + "]", conn);
                            OdbcDataReader infoDkRdr = infoCmd.ExecuteReader();
                            string dbVer = "";
                            string dbNotes = "";
                            // Only the first Info row is read: spare2 holds the version string,
                            // and spare4 followed by spare5 are joined into the notes handed to
                            // ConvertAdminTable.
                            if (infoDkRdr.Read())
                            {
                                int ordinal = infoDkRdr.GetOrdinal("spare2");
                                if (!infoDkRdr.IsDBNull(ordinal)) dbVer = (string)infoDkRdr[ordinal];
                                ordinal = infoDkRdr.GetOrdinal("spare4");
                                if (!infoDkRdr.IsDBNull(ordinal)) dbNotes = (string)infoDkRdr[ordinal];
                                ordinal = infoDkRdr.GetOrdinal("spare5");
                                if (!infoDkRdr.IsDBNull(ordinal)) dbNotes += (string)infoDkRdr[ordinal];
                            }
                            infoDkRdr.Close();
                            infoDkRdr.Dispose();
                            infoCmd.Dispose();

                            // Versions are compared as strings: "3.6" returns tooOld, "4.2"
                            // returns tooNew, "3.8" carries on. An absent version stays empty,
                            // sorts below "3.7" and also reports tooOld.
                            if (dbVer.CompareTo("3.7") < 0 || dbVer.CompareTo("4.1") > 0)
                            {
                                conn.Close();
                                conn.Dispose();
                                if (zip && !string.IsNullOrEmpty(tmpPath)) { try { File.Delete(tmpPath); } catch { } }
                                return (dbVer.CompareTo("3.7") < 0) ? Stat.tooOld : Stat.tooNew;
                            }
                            // These flags decide which optional columns exist: "3.7" has neither,
                            // "3.8" and "3.9" have BinExtra only, and "4.0" and "4.1" have both
                            // BinExtra and Merged Id.
                            bool hasBinExtra = (dbVer.CompareTo("3.7") > 0);
                            bool hasMergedID = (dbVer.CompareTo("3.9") > 0);

                            if ((NumRows > 0) && !string.IsNullOrEmpty(dbVer))
                            {
                                if (taskMgr != null) taskMgr.StartingTask(NumRows, 1);
                                // Both tables enter fast insert mode before the loop; the loop
                                // flushes them every 100 rows and both paths out of it (cancel or
                                // finish) end the mode.
                                rec.FastInsertModeStart();
                                recDataMgr.RecDataFastInsertModeStart();

                                OdbcCommand DkRdrCmd = new OdbcCommand("SELECT * FROM [" + "Autotests3_0" + "]", conn);
                                OdbcDataReader DkRdr = DkRdrCmd.ExecuteReader();

                                // Column positions are looked up once, and LoadRecTbl then
                                // consumes this list by index in the same sequence for every row.
                                List<int> theOrdinals = GetOrdinals(DkRdr, hasBinExtra, hasMergedID);
                                // Stops at the counted number of rows or when the reader runs out,
                                // whichever comes first.
                                for (int r = 0; r < NumRows && DkRdr.Read(); r++)
                                {
                                    // AddNew and Init606 prepare a fresh record that LoadRecTbl
                                    // then fills from the current reader row.
                                    rec.AddNew();
                                    rec.Init606();

                                    DbConvertParams convertParams = LoadRecTbl(rec, theOrdinals, DkRdr, dbVer, hasBinExtra, hasMergedID);
                                    convertParams.DbVersion = dbVer;
                                    convertParams.Zip = zip;
                                    convertParams.FilePath = path;

                                    // May return null, e.g. when merged data fails to unpack or no
                                    // result blob could be built; the record row is still written
                                    // below, but without brief, references or headroom updates.
                                    TestRecord testRec = LoadRecDataTbl(recDataMgr, rec, convertParams);
                                    // Flushes the pending data rows at r = 100, 200, and so on; r
                                    // = 0 is excluded so nothing is flushed after the very first
                                    // row.
                                    if (r > 0 && (r % 100) == 0)
                                    {
                                        recDataMgr.RecDataFastInsertModeWrite();
                                    }

                                    if (testRec != null)
                                    {
                                        // Bidir comes from the Re Cert bits or from the four-byte
                                        // cable blob rule in LoadRecTbl; if the averaged record
                                        // cannot be built, the flag is cleared so the stored row
                                        // does not claim it.
                                        if (rec.Bidir)
                                        {
                                            var newTestRec = AddBidirOtdrAvg(testRec);
                                            if (newTestRec != null)
                                            {
                                                rec.platformType = (int)ResultPlatform.MultiRefFiber; // promote non-merged OTDR record to merged
                                                testRec = newTestRec;
                                            }
                                            else
                                                rec.Bidir = false;
                                        }

                                        // A missing brief is generated from the result before it
                                        // is packed with the test references into the record's
                                        // brief canister.
                                        var brief = testRec.GetBrief();
                                        if (brief == null) brief = testRec.GenerateResultBriefFromResult();
                                        var references = testRec.GetResultTestReferences();
                                        rec.resultBriefCanister = rec.PackResultBriefAndReference(brief, references, null, null);

                                        var metaData = testRec.GetMetaData();
                                        // The same brief is placed on the record's metadata if it
                                        // has none.
                                        if (metaData != null && metaData.Brief == null)
                                            metaData.Brief = brief;

                                        // Fiber records take their loss headroom from the
                                        // metadata, every copper headroom field is set to the
                                        // HeadroomCopperWhenFiber value, and both the metadata
                                        // test limit and the record standard become empty.
                                        if (metaData != null && metaData.IsFiber())
                                        {
                                            rec.headroomLossMarg = metaData.HeadroomFiberLossMargin;
                                            rec.headroomLossVal = metaData.HeadroomFiberLossValue;

                                            rec.headroomAcr = RecTbl.HeadroomCopperWhenFiber;
                                            rec.headroomPsAcr = RecTbl.HeadroomCopperWhenFiber;
                                            rec.headroomNext = RecTbl.HeadroomCopperWhenFiber;
                                            rec.headroomRl = RecTbl.HeadroomCopperWhenFiber;
                                            rec.headroomElfext = RecTbl.HeadroomCopperWhenFiber;
                                            rec.headroomPsElfext = RecTbl.HeadroomCopperWhenFiber;
                                            rec.headroomPsNext = RecTbl.HeadroomCopperWhenFiber;

                                            metaData.TestLimit = "";
                                            rec.standard = metaData.TestLimit;
                                        }
                                    }

                                    // The record row is written on every iteration, even when
                                    // testRec is null.
                                    rec.Update();

                                    // flush transaction into database
                                    if (r > 0 && (r % 100) == 0)
                                    {
                                        // The record table is flushed on the same 100-row cadence
                                        // as the data table, and DoEvents lets the Windows Forms
                                        // message loop handle pending events during long imports.
                                        rec.FastInsertModeWrite();
                                        System.Windows.Forms.Application.DoEvents();
                                    }

                                    if (taskMgr != null)
                                    {
                                        taskMgr.UpdateProgress2(r, r.ToString() + " / " + NumRows.ToString());
                                        if (taskMgr.Canceled)
                                        {
                                            // On cancel the reader and both fast insert modes are
                                            // closed, the record table and connection are closed
                                            // too, and the method returns before the 606 and admin
                                            // tables are touched.
                                            DkRdr.Close();
                                            DkRdr.Dispose();
                                            DkRdrCmd.Dispose();

                                            rec.FastInsertModeEnd();
                                            recDataMgr.RecDataFastInsertModeEnd();
                                            rec.Close();
                                            conn.Close();
                                            conn.Dispose();
                                            return Stat.canceled;
                                        }
                                    }
                                }

                                // Forces the progress display to show the full count even when the
                                // loop ended early because the reader ran out.
                                if (taskMgr != null) taskMgr.UpdateProgress2(NumRows, NumRows.ToString() + " / " + NumRows.ToString());
                                System.Windows.Forms.Application.DoEvents();

                                DkRdr.Close();
                                DkRdr.Dispose();
                                DkRdrCmd.Dispose();

                                rec.FastInsertModeEnd();
                                recDataMgr.RecDataFastInsertModeEnd();
                            }

                            // Runs after the test rows, or directly when the version check passed
                            // but the test table was empty.
                            Convert606Table(t606, conn);
                            System.Windows.Forms.Application.DoEvents();
                            ConvertAdminTable(admin, conn, dbNotes);
                            System.Windows.Forms.Application.DoEvents();

                            stat = Stat.good;
                        }
                        conn.Close();
                        conn.Dispose();
                    }
                }
                // The temp copy is removed on both the good and the failed-open paths.
                if (zip && !string.IsNullOrEmpty(tmpPath))
                {
                    try { File.Delete(tmpPath); } catch { }
                }
            }

            return stat;
        }

        /// <summary>
        /// Builds the column ordinals in the fixed order LoadRecTbl reads them. Merged Id and
        /// BinExtra are added only when present, so every later index shifts by one for each
        /// optional column included; adding or reordering a column here needs the same change in
        /// LoadRecTbl.
        /// </summary>
        private List<int> GetOrdinals(OdbcDataReader DR, bool hasBinExtra, bool hasMergedID)
        {
            List<int> ordinals = new List<int>();
            ordinals.Add(DR.GetOrdinal("Cable ID"));
            ordinals.Add(DR.GetOrdinal("Model Number"));
            ordinals.Add(DR.GetOrdinal("Time Span"));
            ordinals.Add(DR.GetOrdinal("Test Summary"));
            ordinals.Add(DR.GetOrdinal("Standard"));
            ordinals.Add(DR.GetOrdinal("Operator"));
            ordinals.Add(DR.GetOrdinal("CableType"));
            ordinals.Add(DR.GetOrdinal("Deleted"));
            ordinals.Add(DR.GetOrdinal("Length Sort M"));
            ordinals.Add(DR.GetOrdinal("Length Sort F"));
            ordinals.Add(DR.GetOrdinal("Media Type"));
            ordinals.Add(DR.GetOrdinal("Headroom"));
            ordinals.Add(DR.GetOrdinal("Headroom PSNEXT"));
            ordinals.Add(DR.GetOrdinal("Headroom ACR"));
            ordinals.Add(DR.GetOrdinal("Headroom PSACR"));
            ordinals.Add(DR.GetOrdinal("Headroom ELFEXT"));
            ordinals.Add(DR.GetOrdinal("Headroom PSELFEXT"));
            ordinals.Add(DR.GetOrdinal("Headroom RL"));
            ordinals.Add(DR.GetOrdinal("606 Project"));
            ordinals.Add(DR.GetOrdinal("Site"));
            ordinals.Add(DR.GetOrdinal("606 Building"));
            ordinals.Add(DR.GetOrdinal("606 Floor"));
            ordinals.Add(DR.GetOrdinal("606 Room"));
            ordinals.Add(DR.GetOrdinal("606 Rack"));
            ordinals.Add(DR.GetOrdinal("606 Patch"));
            ordinals.Add(DR.GetOrdinal("Record Type"));
            ordinals.Add(DR.GetOrdinal("Outlet Location"));
            ordinals.Add(DR.GetOrdinal("Outlet Type"));
            ordinals.Add(DR.GetOrdinal("Outlet ID"));
            ordinals.Add(DR.GetOrdinal("Faceplate"));
            ordinals.Add(DR.GetOrdinal("Links"));
            ordinals.Add(DR.GetOrdinal("Pathways"));
            ordinals.Add(DR.GetOrdinal("User"));
            ordinals.Add(DR.GetOrdinal("Service"));
            ordinals.Add(DR.GetOrdinal("Notes"));
            ordinals.Add(DR.GetOrdinal("Test Vec"));
            ordinals.Add(DR.GetOrdinal("Re Cert"));

            // Merged Id sits right after Re Cert in the list, matching where LoadRecTbl reads it.
            if (hasMergedID == true) ordinals.Add(DR.GetOrdinal("Merged Id"));
            ordinals.Add(DR.GetOrdinal("Sw ver"));
            ordinals.Add(DR.GetOrdinal("Standards ver"));
            ordinals.Add(DR.GetOrdinal("Ser Num"));
            if (hasBinExtra == true) ordinals.Add(DR.GetOrdinal("BinExtra"));

            // DataFile supplies the zip entry name; BinRec and BinCbl are always the last two
            // entries.
            ordinals.Add(DR.GetOrdinal("DataFile"));
            ordinals.Add(DR.GetOrdinal("BinRec"));
            ordinals.Add(DR.GetOrdinal("BinCbl"));

            return ordinals;
        }

        /// <summary>
        /// Turns the row's blobs into stored RecDataTbl rows and returns a TestRecord describing
        /// them, or null. The caller's RecTbl metadata is loaded first and then shared with the
        /// returned record, so the references and brief set here reach the caller's brief packing.
        /// </summary>
        private TestRecord LoadRecDataTbl(RecDataTblManager recDataMgr, RecTbl rec, DbConvertParams convertParams)
        {
            RecordMetaData metaData = new RecordMetaData();
            rec.LoadMetaData(metaData);

            // Merged rows not flagged OldMergedFormat (the MixedFormat case from LoadRecTbl) are
            // unpacked from BinCbl and BinRec into separate sub-records; each becomes its own data
            // row.
            if (rec.Merged == true && convertParams.OldMergedFormat == false)
            {
                OldMergedManager mergedMgr = new OldMergedManager(convertParams.BinCbl, convertParams.BinRec);
                // A failed unpack returns null before any data row is added.
                if (mergedMgr.UnpackRecs() == false) return null;

                TestRecordMultiRefFiber mrMgr = new TestRecordMultiRefFiber();
                mrMgr.SetMetaData(metaData);

                for (int t = 0; t < mergedMgr.TestRecordCount(); t++)
                {
                    TestRecord testRec = mergedMgr.GetTestRecord(t);
                    if ((testRec != null))
                    {
                        byte[] canister = testRec.GetSerializedResult();
                        if (canister != null)
                        {
                            RecDataTbl recData = recDataMgr.AddNew();
                            if (recData != null)
                            {
                                recData.refCount = 1;
                                recData.cableId = metaData.RawCableID;
                                recData.platformType = mergedMgr.GetPlatform(t);
                                // Each sub-record row gets a new hash, not the record's own;
                                // SetHashID writes that hash back so GetMergedResultReferences
                                // below can point at these rows, which is why that call must come
                                // after the loop.
                                recData.hash = RecTbl.GetHash();
                                recData.binRec1 = canister;
                                recData.Update();

                                mergedMgr.SetHashID(t, recData.hash);

                                // The multi-ref record keeps each sub-record under its hash, so
                                // later steps such as AddBidirOtdrAvg work without reloading it.
                                mrMgr.CacheReferencedTestRecord(recData.hash, testRec);

                                RecordMetaData testMetaData = testRec.GetMetaData();
                                if (testMetaData != null)
                                {
                                    // For DSP sub-records the brief's limits version is
                                    // overwritten with the row's Standards ver value when one was
                                    // read.
                                    if (testMetaData.Platform == ResultPlatform.DspGranite || testMetaData.Platform == ResultPlatform.DspDyna)
                                    {
                                        if (convertParams.TGen != null && !string.IsNullOrEmpty(convertParams.TGen.StdVer))
                                        {
                                            ResultBrief resultBrief = testMetaData.Brief;
                                            if (resultBrief != null)
                                            {
                                                resultBrief.LimitsVersion = convertParams.TGen.StdVer;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // References and brief are set on the shared metadata object that mrMgr holds, so
                // the returned record sees them.
                metaData.ResultTestReferences = mergedMgr.GetMergedResultReferences();
                metaData.Brief = mergedMgr.GetMergedBrief();

                return mrMgr;
            }
            else
            {
                // Single-blob path: chooses the stored result by platform, then writes one data
                // row and wraps it in a platform-specific test record.
                byte[] binData = null;
                switch (metaData.Platform)
                {
                    case ResultPlatform.DspGranite:
                        if (convertParams.IsDsp4100or4300())
                        {
                            // For the 400-500 DspGranite models, a 4.0 or newer database with a
                            // valid BinExtra uses that blob as is; else a zipped source is
                            // searched for the DataFile entry, and finding it also sets the
                            // record's Graph flag.
                            if (convertParams.DbVersion.CompareTo("4.0") >= 0 && convertParams.ValidBinExtra)
                            {
                                binData = convertParams.BinExtra;
                            }
                            else if (convertParams.Zip) // seems unlikely but try anyway
                            {
                                binData = GetResultFromZip(convertParams);
                                if (binData != null) rec.Graph = true;
                            }
                        }
                        // Falls back to a canister built from BinRec, the tester data and
                        // optionally the cable blob when neither source above gave a result.
                        if (binData == null)
                        {
                            binData = CreateDataCanisterResult(convertParams);
                        }
                        break;

                    // Reached for rows that LoadRecTbl marked as an old merged format, or whose
                    // model maps to MultiRefFiber; BinRec is stored unchanged, and may be null,
                    // which returns null.
                    case ResultPlatform.MultiRefFiber:
                        binData = convertParams.BinRec;
                        break;

                    default:
                        binData = CreateDataCanisterResult(convertParams); // make all platforms, INCLUDING datacenter, look like dsp
                        break;
                }

                if (binData != null)
                {
                    RecDataTbl recData = recDataMgr.AddNew();
                    recData.refCount = 1;
                    recData.cableId = rec.cableId;
                    recData.platformType = rec.platformType;
                    // Bidirectional records get a fresh hash for their data row; otherwise the row
                    // shares the hash set by InitNewHash in LoadRecTbl.
                    recData.hash = rec.Bidir ? RecTbl.GetHash() : rec.hash;
                    recData.binRec1 = binData;
                    recData.Update();

                    // The test record type follows convertParams.Platform, which for old-format
                    // merged rows LoadRecTbl set to MultiRefFiber.
                    TestRecord testRec = TestRecordFactory.CreateObject(convertParams.Platform);
                    if (testRec == null) return null;

                    testRec.SetMetaData(metaData);
                    testRec.SerializedResult = binData;
                    // The single reference points at the data row just written.
                    metaData.ResultTestReferences = new ResultSingleTestReference(recData.hash);

                    return testRec;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Packs BinRec as RecordData and the packed tester data as TesterGeneric into one
        /// canister; DSP platforms with a usable cable blob also get it as DspSpec.
        /// </summary>
        private byte[] CreateDataCanisterResult(DbConvertParams convertParams)
        {
            DataCanister record = new DataCanister("RecordCanister");
            record.AddCanister(convertParams.BinRec, "RecordData");
            byte[] tgenBlob = convertParams.TGen.Pack();
            record.AddCanister(tgenBlob, "TesterGeneric");
            if (convertParams.IsDsp() && convertParams.ValidBinCbl())
            {
                record.AddCanister(convertParams.BinCbl, "DspSpec");
            }
            return record.Pack();
        }

        /// <summary>
        /// Reads the entry named by RecDataZipName from the original zip at FilePath and returns
        /// its bytes, or null when the name is empty, the entry is absent, or the bytes read do not
        /// match the declared size.
        /// </summary>
        private byte[] GetResultFromZip(DbConvertParams convertParams)
        {
            if (string.IsNullOrEmpty(convertParams.RecDataZipName)) return null;

            byte[] binData = null;
            ZipFile zip = new ZipFile(convertParams.FilePath);
            // FindEntry's second argument makes the name lookup ignore case.
            int zipIndex = zip.FindEntry(convertParams.RecDataZipName, true);
            if (zipIndex >= 0)
            {
                ZipEntry entry = zip[zipIndex];
                // Size is a long and may be negative when unknown, so only sizes from 0 to
                // int.MaxValue are read.
                if (entry != null && entry.Size >= 0 && entry.Size <= int.MaxValue)
                {
                    int recDataLen = (int)entry.Size;
                    Stream zIs = zip.GetInputStream(zip[zipIndex]);
                    if (zIs != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            byte[] buffer = new byte[81920];
                            int n;
                            // Reading stops once the buffer holds more than the declared size or
                            // the stream ends. For a declared 5000 bytes, exactly 5000 read gives
                            // the array; 4000 or 5001 read gives null.
                            while (ms.Length <= recDataLen && (n = zIs.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                ms.Write(buffer, 0, n);
                            }
                            if (ms.Length == recDataLen) binData = ms.ToArray();
                        }
                        zIs.Close();
                        zIs.Dispose();
                    }
                }
            }

            zip.Close();

            return binData;
        }

        /// <summary>
        /// Copies one Autotests3_0 row into rec and returns the per-row params, consuming
        /// theOrdinals strictly in GetOrdinals order. Model, merged id and the cable blob together
        /// decide the platform, the merged flags and the bidirectional flag that LoadRecDataTbl and
        /// ConvertFlw act on.
        /// </summary>
        private DbConvertParams LoadRecTbl(RecTbl rec, List<int> theOrdinals, OdbcDataReader DR, string dbVer, bool hasBinExtra, bool hasMergedID)
        {
            DbConvertParams convertParams = new DbConvertParams();
            // Defaults are NotSet for model and platform, kept when the column is null or the
            // model is not a defined TesterModel value.
            convertParams.TGen = new TesterGeneric();
            convertParams.TGen.Model = (int)TesterModel.NotSet;
            convertParams.Platform = ResultPlatform.NotSet;

            int theOrdinal = 0;

            int ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.SetCableId((string)DR[ordinal]);

            ordinal = theOrdinals[theOrdinal++];
            // The model column is read as a short and widened to int.
            if (!DR.IsDBNull(ordinal)) convertParams.TGen.Model = (int)(short)DR[ordinal];

            if (Enum.IsDefined(typeof(TesterModel), convertParams.TGen.Model))
            {
                convertParams.Platform = EnumMapper.ModelToPlatform((TesterModel)convertParams.TGen.Model);
            }
            rec.platformType = (int)convertParams.Platform;

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                // The stored time is converted by LwDataDate.Convert1992To1970 and copied as a
                // long into the tester data.
                rec.timeSpan = LwDataDate.Convert1992To1970((double)DR[ordinal]);
                convertParams.TGen.TimeSpan1970 = (long)rec.timeSpan;
            }

            rec.testStatus = RecTbl.SortStatus.NotSet;  // in case test summary is empty string
            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                string summary = (string)DR[ordinal];
                if (summary.Length > 0)
                {
                    // Only the first character decides: "F" or "P" become Fail or Pass, with the
                    // star variant when a '*' appears anywhere, e.g. "P*" gives PassStar; "A" and
                    // "W" map directly and any other first character gives Invalid.
                    switch (summary.ToCharArray()[0])
                    {
                        case 'F':
                            rec.testStatus = summary.Contains("*") ? RecTbl.SortStatus.FailStar : RecTbl.SortStatus.Fail;
                            break;
                        case 'P':
                            rec.testStatus = summary.Contains("*") ? RecTbl.SortStatus.PassStar : RecTbl.SortStatus.Pass;
                            break;
                        case 'A':
                            rec.testStatus = RecTbl.SortStatus.PassAcceptable;
                            break;
                        case 'W':
                            rec.testStatus = RecTbl.SortStatus.Warning;
                            break;
                        default:
                        case 'N':
                            rec.testStatus = RecTbl.SortStatus.Invalid;
                            break;
                    }
                }
            }

            // The record's own hash is created here; LoadRecDataTbl reuses it for the data row
            // when the record is not bidirectional.
            rec.InitNewHash();

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.standard = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.operatorName = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.cableType = (string)DR[ordinal];

            rec.deleted = "NO";
            // The deleted value defaults to "NO"; the index is advanced outside the check so later
            // columns stay aligned whether or not this one is read.
            if (dbVer.CompareTo("3.7") >= 0)
            {
                ordinal = theOrdinals[theOrdinal];
                if (!DR.IsDBNull(ordinal)) rec.deleted = (string)DR[ordinal];
            }
            theOrdinal++;

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                int lenM = (int)DR[ordinal];
                // Negative lengths and 0x3FFF are stored as NaN; other values are tenths of a
                // metre, so 1234 becomes 123.4.
                if ((lenM < 0) || (lenM == 0x3FFF))
                {
                    rec.lengthM = double.NaN;
                }
                else
                {
                    rec.lengthM = lenM / 10.0;
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                int lenF = (int)DR[ordinal];
                if ((lenF < 0) || (lenF == 0x3FFF))
                {
                    rec.lengthF = double.NaN;
                }
                else
                {
                    // The second length is stored without scaling, with the same NaN rule.
                    rec.lengthF =  lenF;
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                rec.mediaType = (int)ConvertOldMediaType((int)DR[ordinal]);
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                // Each headroom value is scaled by ten and truncated to int; when that equals
                // 0x3FFF (16383) it is stored as NaN, otherwise the double is kept unchanged.
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomNext = double.NaN;
                }
                else
                {
                    rec.headroomNext = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomPsNext = double.NaN;
                }
                else
                {
                    rec.headroomPsNext = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomAcr = double.NaN;
                }
                else
                {
                    rec.headroomAcr = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomPsAcr = double.NaN;
                }
                else
                {
                    rec.headroomPsAcr = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomElfext = double.NaN;
                }
                else
                {
                    rec.headroomElfext = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomPsElfext = double.NaN;
                }
                else
                {
                    rec.headroomPsElfext = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                if ((int)(((double)DR[ordinal]) * 10) == 0x3FFF)
                {
                    rec.headroomRl = double.NaN;
                }
                else
                {
                    rec.headroomRl = (double)DR[ordinal];
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.project = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.site = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.building = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.floor = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.room = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.rack = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.patch = (string)DR[ordinal];

            // Defaults to true and becomes false only when the Record Type text contains "BB".
            rec.horzRec = true;
            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                string s = (string)DR[ordinal];
                rec.horzRec = !s.Contains("BB");
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.outletLocation = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.outletType = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.outletId = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.faceplate = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.links = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.pathways = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.user = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) rec.service = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal))
            {
                // Notes are UTF-8 bytes with the last byte dropped, so a 6-byte blob yields a
                // 5-byte string; blobs of one byte or less leave notes unset.
                byte[] noteUTF8 = (byte[])DR[ordinal];
                if (noteUTF8.Length > 1)
                {
                    string notes = System.Text.Encoding.UTF8.GetString(noteUTF8, 0, noteUTF8.Length - 1);
                    rec.notes = notes;
                }
            }

            int testVec = 0;
            int reCert = 0;

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) testVec = (int)DR[ordinal];
            // A test vector above 15 is replaced by 1, e.g. 20 turns on only Graph.
            if (testVec > 15) testVec = 1;

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) reCert = (int)DR[ordinal];

            // Bit 0 of the test vector sets Graph and bit 1 sets Network; bit 0 of Re Cert sets
            // ReCert and bit 1 sets Bidir, so Re Cert 3 sets both.
            rec.infoVector = 0;
            if ((testVec & 1) != 0) rec.Graph = true;
            if ((testVec & 2) != 0) rec.Network = true;
            if ((reCert & 1) != 0) rec.ReCert = true;
            if ((reCert & 2) != 0) rec.Bidir = true;

            int mergedId = 0;
            if (hasMergedID == true)
            {
                ordinal = theOrdinals[theOrdinal++];
                if (!DR.IsDBNull(ordinal)) mergedId = (int)DR[ordinal];
            }

            // A positive merged id turns the record into a merged MultiRefFiber record and clears
            // the tester model.
            if (mergedId > 0)
            {
                rec.platformType = (int)ResultPlatform.MultiRefFiber;
                rec.Merged = true;

                // MixedFormat leaves OldMergedFormat false and keeps the model-derived Platform,
                // sending LoadRecDataTbl to the sub-record unpacking; any other id sets
                // OldMergedFormat and the MultiRefFiber platform, so BinRec is stored as one blob.
                if ((MergeFileFormat)mergedId == MergeFileFormat.MixedFormat)
                {
                    rec.platformType = (int)ResultPlatform.MultiRefFiber;
                    convertParams.TGen.Model = (int)TesterModel.NotSet;
                }
                else
                {
                    convertParams.OldMergedFormat = true;
                    convertParams.TGen.Model = (int)TesterModel.NotSet;
                    convertParams.Platform = ResultPlatform.MultiRefFiber;
                }
            }

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) convertParams.TGen.SwVer = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) convertParams.TGen.StdVer = (string)DR[ordinal];

            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) convertParams.TGen.SerNum = (string)DR[ordinal];

            // These are copied after the columns above are read, so the tester data gets a NaN
            // length when the length marker was found.
            convertParams.TGen.Limit = rec.standard;
            convertParams.TGen.Cable = rec.cableType;
            convertParams.TGen.Operator = rec.operatorName;
            convertParams.TGen.LengthM = (float)rec.lengthM;

            convertParams.BinExtra = null;
            if (hasBinExtra == true)
            {
                ordinal = theOrdinals[theOrdinal++];
                if (!DR.IsDBNull(ordinal)) convertParams.BinExtra = (byte[])DR[ordinal];
            }

            convertParams.RecDataZipName = "";
            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) convertParams.RecDataZipName = (string)DR[ordinal];

            convertParams.BinRec = null;
            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) convertParams.BinRec = (byte[])DR[ordinal];

            convertParams.BinCbl = null;
            ordinal = theOrdinals[theOrdinal++];
            if (!DR.IsDBNull(ordinal)) convertParams.BinCbl = (byte[])DR[ordinal];

            // A four-byte cable blob starting with 0x01 on a single-fiber merged record
            // also marks it bidirectional.
            if (convertParams.BinCbl != null && convertParams.BinCbl.Length == 4 && rec.mediaType == (int)MediaType.Fiber && convertParams.BinCbl[0] == 0x01)
            {
                // rec.platformType is MultiRefFiber here when a positive merged id was read, or
                // when the model maps to that platform.
                if (rec.platformType == (int)ResultPlatform.MultiRefFiber)
                {
                    rec.Bidir = true;
                }
            }

            return convertParams;
        }

        /// <summary>
        /// Returns a MultiRefFiber record holding an added OTDR bidirectional average test, or null
        /// when no such record can be made or the add reports an error. A missing brief is
        /// generated and stored on testRec first; an existing multi-ref record is extended in
        /// place, otherwise a reference record is created from it.
        /// </summary>
        private TestRecordMultiRefFiber AddBidirOtdrAvg(TestRecord testRec)
        {
            var resultBrief = testRec.GetBrief();
            if (resultBrief == null)
            {
                resultBrief = testRec.GenerateResultBriefFromResult();
                testRec.SetBrief(resultBrief);
            }

            TestRecordMultiRefFiber avgTestRec = null;
            if (testRec is TestRecordMultiRefFiber)
            {
                avgTestRec = (TestRecordMultiRefFiber)testRec;
            }
            else
            {
                avgTestRec = testRec.CreateReferenceRecord();
            }

            if (avgTestRec != null)
            {
                var bowError = avgTestRec.AddOtdrBidirAvgTest();
                if (!bowError.ErrorIsSet)
                    return avgTestRec;
            }

            return null;
        }

        /// <summary>
        /// Copies every 606 row except the one whose hash equals its parent hash, between
        /// FastInsertModeStart and FastInsertModeEnd; nothing happens when the table is empty.
        /// </summary>
        private void Convert606Table(Tbl606 t606, OdbcConnection conn)
        {
            OdbcCommand cmd = new OdbcCommand("SELECT COUNT (*) FROM [" + "606" + "]", conn);
            int NumRows = (int)cmd.ExecuteScalar();
            cmd.Dispose();
            if (NumRows > 0)
            {
                t606.FastInsertModeStart();

                OdbcCommand opCmd = new OdbcCommand("SELECT * FROM [" + "606" + "]", conn);
                OdbcDataReader opDkRdr = opCmd.ExecuteReader();
                for (int r = 0; r < NumRows && opDkRdr.Read(); r++)
                {
                    // Null hash columns default to 0, so a row with both null matches itself and
                    // is skipped as well.
                    int hash = 0, parentHash = 0;
                    int ordinal = opDkRdr.GetOrdinal("Hash");
                    if (!opDkRdr.IsDBNull(ordinal)) hash = (int)opDkRdr[ordinal];
                    ordinal = opDkRdr.GetOrdinal("Parent Hash");
                    if (!opDkRdr.IsDBNull(ordinal)) parentHash = (int)opDkRdr[ordinal];
                    if (hash != parentHash) // skip the root node (Project List) since that's added as part of table init
                    {
                        t606.AddNew();
                        ordinal = opDkRdr.GetOrdinal("Type");
                        // The stored type is the source Type plus 5.
                        if (!opDkRdr.IsDBNull(ordinal)) t606.type = ((int)opDkRdr[ordinal]) + 5;
                        ordinal = opDkRdr.GetOrdinal("Name");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.name = (string)opDkRdr[ordinal];
                        t606.hash = hash;
                        t606.parentHash = parentHash;
                        ordinal = opDkRdr.GetOrdinal("Notes");
                        if (!opDkRdr.IsDBNull(ordinal))
                        {
                            // Notes follow the same rule as record notes: the last byte is dropped
                            // and blobs of one byte or less are ignored.
                            byte[] noteUTF8 = (byte[])opDkRdr[ordinal];
                            if (noteUTF8.Length > 1)
                            {
                                string notes = System.Text.Encoding.UTF8.GetString(noteUTF8, 0, noteUTF8.Length - 1);
                                t606.notes = notes;
                            }
                        }
                        ordinal = opDkRdr.GetOrdinal("Deleted");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.deleted = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 1");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field1 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 2");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field2 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 3");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field3 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 4");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field4 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 5");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field5 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 6");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field6 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 7");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field7 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 8");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field8 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 9");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field9 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 10");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field10 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 11");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field11 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 12");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field12 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 13");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field13 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 14");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field14 = (string)opDkRdr[ordinal];
                        ordinal = opDkRdr.GetOrdinal("Field 15");
                        if (!opDkRdr.IsDBNull(ordinal)) t606.field15 = (string)opDkRdr[ordinal];
                        t606.Update();
                    }
                }
                opDkRdr.Close();
                opDkRdr.Dispose();
                opCmd.Dispose();

                t606.FastInsertModeEnd();
            }
        }

        /// <summary>
        /// Stores the Info notes even when DirInfo is empty. The first DirInfo row supplies the
        /// customer bitmap; each later row with a bitmap longer than one byte and a Data Dir value
        /// is passed to SetLogFile together with that directory.
        /// </summary>
        private void ConvertAdminTable(AdminTbl admin, OdbcConnection conn, string dbNotes)
        {
            admin.SetDbNotes(dbNotes);
            OdbcCommand cmd = new OdbcCommand("SELECT COUNT (*) FROM [" + "DirInfo" + "]", conn);
            int NumRows = (int)cmd.ExecuteScalar();
            cmd.Dispose();
            if (NumRows > 0)
            {
                OdbcCommand DkRdrCmd = new OdbcCommand("SELECT * FROM [" + "DirInfo" + "]", conn);
                OdbcDataReader DkRdr = DkRdrCmd.ExecuteReader();

                // Reads the first row only for its bitmap, so the following loop starts counting
                // at 1.
                DkRdr.Read();

                int ordinal = DkRdr.GetOrdinal("Cust Bmap");
                if (!DkRdr.IsDBNull(ordinal))
                {
                    byte[] bitmap = (byte[])DkRdr[ordinal];
                    if (bitmap.Length > 1)
                    {
                        admin.SetBitmap(bitmap);
                    }
                }

                // Bounded by the counted rows and by the reader, like the main import loop.
                for (int r = 1; r < NumRows && DkRdr.Read(); r++)
                {
                    ordinal = DkRdr.GetOrdinal("Cust Bmap");
                    if (!DkRdr.IsDBNull(ordinal))
                    {
                        byte[] bitmap = (byte[])DkRdr[ordinal];
                        if (bitmap.Length > 1)
                        {
                            ordinal = DkRdr.GetOrdinal("Data Dir");
                            if (!DkRdr.IsDBNull(ordinal))
                            {
                                admin.SetLogFile(bitmap, (string)DkRdr[ordinal]);
                            }
                        }
                    }
                }

                DkRdr.Close();
                DkRdr.Dispose();
                DkRdrCmd.Dispose();
            }
        }
    }
}
