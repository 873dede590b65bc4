using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Diagnostics;
using System.Linq;
using SQLiteSpace;
using TesterInterfaceBase;
using Communication = TesterInterfaceBase.Communication;


namespace LinkWareData
{
    /// <summary>
    /// Groups consecutive fiber records from a sorted, filtered copy of the record table into
    /// MergeData sets of two or more, and serves them to the record selector UI for choosing which
    /// groups to merge.
    /// </summary>
    public class FiberMerger : RecordProcessor, IRecordSelector, IDisposable 
    {
        private DatabaseManager       ? m_db;              // quick reference (not owned) to the database manager
        private List< MergeData >      m_mergeData;        // first created in Record With Matching cable Id and same start time, we added upon it as we found other record share same start time.
        private RecTbl                 m_sortedRecTbl;
        /// <summary>
        /// Guards SetRowPositions so the row lookups run only once per object.
        /// </summary>
        private bool                   m_rowPositionsSet;   // true if the client has called SetRowPositions in this object;
        private int[]?                 m_sortedIndexArray;  // a sorted index array of m_mergeData used by the record selector for display in the list (via GetRecordListingCount and GetCellValue).

        private int                    m_sortColumn; // last GetRecordListingCount sort column (0,1) used by SortRecordListing and CompareRecords.
        private bool                   m_ascending;  // last GetRecordListingCount sort ascending state used by SortRecordListings and CompareRecords.

        // Optional client strings -- used to override default strings for the record selector views.  Default view strings are provided if not specified.
        public string RecordSelectTitleText;
        public string RecordSelectMergeBtnText;
        public string RecordSelectCableIDText;
        public string RecordSelectRecsToMergeText;
        public string RecordSelectAllFiberIDText;


        public FiberMerger( DatabaseManager? dbMgr )
        {
            using ( Log.StartContext( "Constructing fiber merge object" ) ) 
            {
                if (dbMgr == null || dbMgr.Rec == null  ||  dbMgr.RecDataMgr == null )
                {  
                    Err.Display( Error.InternalError( ErrSeverity.FatalNoRetry ), "Caller passed in a null reference to DatabaseManager");
                    // m_mergeData and m_sortedRecTbl stay unassigned on this path, so every later
                    // call must first check m_state.
                    m_state = State.Error;
                    return;
                }

                //If A filter is being used then DeletedOnly
                if (dbMgr.Rec.Filter == "[Deleted] = 'YES'")
                {
                    m_state = State.Done;
                    return;
                }
        

                // Grouping below relies on this sort order: records of the same fiber must be
                // adjacent or they end up in separate groups.
                m_sortedRecTbl = CreateSortedFilteredFiberRecTbl( dbMgr.Rec ); // copy filtered recors, sort by cableId/xmitsmode/wave, time
                if (m_sortedRecTbl == null)
                {
                    m_state = State.Error;
                    return;
                }




                // One or zero rows cannot form a pair. State becomes Done and m_mergeData is left
                // null, so RecordCount would throw here.
                if (m_sortedRecTbl.RowCount <= 1 )
                {
                    m_state = State.Done;
                    return;
                }


                // Allocate 10% of the records in the fiber table, this allows us to use 10% of the space before we
                // need to re-allocate space for this list, which is the worst case.  Even for a smaller set of records 
                // this approach will not cause a significant amount of memory to be wasted, since it only has to
                // allocate memory for pointers, and no string data.
                int initialCapacity = m_sortedRecTbl.RowCount / 10;  //this value can be adjustedbased upon real world performance data.
                // With fewer than 10 rows the capacity is 0, which is valid, and the list simply
                // grows as groups are added.
                m_mergeData = new List<MergeData>( initialCapacity ); // create list of mergable record candidates.

                m_db    = dbMgr;
                m_state = State.OK;
            }
        } // end of constructor

        /// <summary>
        /// Only the sorted copy is closed. The database manager is referenced, not owned, and stays
        /// open.
        /// </summary>
        public void Dispose()
        {
            if ( m_sortedRecTbl != null  &&  m_sortedRecTbl.IsOpen )
            {
                m_sortedRecTbl.Close();
            }
        }

        public List<MergeData> MergeDataList
        {
            get
            { 
                return m_mergeData;
            }
        }


