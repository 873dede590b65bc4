/*
 * Wraps one SQLite table as a cursor over a list of ROWIDs. A subclass describes the columns in
 * SetTbl by filling m_items and the table name; Open then connects to the file and to an in-memory
 * database that has the file attached as "perm", and creates a same-named staging table there.
 * Query maps column positions, reads the ROWIDs that match Filter and Sort, and loads the first
 * row. Move and the Move* helpers load one row at a time into m_items. Edit or AddNew followed by
 * Update writes m_items back through prebuilt INSERT and UPDATE statements. Fast insert mode sends
 * inserts to the staging table, and FastInsertModeWrite copies them into the file table. Errors
 * are logged and passed to the overridable SetError.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;

namespace SQLiteSpace
{
    public abstract class SQLiteTbl
    {
        /// <summary>
        /// Number of slots the ROWID buffer grows by. Query allocates rowCount + ROWID_GROW slots
        /// so that AddRowid can append rows for a while before it has to resize.
        /// </summary>
        const int ROWID_GROW = 5000;
		#region --- Properties ---
        /// <summary>
        /// Result of the Open and Clone overloads. Only DbGood and DbBad are returned in this
        /// class.
        /// </summary>
        public enum DbStat {  DbGood = 0,DbBad, DbCorrupt };
        /// <summary>
        /// Error category passed to SetError, so a subclass can react to the kind of failure.
        /// </summary>
        public enum SQLiteErrID { NotSet = 0, InternalErr, GeneralErr, OpenErr, ConnectErr, UpdateErr };
        public enum SQLiteErrType { NoError = 0, DataError, AccessError };
        public bool IsOpen { get { return m_isOpen; } }
        /// <summary>
        /// Returns 0 while closed, so a count left over from an earlier open is not reported.
        /// </summary>
        public int RowCount { get { if (!m_isOpen) { return 0; } else { return m_rowCount; } } }
        /// <summary>
        /// One-based index into m_rowIds. RowCount + 1 means the cursor is past the end (see
        /// IsEOF).
        /// </summary>
        public int RowPos { get { if (!m_isOpen) { return 0; } else { return m_rowPos; } } }
        public int ItemCount { get { return m_itemCount; } }
        public string TableName { get { return m_tableName; } }
        public bool FastMode { get { return m_fastMode; } }
        public SQLiteConnection Connection { get { return m_conn; } }
        public string Path { get { return m_path; } }
        /// <summary>
        /// Inserted as written after WHERE in ReadCount, Query, GetIntData and GetLongData. A
        /// change only affects the cursor at the next Query.
        /// </summary>
        public string Filter { get { return m_filter; } set { m_filter = value; } }
        /// <summary>
        /// Inserted as written after ORDER BY when Query reads the ROWIDs. It sets the order in
        /// which Move visits the rows.
        /// </summary>
        public string Sort { get { return m_sort; } set { m_sort = value; } }
        #endregion
        #region --- Parent Properties ---
        /// <summary>
        /// Column count. It must be set before Open or Clone, because InitTable sizes m_items and
        /// m_itemCols from it before SetTbl runs.
        /// </summary>
        protected int m_itemCount;
        protected string m_tableName;
        #endregion
        #region --- Private Parameters ---
        /// <summary>
        /// ROWIDs of the rows matching Filter, in Sort order; row position p is stored at index p -
        /// 1. Only the first m_rowCount entries are valid, and m_rowIdSize is the allocated length.
        /// </summary>
        private long[] m_rowIds;
        private int m_rowIdSize;
        private bool m_isOpen;
        private string m_path;
        private string m_sort;
        private string m_filter;
        private int m_rowCount;
        private int m_rowPos;
        private int m_colCount;
        private bool m_colLoaded;
        /// <summary>
        /// For each item, the column index in the file table's SELECT * result. It stays -1 until
        /// LoadColumnNumbers finds a column with the same name.
        /// </summary>
        private int[] m_itemCols;
        /// <summary>
        /// ROWID of the row being edited, or 0 when no edit is pending. A nonzero value blocks
        /// Move, Find, Delete and the data getters until Update.
        /// </summary>
        private long m_rowIdEdit;
        /// <summary>
        /// True between AddNew and Update in normal mode. While it is set, navigation and Edit are
        /// refused.
        /// </summary>
        private bool m_add;
        protected SQLiteErr m_sqliteErr;
        /// <summary>
        /// True only for a table opened with a path. Only such a table owns the connections, can
        /// begin transactions and really closes connections.
        /// </summary>
        private bool m_mainTbl;
        /// <summary>
        /// Set by Clone. Close then returns at once, leaving the shared connection open.
        /// </summary>
        private bool m_clone;
        private string m_sqlInsert;
        private string m_sqlUpdate;
        private SQLiteConnection m_conn;
        /// <summary>
        /// One parameter per column. SourceColumn is the column name, DbType selects the
        /// conversion, and Value holds the current row's value. The same objects are bound to the
        /// insert and update commands, so setting a Value is how a caller supplies data.
        /// </summary>
        protected SQLiteParameter[] m_items;
        private bool m_fastMode;
        private SQLiteTransaction m_trans;
        /// <summary>
        /// In-memory database holding the staging table, with the file attached as perm.
        /// </summary>
        private SQLiteConnection m_connMem;
        private SQLiteCommand m_cmdAdd;
        /// <summary>
        /// Set when LoadColumnNumbers added columns to a table named Records. FastInsertModeWrite
        /// then refuses to copy.
        /// </summary>
        private bool isNewColumnUpdated = false;
        #endregion

        #region --- Private Methods ---
        /// <summary>
        /// Copies current values position by position. It does nothing when the other table is
        /// null, has a different item count or has no items, so both tables must declare their
        /// columns in the same order.
        /// </summary>
        public void Copy(SQLiteTbl t)
        {
            if (t == null || t.ItemCount != ItemCount || t.m_items == null || m_items == null) { return; }
            for (int x = 0; x < m_itemCount; x++) { m_items[x].Value = t.m_items[x].Value; }
        }
        public SQLiteTbl()
        {
            m_isOpen = false;
            m_fastMode = false;
            m_mainTbl = false;
            m_clone = false;
            m_trans = null;
            m_sqliteErr = new SQLiteErr();
        }
        /// <summary>
        /// Hook for subclasses; the base does nothing.
        /// </summary>
        public virtual void InitNewFile() { return; }
        /// <summary>
        /// A subclass must store a parameter in every m_items slot and set m_tableName. InitTable
        /// calls this after creating the arrays and before reading the parameters.
        /// </summary>
        abstract protected void SetTbl();
        private void InitTable()
        {
            m_sort = "";
            m_filter = "";
            m_colLoaded = false;
            isNewColumnUpdated = false;
            m_items = new SQLiteParameter[ItemCount];
            m_itemCols = new int[ItemCount];
            // pass the object to the parent
            SetTbl();
            // build the internal array of values
            for (int x = 0; x < ItemCount; x++)
            {
                m_itemCols[x] = -1;
                // Each parameter is named by its index, so the SQL refers to it as @0, @1 and so
                // on.
                m_items[x].ParameterName = x.ToString();
            }
            // insert command
            m_sqlInsert = "INSERT INTO [" + TableName + "] (";
            string sqlValues = "";
            m_sqlUpdate = "UPDATE [" + TableName + "] SET";
            foreach (SQLiteParameter p in m_items)
            {
                m_sqlInsert += ", [" + p.SourceColumn + "]";
                sqlValues += ", @" + p.ParameterName;
                m_sqlUpdate += ", [" + p.SourceColumn + "] = @" + p.ParameterName;
            }
            m_sqlInsert += ") VALUES (" + sqlValues;
            // Each list starts with ", ", so removing "(, " cleans the column list and the value
            // list in one call.
            m_sqlInsert = m_sqlInsert.Replace("(, ", "(");
            m_sqlInsert += ")";
            // Removes the comma written before the first assignment.
            m_sqlUpdate = m_sqlUpdate.Replace("SET, [", "SET [");
        }
        /// <summary>
        /// Returns "" for an index at or beyond ItemCount.
        /// </summary>
        public string ItemName(int i)
        {
            if (i >= ItemCount) { return ""; }
            return m_items[i].SourceColumn;
        }
        /// <summary>
        /// Returns AnsiString for an index at or beyond ItemCount.
        /// </summary>
        public DbType ItemType(int i)
        {
            if (i >= ItemCount) { return DbType.AnsiString; }
            return m_items[i].DbType;
        }
		#endregion

		#region --- Public Methods ---
        /// <summary>
        /// Closes any open state, then builds the statements. Both connections are created only
        /// when none exist, and the Disposed handlers clear them so the next Open creates new ones.
        /// Returns DbBad when the staging table cannot be created or when Query fails, because both
        /// paths call Close, which clears m_isOpen.
        /// </summary>
        public virtual DbStat Open(string path)
        {
            if (m_isOpen) { Close(); }
            InitTable();
            if (m_conn == null)
            {
                // connect
                string Connect = "Data Source=" + path + ";UTF8Encoding=True;Version=3;Synchronous=OFF;";
                m_conn = new SQLiteConnection(Connect);
                m_connMem = new SQLiteConnection("Data Source=:memory:");
                m_conn.Disposed += OnConnectionClosed;
                m_connMem.Disposed += OnMemoryConnectionClosed;
            }
            if (m_conn != null && m_connMem != null)
            {
                // The file is attached only when the connection is newly opened, so a connection
                // that is already open is not attached to perm a second time.
                if (m_conn.State != ConnectionState.Open)
                {
                    m_conn.Open();
                    m_connMem.Open();

                    // Doubling single quotes escapes the path inside the SQL literal; for example
                    // a'b.db becomes 'a''b.db'.
                    string perm_path = path.Replace("'","''");
                    SQLiteCommand cmdAttach = new SQLiteCommand("ATTACH DATABASE '" + perm_path + "' AS perm", m_connMem);
                    cmdAttach.ExecuteNonQuery();
                    cmdAttach.Dispose();
                }

                if (m_conn.State == ConnectionState.Open && m_connMem.State == ConnectionState.Open)
                {
                    // m_isOpen must be true before Query, which checks it. m_mainTbl makes Close
                    // dispose both connections when a later step fails.
                    m_isOpen = true;
                    m_path = path;
                    m_mainTbl = true;
                    if (!InsertTable(ref m_connMem))
                    {
                        Close();
                        return DbStat.DbBad;
                    }
                    if (!Query()) { Close(); }
                }
                else { SetConnectError(); }
            }
            else
            {
				TesterInterfaceBase.Log.ErrMsg("Unable to get SQLiteConnection");
                SetError(SQLiteErrID.OpenErr, SQLiteErrType.AccessError, path);
            }
            if (!m_isOpen) { return DbStat.DbBad; }
            return DbStat.DbGood;
        }
        /// <summary>
        /// Makes a second cursor on the same file connection. It copies the filter, sort, count and
        /// position, and takes the same m_rowIds array reference. It takes no memory connection, so
        /// fast insert mode reports a connection error on a clone. RowCount on a closed source
        /// gives 0.
        /// </summary>
        public virtual DbStat Clone(SQLiteTbl table)
        {
            InitTable();
            // copy all public vars
            m_conn = table.m_conn;
            m_filter = table.Filter;
            m_sort = table.Sort;
            m_rowCount = table.RowCount;
            m_rowIds = table.m_rowIds;
            m_rowIdSize = table.m_rowIdSize;
            m_rowPos = table.m_rowPos;
            if (m_conn != null && m_conn.State == ConnectionState.Open)
            {
                m_isOpen = true;
                m_clone = true;
                // try to load the column numbers
                if (!m_colLoaded && !LoadColumnNumbers()) { return DbStat.DbBad; }
            }
            else { SetConnectError(); }
            if (!m_isOpen) { return DbStat.DbBad; }
            return DbStat.DbGood;
        }
        /// <summary>
        /// Opens another table in the same file by sharing both connections of an open table. It is
        /// refused when this object is already a main table or when either shared connection is not
        /// open. m_mainTbl stays false, so this table cannot begin transactions and Close only
        /// detaches it.
        /// </summary>
        public virtual DbStat Open(SQLiteTbl first_tbl)
        {
            if (first_tbl == null || m_mainTbl)
            {
                SetError(SQLiteErrID.InternalErr, SQLiteErrType.DataError, "");
                return DbStat.DbBad;
            }
            // clone the connection and path in the base file
            if (first_tbl.m_conn == null || first_tbl.m_conn.State != ConnectionState.Open)
            {
                SetError(SQLiteErrID.InternalErr, SQLiteErrType.DataError, "");
                return DbStat.DbBad;
            }
            m_conn = first_tbl.m_conn;
            // When the owning table disposes the connection, this handler marks this table closed
            // as well.
            m_conn.Disposed += OnConnectionClosed;

            if (first_tbl.m_connMem == null || first_tbl.m_connMem.State != ConnectionState.Open)
            {
                SetError(SQLiteErrID.InternalErr, SQLiteErrType.DataError, "");
                return DbStat.DbBad;
            }
            m_connMem = first_tbl.m_connMem;
            m_connMem.Disposed += OnMemoryConnectionClosed;

            InitTable();
            m_isOpen = true;
            m_path = first_tbl.Path;
            // After a failed InsertTable, Close clears m_isOpen, so Query reports a connection
            // error and DbBad is returned.
            if (!InsertTable(ref m_connMem)) { Close(); }
            if (!Query()) { Close(); }
            if (!m_isOpen) { return DbStat.DbBad; }
            return DbStat.DbGood;
        }
        /// <summary>
        /// Fires when the file connection is disposed, including when another table that shares it
        /// closes. It leaves this table in the closed state.
        /// </summary>
        private void OnConnectionClosed(object sender, EventArgs e) {
            m_conn = null;
            m_isOpen = false;
            m_fastMode = false;
            m_path = "";
        }
        private void OnMemoryConnectionClosed(object sender, EventArgs e) {
            m_connMem = null;
        }
        /// <summary>
        /// A clone returns true without changes. A table opened from another one only detaches, as
        /// its comment says. A main table closes and disposes the memory connection first, then the
        /// file connection; disposal raises the Disposed handlers of every table sharing them. Any
        /// rows still in the staging table are lost with the memory database. Returns false when
        /// nothing was open.
        /// </summary>
        public bool Close()
        {
            if (m_clone) { return true; }
            // A table opened from another table shares its connections, so only its own state is
            // cleared and the shared connections stay open.
            if (!m_mainTbl && m_isOpen)
            {
                if (m_conn != null) { m_conn.Disposed -= OnConnectionClosed; }
                if (m_connMem != null) { m_connMem.Disposed -= OnMemoryConnectionClosed; }
                m_conn = null;
                m_connMem = null;
                m_isOpen = false;
                m_fastMode = false;
                m_path = "";
                return true;
            }
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                if (m_connMem != null && m_connMem.State == ConnectionState.Open) {
                    m_connMem.Close();
                    m_connMem.Dispose();
                    m_connMem = null;
                }
                m_conn.Close();
                m_conn.Dispose();
                m_conn = null;

                m_isOpen = false;
                m_fastMode = false;
                m_path = "";
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only a main table with an open file connection can begin one, and only one at a time.
        /// SQLite transactions belong to the connection, so statements from other tables on the
        /// same connection run inside it until TransactionEnd.
        /// </summary>
        public bool TransactionBegin()
        {
            if (m_trans == null && m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_mainTbl)
            {
                m_trans = m_conn.BeginTransaction();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Always commits; it returns false when no transaction is active.
        /// </summary>
        public bool TransactionEnd()
        {
            if (m_trans != null)
            {
                m_trans.Commit();
                m_trans.Dispose();
                m_trans = null;
                return true;
            }
            return false;
        }
        /// <summary>
        /// The main table begins an IMMEDIATE transaction on the shared memory connection. Tables
        /// opened from it insert inside that same transaction, so the main table should start first
        /// and end last. Returns false when fast mode is already on.
        /// </summary>
        public bool FastInsertModeStart ()
        {
            if (m_fastMode) { return false; }
            if (m_isOpen && m_connMem != null && m_connMem.State == ConnectionState.Open)
            {
                // Create transaction for auto rollback
                if (m_mainTbl) {
                    SQLiteCommand cmdBegin = new SQLiteCommand("BEGIN IMMEDIATE TRANSACTION", m_connMem);
                    cmdBegin.ExecuteNonQuery();
                    cmdBegin.Dispose();
                }
                try
                {
                    m_cmdAdd = new SQLiteCommand(m_sqlInsert,m_connMem);
                    // The m_items objects themselves are bound, so each FastInsertModeUpdate
                    // inserts whatever values they hold at that moment.
                    foreach (SQLiteParameter p in m_items) { m_cmdAdd.Parameters.Add(p); }
                }
                catch (Exception e)
                {
                    SetExceptionError(e, SQLiteErrType.DataError, "sqlite insert command: " + m_sqlInsert);
                    return false;
                }
                m_fastMode = true;
                return true;
            }
            else { SetConnectMemError(); }
            return false;
        }
        /// <summary>
        /// Flushes the staging table while m_fastMode is still true, because FastInsertModeWrite
        /// checks it. Then it ends the transaction (main table only), drops the command and calls
        /// Query. Rows inserted in fast mode were never added to m_rowIds, so Query is what brings
        /// them into the cursor.
        /// </summary>
        public bool FastInsertModeEnd()
        {
            // close transactions, etc
            if (m_fastMode && m_connMem != null && m_connMem.State == ConnectionState.Open && m_cmdAdd != null)
            {
                FastInsertModeWrite();
                // close transactions, etc
                if (m_mainTbl) {
                    SQLiteCommand cmdEnd = new SQLiteCommand("END TRANSACTION", m_connMem);
                    cmdEnd.ExecuteNonQuery();
                    cmdEnd.Dispose();
                }
                m_cmdAdd.Dispose();
                m_cmdAdd = null;
                m_fastMode = false;
                Query();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Inserts the current item values into the memory staging table. m_rowCount is raised but
        /// m_rowIds is not, until FastInsertModeEnd calls Query.
        /// </summary>
        public bool FastInsertModeUpdate()
        {
            if (m_fastMode && m_isOpen && m_connMem != null && m_connMem.State == ConnectionState.Open)
            {
                // add the item to the database
                try { m_cmdAdd.ExecuteNonQuery(); m_rowCount++; }
                catch (Exception e)
                {
                    SetExceptionError(e, SQLiteErrType.DataError, "");
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies every staged row into the file table of the same name and empties the staging
        /// table, using two statements in one command. It can be called during fast mode to move
        /// the rows gathered so far. INSERT ... SELECT * matches columns by position, so the file
        /// table's columns must match m_items in count and order.
        /// </summary>
        public bool FastInsertModeWrite()
        {
            // After LoadColumnNumbers appended columns to a table named Records, the copy is
            // skipped and false is returned.
            if (isNewColumnUpdated && TableName == "Records")
                return false;
            if (m_fastMode)
            {
                if (m_isOpen && m_connMem != null && m_connMem.State == ConnectionState.Open)
                {
                    // add the item to the database
                    string sql = "INSERT INTO perm.[" + TableName + "] SELECT * FROM [" + TableName + "]; DELETE FROM [" + TableName + "]";
                    try { SQLiteCommand execSql = new SQLiteCommand(sql, m_connMem); execSql.ExecuteNonQuery(); execSql.Dispose(); }
                    catch (Exception e)
                    {
                        SetExceptionError(e, SQLiteErrType.DataError, "Failed to execute sql command: " + sql);
                        return false;
                    }
                    return true;
                }
                else { SetConnectMemError(); }
            }
            return false;
        }
        /// <summary>
        /// The base does nothing, so errors are only logged unless a subclass overrides this.
        /// </summary>
        protected virtual void SetError(SQLiteErrID id, SQLiteErrType type, string detail)
        {
            // to be overloaded in the parent
        }
        /// <summary>
        /// Logs the full detail together with the table name, then forwards only the short message
        /// to the hook.
        /// </summary>
        protected void SetError(SQLiteErrID id, SQLiteErrType type, string logMsg, string logDetail)
        {
            TesterInterfaceBase.Log.ErrMsg(logMsg, logDetail + "|Table=" + m_tableName);
            SetError(id, type, logMsg);
        }

        /// <summary>
        /// Logs the exception with its context and the table name, and reports it as GeneralErr
        /// with the exception message.
        /// </summary>
        private void SetExceptionError(Exception e, SQLiteErrType type, string context)
        {
            if (string.IsNullOrEmpty(context))
                context = "SQLiteTbl operation";
            context += "|Table=" + m_tableName;
            TesterInterfaceBase.Log.ExceptionMsg(e, context);
            SetError(SQLiteErrID.GeneralErr, type, e.Message);
        }

        private void SetConnectError()
        {
            TesterInterfaceBase.Log.ErrMsg("Database not in the open connect state", string.Format("Table={0}", m_tableName));
            SetError(SQLiteErrID.ConnectErr, SQLiteErrType.AccessError, "");
        }
        /// <summary>
        /// Same report as SetConnectError, used where the memory connection is the one missing.
        /// </summary>
        private void SetConnectMemError()
        {
            TesterInterfaceBase.Log.ErrMsg("Database not in the open connect state", string.Format("Table={0}", m_tableName));
            SetError(SQLiteErrID.ConnectErr, SQLiteErrType.AccessError, "");
        }
        /// <summary>
        /// VACUUM rebuilds the file to reclaim free pages. SQLite refuses it inside an open
        /// transaction, and the resulting exception is not caught here.
        /// </summary>
        public bool Compact()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                SQLiteCommand coShrink = new SQLiteCommand("VACUUM", m_conn);
                coShrink.ExecuteNonQuery();
                coShrink.Dispose();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs any statement on the file connection. A SQL failure goes to SetError with the
        /// exception message and is not logged; a null or empty statement is reported as a
        /// connection error.
        /// </summary>
        public bool ExeSQL(string sql)
        {
            lock (new object())
            {
                if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && !string.IsNullOrEmpty(sql))
                {
                    try
                    {
                        SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                        CoSql.ExecuteNonQuery();
                        CoSql.Dispose();
                        return true;
                    }
                    catch (Exception e)
                    {
                        SetError(SQLiteErrID.GeneralErr, SQLiteErrType.DataError, e.Message);
                        return false;
                    }
                }
                else { SetConnectError(); return false; }
            }
        }
        /// <summary>
        /// Builds CREATE TABLE from m_items using TypeName; items A (AnsiString) and B (Int64) give
        /// CREATE TABLE [T] ([A] TEXT, [B] INTEGER). Fails and returns false when the table already
        /// exists on that connection.
        /// </summary>
        public bool InsertTable(ref SQLiteConnection conn)
        {
            if (conn != null && conn.State == ConnectionState.Open && m_items != null && ItemCount > 0)
            {
                string sql = "CREATE TABLE [" + TableName + "] (";
                foreach (SQLiteParameter p in m_items)
                { sql += ", [" + p.SourceColumn + "] " + TypeName(p.DbType); }
                sql = sql.Replace("(, ", "(");
                sql += ")";

                try
                {
                    SQLiteCommand CoTable = new SQLiteCommand(sql, conn);
                    CoTable.ExecuteNonQuery();
                    CoTable.Dispose();
                }
                catch (Exception e)
                {
                    SetExceptionError(e, SQLiteErrType.AccessError, "Executing sql command: " + sql);
                    return false;
                }
                return true;
            }
            else { SetConnectError(); return false; }
        }
        /// <summary>
        /// Appends a ROWID and increments m_rowCount. With m_rowIdSize 5000 and m_rowCount 4999,
        /// the check 5000 &gt;= 5000 resizes to 10000 and the id is stored at index 4999. When no
        /// array exists, one of m_rowCount + ROWID_GROW slots is created.
        /// </summary>
        protected void AddRowid(long id)
        {
            if (m_rowIds != null) 
            {
                if(m_rowCount + 1 >= m_rowIdSize) 
                {
                    m_rowIdSize += ROWID_GROW; 
                    Array.Resize(ref m_rowIds, m_rowIdSize);
                }
            }
            else 
            {
                m_rowIdSize = m_rowCount + ROWID_GROW;
                m_rowIds = new long[m_rowIdSize];
            }
            m_rowIds[m_rowCount++] = id;
        }
        /// <summary>
        /// Looks the name up in sqlite_master with a bound parameter. Any schema object with that
        /// name, such as a view or index, also counts as present.
        /// </summary>
        protected bool doesTableExist(SQLiteConnection theDatabase, string tableName)
        {
            SQLiteCommand query = new SQLiteCommand(theDatabase)
            {
                CommandText = "SELECT name FROM sqlite_master WHERE name = @name"
            };
            query.Parameters.AddWithValue("@name", tableName);
            SQLiteDataReader reader = query.ExecuteReader() as SQLiteDataReader;
            bool hasRows = reader.HasRows;
            reader.Close();
            reader.Dispose();
            query.Dispose();

            return hasRows;
        }
        /// <summary>
        /// Maps each item to its column index by name, making at most two passes. Creates the file
        /// table when it is missing. For a table named Records with fewer columns than items, it
        /// adds the missing columns. If SQLite reports a generic error, it tries to create the
        /// table and retries. If the table still cannot be read, the database is closed and false
        /// is returned.
        /// </summary>
        protected bool LoadColumnNumbers()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && ItemCount > 0)
            {
                SQLiteCommand CoSql = null;
                // try twice to load the column names
                for (int x = 0; x < 2; x++)
                {
                    try
                    {
                        // If the table doesn't exist already, create an empty one to add new column(s)
                        if (!doesTableExist(m_conn, TableName))
                        {
                            InsertTable(ref m_conn);
                        }

                        // open it and get the column numbers
                        string sql = "SELECT * FROM [" + TableName + "]";
                        CoSql = new SQLiteCommand(sql, m_conn);
                        SQLiteDataReader DR = CoSql.ExecuteReader();
                        // SELECT * on a table without rows still yields the column names, so the
                        // mapping works on an empty table.
                        m_colCount = DR.FieldCount;

                        for (int c = 0; c < m_colCount; c++)
                        {
                            string name = DR.GetName(c);
                            for (int i = 0; i < ItemCount; i++)
                            {
                                if (m_items[i].SourceColumn == name)
                                {
                                    m_itemCols[i] = c; break;
                                }
                            }
                        }
                        DR.Close();
                        DR.Dispose();

                        // The added columns are taken by index: with items A, B, C and a table
                        // holding A and B, m_colCount is 2, so one pass adds item 2 (C). New items
                        // must therefore come after the existing ones in m_items.
                        if (m_colCount < m_items.Count() && TableName == "Records")
                        {
                            isNewColumnUpdated = true;
                            string alterSql = string.Empty;
                            string alterValueSql = string.Empty;
                            List<int> alterCols = new List<int>();
                            for (int i = 0; i < m_items.Count() - m_colCount; i++)
                            {
                                int currentIdx = m_colCount + i;
                                alterCols.Add(currentIdx);
                                alterSql = "ALTER TABLE " + "[" + TableName + "]" + " ADD COLUMN " + "[" + m_items[currentIdx].SourceColumn + "]" + " " + TypeName(m_items[currentIdx].DbType);

                                // Rows that already exist get a value for the new column by type:
                                // text, integer and double columns are set by an UPDATE, and other
                                // types stay NULL.
                                switch (m_items[currentIdx].DbType)
                                {

                                    case DbType.AnsiString:
                                        alterValueSql = string.Format("UPDATE [{0}] SET [{1}] = \"\"", TableName, m_items[currentIdx].SourceColumn);
                                        break;
                                    case DbType.Int32:
                                    case DbType.Int64:
                                        alterValueSql = string.Format("UPDATE [{0}] SET [{1}] = 0", TableName, m_items[currentIdx].SourceColumn);
                                        break;
                                    case DbType.Double:
                                        alterValueSql = string.Format("UPDATE [{0}] SET [{1}] = 0.0", TableName, m_items[currentIdx].SourceColumn);
                                        break;
                                    default:
                                        break;
                                }

                                if (alterSql.Length > 0)
                                {
                                    SQLiteCommand commandAlter = null;
                                    try
                                    {
                                        commandAlter = new SQLiteCommand(alterSql, m_conn);
                                        commandAlter.ExecuteNonQuery();
                                    }
                                    catch (Exception exc)
                                    {
                                        if (commandAlter != null) { commandAlter.Dispose(); }
                                        SetExceptionError(exc, SQLiteErrType.DataError, "Failed to Add Column.\r\nSQL: " + alterSql);
                                        return false;
                                    }
                                    if (commandAlter != null) { commandAlter.Dispose(); }
                                    alterSql = "";
                                }

                                if (alterValueSql.Length > 0)
                                {
                                    SQLiteCommand commandAlterValue = null;
                                    try
                                    {
                                        commandAlterValue = new SQLiteCommand(alterValueSql, m_conn);
                                        commandAlterValue.ExecuteNonQuery();
                                    }
                                    catch (Exception exc)
                                    {
                                        if (commandAlterValue != null) { commandAlterValue.Dispose(); }
                                        SetExceptionError(exc, SQLiteErrType.DataError, "Failed to set Column.\r\nSQL: " + alterValueSql);
                                        return false;
                                    }
                                    if (commandAlterValue != null) { commandAlterValue.Dispose(); }
                                    alterValueSql = "";
                                }
                            }

                            if (alterCols.Count > 0)
                            {
                                // Runs the same SELECT * again so the reader sees the added
                                // columns. Only indexes from the old column count onward are
                                // searched.
                                DR = CoSql.ExecuteReader();

                                foreach (int i in alterCols)
                                {
                                    for (int c = m_colCount; c < m_items.Count(); c++)
                                    {
                                        if (m_items[i].SourceColumn == DR.GetName(c))
                                        {
                                            m_itemCols[i] = c; break;
                                        }
                                    }
                                }
                                DR.Close();
                                DR.Dispose();

                                // The memory connection is replaced with a fresh one with the file
                                // attached again. The staging table is then created on it again.
                                ReopenMemoryConnection();
                                // Only the staging table is recreated on the new memory
                                // connection; the result of InsertTable is not checked.
                                if (m_connMem != null) { InsertTable(ref m_connMem); }
                            }
                        }
                        // Marks the mapping as done, so Query and Clone skip this work afterwards.
                        m_colLoaded = true;
                        CoSql.Dispose();

                        CoSql = null;
                        return true;
                    }
                    catch (SQLiteException e)
                    { // indicates the file wasn't ours, or an old version
                        // A generic SQLite error leads to an attempt to create the table. If that
                        // works, the second pass reads it; if it fails, x = 1 ends the loop after
                        // this pass.
                        if (e.ResultCode == SQLiteErrorCode.Error) {
                            if (!InsertTable(ref m_conn)) { x = 1; }
                        }
                        else {
                            // Any other SQLite error ends the loop after this pass.
                            x = 1;
                            SetExceptionError(e, SQLiteErrType.DataError, "");
                        }
                    }
                    catch (Exception e)
                    { // should not occur, the internal table create command may be wrong
                        SetExceptionError(e, SQLiteErrType.DataError, "");
                        x = 1;
                    }
                }
                // failed, close the database
                Close();
                if(CoSql!=null)
                    CoSql.Dispose();
                return false;
            }
            else { SetConnectError(); return false; }
        }
        /// <summary>
        /// Does nothing without a path. Otherwise it disposes the open memory connection, which
        /// loses the staging table, then opens a new one and attaches the file as perm again. The
        /// caller must create the staging table again.
        /// </summary>
        private void ReopenMemoryConnection() {
            if (string.IsNullOrEmpty(m_path)) { return; }
            if (m_connMem != null && m_connMem.State == ConnectionState.Open)
            {
                m_connMem.Close();
                m_connMem.Dispose();
                m_connMem = null;
            }
            m_connMem = new SQLiteConnection("Data Source=:memory:");
            m_connMem.Open();
            SQLiteCommand cmdAttach = new SQLiteCommand("ATTACH DATABASE '" + m_path.Replace("'", "''") + "' AS perm", m_connMem);
            cmdAttach.ExecuteNonQuery();
            cmdAttach.Dispose();
        }
        /// <summary>
        /// Counts the rows matching Filter; ORDER BY does not change the count. Returns 0 when
        /// closed. The 64-bit count is cast to int.
        /// </summary>
        private int ReadCount()
        {
            int cnt = 0;
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                string sql = "SELECT COUNT (*) FROM [" + TableName + "]";
                if (!string.IsNullOrEmpty(m_filter)) { sql += " WHERE " + m_filter; }
                if (!string.IsNullOrEmpty(m_sort)) { sql += " ORDER BY " + m_sort; }
                SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                long count = (long)CoSql.ExecuteScalar();
                CoSql.Dispose();
                cnt = (int)count;
            }
            return cnt;
        }
        /// <summary>
        /// The column name is inserted in brackets and the value is bound as a string parameter.
        /// Filter is not applied.
        /// </summary>
        public int GetSpecificCount(string item, string val)
        {
            int cnt = 0;
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                string sql = "SELECT COUNT (*) FROM [" + TableName + "] WHERE [" + item + "] = @val";
                SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                CoSql.Parameters.AddWithValue("@val", val);
                long count = (long)CoSql.ExecuteScalar();
                CoSql.Dispose();
                cnt = (int)count;
            }
            return cnt;
        }
        /// <summary>
        /// whereFilter is inserted as written after WHERE. A closed database gives false and a
        /// connection error.
        /// </summary>
        public bool RecordExists(string whereFilter)
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                string sql = "SELECT COUNT (*) FROM [" + TableName + "] WHERE " + whereFilter;
                SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                long count = (long)CoSql.ExecuteScalar();
                CoSql.Dispose();
                return count != 0;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// Maps the columns once, counts the matching rows and allocates m_rowIds with ROWID_GROW
        /// spare slots. It then reads the ROWIDs with the same filter and order, keeping at most
        /// the counted number. Returns true for an empty result, and otherwise returns whether
        /// Move(1) loaded the first row.
        /// </summary>
        public bool Query()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                if (!m_colLoaded && !LoadColumnNumbers()) { return false; }
                m_rowCount = ReadCount();
                // The position is reset to the first row even when there are no rows, so IsBOF and
                // IsEOF are both true in that case.
                m_rowPos = 1;

                m_rowIdSize = m_rowCount + ROWID_GROW;
                m_rowIds = new long[m_rowIdSize];
                bool res = false;
                if (m_rowCount > 0)
                {
                    string sql = "SELECT ROWID FROM [" + TableName + "]";
                    if (!string.IsNullOrEmpty(m_filter)) { sql += " WHERE " + m_filter; }
                    if (!string.IsNullOrEmpty(m_sort)) { sql += " ORDER BY " + m_sort; }
                    SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                    SQLiteDataReader DR = CoSql.ExecuteReader();
                    for (int x = 0; DR.Read() && x < m_rowCount; x++)
                    {
                        m_rowIds[x] = (long)DR[0];

                    }
                    DR.Close();
                    DR.Dispose();
                    CoSql.Dispose();

                    res = !(Move(1));
                }
                return !res;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// Sets each item to an empty value by type: "" for text, 0 for integers, NaN for doubles
        /// and null for binary. Items of other types keep their previous value.
        /// </summary>
        protected void InitItems()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null)
            {
                for (int x = 0; x < ItemCount; x++)
                {
                    switch (m_items[x].DbType)
                    {
                        case DbType.AnsiString:
                            m_items[x].Value = ""; break;
                        case DbType.Int32:
                        case DbType.Int64:
                            m_items[x].Value = 0; break;
                        case DbType.Double:
                            m_items[x].Value = Double.NaN; break;
                        case DbType.Binary:
                            m_items[x].Value = null; break;
                        default: break;
                    }
                }
            }
        }
        /// <summary>
        /// Starts from the defaults in InitItems, so NULL columns keep them. Each value is unboxed
        /// with a cast, which throws when the stored type differs from the item's type; an item
        /// with no mapped column (index -1) also throws. These failures are logged per column, the
        /// other columns are still read, and the result is false. Pending edit or add state is
        /// cleared.
        /// </summary>
        protected bool LoadItems(ref SQLiteDataReader DR)
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null)
            {
                bool error = false;
                InitItems();
                for (int i = 0; i < ItemCount; i++)
                {
                    int c = m_itemCols[i];
                    try
                    {
                        if (!DR.IsDBNull(c))
                        {
                            switch (m_items[i].DbType)
                            {
                                case DbType.AnsiString:
                                    m_items[i].Value = (string)DR[c];
                                    break;
                                case DbType.Int32:
                                    m_items[i].Value = (int)DR[c];
                                    break;
                                case DbType.Int64:
                                    m_items[i].Value = (long)DR[c];
                                    break;
                                case DbType.Double:
                                    m_items[i].Value = (double)DR[c];
                                    break;
                                case DbType.Binary:
                                    {
                                        // Calling GetBytes with a null buffer returns the blob
                                        // length. An empty blob leaves the value null.
                                        long size = DR.GetBytes(c, 0, null, 0, 0);
                                        if (size > 0)
                                        {
                                            m_items[i].Value = new Byte[size]; byte[] buffer = (byte[])m_items[i].Value;
                                            DR.GetBytes(c, 0, buffer, 0, (int)size);
                                        }
                                    }
                                    break;
                                default: break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SetExceptionError(e, SQLiteErrType.DataError, "Table definition doesn't match for: [" + m_items[i].SourceColumn + "]");
                        error = true;
                    }
                }
                m_rowIdEdit = 0;
                m_add = false;
                return !error;
            }
            else { SetConnectError(); return false; }
        }
        /// <summary>
        /// One-based. An index of 0 or less gives false. With no rows it returns true without
        /// loading anything. With 3 rows, Move(4) sets RowPos to 4 (IsEOF) and returns false.
        /// Otherwise it loads the row whose ROWID is stored at idx - 1. It is refused while an edit
        /// or add is pending.
        /// </summary>
        public bool Move(int idx)
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                bool res = false;
                int i = (idx < 1) ? (1) : (idx);
                if (idx <= 0) { return false; }
                if (m_rowCount == 0) { return true; }
                if (i <= m_rowCount)
                {
                    // get data here
                    SQLiteCommand CoLoad = new SQLiteCommand("SELECT * FROM [" + TableName + "] WHERE ROWID = @rowId", m_conn);
                    CoLoad.Parameters.AddWithValue("@rowId", m_rowIds[i - 1]);
                    SQLiteDataReader DR = CoLoad.ExecuteReader();
                    if (DR.Read())
                    {
                        if (!LoadItems(ref DR))
                        {
                            TesterInterfaceBase.Log.ErrMsg("Unable to load record");
                            res = true;
                        }
                    }
                    DR.Close();
                    DR.Dispose();
                    CoLoad.Dispose();
                }
                else { res = true; }
                m_rowPos = i;
                return !res;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// Loads the first row whose column equals the value, then searches m_rowIds for that row
        /// to set RowPos. If the row is outside the current filter, the values are loaded but
        /// RowPos is unchanged. Any exception, such as an unknown column, gives false.
        /// </summary>
        public bool Find(string item, string value)
        { // returns true if the item is found
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                bool res = false;
                if (m_rowCount == 0) { return false; }
                string sql = "SELECT *, ROWID FROM [" + TableName + "] WHERE [" + item + "] = @value";
                try
                {
                    SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                    CoSql.Parameters.AddWithValue("@value", value);
                    SQLiteDataReader DR = CoSql.ExecuteReader();
                    if (DR.Read())
                    {
                        res = !LoadItems(ref DR);
                        // SELECT *, ROWID puts the ROWID after every table column, so reading it
                        // at index ItemCount requires the file table to have exactly ItemCount
                        // columns.
                        int rid = ItemCount; long rowid = (long)DR[rid];
                        for (int x = 0; x < m_rowCount; x++) { if (rowid == m_rowIds[x]) { m_rowPos = x + 1; break; } }
                    }
                    else { res = true; }
                    DR.Close();
                    DR.Dispose();
                    CoSql.Dispose();
                }
                catch (Exception)
                {
                    // not necessarily unexpected, the search item might not exist
                    res = true;
                }
                return !res;
            }
            else { SetConnectError(); return false; }
        }
        /// <summary>
        /// The array has RowCount slots and follows Filter but not Sort. NULL values are skipped,
        /// so the unfilled slots at the end stay 0.
        /// </summary>
        public int[] GetIntData(string item)
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                int[] res = new int[RowCount];
                string sql = "SELECT [" + item + "] FROM [" + TableName + "]";
                if (!string.IsNullOrEmpty(m_filter)) { sql += " WHERE " + m_filter; }
                SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                SQLiteDataReader DR = CoSql.ExecuteReader();
                int i = 0;
                while (DR.Read()) 
                {
                    if(!DR.IsDBNull(0)) {
                        res[i++] = (int)DR[0];
                    }
                }
                DR.Close();
                DR.Dispose();
                CoSql.Dispose();
                return res;
            }
            return null;
        }
        /// <summary>
        /// Returns the non-NULL values of one column that match Filter, with Sort not applied.
        /// Returns null when closed or while an edit or add is pending.
        /// </summary>
        public List<long> GetLongData(string item)
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                List<long> res = new List<long>();
                string sql = "SELECT [" + item + "] FROM [" + TableName + "]";
                if (!string.IsNullOrEmpty(m_filter)) { sql += " WHERE " + m_filter; }
                SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                SQLiteDataReader DR = CoSql.ExecuteReader();
                while (DR.Read())
                {
                    if (!DR.IsDBNull(0))
                    {
                        res.Add((long)DR[0]);
                    }
                }
                DR.Close();
                DR.Dispose();
                CoSql.Dispose();
                return res;
            }
            return null;
        }
        public List<long> GetLongData(string getLongItem, string whereItem, object whereValue, string compareOperator="=")
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                List<long> res = new List<long>();
                SQLiteCommand CoSql = new SQLiteCommand(string.Format("SELECT [{0}] FROM [{1}] WHERE [{2}] {3} @whereValue", getLongItem, TableName, whereItem, compareOperator), m_conn);
                CoSql.Parameters.AddWithValue("@whereValue", Convert.ToString(whereValue));
                SQLiteDataReader DR = CoSql.ExecuteReader();
                while (DR.Read())
                {
                    if (!DR.IsDBNull(0))
                    {
                        res.Add((long)DR[0]);
                    }
                }
                DR.Close();
                DR.Dispose();
                CoSql.Dispose();
                return res;
            }
            return null;
        }
        /// <summary>
        /// Returns the blob of the first matching row only. It gives null when no row matches or
        /// the value is NULL. The value is bound without converting it to a string.
        /// </summary>
        public byte[] GetBinaryData(string binaryItem, string whereItem, object whereValue, string compareOperator = "=")
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                byte[] res = null;
                SQLiteCommand CoSql = new SQLiteCommand(string.Format("SELECT [{0}] FROM [{1}] WHERE [{2}] {3} @whereValue", binaryItem, TableName, whereItem, compareOperator), m_conn);
                CoSql.Parameters.AddWithValue("@whereValue", whereValue);
                SQLiteDataReader DR = CoSql.ExecuteReader();
                if (DR.Read())
                {
                    if (!DR.IsDBNull(0))
                    {
                        res = (byte[])DR[0];
                    }
                }
                DR.Close();
                DR.Dispose();
                CoSql.Dispose();
                return res;
            }
            return null;
        }
        /// <summary>
        /// Deletes the current row by its ROWID. m_rowIds and m_rowCount are left as they were, so
        /// Query must run before the deleted row's position is used again.
        /// </summary>
        public bool Delete()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_rowIds != null && m_rowIdEdit == 0 && !m_add && m_rowPos <= m_rowCount)
            {
                long rowid = m_rowIds[m_rowPos - 1];
                SQLiteCommand CoDel = new SQLiteCommand("DELETE FROM [" + TableName + "] WHERE ROWID = " + rowid.ToString(), m_conn);
                CoDel.ExecuteNonQuery();
                CoDel.Dispose();
                return true;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// Deletes every row regardless of Filter, then Query resets the cursor to zero rows.
        /// </summary>
        public bool DeleteAll()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_rowIds != null && m_rowIdEdit == 0 && !m_add)
            {
                SQLiteCommand CoDel = new SQLiteCommand("DELETE FROM [" + TableName + "]", m_conn);
                CoDel.ExecuteNonQuery();
                Query();
                CoDel.Dispose();
                return true;
            }
            else { SetConnectError(); }
            return false;
        }

        /// <summary>
        /// Records the current row's ROWID. The caller then changes m_items and calls Update;
        /// navigation is blocked until then. Refused on an empty result.
        /// </summary>
        public bool Edit()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_rowIds != null && m_rowIdEdit == 0 && !m_add && m_rowCount > 0)
            {
                m_rowIdEdit = m_rowIds[m_rowPos - 1];
                return true;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// In fast mode this only resets the values, because each Update inserts directly.
        /// Otherwise it also sets m_add so that Update runs an INSERT.
        /// </summary>
        public bool AddNew()
        {
            if (m_fastMode)
            {
                InitItems();
                return true;
            }
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_rowIdEdit == 0 && !m_add)
            {
                InitItems();
                m_add = true;
                return true;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// In fast mode this forwards to FastInsertModeUpdate. Otherwise it runs the prebuilt
        /// INSERT, or the UPDATE limited to m_rowIdEdit. After an insert it reads the new ROWID
        /// back and appends it to the cursor at the end, whatever the filter or sort, until the
        /// next Query. Any failure clears the pending edit or add.
        /// </summary>
        public bool Update()
        {
            if (m_fastMode)
            {
                return FastInsertModeUpdate();
            }
            // Since && binds before ||, a pending AddNew enters this branch on m_add alone. An
            // edit also needs the open connection, the items and a nonzero m_rowIdEdit.
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null && m_rowIdEdit > 0 || m_add)
            {
                string sql = m_sqlInsert;
                if (!m_add)
                {
                    sql = m_sqlUpdate;
                    sql += " WHERE ROWID = " + m_rowIdEdit.ToString();
                }
                SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                foreach (SQLiteParameter p in m_items) { CoSql.Parameters.Add(p); }
                try 
                { 
                    CoSql.ExecuteNonQuery(); 
                    CoSql.Dispose(); 
                }
                catch (SQLiteException e)
                {
                    SetError(SQLiteErrID.UpdateErr, SQLiteErrType.DataError, e.Message, "Failed to Update.\r\nSQL: " + sql + "\r\nError: " + e.Message);
                    m_rowIdEdit = 0;
                    m_add = false;
                    return false;
                }
                if (m_add)
                {
                    // find the id of the added element
                    string sqlR = "SELECT ROWID FROM [" + TableName + "] WHERE ROWID = last_insert_rowid()";
                    CoSql = new SQLiteCommand(sqlR, m_conn);
                    try
                    {
                        m_rowIdEdit = (long)CoSql.ExecuteScalar();
                        CoSql.Dispose(); 
                    }
                    catch (Exception e)
                    {
                        SetError(SQLiteErrID.UpdateErr, SQLiteErrType.DataError, e.Message, "Failed to get new ROWID after add.\r\nSQL: " + sqlR);
                        m_rowIdEdit = 0;
                        m_add = false;
                        return false;
                    }
                    AddRowid(m_rowIdEdit);
                    // AddRowid has already incremented m_rowCount, so this points the cursor at
                    // the new row.
                    m_rowPos = m_rowCount;      // add at end

                }
                m_rowIdEdit = 0;
                m_add = false;
                return true;
            }
            else { SetConnectError(); }
            return false;
        }
        /// <summary>
        /// m_add must be cleared first, because Move refuses to load while an add is pending.
        /// </summary>
        protected void ClearAddNew(int rowPos)
        {
            m_add = false;
            Move(rowPos);
        }
        /// <summary>
        /// Updates one text column of the row at the one-based position straight through ExeSQL.
        /// Single quotes are doubled, so O'Neil is written as 'O''Neil'. A null or empty value
        /// returns false and leaves the row unchanged.
        /// </summary>
        public bool FastModifyString(int row, string Item, string Value)
        {
            if (row <= m_rowCount && !String.IsNullOrEmpty(Value))
            {
                string sql = "UPDATE [" + TableName + "] SET" + "[" + Item + "] = '" + Value.Replace("'", "''") + "' WHERE ROWID = " + m_rowIds[row-1].ToString();
                return ExeSQL(sql);
            }
            return false;
        }

        /// <summary>
        /// Reads one column of the row at the one-based position. It returns NaN when closed, past
        /// the row count, when no row is found or when the value is NULL. The value is unboxed as
        /// double.
        /// </summary>
        public double GetFastDouble(int row, string Item)
        { // get a database entry, read straight from database
            double res = Double.NaN;
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open && m_items != null)
            {
                if (row <= m_rowCount)
                {
                    string sql = "SELECT [" + Item + "] FROM [" + TableName + "] WHERE ROWID = " + m_rowIds[row - 1].ToString();
                    SQLiteCommand CoSql = new SQLiteCommand(sql, m_conn);
                    SQLiteDataReader DR = CoSql.ExecuteReader();
                    if (DR.Read())
                    {
                        if (!DR.IsDBNull(0)) { res = (double)DR[0]; }
                    }
                    DR.Close();
                    DR.Dispose();
                    CoSql.Dispose();
                }
            }
            return res;
        }
        /// <summary>
        /// True on an empty result or at the first row.
        /// </summary>
        public bool IsBOF()
        {
            if (m_rowCount == 0 || m_rowPos <= 1) { return true; }
            return false;
        }
        /// <summary>
        /// True on an empty result or once RowPos is past the last row.
        /// </summary>
        public bool IsEOF()
        {
            if (m_rowCount == 0 || m_rowPos > m_rowCount) { return true; }
            return false;
        }
        public bool MoveFirst()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                return Move(1);
            }
            return false;
        }
        /// <summary>
        /// With no rows this calls Move(0), which returns false.
        /// </summary>
        public bool MoveLast()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                return Move(m_rowCount);
            }
            return false;
        }
        /// <summary>
        /// RowPos is incremented before Move. From the last row of 3 it becomes 4, so Move returns
        /// false and IsEOF turns true.
        /// </summary>
        public bool MoveNext()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                if (m_rowPos <= m_rowCount) { return Move(++m_rowPos); }
            }
            return false;
        }
        /// <summary>
        /// Stops at row 1. RowPos is decremented before Move loads the row.
        /// </summary>
        public bool MovePrev()
        {
            if (m_isOpen && m_conn != null && m_conn.State == ConnectionState.Open)
            {
                if (m_rowPos > 1) { return Move(--m_rowPos); }
            }
            return false;
        }
        #endregion
        #region --- Support Methods ---
        /// <summary>
        /// Maps item types to the column types used in CREATE TABLE and ALTER TABLE. Any unmapped
        /// type gives an empty name, so the column is declared without a type.
        /// </summary>
        protected string TypeName(DbType type)
        {
            string res = "";
            switch (type)
            {
                case DbType.AnsiString: res = "TEXT"; break;
                case DbType.Int32: res = "INT"; break;
                case DbType.Int64: res = "INTEGER"; break;
                case DbType.Double: res = "DOUBLE"; break;
                case DbType.Binary: res = "LongBinary"; break;
                default: break;
            }
            return res;
        }
        #endregion
    }
}
