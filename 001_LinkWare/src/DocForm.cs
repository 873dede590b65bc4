/*
 * Holds one open FLW document in a form, with the location tree, the record grid and the summary
 * pane, and handles opening, creating, recovering, saving and closing that document. Nearly all
 * document state lives in the wrapped LinkWareFile; the form's properties mostly pass straight
 * through to it, and the form adds UI state such as drag, selection, search and worker flags.
 * Opening runs the file load on the UI thread while a second thread watches for a cancel request,
 * then may rebuild the record table and starts a background worker for the separate data files.
 * While that worker runs, a timer animates a small spinner in the main form's status area, and
 * closing or saving is held off until the worker is idle. Saving writes through a temp copy and
 * then appends a 4-byte marker that the next open compares against.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using SQLiteSpace;
using ZedGraph;
using TesterInterfaceBase;
using TesterArroyo;
using LinkWareData;
using TextLib;

namespace LinkWare
{
    public partial class DocForm : Form
    {
        /// <summary>
        /// All per-document data (tables, database manager, flags, paths) is reached through this
        /// one object, so the pass-through properties below change it directly.
        /// </summary>
        private LinkWareFile        m_flwFile;              // The FLW file contained within this document
        public DevComponents.DotNetBar.Controls.DataGridViewX List { get { return list; } }
        public LinkWareFile         LwFile { get { return m_flwFile; } }
        public Tbl606               T606 { get { return m_flwFile.T606; } }
        public AdminTbl             Admin { get { return m_flwFile.Admin; } }
        public RecTbl               Rec { get { return m_flwFile.Recs; } }
        public DatabaseManager      DbMgr { get { return m_flwFile.DbMgr; } }
        public bool                 Saved { get { return m_flwFile.Saved; } }
        public bool                 HasRecs { get { return m_flwFile.HasRecs; } }
        public bool                 HasTrash { get { return m_hasTrash; } }
        public bool                 FirstRec { get { return m_flwFile.FirstRec; } }
        public bool                 LastRec { get { return m_flwFile.LastRec; } }
        public bool                 IsNew { get { return m_flwFile.New; } set { m_flwFile.New = value; } }
        public bool                 ReadOnly { get { return m_flwFile.ReadOnly; } set { m_flwFile.ReadOnly = value; } }
        public int                  CurrentRow { get { return m_flwFile.CurrentRow; } set { m_flwFile.CurrentRow = value; } }
        public string               FilePath { get { return m_flwFile.FilePath; } }
        public string               FileName { get { return m_flwFile.FileName; } set { m_flwFile.FileName = value; } }
        /// <summary>
        /// Setting Modified first refreshes the cached trash flag and live-record count, so callers
        /// that mark the document dirty after editing or deleting records also keep HasTrash and
        /// RecCount current.
        /// </summary>
        public bool                 Modified { get { return m_flwFile.Modified; } set { UpdateStaticCounts(); m_flwFile.Modified = value; } }
        public bool                 Init { get { return m_init; } }
        public int                  RecCount { get { return m_recCount; } }
        public Node                 SelectedTreeNode { get { return tree.SelectedNode; } }
        public bool                 DraggingListItems { get { return m_listDrag; } }
        /// <summary>
        /// Empty string means no cable ID is stored.
        /// </summary>
        private string              m_selectedCableID = string.Empty;
        private bool                m_init;                     // True after the document is initialized after opening file
        private int                 m_hashNewProj;              // Hash Code of last trees new project created
        private SortRecs            m_sortRecs;                 // Object to sort list by selected column
        private bool                m_listDrag;                 // True after Drag from list begins
        private bool                m_keepSelection;            // Keep the current selected records
        private Node                m_curNode;                  // Currently selected Node when m_keepSelection is true
        private Rectangle           m_dragRectFromMouseDown;    // Prepare for Drag & Drop
        private int                 m_rowIndexFromMouseDown;    // Prepare for Drag & Drop
        private int                 m_curIndex;                 // Scroll index on list container used by Drag & Drop
        private bool                m_clickOnSelected;          // Mouse was clicked on selected row.  Deselect selected if mouse up without moving mouse.

        private DataGridViewRow[]   m_selArray;                 // Prevent losing selected sel rows in the list due to PrevLoadSummary

        private FindFuncs.FindType  m_findType;                 // Row serch type: FindType.Qtr, FindType.Test, FindType.FastFind, or FindType.None
        private RecordCache         m_cache;                    // Cache to speedup reading records
        private int                 m_findPos;                  // Last row position when searching

        private Point               m_ttPoint;                  // The point where the Test tooltip was added

        private bool                m_leftClickOnTree;          // True if mouse has been pressed down (Left click) within TreeList
        private long                m_selHash;                  // Hash code on the last Selected Rows of the current List
        private int                 m_workerState;              // 0==Stopped, 1==Running, 2+=Running, 3+=Running, 4+=Running, 5+=Running
        private bool                m_hasTrash;                 // True if there are deleted records
        private int                 m_recCount;                 // Count of records that are not in the Trash
        private string              m_dragFilter;

        /// <summary>
        /// Static, so it is shared by every open document rather than held per form; s_flwFile
        /// records which document the copy came from.
        /// </summary>
        private static RecTbl       s_rec;                      // Current Record Selected Copy of Rec for Edit if Lvl 3
        private static LinkWareFile s_flwFile;                  // Holds FLW file that s_rec belongs to
        private static TaskManager  s_taskMgr;                  // Used to support UI events and cancellation during file transfers

        /// <summary>
        /// Scratch index with no stated meaning; used by other members of this partial class.
        /// </summary>
        private int                 tempIndex;
        /// <summary>
        /// Set while the grid selection is being changed from code, so selection-change handling
        /// can tell its own updates apart from the user's.
        /// </summary>
        private bool                m_updatingSel;

        private System.ComponentModel.IContainer                        components;
        private DevComponents.DotNetBar.ElementStyle                    elementStyle1;
        private System.Windows.Forms.Panel                              panel1;
        private DevComponents.DotNetBar.ExpandableSplitter              spliterVert;
        private System.Windows.Forms.Panel                              panel2;
        private System.Windows.Forms.Timer                              timerColMoved;
        private System.Windows.Forms.ImageList                          imageListInfo;
        private System.Windows.Forms.ImageList                          imageListTree;
        private System.Windows.Forms.Panel                              panel3;
        private DevComponents.DotNetBar.ExpandableSplitter              expandableSplitter1;
        private DevComponents.DotNetBar.SuperTooltip                    ttValtevik;
        private DevComponents.DotNetBar.Controls.GroupPanel             gpTests;
        private System.Windows.Forms.ListView                           lvTests;
        private System.Windows.Forms.ColumnHeader                       hdrTests;
        private System.Windows.Forms.ColumnHeader                       hdrResult;
        private DevComponents.DotNetBar.Controls.GroupPanel             gpInfo;
        private DevComponents.DotNetBar.LabelX                          lblInfo2;
        private DevComponents.DotNetBar.LabelX                          lblInfo1;
        private DevComponents.DotNetBar.LabelX                          lblInfo3;
        private DevComponents.DotNetBar.LabelX                          lblInfo4;
        private DevComponents.DotNetBar.ButtonX                         bProperties;
        private DevComponents.DotNetBar.ButtonX                         bDetail;
        private System.Windows.Forms.GroupBox                           gbMain;
        private DevComponents.DotNetBar.LabelX                          lblMainSn;
        private DevComponents.DotNetBar.LabelX                          lblMainAdapter;
        private System.Windows.Forms.GroupBox                           gbRemote;
        private DevComponents.DotNetBar.LabelX                          lblRemoteAdapter;
        private DevComponents.DotNetBar.LabelX                          lblRemoteSn;
        public System.ComponentModel.BackgroundWorker                   workerStatus;
        private System.Windows.Forms.ContextMenuStrip                   cmTrash;
        private System.Windows.Forms.ToolStripMenuItem                  mRestore;
        private System.Windows.Forms.ToolStripMenuItem                  mEmpty;
        private DevComponents.DotNetBar.ContextMenuBar                  contextMenuBar1;
        private System.Windows.Forms.ContextMenuStrip                   cmTreeItem;
        private System.Windows.Forms.ToolStripMenuItem                  mAdd;
        private System.Windows.Forms.ToolStripMenuItem                  mProject;
        private System.Windows.Forms.ToolStripMenuItem                  mSite;
        private System.Windows.Forms.ToolStripMenuItem                  mBuilding;
        private System.Windows.Forms.ToolStripMenuItem                  mFloor;
        private System.Windows.Forms.ToolStripMenuItem                  mRoom;
        private System.Windows.Forms.ToolStripMenuItem                  mRack;
        private System.Windows.Forms.ToolStripMenuItem                  mPatch;
        private System.Windows.Forms.ToolStripMenuItem                  mRename;
        private System.Windows.Forms.ToolStripMenuItem                  mPaste;
        private System.Windows.Forms.ToolStripMenuItem                  mDelete;
        private System.Windows.Forms.ToolStripMenuItem                  mProperties;
        private System.Windows.Forms.ToolStripMenuItem                  mIncludeLower;
        private System.Windows.Forms.Timer                              timerTreeEdit;
        private System.Windows.Forms.ToolTip                            ttTreeView;
        private DevComponents.AdvTree.AdvTree                           tree;
        private DevComponents.AdvTree.Node                              node1;
        private DevComponents.AdvTree.NodeConnector                     nodeConnector1;
        private DevComponents.DotNetBar.Controls.DataGridViewX          list;
        private System.Windows.Forms.ContextMenuStrip                   cmList;
        private System.Windows.Forms.ToolStripMenuItem                  cmListCut;
        private System.Windows.Forms.ToolStripMenuItem                  cmListCopy;
        private System.Windows.Forms.ToolStripMenuItem                  cmListDelete;
        private System.Windows.Forms.ToolStripMenuItem                  cmListDetail;
        private System.Windows.Forms.ToolStripMenuItem                  cmListProp;
        private System.Windows.Forms.ToolStripMenuItem                  cmListLocate;
        private System.Windows.Forms.ToolStripMenuItem                  cmListRestore;
        private System.Windows.Forms.ToolStripMenuItem                  mFolder;
        private DevComponents.DotNetBar.LabelX                          lblMargin;
        private System.ComponentModel.BackgroundWorker                  workerDataFileOps;
        private DevComponents.DotNetBar.LabelX                          lblTestName;
        private System.Windows.Forms.Timer                              timerWorkerStatus;
        private DevComponents.DotNetBar.ElementStyle                    elementStyle2;
        private System.Windows.Forms.ColumnHeader                       hdrStart;
        private System.Windows.Forms.PictureBox                         imageVALTEVIK;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colTesterType;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colID;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colHeadroom;
        private System.Windows.Forms.DataGridViewImageColumn            colInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn          colLimit;
        private DevComponents.DotNetBar.LabelX                          lblStatus;
        private DevComponents.DotNetBar.LabelX                          lblPolarity;
        private DevComponents.DotNetBar.LabelX                          lblFibers;


        
        /// <summary>
        /// The LinkWareFile must exist before InitializeComponent, because designer-wired events
        /// may read the pass-through properties. The sort object is shared with the main form; when
        /// no main form exists, m_sortRecs stays null.
        /// </summary>
        public DocForm()
        {
            m_flwFile = new LinkWareFile();
            m_init = false;
            m_hashNewProj = 0;

            InitializeComponent();

            m_findPos = 0;
            m_findType = FindFuncs.FindType.None;
            m_cache = new RecordCache();

            MainForm mf = LinkWareApp.MF;
            if( mf != null )
                m_sortRecs = mf.SortRecs;
        }


        
        
        /// <summary>
        /// Restores the splitter sizes saved in settings. A stored width or height outside 20..2000
        /// is treated as invalid and replaced by 250 or 350; for example, a saved width of 5 gives
        /// a panel1 width of 250.
        /// </summary>
        private void Document_Load( object sender, EventArgs e )
        {
            int w = MySettings.SplitterVert;
            panel1.Width = (w < 20 || w > 2000)? 250 : w;
            int h = MySettings.SplitterHorz;
            panel2.Height = (h < 20 || h > 2000) ? 350 : h;

            bDetail.Text = Txt.TAB_DETAIL;
            bProperties.Text = Txt.PROPERTIES;
            gpTests.Text = Txt.TESTS;

            // Columns and menus are set up, and m_init becomes true, before the tree and list are
            // filled, because those steps run against the configured grid.
            InitList();
            
            InitContextMenus();
            m_init = true;

            LoadTree();
            SortList();
            StuffList();
            
            // Passing false for the first summary load of the newly filled list.
            LoadSummaryPane( false );
        }


        /// <summary>
        /// Keeps both splitter panes from swallowing the form. At least 80 px must stay below
        /// panel2 and 60 px beside panel1; for example, with a form height of 400 and panel2 at 350
        /// the gap is 50, so panel2 shrinks to 320. The check is skipped while the main window is
        /// minimized, when the form size is not meaningful.
        /// </summary>
        private void DocForm_SizeChanged( object sender, EventArgs e )
        {
            MainForm mf = LinkWareApp.MF;
            if( mf != null )
            {
                if( mf.WindowState != FormWindowState.Minimized )
                {
                    if( this.Height - panel2.Height < 80 ) panel2.Height = this.Height - 80;
                    if( this.Width - panel1.Width < 60 ) panel1.Width = this.Width - 60;
                }
            }
        }
        
        /// <summary>
        /// Passed to TaskManager as its UI-pump callback, so long file operations can keep the
        /// window responsive.
        /// </summary>
        private void DoEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Progress callback for TaskManager. It goes to the main form's progress bar when one
        /// exists, and otherwise falls back to LinkWareApp.SetStatus.
        /// </summary>
        private void UpdateProgressBar( int progress, int maxValue, string info )
        {
            MainForm mf = LinkWareApp.MF;
            if( mf == null ) LinkWareApp.SetStatus( progress, maxValue, info );
            else
            {
                mf.ProgressMaximum( maxValue );
                mf.ProgressValue( progress, info );
            }
        }






        /// <summary>
        /// Loads the file from filePath (working copy at tmpPath) and returns true only when the
        /// document is usable. Failure statuses show a message and return false, and a canceled
        /// repair or incomplete data-file open during import also returns false. The caller must
        /// not show the form when the result is false.
        /// </summary>
        public bool OpenDoc( string tmpPath, string filePath, bool importing = false )
        {
            MainForm mf = LinkWareApp.MF;
            if( mf != null )
            {
                string s = Txt.OPENING_FILE + ": " + Path.GetFileName( filePath );
                // When the file format needs converting, the progress caption says "Update..."
                // instead of naming the file.
                if( m_flwFile.NeedsUpdating( filePath ) )
                {
                    s = Txt.UPDATE + "...";
                }
                mf.ProgressStart( s, "", 100, true );
                mf.Invalidate();
            }
            
            LinkWareFile.FileStatus status = LinkWareFile.FileStatus.error;

            // LwBusy marks the application busy for the whole load, which CheckState and the close
            // handler read.
            using( LwBusy busy = new LwBusy() )
            {
                Application.DoEvents();
                
                using( ErrMgr em = ErrMgr.StartFunction( "Opening FLW file: " + filePath ) )
                {
                    // The load runs on this thread and pumps UI events through DoEvents, while a
                    // separate thread running CanceledProgressWorker watches the main form's
                    // progress bar for a cancel.
                    TaskManager taskMgr = new TaskManager();
                    taskMgr.SetProcessEventsDelegate( new TaskManager.ProcessUIEventsDelegate( DoEvents ) );
                    taskMgr.SetUpdateProgressDelegate( new TaskManager.UpdateProgressDelegate( UpdateProgressBar ) );
                    CanceledProgressWorker cpw = new CanceledProgressWorker() { m_mf = mf, m_taskMgr = taskMgr };
                    Thread t = new Thread( new ThreadStart( cpw.Worker ) );
                    t.Start();

                    taskMgr.ProgressText = String.Format( "{0}...", Txt.UPDATE );
                    status = m_flwFile.OpenDoc( tmpPath, filePath, taskMgr );
                    taskMgr.ProgressText = "";

                    // The watcher thread is only needed during m_flwFile.OpenDoc, so it is stopped
                    // as soon as that call returns.
                    t.Abort();

                    // Warn user when file has been modified outside of LinkWare
                    string dbRev = Admin.GetDbRev();
                    // Only databases whose revision string sorts after "5.2" carry the end-of-file
                    // marker. This is a plain string comparison, not a numeric one.
                    if( !string.IsNullOrEmpty( dbRev ) && dbRev.CompareTo( "5.2" ) > 0 )
                    {
                        byte[] bytes = new byte[4];
                        FileStream fs = new FileStream( filePath, FileMode.Open, FileAccess.Read );
                        if( fs.Length > 0 )
                        {
                            // Reads the 4 bytes at offset 24 and the last 4 bytes of the file,
                            // each reversed into an int. SaveIt appends a copy of the offset-24
                            // bytes to the end of the file, so a file last written by SaveIt has
                            // equal values, and a difference means another program wrote the file
                            // afterwards.
                            fs.Seek( 24, SeekOrigin.Begin );
                            fs.Read( bytes, 0, 4 );
                            Array.Reverse( bytes );
                            int val1 = BitConverter.ToInt32( bytes, 0 );

                            fs.Seek( -4, SeekOrigin.End );
                            bytes = new byte[4];
                            fs.Read( bytes, 0, 4 );
                            Array.Reverse( bytes );
                            int val2 = BitConverter.ToInt32( bytes, 0 );

                            fs.Close();
                            fs.Dispose();

                            if( val1 != val2 )
                            {
                                if( mf != null ) mf.ProgressEnd();
                                MyMessageBox.Show( Txt.MODIFIED_OUTSIDE_LINKWARE, LinkWareApp.Name,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning );

                                // Repair the FLW file:                               
                                int recCount = Rec.RowCount;
                                if( mf != null ) mf.ProgressStart( "Repairing File", "", recCount, (recCount > 100) );
                                for( int i = 0; !Rec.IsEOF() && i < recCount && (mf == null || !mf.ProgressCanceled()); i++ )
                                {
                                    TestRecord record = m_flwFile.UpdateCurrentRecord( i );
                                    if( record != null ) record.GetSerializedResult();
                                    // Clearing the metadata first forces GetMetaData to rebuild it
                                    // from the serialized result instead of returning the old
                                    // cached copy.
                                    if( record != null ) record.SetMetaData( null );
                                    RecordMetaData newMetaData = (record != null) ? record.GetMetaData() : null;

                                    if( newMetaData != null )
                                    {
                                        Rec.Edit();
                                        Rec.RestoreRecTblFromMetaData( newMetaData );
                                        Rec.Update();
                                    }
                                    else
                                    {
                                        Rec.Delete();
                                    }

                                    int ii = i + 1;
                                    if( mf != null ) mf.ProgressValue( ii, Txt.RECORD + ": " + ii.ToString() );
                                    Application.DoEvents();
                                }
                                bool userCanceled = mf != null && mf.ProgressCanceled();
                                if( mf != null ) mf.ProgressEnd();
                                // A canceled repair leaves the document half-fixed, so the open is
                                // reported as failed.
                                if( userCanceled ) return false;

                                // The repaired table differs from the file on disk, so the
                                // document is marked dirty and the user will be asked to save.
                                Modified = true;
                            }
                        }
                    }
                }
            }

            if( mf != null ) mf.ProgressEnd();


            // Each failure status shows its own message and returns false. Canceled returns
            // quietly, because the user chose it. Every other status, including good and
            // goodUpdated, falls to default and counts as opened.
            switch( status )
            {
            case LinkWareFile.FileStatus.missing:
                MyMessageBox.Show( Txt.ERROR + " " + Txt.FAIL_TO_OPEN + "\r\n\"" + filePath + "\"", LinkWareApp.Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;

            case LinkWareFile.FileStatus.error:
            case LinkWareFile.FileStatus.corrupt:
                MyMessageBox.Show( Txt.ILLEGAL_OR_CORRUPT, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
                
            case LinkWareFile.FileStatus.tooNew:
                MyMessageBox.Show( Txt.NEW_FORMAT, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            
            case LinkWareFile.FileStatus.tooOld:
                MyMessageBox.Show( Txt.INVALID_FLW_FORMAT, LinkWareApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;

            case LinkWareFile.FileStatus.canceled:
                return false;

            default:
                this.Text = m_flwFile.FileName;
                int count = Admin.DataFileCount();
                // Separate data files are opened in the background. Normally the document is shown
                // at once while they load.
                if( count > 0 )
                {
                    StartDataFileOps( LinkWareFile.DataFileOp.Open );

                    // if importing we need to ensure all of the data files get opened
                    if( importing && mf != null )
                    {
                        mf.ProgressStart( Txt.SEP_DATA_FILES, "", count, false );
                        
                        while( workerDataFileOps.IsBusy )
                        {
                            Application.DoEvents();
                            Thread.Sleep( 300 );
                            int opened = m_flwFile.DbMgr.RecDataMgr.OpenFilesCount();
                            mf.ProgressValue( opened, "" );
                        }
                        mf.ProgressValue( count, "" );
                        Application.DoEvents();
                        Thread.Sleep( 300 );
                        mf.ProgressEnd();
                        int count2 = m_flwFile.DbMgr.RecDataMgr.OpenFilesCount();

                        // If fewer files are open than Admin lists (for example 3 of 4), or the
                        // user canceled, the import is treated as failed.
                        if( count != count2 || mf.ProgressCanceled() )
                            return false;
                    }
                }
                else if( status == LinkWareFile.FileStatus.goodUpdated && Rec.RowCount > LinkWareApp.sSeparateDataThreshold )
                {
                    MyMessageBox.Show( Txt.LARGE_PROJ_WARN, LinkWareApp.Name );
                }
                
                if( status == LinkWareFile.FileStatus.good || status == LinkWareFile.FileStatus.goodUpdated )
                {
                    // During an import the read-only warning is skipped, because the file is only
                    // being read.
                    if( ReadOnly && !importing )
                    {
                        MyMessageBox.Show( Txt.READ_ONLY2, LinkWareApp.Name, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning );
                    }
                }

                UpdateStaticCounts();

                return true;
            }
        }



        
        /// <summary>
        /// Caches the trash flag and the count of rows whose Deleted column is "NO", so HasTrash
        /// and RecCount need no query on each read.
        /// </summary>
        private void UpdateStaticCounts()
        {
            m_hasTrash = m_flwFile.Recs.HasTrash();
            m_recCount = Rec.GetSpecificCount( "Deleted", "NO" );
        }






        /// <summary>
        /// Waits until the data-file worker is idle, checking every 100 ms while pumping UI events,
        /// then starts it with the requested operation. The operation is stored on the file object
        /// before RunWorkerAsync, because the worker's RunDataFilesOps takes no arguments and reads
        /// it from there.
        /// </summary>
        private void StartDataFileOps( LinkWareFile.DataFileOp op )
        {
            for(;;)
            {
                if( !workerDataFileOps.IsBusy )
                {
                    if( LinkWareApp.MF != null )
                    {
                        // The spinner is only driven when a main form exists to show it.
                        // m_workerState 1 starts the timer's cycle.
                        m_workerState = 1;      // Worker is running
                        timerWorkerStatus.Interval = 500;
                        timerWorkerStatus.Enabled = true;
                    }
                    
                    m_flwFile.DataFileOperation = op;
                    workerDataFileOps.RunWorkerAsync();
                    return;
                }
                Application.DoEvents();
                Thread.Sleep( 100 );
            }
        }



        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls. All the work happens inside
        /// the file object.
        /// </summary>
        private void workerDataFileOps_DoWork( object sender, DoWorkEventArgs e )
        {
			using( ErrMgr.StartFunction( "Running Data File Ops" ) )
                m_flwFile.RunDataFilesOps();
        }





        /// <summary>
        /// Runs back on the UI thread. It clears the spinner text and stops the timer, matching the
        /// start in StartDataFileOps.
        /// </summary>
        private void workerDataFileOps_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            MainForm mf = LinkWareApp.MF;
            if( mf != null )
            {
                m_workerState = 0;      // Worker is not running
                mf.ProgWorker.Text = "";
                timerWorkerStatus.Enabled = false;
            }
        }


        /// <summary>
        /// Each tick moves m_workerState through 2, 3, 4, 5 and shows "-", "\", "|", "/". At 5 it
        /// resets to 1, so the next tick shows "-" again and the four characters repeat every 2 s
        /// at the 500 ms interval.
        /// </summary>
        private void timerWorkerStatus_Tick( object sender, EventArgs e )
        {
            if( m_workerState == 0 )
                return;

            string s = "";
            switch( ++m_workerState )
            {
            case 2: s += "-"; break;
            case 3: s += "\\"; break;
            case 4: s += "|"; break;
            case 5: s += "/"; m_workerState = 1; break;
            }

            MainForm mf = LinkWareApp.MF;
            // Text longer than 2 characters was put there by something else, so the spinner does
            // not overwrite it.
            if( mf != null && mf.ProgWorker.Text.Length <= 2 )
                mf.ProgWorker.Text = s;
        }






        /// <summary>
        /// Creates an empty document in the working file at tmpPath and uses title as the window
        /// caption.
        /// </summary>
        public bool NewDoc( string tmpPath, string title )
        {
            this.Text = title;
            
            bool ok = m_flwFile.NewDoc( tmpPath, title );

            // LW 10.9:  Copy custom Bitmap if Use Customer Logo on All option is checked
            if( ok && MySettings.UseCustOnAll )
            {
                // Any failure reading the custom logo is ignored, so a missing logo file never
                // blocks creating a document. Only files longer than 1 byte are stored.
                try
                {
                    FileStream fs = new FileStream( MySettings.CustomFile, FileMode.Open, FileAccess.Read );
                    if( fs.Length > 0 )
                    {
                        byte[] bytes = new byte[fs.Length];
                        fs.Read( bytes, 0, (int)fs.Length );
                        fs.Close();
                        fs.Dispose();
                        if( bytes != null && bytes.Length > 1 && Admin != null )
                            Admin.SetBitmap( bytes );
                    }
                }
                catch {}
            }

            UpdateStaticCounts();

            return ok;
        }

        /// <summary>
        /// On success the caption comes from the recovered file's name. On failure nothing in the
        /// form is changed.
        /// </summary>
        public bool RecoverDoc( string tmpPath, string filename )
        {
            if( m_flwFile.RecoverDoc( tmpPath, filename ) )
            {
                this.Text = FileName;
                UpdateStaticCounts();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marking the document new makes SaveIt show the file dialog and write the data files too.
        /// Clearing read-only lets SaveIt proceed. If the save fails or is canceled, both flags go
        /// back to what they were; on success SaveIt itself clears IsNew.
        /// </summary>
        public void SaveAs()
        {
            bool isNew = IsNew; bool ro = ReadOnly;
            IsNew = true;   // Save As will be treated like new File so also save data files
            ReadOnly = false;   // so we can save to new file

            if( !SaveIt() )
            {
                IsNew = isNew;
                ReadOnly = ro;              
            }
        }

        /// <summary>
        /// Returns false without saving when the data-file worker is busy, when there is no main
        /// form, when the document is read-only, or when the user cancels the dialog. Otherwise it
        /// saves into the working file, copies that to the target through a "._bak" file, appends
        /// the open-time marker, and returns the file's Saved flag.
        /// </summary>
        public bool SaveIt()
        {
            string filePath = m_flwFile.FilePath;
            MainForm mf = LinkWareApp.MF;

            if( IsDataFileBusy( true ) || mf == null )
                return false;
            
            if( this.ReadOnly )
            {
                MyMessageBox.Show( Txt.READ_ONLY2, LinkWareApp.Name, MessageBoxButtons.OK,  MessageBoxIcon.Warning );
                return false;
            }
            mf.Cursor = Cursors.WaitCursor;
            // Ten short event pumps let the wait cursor show before the blocking work starts.
            for( int i = 0; i < 10; i++ )
            {
                Application.DoEvents();
                Thread.Sleep( 10 );
            }

            // A new document, or one rebuilt by recovery, has no trusted path yet, so the user
            // must pick one. For a recovered file the dialog starts with its old name.
            if( IsNew || m_flwFile.RecoveredCRS )
            {
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.InitialDirectory = MySettings.FlwPath;
                sfd.Title = Txt.FCM_SAVE_AS;
                sfd.Filter = @"FLW files (*.flw)|*.flw";
                if( m_flwFile.RecoveredCRS ) sfd.FileName = m_flwFile.FileName;

                if( sfd.ShowDialog() != DialogResult.OK )
                {
                    sfd.Dispose();
                    mf.Cursor = Cursors.Default;
                    return false;
                }
                string filename = sfd.FileName;
                // The name is lowercased once, before the extension is added. For example, "Site1"
                // becomes "Site1.flw", while "a.flwdata" contains ".flw", gets no extension and is
                // then rejected by the next check.
                string lower = Path.GetFileName( filename ).ToLower();
                // UT_7249 Ensure all filenames have flw extension
                if( !lower.Contains( ".flw" ) ) filename += ".flw";
                
                if( lower.Contains( ".flwdata" ) )
                {
                    MyMessageBox.Show( "Illegal filename.  Filename cannot contain \".flwdata\".",
                                       LinkWareApp.Name );
                    mf.Cursor = Cursors.Default;
                    return false;
                }
                m_flwFile.FilePath = filename;
                this.m_flwFile.FileName = Path.GetFileName( this.FilePath );

                MySettings.FlwPath = Path.GetDirectoryName( this.FilePath );
                sfd.Dispose();
            }


            // The progress bar is only shown when separate data files are on, since only then does
            // the save take noticeable time.
            if( IsSepDataFileOn() )
            {
                mf.ProgressStart( Txt.SAVE + " - " + Txt.SEP_DATA_FILES, "", 100, false ); 
                mf.Invalidate();
                Application.DoEvents();
            }
            TaskManager taskMgr = new TaskManager();
            taskMgr.SetProcessEventsDelegate( new TaskManager.ProcessUIEventsDelegate( DoEvents ) );
            taskMgr.SetUpdateProgressDelegate( new TaskManager.UpdateProgressDelegate( UpdateProgressBar ) );

            m_flwFile.Save( taskMgr, IsNew );
            mf.ProgressEnd();

            // The program version and build are recorded in the file after the save.
            m_flwFile.SetVersions( Application.ProductVersion, LinkWareApp.Build() );

            mf.ProgInfo.Text = Txt.SAVE + ": " + m_flwFile.FileName;

            string tempPath = m_flwFile.FilePath + "._bak";

            // Copy from temp file to permanent location
            if( !ToolBox.FileCopy( m_flwFile.TmpPath, tempPath ) )
            {
                MyMessageBox.Show( Txt.FAIL_WRITE + "  " + m_flwFile.FilePath, LinkWareApp.Name );
                mf.Cursor = Cursors.Default;
                return false;
            }

            if( File.Exists( m_flwFile.FilePath ) )
            {
                // Attributes are reset so that a read-only target can still be deleted and
                // replaced.
                File.SetAttributes( m_flwFile.FilePath, FileAttributes.Normal );
                File.Delete( m_flwFile.FilePath );
            }
            File.Move( tempPath, m_flwFile.FilePath );
            File.SetAttributes( m_flwFile.FilePath, FileAttributes.Normal );
            File.SetLastWriteTime( m_flwFile.FilePath, DateTime.Now );

            // Write the modified values (creation date value and modification date value) to file.
            FileStream fs = new FileStream( m_flwFile.FilePath, FileMode.Open, FileAccess.ReadWrite );
            if( fs.Length > 0 )
            {
                byte[] bytes = new byte[4];
                fs.Seek( 24, SeekOrigin.Begin );
                fs.Read( bytes, 0, 4 );
                fs.Seek( 0, SeekOrigin.End );
                fs.Write( bytes, 0, 4 );
            }
            fs.Close();
            fs.Dispose();
            

            // The MRU entry and the forced write of the data files happen only for the first save
            // under a new path.
            if( IsNew )
            {
                mf.AddMRUFile( FilePath );
                m_flwFile.DataFilesForceSave();
            }
            IsNew = false;

            this.Text = m_flwFile.FileName;
            m_flwFile.RecoveredCRS = false;
            m_flwFile.Modified = false;

            // The tree's top node is refreshed after a save, since the file name may have changed.
            TreeSetMainNode();

            mf.ProgInfo.Text = "";

            mf.Cursor = Cursors.WaitCursor;
            for( int i = 0; i < 10; i++ )
            {
                Application.DoEvents();
                Thread.Sleep( 10 );
            }
            mf.Cursor = Cursors.Default;
            return m_flwFile.Saved;
        }








        /// <summary>
        /// Handles a command-line style request. Only arg1 is read: text after the first "FIND="
        /// becomes the search text, so "/FIND=Lab2" searches for "Lab2". An empty value after
        /// "FIND=" does nothing.
        /// </summary>
        public void RunCommand( string arg1, string arg2, string arg3 )
        {
            if( !string.IsNullOrEmpty( arg1 ) )
            {
                int i = arg1.IndexOf( "FIND=" );
                if( i >= 0 )
                {
                    string text = arg1.Substring( i + 5 );
                    if( text.Length > 0 )
                    {
                        MySettings.FindText = text;
                        FindRec( false );
                    }
                }
            }
        }


        /// <summary>
        /// Closing goes in this order: stop the status worker, refuse or force the close while the
        /// app is busy, offer to save, then close the file and dispose the form.
        /// </summary>
        private void Document_FormClosing( object sender, FormClosingEventArgs e )
        {
            if( e != null && e.Cancel ) return;

            MainForm mf = LinkWareApp.MF;
            if( mf != null )
                mf.CloseRecordDetail();
            

            if( workerStatus.IsBusy )
            {
                // Asks the status worker to cancel up to 100 times, 10 ms apart (about 1 s),
                // pumping events so it can finish.
                for( int i = 0; i < 100 && workerStatus.IsBusy; i++ )
                {
                    workerStatus.CancelAsync();
                    Application.DoEvents();
                    Thread.Sleep( 10 );
                }
            }

            // For 10.15 we will not show a "Busy" message when data files are being opened, saved, or other busy situations.
            // Exceptions are on opening a file and on saving a file.
            if( LinkWareApp.Busy || IsDataFileBusy( false ) || workerStatus.IsBusy )
            {
                // The first two close attempts while busy are refused. On the third, OK still
                // keeps the form open and Cancel lets it close. After that the close goes through
                // with no prompt. A close forced while busy skips the save prompt and
                // m_flwFile.Close.
                if( LinkWareApp.CloseCount < 2 )
                {
                    LinkWareApp.CloseCount++;
                    MyMessageBox.Show( Txt.LW_BUSY, LinkWareApp.Name, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk );
                    e.Cancel = true;
                    return;
                }
                else if( LinkWareApp.CloseCount == 2 )
                {
                    if( MyMessageBox.Show( Txt.LW_BUSY, LinkWareApp.Name, MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Asterisk ) == DialogResult.OK )
                    {
                        e.Cancel = true;
                        return;
                    }
                    LinkWareApp.CloseCount++;
                }
                e.Cancel = false;   // We will forceably exit to unlock the lock
                return;
            }

            if( !m_flwFile.Saved )
            {
                // Yes saves and keeps the form open if the save fails, Cancel keeps it open, and
                // No closes and discards the changes.
                DialogResult r = MyMessageBox.Show( this, Txt.SAVE_ASK + " " + FileName, LinkWareApp.Name,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
                if( r == DialogResult.Cancel )
                {
                    e.Cancel = true;
                }
                else if( r == DialogResult.Yes )
                {
                    e.Cancel = !SaveIt();
                }
            }
            if( !e.Cancel )
            {
                // The file is closed and m_init cleared before disposing, so handlers that check
                // Init stop working on this document.
                m_flwFile.Close();
                m_init = false;
                this.Dispose();
                this.Close();
            }
        }








        /// <summary>
        /// Turns the document's input controls off while the application is busy and on again
        /// afterwards. Callers run this whenever the busy state changes.
        /// </summary>
        public void CheckState()
        {
            tree.Enabled = !LinkWareApp.Busy;
            lvTests.Enabled = !LinkWareApp.Busy;
            bProperties.Enabled = !LinkWareApp.Busy;
            gpInfo.Enabled = !LinkWareApp.Busy;
            list.Enabled = !LinkWareApp.Busy;
            this.imageVALTEVIK.Enabled = !LinkWareApp.Busy;
        }

        
        /// <summary>
        /// Refreshes every translated caption, then rebuilds the columns and reloads the rows so
        /// the column headers and cell text use the new language.
        /// </summary>
        public void ChangeLanguage()
        {
            bDetail.Text = Txt.TAB_DETAIL;
            bProperties.Text = Txt.PROPERTIES;
            gpTests.Text = Txt.TESTS;

            TreeChangeLanguage();
            InitContextMenus();

            FormatOptionChange();
        }



        /// <summary>
        /// Rebuilds the columns, re-queries the record table and empties the record cache, so rows
        /// repaint with values in the new format. When the table has no rows, the repaint and
        /// summary reload are skipped.
        /// </summary>
        public void FormatOptionChange()
        {
            InitList();
            Rec.Query();
            m_cache.Reset();
            
            if( Rec.RowCount > 0 )
            {
                list.Invalidate();      // Painting occurs with cached records
                m_selHash = 0;          // Force subsequent LoadSummaryPane to reload
                LoadSummaryPane( false );
            }
        }

        /// <summary>
        /// Applies saved column order and width to at most the first 10 columns. A saved display
        /// index is used only if it is 0..9, and a saved width only if it is over 10 px. Column 0
        /// keeps its own header, and every other header is rebuilt from the sort header type that
        /// matches the column name.
        /// </summary>
        private void InitList()
        {
            // Setup data columns from Registry param values
            int max = list.Columns.Count;
            for( int i = 0; i < max && i < 10; i++ )
            {
                // Put columns back in the right order
                int n = MySettings.GetI( MySettings.Name.ColIndex0 + i );
                if( n >= 0 && n < 10 )
                    list.Columns[i].DisplayIndex = n;

                // Put columns back at the right width
                n = MySettings.GetI( MySettings.Name.ColWidth0 + i );
                if( n > 10 ) list.Columns[i].Width = n;

                // Reset column heading names
                if( i > 0 )
                {
                    SortRecs.HeaderType ht = SortRecs.GetHeaderTypeFromColName( list.Columns[i].Name );
                    list.Columns[i].HeaderText = SortRecs.GetSortColumnName( ht );
                }
            }
        }


        /// <summary>
        /// Refills the grid from the current record table without rebuilding its columns.
        /// </summary>
        public void RefreshList()
        {
            StuffList();
        }








    }


}