        public override int RecordCount
        {
            get
            { 
                return  m_mergeData.Count;
            }
        }


        /// <summary>
        /// Walks the sorted table once. Each run of adjacent records that MergeData accepts becomes
        /// one group, and only groups with more than one record are kept.
        /// </summary>
        public override void FindRecordsToProcess( TaskManager? taskMgr = null )
        { 
            using ( Log.StartContext( "Searching for records to merge" ) )
            {
                if ( m_state != State.OK )
                { 
                    Err.DisplayInternalErrorLater( "FiberMerge is in the wrong state" );
                    m_state = State.Error;
                    return;
                }

                // Check that we have 2 or more records in the current list, otherwise there is nothing to merge.
                // If we've got 2 or more then set the sorted record table to the top of the list and start stepping throug it.
                //
                if (m_sortedRecTbl.RowCount < 2  ||  ( ! m_sortedRecTbl.MoveFirst() )  )
                { 
                    m_state = State.NoRecs;
                    return;
                }
                if (taskMgr == null)
                {
                    taskMgr = new TaskManager();
                }

                // Progress covers every table row, including rows skipped because they are OTDR.
                taskMgr.StartingTask( m_sortedRecTbl.RowCount, 1 );

                int startCount = 1;
                MergeData mergeInfo = new MergeData( m_db );
                // MoveFirst was already called in the check above; this call repositions the table
                // to the first row before the walk starts.
                m_sortedRecTbl.MoveFirst();
                try
                {

                    // This only looks for FIBER records and MULTI_REF_FIBER
                    // note that non-DWDM filtered records are already in the table, so only fiber 
                    // results need to be searched.  finder will select from table match at least 2 fiber records...
                    while ( startCount <= m_sortedRecTbl.RowCount )
                    {
                        RecordMetaData metaData = new RecordMetaData();
                        m_sortedRecTbl.LoadMetaData( metaData );

                        //No Otdr records or 
                        //It may be an error if it is 'Deleted'
                        if ( metaData.OtdrSpan == null )
                        {
                            // IsMergable compares the record against the group built so far. A
                            // record that does not fit closes the current group and starts a new
                            // one.
                            if ( mergeInfo.IsMergable( metaData ) )
                            {
                                mergeInfo.AddRecordInfo( metaData, m_sortedRecTbl.hash );
                            }
                            else
                            {
                                if ( mergeInfo.RecordCount > 1 ) 
                                {
                                    m_mergeData.Add( mergeInfo );  // we found 2 records to merge.
                                }
                                mergeInfo = new MergeData( m_db );
                                mergeInfo.AddRecordInfo( metaData, m_sortedRecTbl.hash );
                            }
                        }
                        // Moving past the last row exits the loop before startCount and progress
                        // are advanced, so the final row adds no progress step.
                        if ( ! m_sortedRecTbl.MoveNext() )
                        { 
                            break;
                        }

                        startCount++;
                        taskMgr.IncrementProgress();

                        // Process a few records and then give the window a chance to update.
                        // This way the window doesn't look frozen, and allows the user to cancel if needed.
                        if ( startCount % 10 == 0)
                        { 
                            taskMgr.ProcessEvents();
                            if ( taskMgr.Canceled )
                            {
                                m_state = State.Canceled;
                                return;
                            }
                        }
                    }

                    // Process any outstanding window events before terminating the progress bar.
                    // Process one accepted last mergeable record
                    taskMgr.ProcessEvents();
                    if ( taskMgr.Canceled )
                    {
                        m_state = State.Canceled;
                        return;
                    }

                    // The last group is never closed by a non-matching record, so it has to be
                    // added after the loop ends.
                    if (mergeInfo != null && mergeInfo.RecordCount > 1)
                    {

                        m_mergeData.Add( mergeInfo );  // we found 2 records to merge.

                    }

                    // If no records were found to merge, indicate this with a return value that says NoRecs.
                    //
                    if ( m_mergeData.Count == 0 )
                    {
                        m_state = State.NoRecs;
                    }

                    return;
                }
                catch ( Exception ex )
                {
                    Err.DisplayInternalErrorLater( "Error while searching for records to merge: " + ex.Message );
                    m_state = State.Error;
                    return;
                }
            }
        } // END OF FindRecordsToProcess





