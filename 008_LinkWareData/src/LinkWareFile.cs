/*
 * Opens a results database for editing through a temporary working copy. OpenDoc classifies the
 * file by its header: Jet and zip files are converted by DbConvert into a new database at the temp
 * path, and SQLite files are copied there, opened, and upgraded if their revision is older than
 * m_dbRev. SetModified and ClearModified create and delete a .crs marker file beside the temp
 * copy, and RecoverDoc reopens a temp copy that still has such a marker. Through IRecordStore and
 * IImporter the class also imports records: it reads summaries and records by 1-based row and adds
 * records through DatabaseManager. The OTDR methods load a record by index, change it, and repack
 * its brief into the current row. LinkWareFileSynch restores the previously current row after that
 * work.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using SQLiteSpace;

namespace LinkWareData
{
    // -------------------------------------------------------------------
    // LinkWareFile
    // -------------------------------------------------------------------
    public class LinkWareFile : IRecordStore, IImporter
    {
        /// <summary>
        /// Result of OpenDoc. An upgraded SQLite file reports good, and only a Jet or zip
        /// conversion reports goodUpdated. tooNew and tooOld mean the stored revision lies outside
        /// the m_dbRefFirst to m_dbRev range. canceled means the task manager was canceled during
        /// the copy or the conversion.
        /// </summary>
        public enum FileStatus
        {
            good,
            goodUpdated,
            missing,
			error,
            corrupt,
            tooNew,
            tooOld,
            canceled,
        };

		/// <summary>
		/// OpenDoc sets this from the first 50 bytes of the file. It stays unknown when no header
		/// signature matches, and OpenDoc then reports the file as corrupt.
		/// </summary>
		public enum FileType
		{
			unknown,	// unknown type
			sqlite,		// latest SQLite type
			jet,        // Microsoft Jet database
			zip,		// zip file (backup of Microsoft Jet database)
		}

        /// <summary>
        /// Only Open has an effect, and only in RunDataFilesOps. None and Save are stored but
        /// nothing in this class acts on them.
        /// </summary>
        public enum DataFileOp
        {
            None,
            Open,
            Save,
        }

        // All LinkWare databases from 0.0 up to this level may be updated
        // to the current ada format
        const string m_dbRefFirst = "5.2";
        // This is the current database revision level
        const string m_dbRev = "5.4";

        // LinkWare record "brief" data rev
        // 0 - original brief without RecordBrief.BVersion field
        // 1 - with RecordBrief.BVersion field
        const int m_briefRev = 1;    // changes to this need also to be made within BRief.cs
        public static int BriefRev { get { return m_briefRev; } }

        // LinkWare record "ax talk summary" data rev
        // 0 - original no axtalk contained
        // 1 - first definition of axtalk summary data
        const int m_axtalkRev = 0;   // changes to this need also to be made within AxTalk.cs
        public static int AxTalkRev { get { return m_axtalkRev; } }

        /// <summary>
        /// Groups the record table, the blob data manager and the 606 table. OpenDoc rebuilds it
        /// after a conversion, because ConvertFlw takes those objects by ref and may hand back
        /// different ones.
        /// </summary>
        private DatabaseManager m_db;
        /// <summary>
        /// This is the same instance that m_db holds. When ConvertFlw replaces it by ref, the
        /// rebuilt DatabaseManager is given the new one.
        /// </summary>
        private Tbl606 m_606;
        private AdminTbl       m_admin;
		private FileType       m_type;     // file format type
        /// <summary>
        /// True while there are no unsaved edits. Whether the .crs marker is written or deleted
        /// depends on this flag changing, so it is changed only through SetModified and
        /// ClearModified.
        /// </summary>
        private bool           m_saved;
        private bool           m_new;
        private bool           m_readonly;
        private bool           m_recoveredCRS;
        private string         m_filePath;  // fully qualified file path
        private string         m_fileName;  // filename without directory path
        private string         m_tmpPath;   // fully qualified temp file path
        /// <summary>
        /// Null until OpenDoc, NewDoc or RecoverDoc sets it. SetModified and ClearModified read its
        /// Length, so one of those three must run before the modified state changes.
        /// </summary>
        private string         m_tmpCrsPath;// full qualified temp filename with crs extension
        /// <summary>
        /// Set by OpenDoc and read by CopyCallback to report copy progress and detect a cancel. It
        /// may be null, in which case the copy runs without progress or cancel.
        /// </summary>
        private TaskManager    m_taskMgr;
        /// <summary>
        /// GetDefaultImportLocation uses this to pick the 606 node path. It is 0 after construction
        /// until CurrentTreeNodeHash is set.
        /// </summary>
        private int            m_treeNodeHashCurr;
        private DataFileOp     m_dataFileOp;

        public static string    DbRevFirst  { get { return m_dbRefFirst; } }
        public static string    DbCurrentRev{ get { return m_dbRev; }}

        public RecTbl           Recs        { get { return m_db.Rec; } }
        public DatabaseManager  DbMgr       { get { return m_db; } }
        public RecDataTblManager RecDataMgr { get { return m_db.RecDataMgr; } }
        public AdminTbl         Admin       { get { return m_admin; } }
        public Tbl606           T606        { get { return m_606; } }
        public bool             Saved       { get { return m_saved; } }

        public bool             New   
        { 
            get { return m_new; } 
            set { m_new = value; }
        }

        public bool             ReadOnly
        {
            get { return m_readonly; }
            set { m_readonly = value; }
        }
        
        public bool             RecoveredCRS 
        { 
            get { return m_recoveredCRS; }
            set { m_recoveredCRS = value; }
        }
        
        public string           FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        public string           FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public string           TmpPath             { get { return m_tmpPath; } }
        public bool             HasRecs             { get { return (m_db.Rec.RowCount != 0); } }
        /// <summary>
        /// Rows are 1-based, so row 1 is the first record. LastRec compares against RowCount, so
        /// with an empty table it is true exactly when CurrentRow is 0.
        /// </summary>
        public bool             FirstRec            { get { return CurrentRow == 1; } }
        public bool             LastRec             { get { return CurrentRow == m_db.Rec.RowCount; } }
        public int              CurrentRow          { get { return m_db.CurrentRow; } set { m_db.CurrentRow = value; } }
        /// <summary>
        /// Both setter branches go through SetModified or ClearModified, so the .crs marker on disk
        /// follows the flag.
        /// </summary>
        public bool             Modified
        {
            get
            {
                return !m_saved;
            }
            set
            {
                if(value)
                {
                    SetModified();
                }
                else
                {
                    ClearModified();
                }
            }
        }

        public int              CurrentTreeNodeHash 
        { 
            get { return m_treeNodeHashCurr; }
            set { m_treeNodeHashCurr = value; }
        }

        public DataFileOp       DataFileOperation    
        {
            get { return m_dataFileOp; }
            set { m_dataFileOp = value; }
        }

        /// <summary>
        /// Creates empty table objects and hands the same RecTbl and Tbl606 to the DatabaseManager.
        /// Nothing is opened until OpenDoc, NewDoc or RecoverDoc runs. The document starts as
        /// saved, so the first SetModified writes the .crs marker.
        /// </summary>
        public LinkWareFile()
        {
            m_saved = true;
            m_new = false;
            m_readonly = false;
            m_recoveredCRS = false;
            RecTbl         recTbl = new RecTbl();
            RecDataTblManager recData = new RecDataTblManager();
            m_606 = new Tbl606();
            m_db = new DatabaseManager(recTbl, recData, m_606);
            m_admin = new AdminTbl();
		    m_type = FileType.unknown;
            m_treeNodeHashCurr = 0;
            m_dataFileOp = DataFileOp.None;
        }

        /// <summary>
        /// Progress callback given to FileRoutines.CopyFile. On the first call it starts the task
        /// with the total file size as its unit count. On every call it reports the bytes
        /// transferred so far and returns Cancel once the task manager reports a cancel. Without a
        /// task manager the copy always continues.
        /// </summary>
        public CopyFileCallbackAction CopyCallback(FileInfo source, 
                 FileInfo destination, Object state, long totalFileSize, 
                                              long totalBytesTransferred)
        {
            if(m_taskMgr != null)
            {
                if(!m_taskMgr.Started)
                {
                    // Using the byte total as the unit count lets UpdateProgress below take
                    // totalBytesTransferred directly. Sizes are cast to int.
                    m_taskMgr.StartingTask((int)totalFileSize, 1);
                }
                m_taskMgr.UpdateProgress((int)totalBytesTransferred);
                // Processes pending events so that a cancel request can register during the copy.
                m_taskMgr.ProcessEvents();
                if(m_taskMgr.Canceled)
                {
                    return CopyFileCallbackAction.Cancel;
                }
            }
            return CopyFileCallbackAction.Continue;
        }

        /// <summary>
        /// Returns false when src does not exist, when the copy throws, or when the destination
        /// length differs from the source length. Only a copy of equal size counts as success.
        /// </summary>
        public bool FileCopy(string src, string dst, TaskManager taskMgr)
        {
            if(!File.Exists(src))
            {
                return false;       // source file not found
            }

            // Processes pending window messages before the copy begins.
            Application.DoEvents();
            FileInfo from = new FileInfo(src);
            FileInfo to = new FileInfo(dst);
            try
            {
                FileRoutines.CopyFile(from, to, CopyFileOptions.None, new CopyFileCallback(CopyCallback));
            }
			catch
			{
                // A null destination makes the length check below fail, so any exception during
                // the copy yields false.
                to = null;
			}
            return (to != null && from.Length == to.Length);
        }

        /// <summary>
        /// Opens the record table on tmpPath, then passes that record table to the 606 and admin
        /// table opens, stopping at the first result that is not DbGood. Only when all three open
        /// does it seed a new file and open the blob data manager. The manager receives FilePath
        /// and FileName as they are at this moment. An exception is logged, closes the record table
        /// and leaves the result false.
        /// </summary>
        private bool OpenDb(string tmpPath, bool newFile)
        {
            bool passed = false;

            using(Log.StartContext("Opening LinkWare database"))
            {
                if(!string.IsNullOrEmpty(tmpPath))
                {
                    Log.AddContextDetail(tmpPath, "Path");
                }
				try
				{
					// The && operators short-circuit, so a record table that fails to open never
					// reaches the 606 or admin opens.
					passed = (m_db.Rec.Open(tmpPath) == SQLiteTbl.DbStat.DbGood &&
							  m_606.Open(m_db.Rec) == SQLiteTbl.DbStat.DbGood &&
							  m_admin.Open(m_db.Rec) == SQLiteTbl.DbStat.DbGood);
		           if(passed)
		           {
		                if(newFile)
		                {
		                    // Only for a newly created database, the record and 606 tables are
		                    // initialized before blob storage is opened.
		                    m_db.Rec.InitNewFile();
		                    m_606.InitNewFile();
		                }
						// open data blob database
                        m_db.RecDataMgr.TmpPath = tmpPath;
                        m_db.RecDataMgr.filePath = FilePath;
                        m_db.RecDataMgr.fileName = FileName;
                        m_db.RecDataMgr.Admin = m_admin;
                        m_db.RecDataMgr.Rec = m_db.Rec;
                        // newFile is passed through to the data manager as well.
                        m_db.RecDataMgr.Open(newFile);
		            }
				}
				catch(Exception e)
				{
                    Log.ErrMsg("SQLite exception: " + e.Message);
					m_db.Rec.Close();
				}
                return passed;
            }
        }

        /// <summary>
        /// Returns false only when the file exists, is longer than 50 bytes and begins with the
        /// SQLite signature. A missing, short, non-SQLite or unreadable file counts as needing an
        /// update, because read errors are swallowed and the default of true stands.
        /// </summary>
        public bool NeedsUpdating(string filePath)
        {
            bool needsUpd = true;

            if(File.Exists(filePath))
			{
                try
                {
    			    FileStream f = new FileStream(filePath, FileMode.Open, FileAccess.Read);
    			    // A file of 50 bytes or fewer is never classed as SQLite, which matches the
    			    // header test in OpenDoc.
    			    if(f.Length > 50)
    			    {
    				    byte[] hdr = new byte[50];
    				    f.Read(hdr, 0, 50);
    				    if(hdr[0] == 'S' && hdr[1] == 'Q' && hdr[2] == 'L' && hdr[3] == 'i' && hdr[4] == 't' && hdr[5] == 'e')
    				    {
    						needsUpd = false;
    				    }
    			    }
    			    f.Close();
    				f.Dispose();
                }
                catch
                {}
            }
            return needsUpd;
        }

        /// <summary>
        /// Prepares filePath for editing through a working copy at tmpPath. It checks that the file
        /// exists and whether it is writable, then classifies the file by its header and takes
        /// either the conversion branch or the copy-and-upgrade branch. The stored paths are set
        /// only after the header is recognized. The possible results are missing, corrupt, error,
        /// canceled, tooNew, tooOld, good or goodUpdated.
        /// </summary>
        public FileStatus OpenDoc(string tmpPath, string filePath, TaskManager taskMgr)
        {
            m_taskMgr = taskMgr;
            // This stays corrupt when OpenDb fails in either the conversion branch or the copy
            // branch, because neither branch sets a status in that case.
            FileStatus stat = FileStatus.corrupt;

            if(!File.Exists(filePath))
			{
                return FileStatus.missing;
			}
			FileInfo fileInfo = new FileInfo(filePath);
			// A read-only attribute alone is enough to make the document read-only. The probe
			// below also catches folders that refuse new files.
			if(fileInfo.IsReadOnly)
			{
				m_readonly = true;
			}
			if(!m_readonly)
			{
				// Creates and deletes a throwaway file beside the target, and any failure marks
				// the document read-only. The target file itself is never opened for writing here.
				string testPath = filePath + ".fooboo";
				try
				{
				    FileStream f = new FileStream(testPath, FileMode.Create, FileAccess.Write);
				    f.Close();
					f.Dispose();
                    File.Delete(testPath);
				}
				catch
				{
					m_readonly = true;
				}
			}

			// hdr stays null and fileLength stays -1 unless the read gets that far. The
			// diagnostics below use these values to tell a truncated file from one that could not
			// be read.
			byte[] hdr = null;
			long fileLength = -1;
			string fileError = "";

			// read the file header to figure out what it is
			// if header is too short (say less than 50 bytes)
			// then just assume it is a corrupted LinkWare file 
			try
			{
				FileStream f = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				fileLength = f.Length;
				// A file of 50 bytes or fewer leaves m_type unknown and is logged below as
				// truncated, with its length.
				if(f.Length > 50)
				{
					hdr = new byte[50];
					f.Read(hdr, 0, 50);
					// Tests, in order, the SQLite signature at offset 0, the text Standard Jet at
					// offset 4, and the two-byte PK signature of a zip archive.
					if(hdr[0] == 'S' && hdr[1] == 'Q' && hdr[2] == 'L' && hdr[3] == 'i' && hdr[4] == 't' && hdr[5] == 'e')
					{
						m_type = FileType.sqlite;
					}
					else if(hdr[4] == 'S' && hdr[5] == 't' && hdr[6] == 'a' && hdr[7] == 'n' && hdr[8] == 'd' && 
						    hdr[9] == 'a' && hdr[10]== 'r' && hdr[11]== 'd' && hdr[12]== ' ' && hdr[13]== 'J' && 
							hdr[14]== 'e' && hdr[15]== 't')
					{
						m_type = FileType.jet;
					}
					// is it a zip file
					else if(hdr[0] == 'P' && hdr[1] == 'K')
					{
						m_type = FileType.zip;
					}
				}
				f.Close();
				f.Dispose();
			}
			catch(Exception e)
			{
				// Any failure to open or read the file is reported as missing.
				fileError = e.Message;
                return FileStatus.missing;
			}
			// print some diagnostics if file is corrupt
			if(m_type == FileType.unknown)
			{
				// Logs the first 16 header bytes in hex when a header was read, and otherwise the
				// file length when the file was too short. Either way the result is corrupt.
				using(Log.StartContext("LinkWare file open"))
				{
					if(hdr != null && hdr.Length > 0)
					{
						string hdrMsg = "Header= ";
						for(int k=0; k < 16; ++k)
						{
							hdrMsg += $" 0x{hdr[k]:x2}";
						}
	                	Log.ErrMsg("File Header corrupt - " + hdrMsg);
				    }
					else if(fileLength >= 0)
					{
	                	Log.ErrMsg("File truncated (File Length = " + fileLength.ToString() + ")");
					}
					else
					{
						Log.ErrMsg("File open error -> " + fileError);
					}
					return FileStatus.corrupt;
				}
			}

			// this is the first time this file is being opened in this session
			// so start out with clean slate
			m_new = false;
			// A missing or corrupt file returns before this point, so the paths from any earlier
			// document remain in place.
			m_tmpPath = tmpPath;
            // This holds only the extension. For C:\tmp\x.tmp it is .tmp, and the next line turns
            // the path into C:\tmp\x.crs.
            string tmpCrsPath = Path.GetExtension(tmpPath);
            m_tmpCrsPath = tmpPath.Replace(tmpCrsPath, ".crs");     // replace temp file extension with crs extension
            m_filePath = filePath;
			m_fileName = Path.GetFileName(filePath);
            // Jet and zip files are not opened directly. A fresh database is created at tmpPath
            // and ConvertFlw fills it from the original file.
            if(m_type == FileType.jet ||
			   m_type == FileType.zip)
            {
			    // The database is opened as a new file so its tables are initialized before the
			    // conversion writes into them.
			    if(OpenDb(tmpPath, true))
			    {
					RecDataTbl	refRecData = m_db.RecDataMgr.MainRecDataTbl;
					DbConvert dbConvert = new DbConvert();
                    var recTbl = m_db.Rec;
                    var recDataMgr = m_db.RecDataMgr;
					DbConvert.Stat convStatus = DbConvert.Stat.corrupt; // print diagnostic msg only, so don't return here
					try
					{
						// The zip flag tells ConvertFlw whether the source is a zip archive. The
						// tables go in by ref and may come back as different objects.
						convStatus = dbConvert.ConvertFlw(filePath, m_type == FileType.zip, ref recTbl, ref recDataMgr, ref m_606, ref m_admin, m_taskMgr);
					}
					catch(Exception e)
					{
						Log.ErrMsg("conversion exception: " + e.Message);
					}
                    // Rebuilt from whatever objects ConvertFlw returned, so later calls through
                    // m_db see the converted tables. This happens even when the conversion failed.
                    m_db = new DatabaseManager(recTbl, recDataMgr, m_606);
				    // If ConvertFlw threw, convStatus is still corrupt, so the corrupt branch
				    // below logs it and returns corrupt.
				    if(convStatus == DbConvert.Stat.error) 
				    {
                        using(Log.StartContext("LinkWare file open"))
                        {
                            Log.ErrMsg("Failed to open database file during conversion");
						    stat = FileStatus.error;
                        }
				    }
				    else if(convStatus == DbConvert.Stat.corrupt)
				    {
                        using(Log.StartContext("LinkWare file open"))
                        {
                            Log.ErrMsg("database file is corrupt");
						    stat = FileStatus.corrupt;
                        }
				    }
				    else if(convStatus == DbConvert.Stat.tooNew) 
				    {
			           return FileStatus.tooNew;
				    }
				    else if(convStatus == DbConvert.Stat.tooOld)
				    {
			           return FileStatus.tooOld;
				    }
				    else if(convStatus == DbConvert.Stat.canceled)
				    {
			           return FileStatus.canceled;
				    }
				    else   // updated or no change
				    {
                        // Any other conversion status counts as success and is reported as
                        // goodUpdated.
                        stat = FileStatus.goodUpdated;
				    }
                }
            }
            else if(!FileCopy(filePath, tmpPath, taskMgr))
            {
                // A failed copy counts as a cancel only when the task manager says so. Otherwise
                // it is logged as a copy failure and reported as error.
                if(taskMgr != null && taskMgr.Canceled)
                {
                    stat = FileStatus.canceled;
                }
                else
                {
                    using(Log.StartContext("Copying temp file during LinkWare file open"))
                    {
                        Log.ErrMsg("Failed FailCopy", $"TmpPath={tmpPath}");
                        stat = FileStatus.error;
                    }
                }
            }
			else
			{
				File.SetAttributes(tmpPath, FileAttributes.Normal); 	// get rid of read only attributes
			    if(OpenDb(tmpPath, false))
			    {
			        // check if it's an old file which can be updated
			        string revLevel = m_admin.GetDbRev();
			        
			        // Revisions are compared as strings with CompareTo. With m_dbRefFirst at 5.2
			        // and m_dbRev at 5.4, a file at 5.3 is upgraded, 5.4 opens unchanged, 5.5 is
			        // tooNew and 5.1 is tooOld.
			        if(revLevel.CompareTo(m_dbRev) > 0)
			        {
			            // CloseDb releases the tables but leaves the temp copy on disk. Only Close
			            // deletes it.
			            CloseDb();
			            return FileStatus.tooNew;
			        }
			        if(revLevel.CompareTo(m_dbRefFirst) < 0)
			        {
			            CloseDb();
			            return FileStatus.tooOld;
			        }
			        if(revLevel.CompareTo(m_dbRev) < 0)
			        {
			            // file needs updating
			            string updErr = "";
			            // The upgrade runs on the temp copy, starting from revLevel. On failure
			            // its message is logged and the tables are closed.
			            if(!m_db.Rec.UpdateOldFile(revLevel, ref updErr))
			            {
							Log.ErrMsg(updErr);
							CloseDb();
							return FileStatus.error;
						}
						// After the new revision is stamped, the database is closed and reopened.
						// A failed reopen is reported as error.
						m_admin.SetDbRev(m_dbRev);
						CloseDb();
						if(!OpenDb(tmpPath, false))
						{
							return FileStatus.error;
						}
			        }
                    // A SQLite file reports good whether or not it was upgraded.
                    stat = FileStatus.good;
			    }
            }
            return stat;
        }

        /// <summary>
        /// Closes the record, blob, 606 and admin tables in that order. An exception from any of
        /// them skips the remaining closes and is swallowed.
        /// </summary>
        private void CloseDb()
        {
			try
			{
	            m_db.Rec.Close();
	            m_db.RecDataMgr.Close();
	            m_606.Close();
	            m_admin.Close();
			}
			catch
			{}
        }

        /// <summary>
        /// Releases the tables and deletes the temp working copy, ignoring any error from the
        /// delete. It then clears the modified state, which also deletes the .crs marker if one was
        /// written.
        /// </summary>
        public void Close()
        {
            CloseDb();
            try
            {
                File.Delete(m_tmpPath);
            }
            catch
            {}
            Modified = false;
        }

        /// <summary>
        /// Creates an empty database at tmpPath with no source file. FilePath is left unchanged,
        /// and the title becomes the name written into the .crs marker and used as the 606 tree
        /// root. The paths are stored only if OpenDb succeeds.
        /// </summary>
        public bool NewDoc(string tmpPath, string title)
        {
            if(OpenDb(tmpPath, true))
            {
                m_new = true;
                m_tmpPath = tmpPath;
                string tmpCrsPath = Path.GetExtension(tmpPath);
                m_tmpCrsPath = tmpPath.Replace(tmpCrsPath, ".crs");     // replace temp file extension with crs extension
                m_fileName = title;
                return true;
            }
            return false;
        }

        public void SetVersions(string version, string build)
        {
            m_admin.SetRevs(version, build);
        }

        /// <summary>
        /// Reopens a temp database that was left behind with a .crs marker. The document starts as
        /// unsaved, so SetModified will not rewrite the marker and it stays until ClearModified
        /// runs. The blob manager is pointed at the temp path and name before RecoverDataFiles
        /// runs.
        /// </summary>
        public bool RecoverDoc(string tmpPath, string filename)
        {
            m_recoveredCRS = true;
            m_saved = false;
            m_tmpPath = tmpPath;
            string tmpCrsPath = Path.GetExtension(tmpPath);
            m_tmpCrsPath = tmpPath.Replace(tmpCrsPath, ".crs");     // replace temp file extension with crs extension
            m_fileName = filename;
            // Opened as an existing file, not a new one, so the recovered tables are not
            // reinitialized.
            if(OpenDb(tmpPath, false))
            {
                m_db.RecDataMgr.TmpPath = m_tmpPath;
                m_db.RecDataMgr.fileName = m_fileName;
                m_db.RecDataMgr.RecoverDataFiles();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the .crs marker only when moving from saved to modified, so repeated edits do not
        /// rewrite it. The marker holds the UTF-8 bytes of m_fileName; GetBytes adds no byte order
        /// mark. A failed write is ignored, and the document is still marked modified.
        /// </summary>
        public void SetModified()
        {
            // if a .crs file is already being used, then skip it
            if(m_saved && m_tmpCrsPath.Length > 0)
            {
                FileStream f = null;
                try
                {
                    // FileMode.Create overwrites any existing marker with the same name.
                    f = new FileStream(m_tmpCrsPath, FileMode.Create);
                    UTF8Encoding  encoding = new UTF8Encoding(true);
                    byte[] bytes = encoding.GetBytes(m_fileName);
                    f.Write(bytes, 0, bytes.Length);
                    f.Close();
                    f.Dispose();
                }
                catch
                {
                    if(f != null)
                    {
                        f.Dispose();
                    }
                }
            }
            m_saved = false;
        }

        /// <summary>
        /// Deletes the marker only when leaving the modified state. A failed delete is ignored, so
        /// the marker can remain on disk while the document reads as saved.
        /// </summary>
        public void ClearModified()
        {
            // if there is a .crs file, remove it
            if(!m_saved && m_tmpCrsPath.Length > 0 && File.Exists(m_tmpCrsPath))
            {
                try
                {
                    File.Delete(m_tmpCrsPath);
                }
                catch
                {}
            }
            m_saved = true;
        }

        /// <summary>
        /// Acts only when DataFileOperation is Open, so callers set that property before calling.
        /// </summary>
        public void RunDataFilesOps()
        {
            if(m_dataFileOp == DataFileOp.Open)
            {
                m_db.RecDataMgr.OpenDataFiles();
            }
        }

        /// <summary>
        /// Flushes only the blob data files, under the current file path and name. The modified
        /// state is not cleared here.
        /// </summary>
        public void Save(TaskManager taskMgr, bool forceSave)
        {
			// update all the blob filenames
			m_db.RecDataMgr.filePath = m_filePath;
			m_db.RecDataMgr.fileName = m_fileName;
			m_db.RecDataMgr.Save(taskMgr, forceSave);           // flush the data blob files to disk
        }

        /// <summary>
        /// Splits only while separate data files are off. IsSepDataOn decides this from the data
        /// file count in the admin table.
        /// </summary>
        public void SplitData(TaskManager taskMgr)
        {
            if(!IsSepDataOn())
                m_db.RecDataMgr.Split(taskMgr);
        }

        /// <summary>
        /// Joins only while separate data files are on, which is the opposite condition from
        /// SplitData.
        /// </summary>
        public void JoinData(TaskManager taskMgr)
        {
            if(IsSepDataOn())
                m_db.RecDataMgr.Join(taskMgr);
        }

        public void DeleteRecDataStart()
        {
            m_db.RecDataMgr.DeleteRecDataStart();
        }

        /// <summary>
        /// Pairs with DeleteRecDataStart, but finishes through DatabaseManager rather than the data
        /// manager.
        /// </summary>
        public void DeleteRecDataDone(TaskManager taskMgr)
        {
            m_db.DeleteDone(taskMgr);
        }

        public void IncrementRefList(List<long> hashList)
        {
            m_db.RecDataMgr.IncrementRefList(hashList);
        }

        public RecDataTbl MoveToHash(long hash)
        {
            return m_db.RecDataMgr.Find(hash);
        }

        /// <summary>
        /// Start, Write and End are all forwarded to the data manager and silently skipped if it is
        /// null.
        /// </summary>
        public void RecDataFastInsertModeStart()
        {
            if(m_db.RecDataMgr != null)
            {
                m_db.RecDataMgr.RecDataFastInsertModeStart();
            }
        }

        public void RecDataFastInsertModeEnd()
        {
            if(m_db.RecDataMgr != null)
            {
                m_db.RecDataMgr.RecDataFastInsertModeEnd();
            }
        }

        public void RecDataFastInsertModeWrite()
        {
            if(m_db.RecDataMgr != null)
            {
                m_db.RecDataMgr.RecDataFastInsertModeWrite();
            }
        }

        public bool IsSepDataOn()
        {
            return (m_admin.DataFileCount() > 0);
        }

        public void DataFilesForceSave()
        {
            if(m_db.RecDataMgr != null)
            {
                m_db.RecDataMgr.ForceSave();
            }
        }

        /// <summary>
        /// idx is 0-based, while DatabaseManager takes a 1-based row, so idx 0 loads row 1.
        /// </summary>
        public TestRecord UpdateCurrentRecord(int idx)
        {
            int index = idx + 1;
            return m_db.UpdateCurrentRecord(index);
        }

        public TestRecord GetCurrentRecord()
        {
            return m_db.GetCurrentTestRec();   // results become unsynched if go through GetCurrentSingleTest()
        }
        
        public TestRecord CreateBlankRecord(ResultPlatform type)
        {
            return TestRecordFactory.CreateObject(type);
        }

        private bool AddNode606ToTreeHierarchy(Node606A newNode)
        {
            if(newNode == null)
            {
                return false;
            }

			Node606AID essentialPath = newNode.NodeID;
            var newID = essentialPath.Level;
            var newName = essentialPath.Name;

			return true;
        }

        private bool DeleteNode606(Node606A nodeToDelete)
        {
            if(nodeToDelete == null)
            {
                return false;
            }

            return true;
        }

        private bool UpdateEditedNode606(Node606A editedNode, Node606A originalNode)
        {
            if(editedNode == null || originalNode == null)
            {
                return false;
            }

            return true;
        }

        private bool ApplyNode606Filter(Node606A node, bool includeLowerLevels)
        {
            return true;
        }


        private void ClearNode606Filter()
        {
        }

        // This is an IRecordStore method that adds a new record to our DataStore
        public ImportStatus AddRecord(TestRecord trec, Node606APath userSelectedLocation)
        {
            // 606 tree node creation is done
            // at the lowest level in the RecTbl::SaveRecAny() method, because
            // we have an unknown place where the record is last saved, and it is
            // hard to to find out what the destination is - success, skip over, or overwrite.
            return m_db.AddRecord(trec, userSelectedLocation);
        }

        /// <summary>
        /// Builds the 606 hierarchy with the document name as its root label. Returns null only
        /// when the 606 table is absent.
        /// </summary>
        public IRootNode606A Get606ATree()
        {
            if(m_606 != null)
            {
                return m_606.CreateNodeHierarchy(m_fileName);
            }
            return null;
        }

        /// <summary>
        /// Converts the test date to a span since 1970 and asks the record table for a match on
        /// that value and the platform. When a cable ID for duplicate search is present it is part
        /// of the match; otherwise date and platform alone decide.
        /// </summary>
        public bool IsDuplicate(ITestRecID trecID)
        {
            double filedate = LwDataDate.GetSpan1970(trecID.TestDate);

            // a cable ID, when present, is included in the duplicate match
            if(string.IsNullOrEmpty(trecID.CableIDForDuplicateSearch))
            {
                return m_db.Rec.HasRec(filedate, (int)trecID.Platform);
            }
            else
            {
                return m_db.Rec.HasRec(trecID.CableIDForDuplicateSearch, filedate, (int)trecID.Platform);
            }
        }

        /// <summary>
        /// Uses the current tree node hash, which is 0 unless CurrentTreeNodeHash was set.
        /// </summary>
        public Node606APath GetDefaultImportLocation()
        {
            return m_606.GetNodePath(m_fileName, m_treeNodeHashCurr);
        }

        public ImportError GetImportError()
        {
            return ImportError.NotSet;
        }

        public void LockScreen(bool locked)
        {
        }

        /// <summary>
        /// Counts records not marked as deleted. It switches the filter to [Deleted]='NO',
        /// re-queries, reads RowCount, then restores the caller's filter with a second query. When
        /// the filter already matches, no query runs.
        /// </summary>
        public int GetRecordCount()
        {
            string saveFilter = m_db.Rec.Filter;
            if(saveFilter != "[Deleted]='NO'")
            {
                m_db.Rec.Filter = "[Deleted]='NO'";
                m_db.Rec.Query();
            }
            int cnt = m_db.Rec.RowCount;
            if(saveFilter != "[Deleted]='NO'")
            {
                m_db.Rec.Filter = saveFilter;
                m_db.Rec.Query();
            }

            return cnt;
        }

        public RecordSourceType GetSourceType()
        {
            return RecordSourceType.File;
        }

        /// <summary>
        /// Adds one catalog entry per non-deleted record, keyed by its 1-based row. With
        /// includeSelectInfo, each row is also visited to load its summary, with progress and
        /// cancel checks; without it only the keys are added.
        /// </summary>
        public ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatelog, 
                                    bool includeSelectInfo, 
                                            TaskManager taskMgr)
        {
            using(Log.StartContext("Getting result summaries from flw records for importing"))
            {
                if(importRecCatelog == null)
                {
                    Err.DisplayInternalErrorLater("Null rec catalog argument");
                    return ImportStatus.Abort;
                }
                bool recReadError = false;
                bool recsReadable = false;
                string saveFilter = m_db.Rec.Filter;
                if(saveFilter != "[Deleted]='NO'")
                {
                    m_db.Rec.Filter = "[Deleted]='NO'";
                    m_db.Rec.Query();
                }
                // The row position is taken after the filter change, so it can be restored once
                // the loop has moved through every row.
                int saveRow = m_db.Rec.RowPos;
                // GetRecordCount finds the filter already set, so it does not query again.
                int unitsRead = GetRecordCount();
                if(taskMgr != null)
                {
                    taskMgr.StartingTask(unitsRead, 1);
                }
                // read all the un-keeponlied units into a catalog.  We assume that they
                // are not keeponlied, since LinkWare does not allow the users to mess
                // around with the keeponlied features of the database.
                for(int i=1; i <= unitsRead; ++i)
                {
                    ImportRecInfo fileImportInfo = new ImportRecInfo();
                    fileImportInfo.RecAccessKey = new RecordAccessKey(i);
                    if(includeSelectInfo)
                    {
                        if(taskMgr != null)
                        {
                            taskMgr.ProcessEvents();
                            if(taskMgr.Canceled)
                            {
                                return ImportStatus.Canceled;
                            }
                        }

                        // A failed move marks a read error, and a fatal pending error stops the
                        // loop, leaving later rows out of the catalog. For a non-fatal failure the
                        // summary is still loaded and the entry added.
                        if(!m_db.Rec.Move(i))
                        {
                            recReadError = true;

                            Error err = Err.GetLastError();
                            if(err != null && err.IsFatal())
                            {
                                break;
                            }

                            if(i > 50 && !recReadError)
                            {
                                break;
                            }
                        }
                        else
                        {
                            recsReadable = true;
                        }
                        RecordSummary dbResultSummary = fileImportInfo.GetSummaryInfo();
                        m_db.Rec.LoadSummary(dbResultSummary);
                        if(taskMgr != null)
                        {
                            taskMgr.IncrementProgress();
                        }
                    }
                    importRecCatelog.AddImportRecInfo(fileImportInfo);
                }
                m_db.Rec.Move(saveRow);
                ImportStatus status = ImportStatus.OK;

                // For example, with 10 rows where only row 3 fails, some rows were readable, so
                // the result is a non-fatal ResultBad and DataError. If no row was readable, the
                // result is Abort, and a generic summary error is shown only when no specific
                // error is already pending.
                if(recReadError)
                {
                    if(recsReadable)
                    {
                        Err.DisplayLater(ErrorID.ResultBad, ErrSeverity.NonFatal, "");
                        status = ImportStatus.DataError;
                    }
                    else
                    {
                        Error err = Err.GetLastError();
                        if(err == null)
                        {
                            Err.DisplayLater(ErrorID.ResultSummaryReadAllErr, ErrSeverity.FatalNoRetry, "");
                        }
                        status = ImportStatus.Abort;
                    }
                }

                return status;
            }
        }

        public void FinishImport()
        {
        }

        public ImportStatus ReadTestRecord(ref TestRecord testRec, 
                                          RecordAccessKey recordKey,
                                                      int recordSize,
                                               TaskManager taskMgr)
        {
            using(Log.StartContext("Reading test record from FLW file: "))
            {
                if(recordKey == null)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "Null record key argument");
                    return ImportStatus.DataError;
                }
                Log.AddContextDetail(recordKey.ToString(), "Record key");

                // row is 0-based for LinkwareFile
                int recordIndex = recordKey.RecordIndex;
                // The key's index is 1-based, as ReadImportRecInfo builds it. Subtracting 1 gives
                // UpdateCurrentRecord its 0-based index, and that method adds 1 back, so key 5
                // loads row 5.
                testRec = this.UpdateCurrentRecord(recordIndex - 1);
                if(testRec == null)
                {
                    Error err = Err.GetLastError();
                    if(err == null)
                    {
                        Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "Unable to record " + recordIndex.ToString()); 
                    }
                    // Abort only for a fatal pending error; any other failure is DataError.
                    return (err != null && err.IsFatal()) ? ImportStatus.Abort : ImportStatus.DataError;
                }
                return ImportStatus.OK;
            }
        }

        public int QueueMemSize()
        {
            // not applicable here
            return 0;
        }

        public int QueueRecSize()
        {
            // not applicable here
            return 0;
        }

        public ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
        {
            // not applicable here
            return ImportStatus.OK;
        }

        public void CloseImport()
        {
            // not applicable here
        }

        /// <summary>
        /// recordIndex goes straight to UpdateCurrentRecord, so it is 0-based here. Records without
        /// an OTDR interface are left untouched. When the record returns metadata, the brief,
        /// references, span and event modifications are repacked into the current row, the sort
        /// status is updated, and the document is marked modified.
        /// </summary>
        public void SaveOtdrEventModficiation(OtdrEventModification eventMod, 
                    OtdrEventModificationApplication howToApply, 
                            int recordIndex, 
            OtdrEventModification.NotifyCallback notifyCallback)
        {
            TestRecord rec = this.UpdateCurrentRecord(recordIndex);
            if(rec?.GetOtdrInterface() == null)
            {
                return;
            }

            RecordMetaData recMetaData = rec?.AddEventModifications(eventMod, howToApply, notifyCallback);
            if(recMetaData == null)
            {
                return;
            }

            OtdrEventModificationCollection mods = recMetaData.OtdrEventModifications;

            if(recMetaData != null)
            {
                RecTbl rec606 = this.Recs;
                // Edit and Update bracket the row change. Setting Modified to true then writes the
                // .crs marker if this is the first change since the last save.
                rec606.Edit();
                rec606.resultBriefCanister = rec606.PackResultBriefAndReference(recMetaData.Brief, recMetaData.ResultTestReferences, recMetaData.OtdrSpan, recMetaData.OtdrEventModifications);
                rec606.SetSortStatus(recMetaData.Status);
                rec606.Update();
                Modified = true;
            }
        }

        /// <summary>
        /// recordIndex is 0-based. With save false the span is applied only to the returned
        /// in-memory record. With save true the span is saved and the brief, lengths, headroom
        /// values and edited flag are written into the current row. Returns null when the record
        /// cannot be loaded or the span is not applied.
        /// </summary>
        public TestRecord ApplyOtdrSpan(MeasParam spanStartLocation, MeasParam spanStopLocation, FiberEnd end, int recordIndex, bool save)
        {
            TestRecord rec = this.UpdateCurrentRecord(recordIndex);

            OtdrSpanApplicator spanApp = new OtdrSpanApplicator();

            if(rec != null && spanApp.ApplyTo(rec, spanStartLocation, spanStopLocation, end))
            {
                if(save)
                {
                    RecordMetaData recMetaData = rec.GetMetaData();
                    OtdrSpan span = rec.GetOtdrSpan();
                    if(span != null)
                    {
                        span.Save();
                    }
                    RecTbl rec606 = Recs;
                    rec606.Edit();
                    rec606.resultBriefCanister = rec606.PackResultBriefAndReference(recMetaData.Brief, recMetaData.ResultTestReferences, span, recMetaData.OtdrEventModifications);
                    rec606.SetSortStatus(recMetaData.Status);
                    rec606.lengthM = recMetaData.LengthMeters;
                    rec606.lengthF = recMetaData.LengthFeet;
                    rec606.headroomLossVal  = recMetaData.HeadroomFiberLossValue;
                    rec606.headroomLossMarg = recMetaData.HeadroomFiberLossMargin;
                    rec606.IsEditedOtdrSpan = recMetaData.IsOtdrSpanEdited;
                    rec606.Update();
                    Modified = true;
                }
                
                return rec;
            }
            return null;
        }

        /// <summary>
        /// UpdateCurrentRecord moves to recordIndex, and LinkWareFileSynch moves back to the
        /// previously current row when the using block ends.
        /// </summary>
        public OtdrSpanValidator GetOtdrSpanValidator(int recordIndex, bool inFeet)
        {
            using (new LinkWareFileSynch(this))
            {
                TestRecord rec = UpdateCurrentRecord(recordIndex);
                return rec?.GetOtdrSpanValidator(inFeet);
            }
        }
    }

    /// <summary>
    /// Records the current row as a 0-based index on construction. On Dispose it reloads that row
    /// if the row has moved or no current record is loaded. Nothing is restored when the file was
    /// null or no row was current, because CurrentRow 0 gives an index of -1.
    /// </summary>
    public class LinkWareFileSynch : IDisposable
    {
		private LinkWareFile m_lwfile;
		private int m_currentIdx;

		public LinkWareFileSynch(LinkWareFile lwfile)
		{
		    if(lwfile != null)
		    {
		        // Stored 0-based to match UpdateCurrentRecord, so row 3 is kept as 2.
		        m_currentIdx = lwfile.CurrentRow - 1;
		        m_lwfile = lwfile;
		    }
		}

        public void Dispose()
		{
            if(m_lwfile != null && m_currentIdx >= 0)
            {
                // For example, with row 3 captured as index 2 and a call that moved to row 7, 7
                // differs from 3, so UpdateCurrentRecord(2) reloads row 3.
                if(m_lwfile.CurrentRow != m_currentIdx + 1
                    || m_lwfile.GetCurrentRecord() == null)
                {
                    m_lwfile.UpdateCurrentRecord(m_currentIdx);
                }
            }
		}
	}
}
