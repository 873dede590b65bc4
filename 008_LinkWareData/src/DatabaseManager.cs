/*
 * Manages test results in a LinkWare database. RecTbl rows hold each record's brief and metadata,
 * and RecDataTbl rows hold serialized result binaries keyed by hash. The constructor picks one of
 * two modes. With a RecDataTblManager and a Tbl606 hierarchy, binaries are found through the
 * manager; with one RecDataTbl in the same file, they are found by moving that table's cursor.
 * TestRecord objects are built from the current RecTbl row or from a RecDataTbl row. Adding,
 * pasting, dropping and copying write a new RecTbl row, then copy or reference-count the
 * RecDataTbl rows it refers to. Deletion marks reference counts down, then garbage-collects rows
 * nobody references.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

namespace LinkWareData
{
    /// <summary>
    /// Implements IResult so that another DatabaseManager can read this one's binaries, platforms
    /// and cable IDs through GetBinary, GetPlatform and GetCableId when AddRecord copies
    /// multi-reference results between databases.
    /// </summary>
    public class DatabaseManager : IResult
    {
        RecTbl m_rec;  // Record table, 1 per DB file
        /// <summary>
        /// Non-null only in the multi-file mode; its presence is what almost every method tests to
        /// choose between manager lookups and the single shared RecDataTbl.
        /// </summary>
        RecDataTblManager m_recDataMgr; 
        /// <summary>
        /// Hierarchy that receives the record's Node606APath after adds and drops; it is null in
        /// single-file mode, and AddRecord checks for that before using it.
        /// </summary>
        Tbl606 m_606;
        
        /// <summary>
        /// In single-file mode this is the one RecDataTbl and its cursor; in manager mode it caches
        /// the last row returned by m_recDataMgr.Find, so RecData reflects whichever hash
        /// GetRecDataTbl looked up last.
        /// </summary>
        RecDataTbl m_currentRecDataTbl;

        // Current Test record being worked on
        TestRecord m_currentTestRec;
        /// <summary>
        /// Changed by UpdateCurrentRecord only after a successful move, so a failed move keeps the
        /// old row number while the cached record is cleared.
        /// </summary>
        int m_currentRow;

        /// <summary>
        /// Multi-file mode: m_currentRecDataTbl starts null and is filled on demand by
        /// GetRecDataTbl through the manager.
        /// </summary>
        public DatabaseManager(RecTbl recTbl, RecDataTblManager recDataMgr, Tbl606 tbl606)
        {
            m_rec = recTbl;
            m_recDataMgr = recDataMgr;
            m_606 = tbl606;
            m_currentRow = 0;
        }

        // Database when all result data is stored in a single db file
        // New Brief stores data in RecTbl
        // OLD Brief stores data in RecDataTbl
        public DatabaseManager(RecTbl recTbl, RecDataTbl recData)
        {
            m_rec = recTbl;
            m_currentRecDataTbl = recData;
            m_recDataMgr = null;
            m_606 = null;
            m_currentRow = 0;
        }

        public RecTbl Rec
        {
            get { return m_rec; }
        }

        public RecDataTbl RecData
        {
            get { return m_currentRecDataTbl; }
        }

        public RecDataTblManager RecDataMgr
        {
            get { return m_recDataMgr; }
        }

        public Tbl606 T606
        {
            get { return m_606; }
        }

        /// <summary>
        /// Moves the RecTbl cursor to tblRow and rebuilds the cached TestRecord from that row. A
        /// null table or failed move returns null and clears the cache, so GetCurrentTestRec does
        /// not keep handing out the previous row's record.
        /// </summary>
        public TestRecord UpdateCurrentRecord(int tblRow)
        {
            if (m_rec != null && m_rec.Move(tblRow))
            {
                m_currentRow = tblRow;
                m_currentTestRec = CreateTestRecordForCurrentRec();
            }
            else
            {
                m_currentTestRec = null;
            }
            return m_currentTestRec;
        }

        /// <summary>
        /// Setting this does not move the RecTbl cursor or refresh the cached TestRecord.
        /// </summary>
        public int CurrentRow
        {
            get { return m_currentRow; }
            set { m_currentRow = value; }
        }
        
        public TestRecord GetCurrentTestRec()
        {
            return m_currentTestRec;
        }

        // This may be in the RecTbl or in RecDataTbl
        public TestRecord GetTestRecord(long hashID)
        {
            if (m_rec == null)
                return null;
            
            TestRecord tr = null;

            // CreateTestRecordForCurrentRec reads whatever row the cursor is on, so the search
            // relies on Find positioning the cursor at the match; RowPos is saved first so the
            // caller's position survives either outcome.
            int ndxBookmark = m_rec.RowPos;
            
            // The hash is compared as its decimal string, e.g. 1234 is searched for as "1234".
            if (m_rec.Find("Hash", hashID.ToString()))
            {
                tr = CreateTestRecordForCurrentRec();
            }

            // Restore current record's position (cursor in Rec table)
            m_rec.Move(ndxBookmark);
            
            if (tr != null)
                return tr;
            
            // Record is stored in RecDataTbl
            RecDataTbl recDataTbl = GetRecDataTbl(hashID);
            
            if (recDataTbl == null)
                return null;

            // Validate platform type before casting
            if (!Enum.IsDefined(typeof(ResultPlatform), recDataTbl.platformType))
            {
                Log.ErrMsg("Invalid platform type: " + recDataTbl.platformType.ToString());
                return null;
            }
            // The cast happens only after IsDefined, so an unknown stored integer produces a log
            // entry and null instead of an out-of-range enum value reaching the factory.
            ResultPlatform platform = (ResultPlatform)recDataTbl.platformType;
            // A null from the factory is passed straight back to the caller without any metadata
            // being set.
            tr = TestRecordFactory.CreateObject(platform);

            if (tr != null)
            {
                RecordMetaData metaData = new RecordMetaData();
                metaData.CableID = recDataTbl.cableId;
                metaData.Platform = platform;
                tr.SetMetaData(metaData);
                tr.SerializedResult = recDataTbl.binRec1;
                tr.MetaDataRecHashID = recDataTbl.hash;
                tr.ResultInterface = this;
            }

            return tr;
        }

        /// <summary>
        /// Builds a TestRecord from the RecTbl row under the cursor, choosing its class from the
        /// loaded metadata; returns null when there is no RecTbl or the factory returns null.
        /// </summary>
        public TestRecord CreateTestRecordForCurrentRec()
        {
            TestRecord tr = null;
            if (m_rec != null)
            {
                RecordMetaData recordMetaData = new RecordMetaData();
                m_rec.LoadMetaData(recordMetaData);
                
                // Validate platform based on test configuration Model
                // The Platform field may be incorrect - use Model as source of truth
                if (recordMetaData.Brief != null && recordMetaData.Brief.ModelMain != TesterModel.NotSet)
                {
                    Log.ErrMsg(string.Format("DEBUG: Loading record with Platform={0}, Model={1}", 
                        recordMetaData.Platform, recordMetaData.Brief.ModelMain));
                    ResultPlatform correctPlatform = GetPlatformFromModel(recordMetaData.Brief.ModelMain);
                    Log.ErrMsg(string.Format("DEBUG: Model {0} maps to platform: {1}", 
                        recordMetaData.Brief.ModelMain, correctPlatform));
                    // Only a mapping to a real platform overrides the stored one; a Model that
                    // maps to NotSet, or to the platform already stored, leaves Platform
                    // unchanged.
                    if (correctPlatform != ResultPlatform.NotSet && 
                        correctPlatform != recordMetaData.Platform)
                    {
                        // Platform mismatch detected - correct it based on Model
                        Log.ErrMsg(string.Format("Platform mismatch corrected: {0} -> {1} (Model: {2})",
                            recordMetaData.Platform, correctPlatform, recordMetaData.Brief.ModelMain));
                        recordMetaData.Platform = correctPlatform;
                    }
                }

                // Fiber records with Merged, Bidir or Recert set always get the MultiRefFiber
                // type, whatever Platform says, which is the record type AddRecord treats as
                // holding references to several RecDataTbl rows.
                if (recordMetaData.IsFiber() && (recordMetaData.Merged || recordMetaData.Bidir || recordMetaData.Recert))
                {
                    tr = TestRecordFactory.CreateObject(ResultPlatform.MultiRefFiber);
                }
                else
                {
                    // Without a Model there is nothing to correct Platform against, so a stored
                    // MultiRefFiber platform is used directly.
                    if ((recordMetaData.Brief?.ModelMain ?? TesterModel.NotSet) == TesterModel.NotSet && recordMetaData.Platform == ResultPlatform.MultiRefFiber)
                    {
                        tr = TestRecordFactory.CreateObject(ResultPlatform.MultiRefFiber);
                    }
                    else
                    {
                        tr = TestRecordFactory.CreateObject(recordMetaData.Platform);
                    }
                }

                if(tr != null)
                {
                    tr.SetMetaData(recordMetaData);
                    tr.MetaDataRecHashID = m_rec.hash;
                    // ResultInterface = this lets AddRecord recognise a record as coming from this
                    // database, and lets another database read this one's binaries through
                    // IResult.
                    tr.ResultInterface = this;
                }
            }
            return tr;
        }

        // Get Platform from TesterModel
        // Uses the EnumMapper as single source of truth
        private ResultPlatform GetPlatformFromModel(TesterInterfaceBase.TesterModel model)
        {
            // NotSet is answered here and is not passed to EnumMapper.
            if (model == TesterInterfaceBase.TesterModel.NotSet)
                return ResultPlatform.NotSet;

            return EnumMapper.ModelToPlatform(model);
        }

        /// <summary>
        /// Each of these IResult reads goes through GetRecDataTbl, so besides returning a value it
        /// moves the cached row or single-table cursor to the requested hash.
        /// </summary>
        public byte[] GetBinary(long hashID)
        {
            RecDataTbl recDataTbl = GetRecDataTbl(hashID);
            if (recDataTbl != null)
                return recDataTbl.binRec1;
            return null;
        }

        /// <summary>
        /// A missing row and an undefined stored platform integer both yield NotSet.
        /// </summary>
        public ResultPlatform GetPlatform(long hashID)
        {
            RecDataTbl recDataTbl = GetRecDataTbl(hashID);
            if (recDataTbl != null && Enum.IsDefined(typeof(ResultPlatform), recDataTbl.platformType))
                return (ResultPlatform)recDataTbl.platformType;
            return ResultPlatform.NotSet;
        }

        /// <summary>
        /// A missing row gives an empty string, not null.
        /// </summary>
        public string GetCableId(long hashID)
        {
            RecDataTbl recDataTbl = GetRecDataTbl(hashID);
            if (recDataTbl != null)
                return recDataTbl.cableId;
            return "";
        }

        /// <summary>
        /// With a manager, the cached row is reused when its hash already matches and is otherwise
        /// replaced by Find's result, which may be null. In single-file mode the shared table is
        /// searched only when it is not at EOF: its current row is returned if the hash matches,
        /// else MoveToHash repositions the cursor, and a failed move returns null.
        /// </summary>
        public RecDataTbl GetRecDataTbl(long hashID)
        {
            if (m_recDataMgr != null)		// Old Brief uses this to store results
            {
                if(m_currentRecDataTbl == null || m_currentRecDataTbl.hash != hashID)
                {
                    m_currentRecDataTbl = m_recDataMgr.Find(hashID);
                }
                return m_currentRecDataTbl;
            }
            else                            // New Brief uses this to store results
            {
                if (m_currentRecDataTbl != null && !m_currentRecDataTbl.IsEOF())
                {
                    if (m_currentRecDataTbl.hash == hashID || m_currentRecDataTbl.MoveToHash(hashID))
                    {
                        return m_currentRecDataTbl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the given test record to the database.
        /// 
        /// For most results this will add a new record to "RecTbl".
        /// 
        /// If it is a "merged" test result, the individual fiber results will also be added 
        /// to the "RecDataTbl". In this case the merged record will be added to "RecTbl" 
        /// but contain a collection of ID's that reference the record entries in "RecDataTbl"
        /// </summary>
        /// <param name="trec"></param>
        /// <param name="userSelectedLocation">If not null, specifies the exact database location where to save the result
        /// in LinkWare. Normally, user would manually select this location by browsing the database, but can also be
        /// done programmatically during Autotest</param>
        /// <returns></returns>
        public ImportStatus AddRecord(TestRecord trec, Node606APath userSelectedLocation)
        {
            ImportStatus ret;

            using (Log.StartContext("Adding TestRecord to LinkWare database"))
            {
                if (trec == null)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "null TestRecord");
                    return ImportStatus.DataError;
                }

                // if the option to specify the test record's exact location
                // in the hierarchy is provided, we merge this with "foldX"
                // folder 
                RecordMetaData recordMetaData = (trec != null) ? trec.GetMetaData() : null;
                // The user location is merged into the metadata's own Node606APath before
                // m_rec.AddRecord and m_606.AddNode run, so both see the combined path.
                if (userSelectedLocation != null)
                {
                    Node606APath node606APath = (recordMetaData != null) ? recordMetaData.Node606APath : null;
                    if (node606APath != null)
                    {
                        node606APath.Merge(userSelectedLocation);
                    }
                }

                // add test record to database
                ret = m_rec.AddRecord(trec);
                // A RecTbl failure stops here, before any RecDataTbl row is written.
                if (ret != ImportStatus.OK)
                    return ret;

                if (!(trec is TestRecordMultiRefFiber))
                {
                    // A single (non-multi-reference) result gets its own RecDataTbl row, keyed by
                    // the hash RecTbl holds after AddRecord.
                    RecDataTbl recData = AddNewRecDataRecord();
                    if (recData == null)
                    {
                        Err.DisplayLater(ErrorID.InternalErr, ErrSeverity.FatalNoRetry,
                            "RecDataTblManager unable to add new record to RectDataTbl");
                        return ImportStatus.ProcessError;
                    }

                    ret = recData.AddRecord(trec, m_rec.hash);
                    if (ret != ImportStatus.OK)
                        return ret;
                }
                else
                {
                    // A MultiRefFiber record gets no RecDataTbl row of its own; it references rows
                    // by hash, and those rows must be counted or copied here.
                    ResultMultiTestReferences multiResultRefs = (recordMetaData != null) ? recordMetaData.ResultTestReferences as ResultMultiTestReferences : null;
                    if (multiResultRefs != null)
                    {
                        List<long> uniqueHashList = multiResultRefs.GetUniqueHashIDList();
                        IResult sourceResult = trec.ResultInterface;
                        // When the record came from this same manager, its referenced rows are
                        // taken as already present, so only their counts are raised.
                        if (sourceResult == this)
                        {
                            // Copying from the same database
                            IncrementRefList(uniqueHashList);
                        }
                        else if (uniqueHashList != null)
                        {
                            foreach (long hash in uniqueHashList)
                            {
                                // For another source, each hash is checked here first. An existing
                                // row is shared by raising its count; a missing one is copied from
                                // the source with refCount 1. E.g. refs {A, B} where only A exists
                                // here: A's count rises by one and B is created with refCount 1.
                                RecDataTbl recDataTbl = GetRecDataTbl(hash);
                                if (recDataTbl != null)
                                    IncrementRefCount(hash);
                                else		// Does not exist, add
                                {
                                    // Get result from other database
                                    RecDataTbl newRecDataTbl = AddNewRecDataRecord();
                                    if (newRecDataTbl == null)
                                    {
                                        Err.DisplayLater(ErrorID.InternalErr, ErrSeverity.FatalNoRetry,
                                            "RecDataTblManager unable to add new record to RectDataTbl");
                                        return ImportStatus.ProcessError;
                                    }
                                    newRecDataTbl.hash = hash;
                                    newRecDataTbl.binRec1 = sourceResult.GetBinary(hash);
                                    newRecDataTbl.platformType = (int)sourceResult.GetPlatform(hash);
                                    newRecDataTbl.cableId = sourceResult.GetCableId(hash);
                                    newRecDataTbl.refCount = 1;
                                    newRecDataTbl.Update();
                                }
                            }
                        }
                    }
                }

                // Tbl606 is null in single-file mode, so the hierarchy node is added only in
                // manager mode.
                if (recordMetaData != null && m_606 != null)
                {
                    m_606.AddNode(recordMetaData.Node606APath);
                }
                ret = ImportStatus.OK;    // Successful completion
            }
            return ret;
        }

        /// <summary>
        /// Drags the current record to a new database
        /// </summary>
        /// <param name="dbFrom"></param>
        /// <param name="dropLocation"></param>
        public void DropFromOtherDb(DatabaseManager dbFrom, 
                                    bool               droppingListItems, 
                                    Node606APath       dropLocation,           // Need to know destination location of 606 Nodes
                                    List<long>         currentList, 
                                    List<long>         hashIncrementList)
        {
            // Appends a copy of dbFrom's current RecTbl row, clears its Deleted flag and gives it
            // a new hash via InitNewHash. The row is then relocated, and the binaries it
            // references are pasted in.
            if (dbFrom == null)
                return;

            m_rec.AddNew();
            m_rec.Copy(dbFrom.Rec);
            m_rec.Deleted = false;
            m_rec.InitNewHash();

            if (dropLocation != null)
            {
                // Field n of the twelve hierarchy fields is overwritten only when the drop leaf's
                // level is at least n+1; the rest keep the source's values. E.g. a leaf at level 4
                // sets folder1 to folder3 and keeps folder4 onward from the source, while
                // droppingListItems overwrites all twelve.
                Node606ALevel dropLevel = dropLocation.GetLeafNodeID().Level;

                if ((int)dropLevel >= 2 || droppingListItems) m_rec.folder1 = dropLocation.Folder1;
                if ((int)dropLevel >= 3 || droppingListItems) m_rec.folder2 = dropLocation.Folder2;
                if ((int)dropLevel >= 4 || droppingListItems) m_rec.folder3 = dropLocation.Folder3;
                if ((int)dropLevel >= 5 || droppingListItems) m_rec.folder4 = dropLocation.Folder4;
                if ((int)dropLevel >= 6 || droppingListItems) m_rec.folder5 = dropLocation.Folder5;
                if ((int)dropLevel >= 7 || droppingListItems) m_rec.project = dropLocation.Project;
                if ((int)dropLevel >= 8 || droppingListItems) m_rec.site = dropLocation.Site;
                if ((int)dropLevel >= 9 || droppingListItems) m_rec.building = dropLocation.Building;
                if ((int)dropLevel >= 10 || droppingListItems) m_rec.floor = dropLocation.Floor;
                if ((int)dropLevel >= 11 || droppingListItems) m_rec.room = dropLocation.Room;
                if ((int)dropLevel >= 12 || droppingListItems) m_rec.rack = dropLocation.Rack;
                if ((int)dropLevel >= 13 || droppingListItems) m_rec.patch = dropLocation.Patch;
            }
            m_rec.Update();

            // Get All of the hashIDs	
            RecordMetaData metaData = new RecordMetaData();
            // The copied row's brief canister holds its result test references, whose hashes name
            // the RecDataTbl rows that must also exist in this database.
            RecTbl.UnpackResultBrief(m_rec.resultBriefCanister, metaData);
            IResultTestReferences resultTestRefs = metaData.ResultTestReferences;
            
            PasteBinaryResultData(dbFrom, resultTestRefs, currentList, hashIncrementList);

            // Only single drops add the record's location to Tbl606; list drops add no node here.
            if (droppingListItems == false)
            {
                RecordSummary summary = new RecordSummary();
                m_rec.LoadSummary(summary);
                m_606.AddNode(summary.Node606APath);
            }
        }

        /// <summary>
        /// Paste the contents of one database to a different location within the destination database
        /// </summary>
        /// <param name="copyFrom"></param>
        /// <param name="pasteLocation"></param>
        public void Paste(DatabaseManager copyFrom, Tbl606.Nodes pasteLocation, List<long> currentList, List<long> hashIncrementList)
        {
            // Same steps as DropFromOtherDb, except that every one of the twelve hierarchy fields
            // is overwritten from pasteLocation when one is given, and no Tbl606 node is added.
            if (copyFrom == null)
                return;

            m_rec.AddNew();
            m_rec.Copy(copyFrom.Rec);
            m_rec.Deleted = false;
            m_rec.InitNewHash();

            if (pasteLocation != null)
            {
                // Forcibly overwrite the pasted record's location in the database hierarchy
                m_rec.project = pasteLocation.m_project;
                m_rec.site = pasteLocation.m_site;
                m_rec.building = pasteLocation.m_building;
                m_rec.floor = pasteLocation.m_floor;
                m_rec.room = pasteLocation.m_room;
                m_rec.rack = pasteLocation.m_rack;
                m_rec.patch = pasteLocation.m_patch;
                // Move the folders completely
                m_rec.folder1 = pasteLocation.m_folder1;
                m_rec.folder2 = pasteLocation.m_folder2;
                m_rec.folder3 = pasteLocation.m_folder3;
                m_rec.folder4 = pasteLocation.m_folder4;
                m_rec.folder5 = pasteLocation.m_folder5;
            }
            
            m_rec.Update();

            // Get All of the hashIDs	
            RecordMetaData metaData = new RecordMetaData();
            RecTbl.UnpackResultBrief(m_rec.resultBriefCanister, metaData);
            IResultTestReferences resultTestRefs = metaData.ResultTestReferences;
            
            PasteBinaryResultData(copyFrom, resultTestRefs, currentList, hashIncrementList); 
        }

        /// <summary>
        /// currentList holds hashes already present in the destination and grows as rows are
        /// copied. So when several pastes share the list, a hash copied in one call is sent to
        /// hashIncrementList in the next instead of being copied twice. A null currentList copies
        /// every referenced row that exists in the source.
        /// </summary>
        void PasteBinaryResultData(DatabaseManager copyFrom, IResultTestReferences resultTestRefs, List<long> currentList, List<long> hashIncrementList)
        {
            List<long> uniqueIdList = (resultTestRefs != null) ? resultTestRefs.GetUniqueHashIDList() : null;
            if (uniqueIdList == null || uniqueIdList.Count == 0)
                return;

            // Copy data not yet in the destination, collect the rest for incrementing
            foreach (long hash in uniqueIdList)
            {
                if (currentList != null && currentList.Contains(hash) == true)
                {
                    if (hashIncrementList != null)
                        hashIncrementList.Add(hash);
                }
                else
                {
                    // Hashes with no row in the source are skipped, as are rows for which this
                    // database cannot add a new RecDataTbl entry.
                    RecDataTbl recDataTbl = copyFrom.GetRecDataTbl(hash);
                    if (recDataTbl != null)
                    {
                        RecDataTbl workingRecData = AddNewRecDataRecord();
                        if (workingRecData != null)
                        {
                            workingRecData.Copy(recDataTbl);
                            // A fresh copy starts at one reference, for the RecTbl row just added.
                            workingRecData.refCount = 1;
                            workingRecData.Update();

                            if (currentList != null)
                                currentList.Add(hash);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one result - for cut paste from one folder to another
        /// </summary>
        /// <param name="copyFrom"></param>
        public void Copy(DatabaseManager copyFrom, List<long> AddList)
        {
            // Like Paste, but keeps the source's location fields and Deleted flag; AddList tracks
            // hashes already copied into this database across calls.
            if (copyFrom == null)
                return;

            m_rec.AddNew();
            m_rec.Copy(copyFrom.Rec);
            m_rec.InitNewHash();
            m_rec.Update();
            
            // Get All of the hashIDs	
            RecordMetaData metaData = new RecordMetaData();
            RecTbl.UnpackResultBrief(m_rec.resultBriefCanister, metaData);
            IResultTestReferences resultTestRefs = metaData.ResultTestReferences;

            CopyBinaryResultData(copyFrom, resultTestRefs, AddList); 
        }

        // Copies RecDataTbl records from main database to new DB if they don't already exist in the destination DB
        void CopyBinaryResultData(DatabaseManager copyFrom, IResultTestReferences resultTestRefs, List<long> AddList)
        {
            List<long> uniqueIdList = (resultTestRefs != null) ? resultTestRefs.GetUniqueHashIDList() : null;
            if (uniqueIdList == null || uniqueIdList.Count == 0)
                return;

            foreach (long hash in uniqueIdList)
            {
                // A hash already in AddList is neither copied nor counted again.
                if (AddList != null && AddList.Contains(hash) == false)
                {
                    RecDataTbl recDataTbl = copyFrom.GetRecDataTbl(hash);
                    if (recDataTbl != null)
                    {
                        RecDataTbl workingRecData = AddNewRecDataRecord();
                        if (workingRecData != null)
                        {
                            workingRecData.Copy(recDataTbl);
                            workingRecData.refCount = 1;
                            workingRecData.Update();

                            AddList.Add(hash);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the hash ID list for single record or records in RecDataTbl table
        /// </summary>
        /// <returns></returns>
        public List<long> GetRecDataHashList()
        {
            // Manager mode lists hashes from the manager, single-file mode from the one table;
            // with neither, null is returned.
            if(m_recDataMgr != null)         
                return m_recDataMgr.GetHashIds();
            else if (m_currentRecDataTbl != null)
                return m_currentRecDataTbl.GetHashData();
            return null;
        }


        /// <summary>
        /// Adds new records to RecDataTbl, the secondary result table
        /// </summary>
        /// <returns></returns>
        public RecDataTbl AddNewRecDataRecord()
        {
            // In single-file mode the shared table itself is returned after AddNew, so callers
            // fill and Update it in place, and the cached m_currentRecDataTbl is that same object.
            if (m_recDataMgr != null)
                return m_recDataMgr.AddNew();
            else if (m_currentRecDataTbl != null && m_currentRecDataTbl.AddNew() == true)
                return m_currentRecDataTbl;
            return null;
        }

        /// <summary>
        /// Called to empty a new result database while copying it to a new location. 
        /// No need to call block as we are replacing the database file
        /// </summary>
        public void DeleteAll()
        {
            // Only single-file databases are emptied; in manager mode the call does nothing.
            if (m_recDataMgr == null && m_currentRecDataTbl != null) // Single DB result
            {
                if(m_rec != null)
                    m_rec.DeleteAll();
                m_currentRecDataTbl.DeleteAll();
            }
        }

        /// <summary>
        /// Used to redirect Deleted results from old Briefs into RecDataTbl reference counting logic
        /// </summary>
        public bool BuildDecrementRefCountList()
        {
            if (m_rec == null || m_recDataMgr == null)
                return false;

            // The filter is set and re-queried only when it differs, so a repeated call skips the
            // query; the filter stays applied after returning.
            if (Rec.Filter != "[Deleted] = 'YES'")
            {
                Rec.Filter = "[Deleted] = 'YES'";
                Rec.Query();
            }

            bool decrements = false;
            // Hash IDs referenced by all deleted rows are passed to the manager; the method
            // returns true only when the manager reports that it marked something.
            if (m_recDataMgr.MarkForDecrementRefCount(Rec.GetAllResultDataHashIDs()))
            {
                decrements = true;
            }
            return decrements;
        }

        /// <summary>
        /// Routes to the manager or the single table depending on the mode; with neither, the call
        /// has no effect.
        /// </summary>
        public void IncrementRefCount(long hash)
        {
            if(m_recDataMgr != null)
                m_recDataMgr.IncrementRef(hash);
            else if(m_currentRecDataTbl != null)
                m_currentRecDataTbl.IncrementRef(hash);
        }

        public void IncrementRefList(List<long> hashList)
        {
            if (hashList != null && hashList.Count > 0)
            {
                foreach (long hash in hashList)
                {
                    IncrementRefCount(hash);
                }
            }
        }

        /// <summary>
        /// Applies the decrements marked through BuildDecrementRefCountList, then removes rows
        /// whose count reached zero; only manager mode does anything.
        /// </summary>
        public void DeleteDone(TaskManager taskMgr)
        {
            if (m_recDataMgr != null)
            {
                m_recDataMgr.DecrementReferenceCounts();
                RunGarbageCollection(taskMgr);
            }
        }

        /// <summary>
        /// This gets the MD5 of the result binary for a given hash
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public string GetResultBinaryMD5(long hash)
        {
            // Hash 0 returns an empty string without touching RecDataTbl.
            if (hash == 0)
                return "";
            RecDataTbl recDataTbl = GetRecDataTbl(hash);
            return (recDataTbl != null) ? recDataTbl.ResultBinaryMD5 : "";
        }

        /// <summary>
        /// Deletes RecDataTbl records that are no longer referenced by any record in RecTbl
        /// and packs the table afterwards.
        /// </summary>
        /// <param name="taskMgr"></param>
        void RunGarbageCollection(TaskManager taskMgr)
        {
            // A zero-count row is deleted only if no RecTbl row, scanned with filter and sort
            // cleared, still references its hash; a still-referenced row has its count raised
            // again instead.
            if(m_recDataMgr != null && m_rec != null)   // old Brief table
            {
                List<long> hashList = m_recDataMgr.GetZeroRefCountHashList();
                if (hashList != null && hashList.Count > 0)
                {
                    if (taskMgr != null)
                    {
                        // The task is sized at twice the candidate count, e.g. 30 candidates give
                        // 60. Deletions report every 20th item, and the range is then reset to 100
                        // at the halfway mark before Pack receives taskMgr.
                        taskMgr.StartingTask(hashList.Count * 2, 1);
                    }
                    Application.DoEvents();

                    // Clearing the caller's filter and sort is needed to see every row, so they
                    // and the row position are saved here and restored before the deletion loop.
                    string filter = m_rec.Filter;
                    string sort = m_rec.Sort;
                    int ndxTrack = m_rec.RowPos;

                    m_rec.Filter = "";
                    m_rec.Sort = "";
                    m_rec.Query();
                    HashSet<long> activeHashIDs = m_rec.GetUniqueResultDataHashIDs();

                    m_rec.Filter = filter;
                    m_rec.Sort = sort;
                    m_rec.Move(ndxTrack);
                    m_rec.Query();

                    if (activeHashIDs == null)
                        return;

                    bool packNeeded = false;
                    int count = 0;
                    foreach (long hash in hashList)
                    {
                        if (activeHashIDs.Contains(hash) == false)
                        {
                            m_recDataMgr.Delete(hash);
                            packNeeded = true;
                        }
                        else
                        {
                            // Duplicate
                            IncrementRefCount(hash);
                            // count is not advanced for kept rows, so progress reflects deletions
                            // only.
                            continue;
                        }

                        if (taskMgr != null)
                        {
                            if ((++count % 20) == 0)
                            {
                                taskMgr.UpdateProgress(count);
                                Application.DoEvents();
                            }
                        }
                    }

                    Application.DoEvents();
                    if (taskMgr != null)
                    {
                        taskMgr.MaxProgress = 100;
                        taskMgr.UpdateProgress(50);
                    }

                    // Pack runs only if at least one row was deleted.
                    if (packNeeded)
                    {
                        m_recDataMgr.Pack(taskMgr);
                    }
                }
            }
        }
    }
}