        /// ----------------------------------- selected item processing -------------------------------

        public override int SelectedCount
        {
            get
            { 
                int count = 0;
                foreach ( MergeData md in m_mergeData )
                {
                    if ( md.Selected )
                    { 
                        count++;
                    }
                }
                return count;
            }
        }


        /// <summary>
        /// Select all the records in the list
        /// </summary>
        public override void SelectAll()
        {
            foreach ( MergeData md in m_mergeData )
            {
                md.Selected = true;
            }
        }


        /// <summary>
        /// Creates a merged test record for each selected group of records
        /// and inserts it into the database.
        /// </summary>
        /// <param name="taskMgr"></param>
        public override void ProcessSelectedRecords( TaskManager? taskMgr ) 
        {
            if ( m_state != State.OK )
            { 
                return;
            }

            int selectCount = SelectedCount;
            if ( selectCount == 0)
            {
                m_state = State.Done;
                return;
            }

            using ( Log.StartContext( "Merging selected fibers" ) )
            {
                if ( m_db == null )
                {
                    m_state = State.Error;
                    Err.DisplayInternalErrorLater( ErrSeverity.FatalNoRetry, "missing database manager" );
                    return; 
                }

                if ( taskMgr == null )
                {
                    taskMgr = new TaskManager();
                }

                taskMgr.StartingTask( selectCount, 1 );

                // Taken once so every record merged in this run carries the same test date.
                DateTime mergeTime =  DateTime.Now;

                // Only need to process each record once, each merge will handle 2 or more records
                for (int i = 0; i < m_mergeData.Count; i++)
                { 
                    if ( m_mergeData[i].Selected )
                    {
                        Console.WriteLine("CableID: {0}", m_mergeData[i].FiberIDAugmented);



                        TestRecordMultiRefFiber? trec =  m_mergeData[i].CreateTestRecord( m_db );

                        // The error handler runs right after CreateTestRecord, whether or not a
                        // record was built. A true return aborts the run before anything is
                        // stored.
                        if ( m_handleErrors != null  &&  m_handleErrors( m_mergeData[ i ] ) )
                        {
                            m_state = State.Canceled;
                            return;
                        }


                        if (trec != null)
                        { 
                            RecordMetaData? rmd = trec.GetMetaData();
                            if (rmd != null)
                            { 
                                rmd.TestDate = mergeTime;
                            }


                            Communication.ImportStatus importResult = m_db.AddRecord( trec, null );
                            if ( importResult == Communication.ImportStatus.OK )
                            {
                                // The new record's hash is kept so SetRowPositions can locate the
                                // record for undo and redo.
                                m_mergeData[i].HashID = trec.MetaDataRecHashID;
                                m_modified = true;
                            }
                            else
                            {
                                Error err = Err.GetLastError();
                                m_mergeData[i].SetError( err.ID );
                                m_mergeData[i].UpdateState( MergeData.State.NoTestsMerged );

                                if ( importResult == Communication.ImportStatus.ProcessError )
                                {
                                    m_state = State.Error;
                                    return;
                                }
                                if ( importResult == Communication.ImportStatus.DataError  &&  
                                     m_handleErrors != null  &&  m_handleErrors( m_mergeData[i] ) )
                                {
                                    m_state = State.Canceled;
                                    return;
                                }
                            }
                        }

                        // Indicate that we've processed this element of m_mergeData and we can move on.
                        m_mergeData[ i ].Processed = true;

                        // Give the screen a chance to refresh in case we need to update the records_to_be_merged window...
                        //
                        taskMgr.ProcessEvents();

                        if ( taskMgr.Canceled )
                        {
                            m_state = State.Canceled;
                            return;
                        }

                        taskMgr.IncrementProgress();

                        if ( m_handleProgressUpdate != null )
                        {
                            m_handleProgressUpdate( m_mergeData[i] );
                        }
                    }
                }
            }
        }


        // --------------- Fiber Merge specific Methods ---------------


        /// <summary>
        /// True once SetRowPositions has stored the row positions.
        /// </summary>
        public bool AreRowPositionsSet
        {
            get
            { 
                return m_rowPositionsSet;
            }
        }


