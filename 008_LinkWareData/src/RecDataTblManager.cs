/*
 * Keeps hash-keyed result rows either in one main RecDataTbl or spread over numbered "(n).flwdata"
 * database files of up to RecordsPerDataFile rows, each wrapped in a RecDataTblEntry. The split
 * files live as working copies next to TmpPath and as saved copies next to filePath: OpenDataFiles
 * copies saved files into the working location, and Save copies changed ones back. The admin
 * table's DataFileCount records how many split files exist. Split moves the main table's rows into
 * new files, Join moves them back, and Pack squeezes rows into fewer files. Lookups, inserts,
 * queries and reference counting go to every open entry when the entry array holds any, and to the
 * main table otherwise. TmpPath, filePath, fileName, Admin and Rec are expected to be set before
 * Open and the data-file methods run.
 */
using SQLiteSpace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWareData
{
    /// <summary>
    /// m_recDataEntries being null or empty is what sends Find, AddNew, Query, GetHashIds and the
    /// reference-count methods to the main table instead of the split files.
    /// </summary>
    public class RecDataTblManager
    {
        /// <summary>
        /// Pairs a position in m_recDataEntries with that file's row count, so Pack can sort the
        /// files by size and still know where each one came from.
        /// </summary>
        struct RecTblCount { public int idx; public int count; }

        /// <summary>
        /// Split file working paths are made from this by replacing ".sqlite" with "(n).flwdata";
        /// string.Replace returns the text unchanged when ".sqlite" isn't in it.
        /// </summary>
        private string m_tmpPath;
        /// <summary>
        /// Saved file paths replace ".flw" the same way, so "Job.flw" becomes "Job(2).flwdata" for
        /// the second file.
        /// </summary>
        private string m_filePath;
        /// <summary>
        /// Used only to name the missing file in the error message, with the same ".flw"
        /// replacement.
        /// </summary>
        private string m_fileName;

        private RecDataTbl m_recData;
        /// <summary>
        /// One entry per split file, in file-number order after OpenDataFiles, Split or
        /// RecoverDataFiles, and reordered largest first by Pack; null while everything is in
        /// m_recData.
        /// </summary>
        private RecDataTblEntry[] m_recDataEntries;

        private AdminTbl m_admin;
        private RecTbl m_rec;

        /// <summary>
        /// Set by RecDataFastInsertModeStart and cleared by RecDataFastInsertModeEnd; AddNew reads
        /// it to put each table it writes to into fast insert mode as that table is first used, and
        /// AddDataFile reads it when it pauses Rec's fast insert mode.
        /// </summary>
        private bool m_fastInsertMode;
        /// <summary>
        /// Hashes queued by MarkForDecrementRefCount, applied and emptied by
        /// DecrementReferenceCounts.
        /// </summary>
        private List<long> m_decHashList;
        /// <summary>
        /// Split fills each file to this many rows, AddNew skips files that have reached it, and
        /// RecursePack fills target files up to it.
        /// </summary>
        private const int RecordsPerDataFile = 10000;

        public string TmpPath { get => m_tmpPath; set => m_tmpPath = value; }
        public string filePath { get => m_filePath; set => m_filePath = value; }
        public string fileName { get => m_fileName; set => m_fileName = value; }
        public RecDataTbl MainRecDataTbl => m_recData;
        public AdminTbl Admin { get => m_admin; set => m_admin = value; }
        public RecTbl Rec { get => m_rec; set => m_rec = value; }

        public RecDataTblManager()
        {
            m_recData = new RecDataTbl();
            m_fastInsertMode = false;
        }

        /// <summary>
        /// Runs only when Admin and TmpPath are set. If the main table doesn't open with DbGood it
        /// is closed and the m_recData reference is set to null.
        /// </summary>
        public void Open(Boolean newFile)
        {
            if (Admin != null && !String.IsNullOrEmpty(m_tmpPath))
            {
                if (m_recData.Open(Rec) != SQLiteTbl.DbStat.DbGood)
                {
                    m_recData.Close();
                    m_recData = null;
                }
                else
                {
                    // newFile initializes the freshly opened main table as an empty file.
                    if (newFile)
                        m_recData.InitNewFile();
                }
            }
        }

        /// <summary>
        /// Each entry's CloseDb also deletes its working copy, so closing removes the temporary
        /// split files while the saved copies stay on disk.
        /// </summary>
        public void Close()
        {
            if (m_recData != null)
                m_recData.Close();
            if (m_recDataEntries != null)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                    entry.CloseDb();
            }
        }

        /// <summary>
        /// Counts only entries whose database opened; SepDataFilesBroke compares this with the
        /// count recorded in the admin table.
        /// </summary>
        public int OpenFilesCount()
        {
            int count = 0;
            if (m_recDataEntries != null)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                        ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// For example, three files recorded but one failing to open gives 3 against 2 and returns
        /// true. Returns false when there is no admin table. Join does nothing when this is true,
        /// and Save uses it to keep file numbers in step.
        /// </summary>
        public Boolean SepDataFilesBroke()
        {
            if (m_admin != null)
            {
                int shouldBeThere = m_admin.DataFileCount();
                int dbOpen = OpenFilesCount();
                return shouldBeThere != dbOpen;
            }
            return false;
        }

        /// <summary>
        /// Find leaves the returned table positioned on the row with this hash, which is why
        /// binRec1 read right after it belongs to that row; null when no table holds the hash.
        /// </summary>
        public Byte[] GetResultData(Int64 hash)
        {
            RecDataTbl table = Find(hash);
            if (table != null)
                return table.binRec1;
            else return null;
        }

        /// <summary>
        /// Same lookup as GetResultData, returning the row's platformType, or 0 when the hash is
        /// found nowhere.
        /// </summary>
        public int GetMergedPlatform(Int64 hash)
        {
            RecDataTbl table = Find(hash);
            if (table != null)
                return table.platformType;
            else return 0;
        }

        /// <summary>
        /// Builds one entry for every file number from 1 to DataFileCount, so the array length
        /// always equals the recorded count even when some files don't open. Each saved file is
        /// copied to the working location and the copy is opened. A missing saved file makes the
        /// method return false and is reported through Err.DisplayLater; a copy that fails is
        /// swallowed and simply leaves that entry unopened.
        /// </summary>
        public Boolean OpenDataFiles()
        {
            Boolean success = true;
            using (Log.StartContext("Opening Data Files"))
            {
                if (Admin != null && !String.IsNullOrEmpty(m_tmpPath))
                {
                    int fileCount = Admin.DataFileCount();
                    if (fileCount > 0)
                    {
                        m_recDataEntries = new RecDataTblEntry[fileCount];
                        for (int i = 0; i < fileCount; ++i)
                        {
                            m_recDataEntries[i] = new RecDataTblEntry();
                            // For i = 0 the part is "(1).flwdata", so both paths get the same file
                            // number.
                            string part = String.Format("({0}).flwdata", i + 1);
                            string path = m_filePath.Replace(".flw", part);
                            string tmpPathNew = m_tmpPath.Replace(".sqlite", part);
                            if (File.Exists(path))
                            {
                                FileInfo pathInfo = new FileInfo(path);
                                FileInfo tmpPathNewInfo = new FileInfo(tmpPathNew);
                                try
                                {
                                    if (File.Exists(tmpPathNew))
                                    {
                                        // The stale working copy is set to Normal first so a
                                        // read-only attribute doesn't block the delete.
                                        File.SetAttributes(tmpPathNew, FileAttributes.Normal);
                                        File.Delete(tmpPathNew);
                                    }
                                    // CopyFile throws on failure like File.Copy does; the empty
                                    // catch lets the check below decide whether this file can be
                                    // used.
                                    FileRoutines.CopyFile(pathInfo, tmpPathNewInfo);
                                }
                                catch
                                { }
                                // CopyFile calls Refresh on the destination FileInfo before it
                                // returns, so this Length is the copy's own; the file is opened
                                // only when it is as long as the saved one.
                                if (File.Exists(tmpPathNew) && pathInfo.Length == tmpPathNewInfo.Length)
                                {
                                    // The attribute copied from the saved file is reset so the
                                    // database opened on the working copy can be written.
                                    File.SetAttributes(tmpPathNew, FileAttributes.Normal);
                                    m_recDataEntries[i].OpenDb(tmpPathNew, false);
                                }
                            }
                            else
                            {
                                // The entry for a missing file stays unopened and the remaining
                                // file numbers are still processed.
                                success = false;
                                string appPath = m_fileName.Replace(".flw", part);
                                Err.DisplayLater(ErrorID.FileMissingDataFileErr, ErrSeverity.NonFatal, appPath, "Missing data file: " + path);
                            }
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Rebuilds the entries from working copies already on disk without copying anything from
        /// the saved location. ForceSave then marks every opened entry unsaved, so the next Save
        /// writes them all out again. A working copy that isn't found leaves its entry unopened.
        /// </summary>
        public void RecoverDataFiles()
        {
            if (Admin != null)
            {
                int fileCount = Admin.DataFileCount();
                if (fileCount > 0)
                {
                    m_recDataEntries = new RecDataTblEntry[fileCount];
                    for (int i = 0; i < fileCount; ++i)
                    {
                        m_recDataEntries[i] = new RecDataTblEntry();
                        string part = String.Format("({0}).flwdata", i + 1);
                        string tmpPathNew = m_tmpPath.Replace(".sqlite", part);
                        if (File.Exists(tmpPathNew))
                        {
                            File.SetAttributes(tmpPathNew, FileAttributes.Normal);
                            m_recDataEntries[i].OpenDb(tmpPathNew, false);
                        }
                    }

                    ForceSave();
                }
            }
        }


        /// <summary>
        /// Copies every row of each open split file back into the main table, closes each entry
        /// (which deletes its working copy), and sets the admin count to 0 so the manager works on
        /// the main table alone. The progress estimate is Rec's row count plus 5%, so 2000 rows
        /// give 2100.
        /// </summary>
        public void Join(TaskManager taskMgr)
        {
            int fileCount = Admin.DataFileCount();
            int recno = 0;
            int estimatedCount = m_rec.RowCount * 105 / 100;
            if (taskMgr != null)
                taskMgr.StartingTask(estimatedCount, 1);

            int i = 0;
            // Nothing is joined when an expected file isn't open, since its rows couldn't be
            // copied before the admin count is reset to 0.
            if (m_recDataEntries != null && !SepDataFilesBroke())
            {
                m_recData.FastInsertModeStart();
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry == null || !entry.Open)
                        continue;
                    entry.RecData.MoveFirst();
                    while (!entry.RecData.IsEOF())
                    {
                        // DoEvents keeps the window responsive during the long copy loop.
                        Application.DoEvents();
                        m_recData.AddNew();
                        m_recData.Copy(entry.RecData);
                        m_recData.Update();
                        entry.RecData.MoveNext();
                        // i++ compares the value from before the increment, so fast insert mode is
                        // ended and restarted after row 1501 of each run, with i reset to 0 to
                        // start the next run.
                        if (i++ == 1500)
                        {
                            m_recData.FastInsertModeEnd();
                            Application.DoEvents();
                            m_recData.FastInsertModeStart();
                            i = 0;
                        }
                        ++recno;
                        if (taskMgr != null && recno % 100 == 0)
                            taskMgr.UpdateProgress(recno);
                    }
                    // The entry's rows are in the main table by now, so closing it and deleting
                    // its working copy loses nothing.
                    entry.CloseDb();
                }
                m_recData.FastInsertModeEnd();
                // From here progress runs on a 0 to 100 scale for the closing steps.
                if (taskMgr != null)
                    taskMgr.MaxProgress = 100;
                if (taskMgr != null)
                    taskMgr.UpdateProgress(96);
                if (taskMgr != null)
                    taskMgr.UpdateProgress(97);

                // With the count at 0 and the array null, later calls go to the main table and a
                // later OpenDataFiles creates no entries.
                Admin.SetDataFileCount(0);
                m_recDataEntries = null;
                if (taskMgr != null)
                    taskMgr.UpdateProgress(100);
            }
        }

        /// <summary>
        /// Moves the main table's rows into new working files of up to RecordsPerDataFile rows,
        /// then empties and compacts the main table and records the file count in the admin table.
        /// The count is rows / 10000 + 1, less one for an exact multiple: 25000 rows give 3 files,
        /// 20000 give 2 and 0 give none.
        /// </summary>
        public void Split(TaskManager taskMgr)
        {
            using (Log.StartContext("Splitting RecDataTbl into individual files of 10K recs"))
            {
                try
                {
                    //  calculate number of files;
                    int rowCount = m_recData.RowCount;
                    int fileCount = rowCount / RecordsPerDataFile + 1;
                    if (rowCount % RecordsPerDataFile == 0)
                        --fileCount;

                    // Slots are filled lazily as the copy loop reaches them, each one opened as a
                    // new file.
                    m_recDataEntries = new RecDataTblEntry[fileCount];
                    int currentEntry = 0;

                    m_recData.MoveFirst();
                    RecDataTbl table = null;
                    int inEntry = 0;
                    int recno = 0;
                    int estimatedCount = rowCount * 105 / 100;
                    if (taskMgr != null)
                        taskMgr.StartingTask(estimatedCount, 1);
                    int fillingEntry = currentEntry;
                    int i = 0;
                    while (!m_recData.IsEOF())
                    {
                        Application.DoEvents();
                        // A new file is started when none is being filled, which is at the first
                        // row and after the previous file reached the limit.
                        if (table == null)
                        {
                            string part = String.Format("({0}).flwdata", currentEntry + 1);
                            string path = m_tmpPath.Replace(".sqlite", part);
                            m_recDataEntries[currentEntry] = new RecDataTblEntry();
                            m_recDataEntries[currentEntry].OpenDb(path, true);
                            table = m_recDataEntries[currentEntry].RecData;
                            if (table != null)
                            {
                                table.FastInsertModeStart();
                                // fillingEntry keeps the index of the file being filled while
                                // currentEntry already points at the next free slot, so
                                // currentEntry ends up equal to the number of files created.
                                fillingEntry = currentEntry++;
                            }
                        }

                        if (table != null)
                        {
                            table.AddNew();
                            table.Copy(m_recData);
                         
                            table.Update();
                            m_recData.MoveNext();
                         
                            Application.DoEvents();
                            // Same batching as in Join: fast insert mode is restarted after every
                            // 1501 rows written to the current file.
                            if (i++ == 1500)
                            {
                                table.FastInsertModeEnd();
                                Application.DoEvents();
                                table.FastInsertModeStart();
                                i = 0;
                            }
                            ++inEntry;
                            ++recno;
                            // A full file gets its fast insert mode ended and the next row starts
                            // a new file.
                            if (inEntry == RecordsPerDataFile)
                            {
                                table.FastInsertModeEnd();
                                m_recDataEntries[fillingEntry].Open = true;
                                inEntry = 0;
                                table = null;
                            }
                        }
                        if (taskMgr != null && recno % 100 == 0)
                            taskMgr.UpdateProgress(recno);
                    }

                    // The last, partly filled file is finished here; with 25000 rows it holds
                    // 5000.
                    if (table != null)
                    {
                        table.FastInsertModeEnd();
                        m_recDataEntries[fillingEntry].Open = true;
                    }

                    if (taskMgr != null)
                        taskMgr.MaxProgress = 100;
                    if (taskMgr != null)
                        taskMgr.UpdateProgress(96);

                    // The main table is emptied only after every row has been copied, so an
                    // exception earlier leaves its rows in place.
                    m_recData.DeleteAll();
                    if (taskMgr != null)
                        taskMgr.UpdateProgress(97);

                    m_recData.Compact();
                    if (taskMgr != null)
                        taskMgr.UpdateProgress(98);

                    //  Wait until the admin table holds the new file count
                    while (Admin.DataFileCount() != currentEntry)
                    {
                        // currentEntry is the number of files created, 3 for 25000 rows; the write
                        // is repeated after each 100 ms pause until the count reads back.
                        Admin.SetDataFileCount(currentEntry);
                        System.Threading.Thread.Sleep(100);
                    }

                    if (taskMgr != null)
                        taskMgr.UpdateProgress(100);
                }
                catch (Exception)
                {
                    // A failed split is passed on to the caller, as m_recDataEntries may be
                    // partly filled and the admin count unchanged.
                    throw;
                }
            }
        }

        /// <summary>
        /// Moves the rows of entry idx into earlier open entries that have room, filling each up to
        /// RecordsPerDataFile, then recurses with idx - 1; entry 0 is never a source and count is
        /// passed along unchanged. With Pack's largest-first order, sizes 10000, 6000 and 3000
        /// become 10000, 9000 and 0.
        /// </summary>
        private void RecursePack(int idx, int count)
        {
            if (idx > 0)
            {
                int recno = 1;
                int thisCount = m_recDataEntries[idx].RecData.RowCount;
                Boolean somethingRemoved = false;
                if (thisCount > 0)
                {
                    for (int i = 0; i < idx && recno <= thisCount; ++i)
                    {
                        if (m_recDataEntries[i].Open)
                        {
                            int nextCount = m_recDataEntries[i].RecData.RowCount;
                            if (nextCount < RecordsPerDataFile)
                            {
                                m_recDataEntries[i].RecData.FastInsertModeStart();
                                for (int j = nextCount; j < RecordsPerDataFile && recno <= thisCount; ++j)
                                {
                                    // recno walks the source rows by position from 1 and caps the
                                    // move at thisCount, the source's row count taken before any
                                    // row was deleted.
                                    m_recDataEntries[idx].RecData.Move(recno++);
                                    m_recDataEntries[i].RecData.AddNew();
                                    m_recDataEntries[i].RecData.Copy(m_recDataEntries[idx].RecData);
                                    m_recDataEntries[i].RecData.Update();
                                    m_recDataEntries[idx].RecData.Delete();
                                    somethingRemoved = true;
                                    // When the target needs compacting, ForceCompact sets its
                                    // delete-start count to -1 so NeedsCompact stays true until
                                    // Pack compacts it.
                                    if (m_recDataEntries[i].NeedsCompact)
                                        m_recDataEntries[i].ForceCompact();
                                }
                                m_recDataEntries[i].RecData.FastInsertModeEnd();
                            }
                        }
                    }
                }
                // Re-querying the source makes its RowCount show the rows that remain, which Pack
                // uses to find emptied files.
                if (somethingRemoved)
                    m_recDataEntries[idx].RecData.Query();
                RecursePack(idx - 1, count);
            }
        }

        /// <summary>
        /// In split mode this re-queries each entry, sorts them largest first, packs rows toward
        /// the front, closes emptied entries (deleting their working copies), compacts the kept
        /// ones that need it and records the number still open. Without split files it only
        /// compacts the main table. Progress runs from 60 to 100.
        /// </summary>
        public void Pack(TaskManager taskMgr)
        {
            int fileCount = Admin.DataFileCount();
            if (m_recDataEntries != null && fileCount > 0)
            {
                //  Reorder the entries from largest to smallest
                List<RecTblCount> counts = new List<RecTblCount>();
                // Query comes first so RowCount reflects the file's current rows.
                for (int i = 0; i < fileCount; ++i)
                {
                    if (m_recDataEntries[i] != null && m_recDataEntries[i].Open)
                    {
                        RecTblCount count;
                        count.idx = i;
                        m_recDataEntries[i].RecData.Query();
                        count.count = m_recDataEntries[i].RecData.RowCount;
                        counts.Add(count);
                    }
                }
                if (counts.Count != fileCount)
                    return;
                // r2 is compared with r1, so the sort is descending by row count.
                counts.Sort((r1, r2) => r2.count.CompareTo(r1.count));
                RecDataTblEntry[] rearray = new RecDataTblEntry[fileCount];
                for (int i = 0; i < fileCount; ++i)
                {
                    // This expects one counts entry per file; when a file isn't open counts is
                    // shorter than fileCount, so Pack returns before reaching here.
                    rearray[i] = m_recDataEntries[counts[i].idx];
                }
                m_recDataEntries = rearray;
                if (taskMgr != null)
                    taskMgr.UpdateProgress(60);

                Application.DoEvents();
                // Packing starts from the last, smallest entry and works toward the front.
                RecursePack(fileCount - 1, fileCount);

                //  Close any empty entries
                int openFiles = fileCount;
                for (int i = 0; i < fileCount; ++i)
                {
                    if (m_recDataEntries[i].Open)
                    {
                        // Entry 0 is kept even when empty, so at least one file stays open.
                        if (i == 0 || m_recDataEntries[i].RecData.RowCount > 0)
                        {
                            // SetUnsaved makes the next Save write each repacked file again.
                            m_recDataEntries[i].SetUnsaved();
                            if (m_recDataEntries[i].NeedsCompact)
                                m_recDataEntries[i].RecData.Compact();
                        }
                        else
                        {
                            m_recDataEntries[i].CloseDb();
                            --openFiles;
                        }
                    }

                    if (taskMgr != null)
                    {
                        // With integer division, 3 files give 40 / 3 = 13, so progress reads 73,
                        // 86 and 99.
                        int prog = 60 + 40 / fileCount * (i + 1);
                        taskMgr.UpdateProgress(prog);
                        Application.DoEvents();
                    }
                }

                // Closed entries stay in the array but aren't open, so Find, AddNew and Save skip
                // them.
                Admin.SetDataFileCount(openFiles);
            }
            else
            {
                // No split files: only the main table is compacted.
                if (taskMgr != null)
                    taskMgr.UpdateProgress(75);
                if (m_recData != null && m_recData.IsOpen)
                    m_recData.Compact();
            }
        }

        /// <summary>
        /// SetUnsaved acts only on open entries, so unopened slots stay as they are.
        /// </summary>
        public void ForceSave()
        {
            int fileCount = Admin.DataFileCount();
            if (m_recDataEntries != null && fileCount > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                    entry.SetUnsaved();
            }
        }

        /// <summary>
        /// Writes each open entry that has rows to "(index).flwdata" next to filePath, where index
        /// counts only such entries, so files emptied by Pack leave no gap; when SepDataFilesBroke
        /// reports a mismatch, skipped slots still advance index so the other files keep their
        /// numbers. An entry is written only when unsaved or when forceSave is set.
        /// </summary>
        public void Save(TaskManager taskMgr, Boolean forceSave)
        {
            int fileCount = Admin.DataFileCount();
            // The first file number past the recorded count; with 2 files, saved files "(3)" to
            // "(29)" are deleted at the end.
            int extraFile = fileCount + 1;
            if (m_recDataEntries != null && fileCount > 0)
            {
                if (taskMgr != null)
                    taskMgr.StartingTask(fileCount, 1);

                Boolean broken = SepDataFilesBroke();
                int index = 0;
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open && entry.RecData.RowCount > 0)
                    {
                        ++index;
                        // Saved is false once the row count differs from the one taken at open or
                        // at the last SetSaved, or after SetUnsaved.
                        if (entry.Saved == false || forceSave)
                        {
                            string part = String.Format("({0}).flwdata", index);
                            // The source is the working copy the entry's table was opened on.
                            string tmpPathNew = entry.RecData.Path;
                            string path = m_filePath.Replace(".flw", part);
                            FileInfo tmpPathNewInfo = new FileInfo(tmpPathNew);
                            FileInfo pathInfo = new FileInfo(path);
                            try
                            {
                                if (File.Exists(path))
                                {
                                    File.SetAttributes(path, FileAttributes.Normal);
                                    File.Delete(path);
                                }
                                FileRoutines.CopyFile(tmpPathNewInfo, pathInfo);
                            }
                            catch
                            { }
                            // A failed copy is caught silently and leaves the entry unsaved, so a
                            // later Save tries it again.
                            if (File.Exists(path) && tmpPathNewInfo.Length == pathInfo.Length)
                                entry.SetSaved();
                        }
                    }
                    else if (broken)
                        ++index;

                    if (taskMgr != null)
                        taskMgr.UpdateProgress(index);
                }
                if (taskMgr != null)
                    taskMgr.UpdateProgress(fileCount);
            }

            // Removes saved files left from an earlier save that had more files, up to file number
            // 29.
            for (int i = extraFile; i < 30; ++i)
            {
                string part = String.Format("({0}).flwdata", i);
                string path = m_filePath.Replace(".flw", part);
                if (File.Exists(path))
                {
                    try
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                        File.Delete(path);
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Returns the first open entry, in array order, whose MoveToHash succeeds, leaving that
        /// table positioned on the row; without entries it searches the main table; null when the
        /// hash isn't found.
        /// </summary>
        public RecDataTbl Find(Int64 hash)
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open && entry.RecData.MoveToHash(hash))
                        return entry.RecData;
                }
            }
            else if (m_recData.MoveToHash(hash))
                return m_recData;
            return null;
        }

        /// <summary>
        /// Gathers the hashes of every open entry; without entries the main table's own list is
        /// returned as GetHashData gives it.
        /// </summary>
        public List<Int64> GetHashIds()
        {
            List<Int64> list = new List<Int64>();
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                    {
                        List<Int64> hashes = entry.RecData.GetHashData();
                        if (hashes != null && hashes.Count > 0)
                            list.AddRange(hashes);
                    }
                }
            }
            else
            {
                list = m_recData.GetHashData();
            }

            return list;
        }

        public void Query()
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                        entry.RecData.Query();
                }
            }
            else
            {
                m_recData.Query();
            }
        }

        /// <summary>
        /// Grows the array by one and opens a new working file numbered Length + 1 as a new file,
        /// then stores the new count in the admin table. Returns null when the array is empty.
        /// </summary>
        private RecDataTblEntry AddDataFile()
        {
            int fileCount = m_recDataEntries.Length;
            if (m_recDataEntries != null && fileCount > 0)
            {
                ++fileCount;
                string part = String.Format("({0}).flwdata", fileCount);
                string path = m_tmpPath.Replace(".sqlite", part);
                RecDataTblEntry[] copy = new RecDataTblEntry[fileCount];
                int index = 0;
                foreach (RecDataTblEntry rtbl in m_recDataEntries)
                    copy[index++] = rtbl;
                m_recDataEntries = copy;
                m_recDataEntries[fileCount - 1] = new RecDataTblEntry();
                m_recDataEntries[fileCount - 1].OpenDb(path, true);

                //  Close current one if any are open
                if (m_fastInsertMode)
                    m_rec.FastInsertModeEnd();
                // While fast insert mode is on, Rec's fast insert mode is ended around this admin
                // write and started again afterwards.
                Admin.SetDataFileCount(fileCount);
                //  Completed closing it so re-open it
                if (m_fastInsertMode)
                    m_rec.FastInsertModeStart();
                return m_recDataEntries[fileCount - 1];
            }
            return null;
        }

        /// <summary>
        /// Starts a new row in the first open entry with fewer than RecordsPerDataFile rows and
        /// marks it unsaved; when all are full a new file is added. The returned table is
        /// positioned on the new row for the caller to fill and update. Null when a file can't be
        /// added.
        /// </summary>
        public RecDataTbl AddNew()
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open  && entry.RecData.RowCount < RecordsPerDataFile)
                    {
                        if (m_fastInsertMode && entry.RecData.FastMode == false)
                            entry.RecData.FastInsertModeStart();
                        entry.RecData.AddNew();
                        entry.SetUnsaved();
                        return entry.RecData;
                    }
                }

                //  Did not find entry in a file
                RecDataTblEntry found = AddDataFile();

                if (found != null)
                {
                    if (m_fastInsertMode)
                        found.RecData.FastInsertModeStart();
                    // The new file opened with 0 rows, so m_openCount is 0 and Saved turns false
                    // as soon as this row raises RowCount to 1.
                    found.RecData.AddNew();
                    return found.RecData;
                }
            }
            else
            {
                if (m_fastInsertMode && m_recData.FastMode == false)
                    m_recData.FastInsertModeStart();
                m_recData.AddNew();
                return m_recData;
            }
            return null;
        }

        /// <summary>
        /// Only sets the flag; each table enters fast insert mode when AddNew first uses it.
        /// </summary>
        public void RecDataFastInsertModeStart()
        {
            m_fastInsertMode = true;
        }

        /// <summary>
        /// Only tables that are in fast insert mode get the write.
        /// </summary>
        public void RecDataFastInsertModeWrite()
        {
            if (m_recDataEntries != null)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open && entry.RecData.FastMode)
                        entry.RecData.FastInsertModeWrite();
                }
            }
            else if (m_recData.FastMode)
                m_recData.FastInsertModeWrite();
        }

        /// <summary>
        /// Ends fast insert mode on each table that is in it and clears the flag, so later AddNew
        /// calls write in normal mode.
        /// </summary>
        public void RecDataFastInsertModeEnd()
        {
            if (m_recDataEntries != null)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open && entry.RecData.FastMode)
                        entry.RecData.FastInsertModeEnd();
                }
            }
            else if (m_recData.FastMode)
                m_recData.FastInsertModeEnd();
            m_fastInsertMode = false;
        }

        /// <summary>
        /// The hash is passed to every open entry, so callers needn't know which file holds it.
        /// </summary>
        public void IncrementRef(Int64 hash)
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                        entry.RecData.IncrementRef(hash);
                }
            }
            else
            {
                m_recData.IncrementRef(hash);
            }
        }

        public void IncrementRefList(List<Int64> hashList)
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                        entry.RecData.IncrementRefList(hashList);
                }
            }
            else
                m_recData.IncrementRefList(hashList);
        }

        /// <summary>
        /// Only queues the hashes for DecrementReferenceCounts; returns false and queues nothing
        /// for a null or empty list, and duplicates are kept as given.
        /// </summary>
        public Boolean MarkForDecrementRefCount(List<Int64> hashList)
        {
            if (hashList != null && hashList.Count > 0)
            {
                if (m_decHashList == null)
                    m_decHashList = new List<long>();
                m_decHashList.AddRange(hashList);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines every open entry's list into a new one; without entries the main table's list
        /// is returned directly.
        /// </summary>
        public List<Int64> GetZeroRefCountHashList()
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                List<Int64> list = new List<long>();
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                    {
                        List<Int64> hashes = entry.RecData.GetZeroRefCountHashList();
                        if (hashes != null && hashes.Count > 0)
                            list.AddRange(hashes);
                    }
                }
                return list;
            }
            else
                return m_recData.GetZeroRefCountHashList();
        }

        /// <summary>
        /// Applies the queued hashes to every open entry or to the main table, then clears the
        /// queue; does nothing when none are queued.
        /// </summary>
        public void DecrementReferenceCounts()
        {
            if (m_decHashList != null && m_decHashList.Count > 0)
            {
                if (m_recDataEntries != null && m_recDataEntries.Length > 0)
                {
                    foreach (RecDataTblEntry entry in m_recDataEntries)
                    {
                        if (entry != null && entry.Open)
                            entry.RecData.DecrementReferenceCounts(m_decHashList);
                    }
                }
                else
                {
                    m_recData.DecrementReferenceCounts(m_decHashList);
                }
                m_decHashList.Clear();
            }
        }

        /// <summary>
        /// hash is a long, so the filter holds only digits and an optional sign. The row is deleted
        /// from the first open entry that has it and the search stops there.
        /// </summary>
        public void Delete(Int64 hash)
        {
            string expr = String.Format("[Hash] = '{0}'", hash);
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    if (entry != null && entry.Open)
                    {
                        if (entry.RecData.RecordExists(expr))
                        {
                            entry.RecData.Delete(hash);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (m_recData.RecordExists(expr))
                    m_recData.Delete(hash);
            }
        }

        /// <summary>
        /// Records each entry's current row count so NeedsCompact later reports the entries whose
        /// row count changed after this point.
        /// </summary>
        public void DeleteRecDataStart()
        {
            if (m_recDataEntries != null && m_recDataEntries.Length > 0)
            {
                foreach (RecDataTblEntry entry in m_recDataEntries)
                {
                    entry.SetDeleteStartCount();
                }
            }
        }
    }

    /// <summary>
    /// Wraps one split file's table with its open flag and two row-count snapshots: m_openCount
    /// behind Saved and m_deleteStartCount behind NeedsCompact. Members that change state act only
    /// while the entry is open.
    /// </summary>
    public class RecDataTblEntry
    {
        private RecDataTbl m_recData;
        private Boolean m_open;
        /// <summary>
        /// Row count at open or at the last SetSaved; -1 from SetUnsaved never equals a row count,
        /// so Saved stays false.
        /// </summary>
        private int m_openCount;
        /// <summary>
        /// Row count at the last SetDeleteStartCount, or -1 after ForceCompact.
        /// </summary>
        private int m_deleteStartCount;

        public RecDataTbl RecData { get => m_recData; set => m_recData = value; }
        public Boolean Open { get => m_open; set => m_open = value; }
        /// <summary>
        /// An entry opened with 500 rows reports false after one row is added, as 501 differs from
        /// 500.
        /// </summary>
        public Boolean Saved { get { return (m_open && m_openCount == m_recData.RowCount); } }
        /// <summary>
        /// Before any SetDeleteStartCount the snapshot is 0, so an open entry with rows reports
        /// true.
        /// </summary>
        public Boolean NeedsCompact { get { return (m_open && m_deleteStartCount != m_recData.RowCount); } }

        public RecDataTblEntry()
        {
            m_recData = new RecDataTbl();
            m_open = false;
            m_openCount = 0;
        }

        public void SetDeleteStartCount()
        {
            if (m_open)
                m_deleteStartCount = m_recData.RowCount;
        }

        public void ForceCompact()
        {
            if (m_open)
                m_deleteStartCount = -1;
        }

        public void SetSaved()
        {
            if (m_open)
                m_openCount = m_recData.RowCount;
        }

        public void SetUnsaved()
        {
            if (m_open)
                m_openCount = -1;
        }

        /// <summary>
        /// Only a DbGood open records the row count and marks the entry open; otherwise it stays
        /// closed and Open-guarded members do nothing for it.
        /// </summary>
        public void OpenDb(string path, Boolean newFile)
        {
            if (m_recData.Open(path) == SQLiteTbl.DbStat.DbGood)
            {
                this.m_openCount = m_recData.RowCount;
                this.m_open = true;
                if (newFile)
                    m_recData.InitNewFile();
            }
        }

        /// <summary>
        /// Deletes the database file the table was opened on; the manager opens entries only on
        /// working copies under TmpPath. A failed delete is swallowed and the entry is still marked
        /// closed.
        /// </summary>
        public void CloseDb()
        {
            if (m_recData != null && m_open == true)
            {
                string path = m_recData.Path;
                m_recData.Close();
                if (File.Exists(path))
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    { }
                }

                m_open = false;
                m_openCount = 0;
            }
        }
    }
}