        /// <summary>
        /// Finds any records that were created by this object, and sets the corresponding 
        /// database row index value in the metadata object.  This is needed to support undo-redo.
        /// It is called from RecordProcessor by the client when needed.
        /// </summary>
        public void SetRowPositions()
        {
            if (m_rowPositionsSet  ||  m_db == null )
            {
                return;
            }

            m_db.Rec.Query( );

            foreach ( MergeData md in m_mergeData )
            {
                if ( md != null && md.Selected) 
                {
                    long hash = md.HashID;
                    // A HashID of 0 means no record was stored for this group, so the lookup is
                    // skipped and RowPos keeps its old value.
                    if ( hash != 0  &&  m_db.Rec.MoveToHash( hash ) )
                    {
                        md.RowPos = m_db.Rec.RowPos;
                    }

                    for ( int i = 0; i < md.RecordCount; i++ )
                    {
                        RecMergeInfo? ri = md.GetRecordMergeInfo( i );
                        if ( ri != null && m_db.Rec.MoveToHash( ri.HashID ) )
                        {
                            ri.RecTblRowPos = m_db.Rec.RowPos;
                        }
                    }
                }
            }
            m_rowPositionsSet = true;
        }


        public override IRecordSelector GetRecordSelector()
        {
            return this;
        }


        /// <summary>
        /// Sorts the m_mergeData array into groups based upon the highest percentage of tests merged.
        /// This allows the FiberIDSelector to know which items are AllTestsMerged, SomeTestsNotMerged, etc.
        /// This assumes that you're only calling this at the client level after you've stored off any highlighted
        /// items before calling this method.
        /// </summary>
        /// <returns></returns>
        public MergeData[]? GetSortedMergeDataArray()
        {
            int numEntries = m_mergeData != null ? m_mergeData.Count : 0;
            if ( numEntries == 0 )
            {
                return null; 
            }

            // Each bucket is sized to the full count because any single state could hold every
            // group; the buckets are trimmed before copying.
            MergeData[] allTestsMerged      = new MergeData[numEntries];
            MergeData[] allTestsMergedWarn  = new MergeData[numEntries];
            MergeData[] someTestsNotMerged  = new MergeData[numEntries];
            MergeData[] noTestsMerged       = new MergeData[numEntries];
            MergeData[] alreadyMerged       = new MergeData[numEntries];

            int allIndex                    = 0;
            int allWarnIndex                = 0;
            int someTestsNotMergedIndex     = 0;
            int noTestsMergedIndex          = 0;
            int alreadyMergedIndex          = 0;

            foreach ( MergeData md in m_mergeData )
            {
                if ( md != null )
                { 
                    switch (md.MergeState)
                    {
                        case MergeData.State.AllTestsMerged:
                            allTestsMerged[allIndex++] = md;
                            break;
        
                        case MergeData.State.AllTestsMergedWithWarnings:
                            allTestsMergedWarn[ allWarnIndex++ ] = md;
                            break;
        
                        case MergeData.State.SomeTestsNotMerged:
                            someTestsNotMerged[ someTestsNotMergedIndex++ ] = md;
                            break;
        
                        case MergeData.State.NoTestsMerged:
                            noTestsMerged [ noTestsMergedIndex++ ] = md;
                            break;
        
                        case MergeData.State.AlreadyMerged:
                            alreadyMerged[ alreadyMergedIndex++ ] = md;
                            break;
                    }
                }
            }

            numEntries = allIndex + allWarnIndex + someTestsNotMergedIndex + noTestsMergedIndex + alreadyMergedIndex;
            MergeData[] arr = new MergeData[ numEntries ];
            int merIdx = 0;
            if ( noTestsMergedIndex > 0 ) 
            { 
                System.Array.Resize<MergeData>( ref noTestsMerged, noTestsMergedIndex ); // truncate the arrays to just the elements needed.
                noTestsMerged.CopyTo( arr, merIdx );
                merIdx  += noTestsMergedIndex; 
            }
            if ( someTestsNotMergedIndex > 0 ) 
            { 
                System.Array.Resize<MergeData>( ref someTestsNotMerged, someTestsNotMergedIndex ); // truncate the arrays to just the elements needed.
                someTestsNotMerged.CopyTo( arr, merIdx );
                merIdx  += someTestsNotMergedIndex; 
            }
            if ( allWarnIndex > 0 ) 
            { 
                System.Array.Resize<MergeData>( ref allTestsMergedWarn, allWarnIndex ); // truncate the arrays to just the elements needed.
                allTestsMergedWarn.CopyTo( arr, merIdx );
                merIdx  += allWarnIndex; 
            }
            if ( allIndex > 0 ) 
            { 
                System.Array.Resize<MergeData>( ref allTestsMerged, allIndex ); // truncate the arrays to just the elements needed.
                allTestsMerged.CopyTo( arr, merIdx );
                merIdx  += allIndex; 
            }
            if ( alreadyMergedIndex > 0 ) 
            { 
                System.Array.Resize<MergeData>( ref alreadyMerged, alreadyMergedIndex ); // truncate the arrays to just the elements needed.
                alreadyMerged.CopyTo( arr, merIdx );
            }
            return arr;
        }





        //---------------------------------------------------------------------------------------
        // Implements the IRecordSelector interface used in conjunction with the IRecordSelectorClient 
        // interface. The IRecordSelectorClient interface provides the data to be able to draw a data hierarchy 
        // in a tree control.  Only the API listed in the IRecordSelector interface can be called 
        // by the client that implements IRecordSelectorClient when interacting with a specific IRecordSelector.
        //---------------------------------------------------------------------------------------



        string IRecordSelector.TitleBarText()
        {
            if ( String.IsNullOrEmpty ( RecordSelectTitleText ) )
            { 
                return "";
            }
            return RecordSelectTitleText;
        }


        string IRecordSelector.OkButtonText()
        {
            if ( String.IsNullOrEmpty ( RecordSelectMergeBtnText ) )
            { 
                return "";
            }
            return RecordSelectMergeBtnText;
        }


        List< string > IRecordSelector.GetColumnNames()
        {
            List< string > columns = new List<string>( 2 );

            string cableId = ( ! String.IsNullOrEmpty( RecordSelectCableIDText ) ? RecordSelectCableIDText : "Cable ID" );
            string recsToMerge = ( ! String.IsNullOrEmpty( RecordSelectRecsToMergeText ) ? RecordSelectRecsToMergeText : "Records To Merge");

            columns.Add( cableId );
            columns.Add( recsToMerge );
            return columns;
        }


        //returns the root node of the FiberIDs list
        Node606A? IRecordSelector.GetRootNode()
        {
            Node606A fiberIdTree = new Node606A( new Node606AID( Node606ALevel.Root, RecordSelectAllFiberIDText) );

            IRootNode606A fiberIdRoot = fiberIdTree;

            if ( m_mergeData != null )
            { 
                for ( int i = 0; i < m_mergeData.Count; i++ )
                {
                    MergeData? md = m_mergeData[i];
                    if ( md != null )
                    { 
                        Node606APath? path =  md.Location606;
                        if ( path != null )
                        { 
                            // Sets the root on the group's own path object, so the group's
                            // Location606 is changed by this call.
                            path.Root = RecordSelectAllFiberIDText;
                            Node606A? node = fiberIdRoot.AddNode( path );
                            if ( node != null )
                            { 
                                node.AddRecordID( i, true );
                            }
                        }
                    }
                }
            }

            return fiberIdTree;
        }


        object IRecordSelector.GetCellValue( int rowIndex, int colIndex )
        {
            // Value will get ignored if invalid, since we'll use the Count of the RecordList instead to know how
            // many items are actually under this node. 
            //
            bool valid = ( m_sortedIndexArray != null  &&
                           rowIndex >= 0               &&
                           rowIndex < m_sortedIndexArray.Length );

            // Entries in m_sortedIndexArray are indexes into m_mergeData, not positions in the
            // displayed list.
            MergeData? md = ( valid ? m_mergeData[ m_sortedIndexArray![ rowIndex ] ] : null );
            if ( md == null )
            { 
                valid = false;
            }

            if ( colIndex == 0 )
            {
                // Return the cable ID.
                string path = ( ! valid ? "" : md!.FiberID );
                return path;
            }
            else if ( colIndex == 1 )
            {
                // Return the count of the array
                int count = ( valid ? md!.RecordCount : 0 );
                return count;
            }
            // Columns other than 0 and 1 get a placeholder object rather than an exception.
            return new Object();
        } // END GetCellValue


        void IRecordSelector.UpdateRecordListing( Node606A? selectedNode )
        {
            // Set the pointer to the array of record IDs associated with the current selected node.
            // This must be done first otherwise references to GetRecordListingCount will be wrong. 
            //
            m_sortedIndexArray = ( selectedNode == null ? null : selectedNode.RecordList.ToArray() );

            if ( m_sortedIndexArray == null )
            { 
                return;
            }


            // Now sort based upon the last sort settings of m_ascending and sortColumn.
            //
            if ( m_sortedIndexArray != null )
            { 
                ((IRecordSelector) this ).SortRecordListing( m_sortColumn, m_ascending );
            }
        }


        int IRecordSelector.GetRecordListingCount()
        { 
            return m_sortedIndexArray == null ? 0 : m_sortedIndexArray.Length; 
        }


        void IRecordSelector.SelectAllRecordsOfNode( Node606A? dataNode, bool selected )
        {
            if ( dataNode == null  ||  dataNode.RecordList == null   ||   dataNode.RecordList.Count == 0 )
            {
                return;
            }

            foreach ( int recIdx in dataNode.RecordList )
            { 
                if ( recIdx >= 0 && recIdx < m_mergeData.Count )
                {
                    MergeData? md = m_mergeData[recIdx];
                    if ( md != null )
                    { 
                        md.Selected = selected;
                    }
                }
            }
        }


        bool IRecordSelector.SelectRecord( int sortedListIndex, bool selected )
        {
            if ( m_sortedIndexArray != null  &&  sortedListIndex >= 0  &&  sortedListIndex < m_sortedIndexArray.Length )
            { 
                int recIdx = m_sortedIndexArray[sortedListIndex];
                if ( recIdx >= 0 && recIdx < m_mergeData.Count )
                {
                    MergeData? md = m_mergeData[recIdx];
                    if ( md != null )
                    { 
                        md.Selected = selected;
                    }
                }
            }
            // Always returns true, even for an out-of-range index.
            return true; // Entire list can be the candidates for merge. 
        }


        bool IRecordSelector.IsSelected( int sortedListIndex )
        { 
            if ( m_sortedIndexArray != null  &&  sortedListIndex >= 0  &&  sortedListIndex < m_sortedIndexArray.Length )
            { 
                int recIdx = m_sortedIndexArray[sortedListIndex];
                if ( recIdx >= 0  &&  recIdx < m_mergeData.Count )
                {
                    MergeData? md = m_mergeData[recIdx];
                    if ( md != null )
                    { 
                        return md.Selected;
                    }
                }
            }

            return false;
        }


        int IRecordSelector.TotalSelectedCount
        {
            get
            { 
                if ( m_mergeData == null )
                { 
                    return 0;
                }

                int selCount = 0;
                for ( int i = 0; i < m_mergeData.Count; i++ )
                {
                    MergeData? md = m_mergeData[i];
                    if ( md != null  &&   md.Selected )
                    { 
                        selCount++;
                    }
                }
                return selCount;
            }
        }


        int IRecordSelector.ListingSelectedCount
        { 
            get
            {
                int selCount = 0;

                if ( m_sortedIndexArray != null )
                { 
                    foreach ( int sortedIdx in m_sortedIndexArray )
                    { 
                        if ( sortedIdx >= 0  &&  sortedIdx < m_mergeData.Count )
                        {
                            MergeData? md = m_mergeData[ sortedIdx ];
                            if ( md != null  &&   md.Selected )
                            { 
                                selCount++;
                            }
                        }
                    }
                }
                return selCount;
            } 
        }


        void IRecordSelector.SortRecordListing( int sortColumn, bool ascending )
        {
            m_ascending = ascending;
            m_sortColumn = sortColumn;

            if ( m_sortedIndexArray != null )
            { 
                // Other column numbers are stored but leave the current order unchanged.
                if ( m_sortColumn  == 0  ||   m_sortColumn == 1 )
                { 
                    // NOTE: We call our own compare method since we first need to get records from the array using the sorted indexes, then
                    // we need to know what FiberIDs and Counts those indexes reference.  This is different than what the Array sort routine
                    // requires -- it assumes that the list is already in the same sorted order as the array of indexes.
                    //
                    Array.Sort< int >( m_sortedIndexArray, CompareRecords );
                }
            }
        }


        Node606A.SelectState IRecordSelector.GetNodeSelectState( Node606A? node )
        { 
            if ( node == null  ||   node.RecordList == null  ||  node.RecordList.Count  == 0 )
            { 
                return Node606A.SelectState.NoneSelected;
            }

            if ( m_mergeData == null )
            {
                return Node606A.SelectState.NoneSelected;
            }

            //  Check first record
            bool selectState    = false;
            bool firstTime      = true;

            foreach ( int idx in node.RecordList )
            { 
                if ( idx >= 0 && idx < m_mergeData.Count )
                {
                    MergeData? md = m_mergeData[idx];
    
                    if ( md != null )
                    { 
                        if (  firstTime )
                        { 
                            selectState = md.Selected;
                            firstTime   = false;
                        }
                        else
                        { 
                            if ( md.Selected != selectState )
                            { 
                                return Node606A.SelectState.SomeSelected;
                            }
                        }
                    }
                }
            }

            //  Otherwise return the corresponding selectState.
            return ( selectState == false ? Node606A.SelectState.NoneSelected : Node606A.SelectState.AllSelected );
        } // END OF  IRecordSelector.GetNodeSelectState()



        /// <summary>
        /// This is our own compare routine used to sort FiberIDs selector list view on FiberId / record count.
        ///
        /// Normally a routine provided by IRecordSelector would be called by the client UI when the user wants
        /// to sort based on a different column.  Since we're the provider of IRecordSelector, and the
        /// client calls IRecordSelector.SortRecordListing, we can change the type of sorting routine if needed.
        /// 
        /// Since the lists could be very large, we don't want to move them around in memory, since sorting those 
        /// would be slow.  Therefore we sort an array of indices into the record list.
        ///
        /// IRecordSelector.SortRecordListing will first perform the Sort action on m_sortedIndexArray, and then 
        /// at the end of the sort routine it will call this particular compare routine each time the Sort sub-routine 
        /// needs to perform a compare.
        /// 
        /// Note that once we return from IRecordSelector.SortRecordListing, the index will point to the correct
        /// sorted element in m_mergeData (via m_sortedIndexArray).  See IRecordSelector.GetCellValue to see how
        /// it looks up and retrieves the value in the list based upon the sorted index array.
        /// </summary>
        /// <returns></returns>
        private int CompareRecords( int recIdx1, int recIdx2 )
        {
            if ( recIdx1 < 0  ||  recIdx1 >= m_mergeData.Count )
            { 
                return -1;
            }

            if ( recIdx2 < 0  ||  recIdx2 >= m_mergeData.Count )
            { 
                return 1;
            }

            MergeData md1 = m_mergeData[recIdx1];
            MergeData md2 = m_mergeData[recIdx2];

            if ( md1 != null  &&   md2 == null )
            {
                return 1;  // non-null items are greater than null items.
            }

            if ( md1 == null  &&   md2 != null )
            {
                return -1; // non-null items are greater than null items.
            }

            if (md1 == null && md2 == null )
            { 
                return 0;
            }

            if ( m_ascending )
            { 
                 if ( m_sortColumn == 0 )
                { 
                    return String.Compare( md1.FiberID, md2.FiberID );
                }
                else if ( m_sortColumn == 1 )
                {
                    if ( md1.RecordCount != md2.RecordCount )
                    { 
                        return md1.RecordCount <= md2.RecordCount ? -1 : 1;
                    }
                    return 0;
                }
            }
            else
            {
                if ( m_sortColumn == 0 )
                { 
                    return String.Compare( md2.FiberID, md1.FiberID ); 
                }
                else if ( m_sortColumn == 1 )
                {
                    if ( md1.RecordCount != md2.RecordCount )
                    {
                        return md2.RecordCount <= md1.RecordCount ? -1 : 1;
                    }
                    return 0;
                }
            }
            // Reached only for an unknown sort column. SortRecordListing never sorts in that case.
            return -1;
        }

    }  // END OF CLASS FIBER MERGE

} // END OF NAMESPACE
