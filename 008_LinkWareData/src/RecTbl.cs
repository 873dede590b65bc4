/*
 * Maps one row of the SQLite "Records" table onto typed properties and converts between that row
 * and the RecordMetaData, RecordSummary and ResultBrief objects the rest of the program uses. Each
 * property reads or writes a fixed slot of the inherited m_items parameter array, and SetTbl
 * assigns each slot its column name and type. New or edited test records go through AddRecord or
 * EditRecord into LoadRecTblFromMetaData, which creates a fresh hash and packs the brief, its
 * result references and any OTDR data into one binary canister column. Reading goes the other way
 * through LoadSummary, LoadMetaData and UnpackResultBrief. The remaining methods run direct SQL
 * for schema upgrades, soft deletes, 606A folder moves and cloud-sync bookkeeping on the same
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Data.SQLite;
using System.Data;
using System.Globalization;
using TesterInterfaceBase;
using Communication = TesterInterfaceBase.Communication;

namespace LinkWareData
{
    /// <summary>
    /// Each public lowercase property casts m_items[n].Value to a fixed CLR type, so the slot
    /// index, the DbType given in SetTbl and the cast must all agree. Changing one without the
    /// others breaks the cast at run time, not at compile time. Slots 45 to 52 are the columns that
    /// AddColumn can add to older files.
    /// </summary>
    public class RecTbl : SQLiteTblKona
    {
        /// <summary>
        /// Part names inside the packed ResultBrief column; packing and unpacking look parts up by
        /// these exact strings, so renaming one makes parts in existing files unreadable.
        /// </summary>
        private const string BRIEF_CANISTER_NAME = "Brief";
        private const string RES_REF_CANISTER_NAME = "ReferenceData";
        private const string OTDR_SPAN_CANISTER_NAME = "OtdrSegement";
        private const string OTDR_EVENT_MODS_CANISTER_NAME = "OtdrEventMods";

        /// <summary>
        /// The setter is private so the short ID is only changed through SetCableId, which also
        /// rebuilds cableIdLong from it.
        /// </summary>
        public string cableId
        {
            get { return (string)m_items[0].Value; }
            private set { m_items[0].Value = value; }
        }
        /// <summary>
        /// Zero-padded copy of cableId produced by SetCableId so string sorting orders embedded
        /// numbers numerically.
        /// </summary>
        public string cableIdLong
        {
            get { return (string)m_items[1].Value; }
            set { m_items[1].Value = value;  }
        }
        public int platformType
        {
            get { return (int)m_items[2].Value; }
            set { m_items[2].Value = value;  }
        }
        public double timeSpan
        {
            get { return (double)m_items[3].Value; }
            set { m_items[3].Value = value;  }
        }
        /// <summary>
        /// Stored as an int column and cast to and from SortStatus; stored values outside the enum
        /// still cast but match no named member.
        /// </summary>
        public SortStatus testStatus
        {
            get { return (SortStatus)(int)m_items[4].Value; }
            set { m_items[4].Value = (int)value; }
        }
        /// <summary>
        /// Row identity used by HasRec(Int64), MoveToHash and single result references;
        /// LoadRecTblFromMetaData replaces it with a new GetHash value on every load.
        /// </summary>
        public Int64 hash
        {   
            get { return (Int64)m_items[5].Value; }
            set { m_items[5].Value = value; }
        }
        public string standard
        {
            get { return (string)m_items[6].Value; }
            set { m_items[6].Value = value; }
        }
        public string operatorName
        {
            get { return (string)m_items[7].Value; }
            set { m_items[7].Value = value;  }
        }
        public string cableType
        {
            get { return (string)m_items[8].Value; }
            set { m_items[8].Value = value;  }
        }    
        /// <summary>
        /// Holds the strings "YES" or "NO"; the Deleted bool, FastDelete, FastUndelete,
        /// DeleteAllCurrent and HasTrash all depend on those exact spellings.
        /// </summary>
        public string deleted
        {
            get { return (string)m_items[9].Value; }
            set { m_items[9].Value = value;  }        
        }
        public double lengthM
        {
            get { return (double)m_items[10].Value; }
            set { m_items[10].Value = value;  }
        }
        public double lengthF
        {
            get { return (double)m_items[11].Value; }
            set { m_items[11].Value = value;  }
        }
        public int mediaType
        {
            get { return (int)m_items[12].Value; }
            set { m_items[12].Value = value;  }
        }		
        public double headroomNext
        {
            get { return (double)m_items[13].Value; }
            set { m_items[13].Value = value;  }
        }
        public double headroomPsNext
        {
            get { return (double)m_items[14].Value; }
            set { m_items[14].Value = value;  }
        }
        public double headroomAcr
        {
            get { return (double)m_items[15].Value; }
            set { m_items[15].Value = value;  }
        }
        public double headroomPsAcr
        {
            get { return (double)m_items[16].Value; }
            set { m_items[16].Value = value;  }
        }
        public double headroomElfext
        {
            get { return (double)m_items[17].Value; }
            set { m_items[17].Value = value;  }
        }
        public double headroomPsElfext
        {
            get { return (double)m_items[18].Value; }
            set { m_items[18].Value = value;  }
        }
        public double headroomRl
        {
            get { return (double)m_items[19].Value; }
            set { m_items[19].Value = value;  }
        }
        public double headroomLossMarg
        {
            get { return (double)m_items[20].Value; }
            set { m_items[20].Value = value;  }
        }
        public double headroomLossVal
        {
            get { return (double)m_items[21].Value; }
            set { m_items[21].Value = value;  }
        }
        public string folder1
        {
            get { return (string)m_items[22].Value; }
            set { m_items[22].Value = value;  }
        }
        public string folder2
        {
            get { return (string)m_items[23].Value; }
            set { m_items[23].Value = value;  }
        }
        public string folder3
        {
            get { return (string)m_items[24].Value; }
            set { m_items[24].Value = value;  }
        }
        public string folder4
        {
            get { return (string)m_items[25].Value; }
            set { m_items[25].Value = value;  }
        }
        public string folder5
        {
            get { return (string)m_items[26].Value; }
            set { m_items[26].Value = value;  }
        }
        public string project
        {
            get { return (string)m_items[27].Value; }
            set { m_items[27].Value = value;  }
        }
        public string site
        {
            get { return (string)m_items[28].Value; }
            set { m_items[28].Value = value;  }
        }
        public string building
        {
            get { return (string)m_items[29].Value; }
            set { m_items[29].Value = value;  }
        }
        public string floor
        {
            get { return (string)m_items[30].Value; }
            set { m_items[30].Value = value;  }
        }
        public string room
        {
            get { return (string)m_items[31].Value; }
            set { m_items[31].Value = value;  }
        }
        public string rack
        {
            get { return (string)m_items[32].Value; }
            set { m_items[32].Value = value;  }
        }
        public string patch
        {
            get { return (string)m_items[33].Value; }
            set { m_items[33].Value = value;  }
        }
        /// <summary>
        /// Stored as an Int32 column; any non-zero stored value reads back as true, and writes
        /// always store 1 or 0.
        /// </summary>
        public bool horzRec
        {
            get { return (int)m_items[34].Value != 0; }
            set { m_items[34].Value = value ? 1 : 0;  }
        }
        public string outletLocation
        {
            get { return (string)m_items[35].Value; }
            set { m_items[35].Value = value;  }
        }
        public string outletType
        {
            get { return (string)m_items[36].Value; }
            set { m_items[36].Value = value;  }
        }
        public string outletId
        {
            get { return (string)m_items[37].Value; }
            set { m_items[37].Value = value;  }
        }
        public string faceplate
        {
            get { return (string)m_items[38].Value; }
            set { m_items[38].Value = value;  }
        }
        public string links
        {
            get { return (string)m_items[39].Value; }
            set { m_items[39].Value = value;  }
        }
        public string pathways
        {
            get { return (string)m_items[40].Value; }
            set { m_items[40].Value = value;  }
        }
        public string user
        {
            get { return (string)m_items[41].Value; }
            set { m_items[41].Value = value;  }
        }
        public string service
        {
            get { return (string)m_items[42].Value; }
            set { m_items[42].Value = value; }
        }
        public string notes
        {
            get { return (string)m_items[43].Value; }
            set { m_items[43].Value = value;  }
        }
        /// <summary>
        /// Bit field of the InfoVector flags, read and written only through Info and InfoSet by the
        /// bool properties below.
        /// </summary>
        public int infoVector
        {
            get { return (int)m_items[44].Value; }
            set { m_items[44].Value = value; }
        }
        /// <summary>
        /// Packed DataCanister holding the reference, brief, OTDR span and OTDR event-modification
        /// parts, as built by PackResultBriefAndReference or UpdateBrief.
        /// </summary>
        public byte[] resultBriefCanister
        {
            get { return (byte[])m_items[45].Value; }
            set { m_items[45].Value = value; }
        }
        public string cloudProjectID
        {
            get { return (string)m_items[46].Value; }
            set { m_items[46].Value = value; }
        }
        public string cloudResultID
        {
            get { return (string)m_items[47].Value; }
            set { m_items[47].Value = value; }
        }
        /// <summary>
        /// Time span produced by LwDataDate.GetSpan1970 from the cloud modification date;
        /// LoadMetaData treats NaN here as 0 before converting back.
        /// </summary>
        public double cloudModified
        {
            get { return (double)m_items[48].Value; }
            set { m_items[48].Value = value; }
        }
        /// <summary>
        /// Only LoadRecTblFromMetaData sets this, copying metaData.Type; the LinkIQ branch there
        /// compares it against TestID names.
        /// </summary>
        public string type
        {
            get { return (string)m_items[49].Value; }
            private set { m_items[49].Value = value; }
        }
        public string uuid
        {
            get { return (string)m_items[50].Value; }
            set { m_items[50].Value = value; }
        }
        public string testerType
        {
            get { return (string)m_items[51].Value; }
            set { m_items[51].Value = value; }
        }
        /// <summary>
        /// Filled with ResultStatus.ToString() when a record is loaded or restored, as text rather
        /// than the numeric testStatus.
        /// </summary>
        public string statusSort
        {
            get { return (string)m_items[52].Value; }
            set { m_items[52].Value = value; }
        }
        /// <summary>
        /// Each member's ordinal is a bit position in infoVector: Graph is bit 0 (value 1), Network
        /// 2, Recert 4, Merged 8, Bidir 16 and OtdrSpanEdited 32. Reordering or inserting members
        /// changes how flags already stored in files are read.
        /// </summary>
        public enum InfoVector
        {
            Graph,
            Network,
            Recert,
            Merged,
            Bidir,
            OtdrSpanEdited            
        }

        public bool Graph
        {
            get { return Info(InfoVector.Graph); }
            set { InfoSet(InfoVector.Graph, value); }
        }

        public bool Network
        {
            get { return Info(InfoVector.Network); }
            set { InfoSet(InfoVector.Network, value);  }
        }

        public bool ReCert
        {
            get { return Info(InfoVector.Recert); }
            set { InfoSet(InfoVector.Recert, value); }
        }

        public bool Merged
        {
            get { return Info(InfoVector.Merged); }
            set { InfoSet(InfoVector.Merged, value);  }
        }

        public bool Bidir
        {
            get { return Info(InfoVector.Bidir); }
            set { InfoSet(InfoVector.Bidir, value); }
        }

        /// <summary>
        /// Bit 5 of infoVector; RestoreRecTblFromMetaData does not set it, while
        /// LoadRecTblFromMetaData does.
        /// </summary>
        public bool IsEditedOtdrSpan
        {
            get { return Info(InfoVector.OtdrSpanEdited); }
            set { InfoSet(InfoVector.OtdrSpanEdited, value); }
        }

        public bool ReferencesOtherResults
        {
            get { return platformType == (int)ResultPlatform.MultiRefFiber; }
        }

        /// <summary>
        /// Maps to the "YES"/"NO" text column; a stored value other than "YES" reads as not
        /// deleted.
        /// </summary>
        public bool Deleted
        {
            get { return deleted == "YES"; }
            set { deleted = (value ? "YES" : "NO");  }
        }

        public bool Notes
        {
            get { return !string.IsNullOrEmpty(notes);  }
        }

        /// <summary>
        /// Fiber records write this value into all seven copper headroom columns, while copper
        /// records write NaN into the two fiber loss columns.
        /// </summary>
        public static double HeadroomCopperWhenFiber
        {
            get { return 1000000.0; }
        }

        /// <summary>
        /// Tests a single bit: with infoVector 24 (Merged 8 plus Bidir 16), Info(Bidir) gives 24
        /// &amp; 16 = 16, so true, and Info(Graph) gives 24 &amp; 1 = 0, so false.
        /// </summary>
        private bool Info(InfoVector iv)
        {
            return (infoVector & (1 << (int)iv)) != 0;
        }
        
        /// <summary>
        /// Sets or clears one bit and leaves the rest unchanged: starting from 0, InfoSet(Merged,
        /// true) gives 8, then InfoSet(Bidir, true) gives 24, then InfoSet(Merged, false) gives 16.
        /// </summary>
        private void InfoSet(InfoVector iv, bool b)
        {
            if( b )
                infoVector = infoVector | (1 << (int)iv);
            else
                infoVector = infoVector & ~(1 << (int)iv);
        }

        public bool IsCopper()
        {
            return mediaType == (int)MediaType.TwistedPair;
        }

        public bool IsCoax()
        {
            return mediaType == (int)MediaType.Coax;
        }

        public bool IsFiber()
        {
            return mediaType == (int)MediaType.Fiber;
        }

        /// <summary>
        /// Builds a new record hash from eight non-zero random bytes read as an Int64, then adds
        /// the current local time in ticks.
        /// </summary>
        public static Int64 GetHash()
        {
            System.Security.Cryptography.RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
            // Create a byte array to hold the random value.
            byte[] bits = new byte[8]; 
            // Fill the array with a random value.
            provider.GetNonZeroBytes(bits);
            provider.Dispose();  // finished with the provider now
            Int64 a = BitConverter.ToInt64(bits, 0);            
            Int64 b = System.DateTime.Now.Ticks;                    
            return a + b;
        }

        public void InitNewHash()
        {
            hash = GetHash();
        }

        /// <summary>
        /// Sets all twelve 606A location columns to Tbl606.NotSet in one chained assignment.
        /// </summary>
        public void Init606()
        {
            folder1 = folder2 = folder3 = folder4 = folder5 = project = site = building = floor = room = rack = patch = Tbl606.NotSet;
        }

        //    Overrides

        protected override void SetTbl()
        {
            // The slot numbers here are the indexes every property uses, and m_itemCount in the
            // constructor must equal the number of slots (53, slots 0 to 52).
            m_items[0] = new SQLiteParameter(DbType.AnsiString, "CableId");
            m_items[1] = new SQLiteParameter(DbType.AnsiString, "CableIdLong");
            m_items[2] = new SQLiteParameter(DbType.Int32, "PlatformType");
            m_items[3] = new SQLiteParameter(DbType.Double, "TimeSpan");
            m_items[4] = new SQLiteParameter(DbType.Int32, "TestStatus");
            m_items[5] = new SQLiteParameter(DbType.Int64, "Hash");
            m_items[6] = new SQLiteParameter(DbType.AnsiString, "Standard");
            m_items[7] = new SQLiteParameter(DbType.AnsiString, "Operator");
            m_items[8] = new SQLiteParameter(DbType.AnsiString, "CableType");
            m_items[9] = new SQLiteParameter(DbType.AnsiString, "Deleted");
            m_items[10] = new SQLiteParameter(DbType.Double, "LengthM");
            m_items[11] = new SQLiteParameter(DbType.Double, "LengthF");
            m_items[12] = new SQLiteParameter(DbType.Int32, "MediaType");
            m_items[13] = new SQLiteParameter(DbType.Double, "HeadroomNext");
            m_items[14] = new SQLiteParameter(DbType.Double, "HeadroomPsNext");
            m_items[15] = new SQLiteParameter(DbType.Double, "HeadroomAcr");
            m_items[16] = new SQLiteParameter(DbType.Double, "HeadroomPsAcr");
            m_items[17] = new SQLiteParameter(DbType.Double, "HeadroomElfext");
            m_items[18] = new SQLiteParameter(DbType.Double, "HeadroomPsElfext");
            m_items[19] = new SQLiteParameter(DbType.Double, "HeadroomRl");
            m_items[20] = new SQLiteParameter(DbType.Double, "HeadroomLossMargin");
            m_items[21] = new SQLiteParameter(DbType.Double, "HeadroomLossValue");
            m_items[22] = new SQLiteParameter(DbType.AnsiString, "Folder1");
            m_items[23] = new SQLiteParameter(DbType.AnsiString, "Folder2");
            m_items[24] = new SQLiteParameter(DbType.AnsiString, "Folder3");
            m_items[25] = new SQLiteParameter(DbType.AnsiString, "Folder4");
            m_items[26] = new SQLiteParameter(DbType.AnsiString, "Folder5");
            m_items[27] = new SQLiteParameter(DbType.AnsiString, "Project");
            m_items[28] = new SQLiteParameter(DbType.AnsiString, "Site");
            m_items[29] = new SQLiteParameter(DbType.AnsiString, "Building");
            m_items[30] = new SQLiteParameter(DbType.AnsiString, "Floor");
            m_items[31] = new SQLiteParameter(DbType.AnsiString, "Room");
            m_items[32] = new SQLiteParameter(DbType.AnsiString, "Rack");
            m_items[33] = new SQLiteParameter(DbType.AnsiString, "Patch");
            m_items[34] = new SQLiteParameter(DbType.Int32, "HorzRecord");
            m_items[35] = new SQLiteParameter(DbType.AnsiString, "OutletLocation");
            m_items[36] = new SQLiteParameter(DbType.AnsiString, "OutletType");
            m_items[37] = new SQLiteParameter(DbType.AnsiString, "OutletId");
            m_items[38] = new SQLiteParameter(DbType.AnsiString, "Faceplate");
            m_items[39] = new SQLiteParameter(DbType.AnsiString, "Links");
            m_items[40] = new SQLiteParameter(DbType.AnsiString, "Pathways");
            m_items[41] = new SQLiteParameter(DbType.AnsiString, "User");
            m_items[42] = new SQLiteParameter(DbType.AnsiString, "Service");
            m_items[43] = new SQLiteParameter(DbType.AnsiString, "Notes");
            m_items[44] = new SQLiteParameter(DbType.Int32, "InfoVector");
            m_items[45] = new SQLiteParameter(DbType.Binary, "ResultBrief");
            m_items[46] = new SQLiteParameter(DbType.AnsiString, "CloudProjectID");
            m_items[47] = new SQLiteParameter(DbType.AnsiString, "CloudResultID");
            m_items[48] = new SQLiteParameter(DbType.Double, "CloudModifiedTimeSpan");
            m_items[49] = new SQLiteParameter(DbType.AnsiString, "Type");
            m_items[50] = new SQLiteParameter(DbType.AnsiString, "UUID");
            m_items[51] = new SQLiteParameter(DbType.AnsiString, "TesterType");
            m_items[52] = new SQLiteParameter(DbType.AnsiString, "StatusSort");
        }

        /// <summary>
        /// Sets the column count and table name that the base table class works with; both have to
        /// match SetTbl and the SQL in this class, which uses "Records" directly.
        /// </summary>
        public RecTbl()
            : base()
        {
            m_itemCount = 53;
            m_tableName = "Records";
        }

        /// <summary>
        /// Builds the secondary indexes for a newly created database file; the column lists match
        /// the HasRec lookups, the 606A location columns, Hash with Deleted, and the cloud project
        /// lookup.
        /// </summary>
        public override void InitNewFile()
        {            
            string sql = "CREATE INDEX IdxRecs1 ON Records(CableId, TimeSpan, LengthM, Hash)";
            ExeSQL(sql);

            sql = "CREATE INDEX IdxRecs2 ON Records(Project, Site, Building, Floor, Room, Rack, Patch)";
            ExeSQL(sql);

            sql = "CREATE INDEX IdxRecs3 ON Records(Hash, Deleted)";
            ExeSQL(sql);   

            sql = "CREATE INDEX IdxRecs4 ON Records(CableId, TimeSpan, PlatformType)";
            ExeSQL(sql);
            sql = "CREATE INDEX idxRecs5 on Records(CloudProjectID)";
            ExeSQL(sql);
        }

        /// <summary>
        /// Adds the three cloud columns (slots 46, 47 and 48) when the file revision string sorts
        /// before "5.4" by string comparison, for example "5.3". Returns false as soon as one
        /// column fails, leaving logMsg set by AddColumn; later revisions return true with no
        /// changes.
        /// </summary>
        public bool UpdateOldFile( string dbFileRev, ref string logMsg)
        {
            // Upgrading to 5.4 add CloudProjectID and CloudResultID and ModifiedSpan columns
            if (dbFileRev.CompareTo("5.4") < 0)
            {
                if (!AddColumn(46, "\"\"", ref logMsg))
                    return false;

                if (!AddColumn(47, "\"\"", ref logMsg))
                    return false;

                if (!AddColumn(48, "0", ref logMsg))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Adds the column described by m_items[item_idx] to Records with ALTER TABLE, then writes
        /// initialValue into that column on every existing row. initialValue is pasted into the
        /// UPDATE text as is, so it must already be a valid SQL literal.
        /// </summary>
        private bool AddColumn(int item_idx, string initialValue, ref string logMsg)
        {
            // Only slots 45 up to m_itemCount - 1 can be added; any other index does nothing and
            // still returns true.
            if (item_idx >= 45 && item_idx < m_itemCount)
            {
                string colName = string.Format("[{0}]", m_items[item_idx].SourceColumn);
                string colType = TypeName(m_items[item_idx].DbType);
                string sql = string.Format("ALTER TABLE [Records] ADD COLUMN {0} {1}", colName, colType);
                string sqlSetInit = string.Format("UPDATE [Records] SET {0} = {1}", colName, initialValue);
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(sql, Connection);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    SQLiteCommand cmd2 = new SQLiteCommand(sqlSetInit, Connection);
                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
                catch (Exception ex)
                {
                    // A "duplicate column name" error means the column already exists, so it
                    // counts as success; in that case the UPDATE that sets initial values does not
                    // run.
                    if (ex.Message.Contains("duplicate column name") == false) // we have previously upgraded already
                    {
                        logMsg = string.Format("Exception adding column {0} {1}", colName, ex.Message);
                        return false;
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Writes "YES" to the Deleted column of the given row through FastModifyString instead of
        /// the edit/update path.
        /// </summary>
        public void FastDelete(int row)
        {
            FastModifyString(row, "Deleted", "YES");
        }

        public void FastUndelete(int row)
        {
            FastModifyString(row, "Deleted", "NO");
        }

        public void UpdateTesterType(int row, string modelMain)
        {
            FastModifyString(row, "TesterType", modelMain);
        }

        public void UpdateStatusSort(int row, string sortStatus)
        {
            FastModifyString(row, "StatusSort", sortStatus);
        }

        /// <summary>
        /// Soft-deletes every row that matches the table's current Filter text, which is appended
        /// unchanged after WHERE.
        /// </summary>
        public void DeleteAllCurrent()
        {
            string sql = "UPDATE [";
            sql += TableName;
            sql += "] SET [Deleted] = 'YES' WHERE ";
          
            sql += Filter;
                    
            ExeSQL(sql);
        }

        /// <summary>
        /// Reads LengthF or LengthM for the row; if reading fails, the exception is swallowed and
        /// 0.0 is returned.
        /// </summary>
        public double GetLength(int row, bool feet)
        {
            double dub = 0.0;
            try
            {
                dub = GetFastDouble(row, feet ? "LengthF" : "LengthM");
            }
            catch(Exception )
            {
            }
            return dub;
        }

        /// <summary>
        /// True when at least one row has Deleted = "YES".
        /// </summary>
        public bool HasTrash()
        {
            return GetSpecificCount("Deleted", "YES") > 0;
        }

        /// <summary>
        /// Single quotes in the cable ID are doubled so the value can sit inside the SQL string
        /// literal. The time span is formatted with the invariant culture's number format.
        /// </summary>
        public bool HasRec(string _cableId, double _timeSpan, int _platformType)
        {
            string cid = _cableId.Replace("'", "''");
            string filter = string.Format(CultureInfo.InvariantCulture, "[CableId] = '{0}' AND [TimeSpan] = '{1}' AND [PlatformType] = '{2}'", cid, _timeSpan, _platformType);
            return RecordExists(filter);           
        }

        /// <summary>
        /// Same check as the overload above without the cable ID; the invariant culture keeps the
        /// decimal point as '.' in the time value, whatever the current culture.
        /// </summary>
        public bool HasRec(double _timeSpan, int _platformType)
        {         
            string filter = string.Format(CultureInfo.InvariantCulture, "[TimeSpan] = '{0}' AND [PlatformType] = '{1}'", _timeSpan, _platformType);
            return RecordExists(filter);
        }

        /// <summary>
        /// Looks for a row with this hash; the number is formatted with the current culture.
        /// </summary>
        public bool HasRec(Int64 hash)
        {
            string filter = string.Format("[Hash] = '{0}'", hash);
            return RecordExists(filter);
        }


        /// <summary>
        /// Returns the stored short ID passed through RecordSummary.GetAugmentedCableID with the
        /// Recert, Merged, Bidir and edited-span flags, so the displayed ID can differ from the raw
        /// cableId column.
        /// </summary>
        public string GetCableId()
        {            
            return RecordSummary.GetAugmentedCableID(cableId, ReCert, Merged, Bidir, IsEditedOtdrSpan); 
        }

        /// <summary>
        /// The trailing-whitespace trim and the length rule both apply to cableId before padding,
        /// and padding only ever changes cableIdLong, never cableId.
        /// </summary>
        public void SetCableId(string id)
        {
            // Get rid of CR-LF in case it was accepted from input box
            // Lengthen out the numbers in the string so numerical sorting can be done in string sorts
            // For example
            //    CableID   CableIdLong
            //  Disp_1_1    Disp_0000000001_0000000001
            //  Disp_60_1   Disp_0000000060_0000000001
            //  Disp_101_1  Disp_0000000101_0000000001

            cableId = id.TrimEnd();

            //  Protect against super long cable IDs
            if (cableId.Length == 0 || cableId.Length > 70)
            {
                // An empty or over-70-character ID gets a single space as its long form, so the
                // padding loop below is skipped.
                cableIdLong = " ";
                return;
            }

            cableIdLong = cableId;

            int cnt = 0;
            int cnt2 = 0;

            // The scan runs right to left so each insert lands after every index still to be
            // visited; indexes into cableId then stay valid for cableIdLong. Tracing "Disp_1_1":
            // the '_' at index 6 ends the run "1", so nine zeros go in at 7, then the '_' at index
            // 4 puts nine zeros at 5, giving Disp_0000000001_0000000001.
            for (int i = cableId.Length - 1; i >= 0; i--)
            {
                bool fgNum = false;

                if (cableId[i] >= '0' && cableId[i] <= '9')
                {
                    fgNum = true;
                    cnt2++;
                }

                if (cnt2 > 0)
                {
                    // A digit run is padded when it ends at a non-digit or at index 0, and only
                    // for the last three runs (cnt counts inserts). For "a1b2c3d4" the runs "4",
                    // "3" and "2" are padded and "1" is left as is.
                    if (cnt < 3 && (!fgNum || i == 0))
                    {
                        // Runs are padded to ten digits: a run of 3 digits gets 7 zeros. A run of
                        // ten or more digits gets none, and since cnt only grows on a real insert
                        // it does not use up one of the three padded runs.
                        int numZeros = 10 - cnt2;
                        string str = "";
                        while (numZeros-- > 0)
                        {
                            str = str + "0";
                        }

                        if (str != "")
                        {
                            // When index 0 is a digit the zeros go in front of position 0. Otherwise
                            // they go just after the non-digit that ended the run.
                            int where = (i == 0 && fgNum) ? 0 : i + 1;
                            cableIdLong = cableIdLong.Insert(where, str);
                            cnt++;
                        }
                        // Resetting the digit count after each run makes the next run to the left
                        // start again from zero.
                        cnt2 = 0;
                    }
                }
            }
        }

        // Records are sortable by status
        public enum SortStatus
        {
            /// <summary>
            /// Values are stored as ints in the TestStatus column, so existing numbers must stay as
            /// they are; new values can only be added.
            /// </summary>
            NotSet = 0,

            Pass = 1,
            PassStar = 2,

            Warning = 3,

            Invalid = 4,

            FailStar = 5,
            Fail = 6,
            PassAcceptable = 7,
            Info = 8,
            // Record-list row states the list colours by; no test status maps to them.
            Unread = 9,
            Queued = 10,
            Processed = 11,
            MpoImage = 12,

        }

        /// <summary>
        /// Converts the tester's ResultStatus to the stored sort value; FailAcceptable is stored as
        /// Fail, so reading it back through GetResultStatus gives Fail, not FailAcceptable.
        /// </summary>
        public void SetSortStatus(ResultStatus status)
        {                        
            testStatus = SortStatus.NotSet;
            
            switch (status)
            {
                case ResultStatus.Pass:
                    testStatus = SortStatus.Pass;
                    break;
                case ResultStatus.PassStar:
                    testStatus = SortStatus.PassStar;
                    break;
                case ResultStatus.PassAcceptable:
                    testStatus = SortStatus.PassAcceptable;
                    break;
                case ResultStatus.Fail:
                case ResultStatus.FailAcceptable:
                    testStatus = SortStatus.Fail;
                    break;
                case ResultStatus.FailStar:
                    testStatus = SortStatus.FailStar;
                    break;
                case ResultStatus.Warning:
                    testStatus = SortStatus.Warning;
                    break;
                case ResultStatus.Invalid:
                    testStatus = SortStatus.Invalid;
                    break;
                case ResultStatus.Info:
                    testStatus = SortStatus.Info;
                    break;
                case ResultStatus.NotSet:
                default:
                    testStatus = SortStatus.NotSet;
                    break;
            }
        }

        /// <summary>
        /// Converts the stored sort value back to a ResultStatus; NotSet and the row-state values
        /// Unread, Queued, Processed and MpoImage fall through to Invalid.
        /// </summary>
        public ResultStatus GetResultStatus()
        {
            switch (testStatus)
            {
                case SortStatus.Pass:
                    return ResultStatus.Pass;
                case SortStatus.PassStar:
                    return ResultStatus.PassStar;
                case SortStatus.PassAcceptable:
                    return ResultStatus.PassAcceptable;
                case SortStatus.Fail:
                    return ResultStatus.Fail;
                case SortStatus.FailStar:
                    return ResultStatus.FailStar;
                case SortStatus.Warning:
                    return ResultStatus.Warning;
                case SortStatus.Invalid:
                    return ResultStatus.Info;
                case SortStatus.Info:
                    return ResultStatus.Info;
                default:
                    return ResultStatus.Invalid;
            }
        }
        
        /// <summary>
        /// Fills the summary fields from the current row; a null summary is ignored. Enum.IsDefined
        /// keeps stored platform and media ints that match no enum member from being cast through,
        /// mapping them to NotSet.
        /// </summary>
        public void LoadSummary(RecordSummary summary)
        {   
            if( summary == null)
                return;

            // Platform Type
            if (System.Enum.IsDefined(typeof(TesterInterfaceBase.ResultPlatform), platformType))
                summary.Platform = (TesterInterfaceBase.ResultPlatform)platformType;
            else
                summary.Platform = ResultPlatform.NotSet;            

            // Media Type
            if (System.Enum.IsDefined(typeof(MediaType), mediaType))
                summary.Media = (TesterInterfaceBase.MediaType)mediaType;
            else
                summary.Media = MediaType.NotSet;
            
            // CableID
            summary.CableID = cableId;
            
            // Length
            summary.LengthMeters = lengthM;            
            
            // Test comparison status
            summary.Status = GetResultStatus();  
            
            // Date time of test
            summary.TestDate = LwDataDate.GetDateTime(timeSpan);
            summary.TestDate.AddSeconds(timeSpan);

            // 606A location
            summary.Folder1 = folder1;
            summary.Folder2 = folder2;
            summary.Folder3 = folder3;
            summary.Folder4 = folder4;
            summary.Folder5 = folder5;
            summary.Project = project;
            summary.Site = site;
            summary.Building = building;
            summary.Floor = floor;
            summary.Room = room;
            summary.Rack = rack;
            summary.Patch = patch;

            summary.UUID = uuid;
            summary.Type = type;
            summary.TesterType = testerType;
            // StatusSort is cleared here, not copied from the statusSort column.
            summary.StatusSort = string.Empty;
        }       

        /// <summary>
        /// Returns only the Brief part of the packed column, or null when the column cannot be
        /// unpacked; it does not convert the bytes into a ResultBrief.
        /// </summary>
        public byte[] GetPackedResultBrief()
        {
            DataCanister dc = new DataCanister();
            if( dc.UnPack( resultBriefCanister ) )
                return dc.FindCanisterData(BRIEF_CANISTER_NAME);           
            return null;
        }

        /// <summary>
        /// Replaces only the Brief part of the packed column and keeps the reference, OTDR span and
        /// event-modification parts already stored. Nothing changes if the brief is null, packs to
        /// no bytes, or the existing column cannot be unpacked.
        /// </summary>
        public void UpdateBrief(ResultBrief brief)
        {
            if (brief == null)
                return;

            byte[] briefBytes = brief.Pack();
            if (briefBytes == null || briefBytes.Length == 0)
                return;

            DataCanister dc = new DataCanister();
            if (!dc.UnPack(resultBriefCanister))
                return;

            byte[] refBytes = dc.FindCanisterData(RES_REF_CANISTER_NAME);
            byte[] otdrSpanBytes = dc.FindCanisterData(OTDR_SPAN_CANISTER_NAME);
            byte[] eventModsBytes = dc.FindCanisterData(OTDR_EVENT_MODS_CANISTER_NAME);

            // The container name and part names match PackResultBriefAndReference, so both writers
            // produce data that UnpackResultBrief and GetPackedResultBrief can read.
            DataCanister packed = new DataCanister("ResultRefAndBrief");
            packed.AddCanister(refBytes, RES_REF_CANISTER_NAME);
            packed.AddCanister(briefBytes, BRIEF_CANISTER_NAME);
            packed.AddCanister(otdrSpanBytes, OTDR_SPAN_CANISTER_NAME);
            packed.AddCanister(eventModsBytes, OTDR_EVENT_MODS_CANISTER_NAME);
            resultBriefCanister = packed.Pack();
        }

        /// <summary>
        /// Unpacks a new ResultBrief on every read; returns null when the part is missing, empty or
        /// fails to unpack, so callers should keep the result instead of reading the property
        /// repeatedly.
        /// </summary>
        public ResultBrief Brief
        {
            get
            {
                byte[] packedBrief = GetPackedResultBrief();
                if (packedBrief != null && packedBrief.Length > 0)
                {
                    ResultBrief brief = new ResultBrief();
                    if (brief.UnPack(packedBrief))
                        return brief;
                }
                return null;
            }
        }

        /// <summary>
        /// LoadSummary runs first for the shared fields, then the packed column is unpacked into
        /// the metadata's reference, brief and OTDR objects, then the remaining columns and flags
        /// are copied.
        /// </summary>
        public void LoadMetaData(RecordMetaData metaData)
        {
            if (metaData == null)
                return;

            LoadSummary(metaData);

            if (resultBriefCanister != null && resultBriefCanister.Length > 0)                          
                UnpackResultBrief(resultBriefCanister, metaData);                    

            metaData.CableType = cableType;

            metaData.LengthFeet = lengthF;
            
            metaData.TestLimit       = standard;

            metaData.Operator = operatorName;

            metaData.HorizontalRecord = horzRec;

            metaData.OutletLocation606 = outletLocation;
            metaData.OutletType606 = outletType;
            metaData.OutletId606 = outletId;
            metaData.FacePlate606 = faceplate;
            metaData.Links606 = links;
            metaData.Pathways606 = pathways;
            metaData.User606 = user;
            metaData.Service606 = service;

            metaData.Notes = notes;
          
            metaData.HasGraphs = Graph;
            metaData.HasNetworkTest = Network;
            metaData.Recert = ReCert;
            metaData.Merged = Merged;
            metaData.Bidir = Bidir;
            metaData.IsOtdrSpanEdited = IsEditedOtdrSpan;

            metaData.CloudProjectID = cloudProjectID;
            metaData.CloudResultID = cloudResultID;

            // A NaN cloud time, for example on a record never synced, is turned into a span of 0
            // before conversion.
            double modified = double.IsNaN(cloudModified) ? 0.0 : cloudModified;
            metaData.ModifiedDateOnCloud = LwDataDate.GetDateTime(modified);
        }


        /// <summary>
        /// Sets a subset of this row's fields from metaData (media, lengths, limit, status, date,
        /// platform, headroom, flags, tester type) without creating a hash, packing a brief or
        /// changing the cable ID or location. It neither calls Edit nor Update, so saving the row
        /// is done elsewhere.
        /// </summary>
        public bool RestoreRecTblFromMetaData(RecordMetaData metaData)
        {            
            using (Log.StartContext("Restore RecTbl record from RecordMetaData object"))
            {
                if (metaData == null)
                {
                    Err.DisplayLater(ErrorID.ResultBad, ErrSeverity.Warning, "Missing meta-data");
                    return false;
                }

                cableType = metaData.CableType;

                mediaType = (int)metaData.Media;

                double dbl = metaData.LengthMeters;
                int precision = 0;
                if (double.IsNaN(dbl))
                    lengthM = double.NaN;
                else
                {
                    // Without a length parameter, meters are rounded to one decimal place and feet
                    // (below) to whole numbers.
                    precision = metaData.LengthParamMeters != null ? metaData.LengthParamMeters.Precision : 1;
                    lengthM = PrecisionConvert(dbl, precision);
                }

                dbl = metaData.LengthFeet;
                if (double.IsNaN(dbl))
                    lengthF = double.NaN;
                else
                {
                    precision = metaData.LengthParamFeet != null ? metaData.LengthParamFeet.Precision : 0;
                    lengthF = PrecisionConvert(dbl, precision);
                }

                standard = metaData.TestLimit;

                SetSortStatus(metaData.Status);

                timeSpan = LwDataDate.GetSpan1970(metaData.TestDate);

                platformType = (int)metaData.Platform;
                
                // Headroom
                if (IsCopper())
                {
                    // Copper results take the measured headroom values and store NaN for the fiber
                    // loss columns; for media that is neither copper nor fiber, all headroom
                    // columns keep their previous values.
                    headroomAcr = metaData.HeadroomAcrN;
                    headroomElfext = metaData.HeadroomAcrF;
                    headroomNext = metaData.HeadroomNext;
                    headroomPsAcr = metaData.HeadroomPsAcrN;
                    headroomPsElfext = metaData.HeadroomPsAcrF;
                    headroomPsNext = metaData.HeadroomNext;
                    headroomRl = metaData.HeadroomRL;
                    headroomLossMarg = double.NaN;
                    headroomLossVal = double.NaN;
                }
                else if (IsFiber())
                {
                    // Fiber results store their loss margin and value and put
                    // HeadroomCopperWhenFiber into every copper headroom column.
                    headroomLossMarg = metaData.HeadroomFiberLossMargin;
                    headroomLossVal = metaData.HeadroomFiberLossValue;
                    headroomAcr = HeadroomCopperWhenFiber;
                    headroomPsAcr = HeadroomCopperWhenFiber;
                    headroomNext = HeadroomCopperWhenFiber;
                    headroomRl = HeadroomCopperWhenFiber;
                    headroomElfext = HeadroomCopperWhenFiber;
                    headroomPsElfext = HeadroomCopperWhenFiber;
                    headroomPsNext = HeadroomCopperWhenFiber;
                }


                Graph = metaData.HasGraphs;
                Network = metaData.HasNetworkTest;
                ReCert = metaData.Recert;
                Bidir = metaData.Bidir;
                Merged = metaData.Merged;
                testerType = metaData.TesterType;
                statusSort = metaData.Status.ToString();
                return true;
            }
        }

        /// <summary>
        /// Static so it can unpack any packed column, not just the current row's. Each of the four
        /// parts is looked up by name and handed to its own Unpack method; nothing happens for null
        /// metadata, empty data or a container that fails to unpack.
        /// </summary>
        public static void UnpackResultBrief(byte[] serializedData, RecordMetaData metaData)
        {
            if (metaData != null && serializedData != null && serializedData.Length > 0)
            {
                DataCanister canister = new DataCanister();
                if (canister.UnPack(serializedData))
                {
                    byte[] resRefData = canister.FindCanisterData(RES_REF_CANISTER_NAME);
                    byte[] briefData = canister.FindCanisterData(BRIEF_CANISTER_NAME);
                    byte[] spanData = canister.FindCanisterData(OTDR_SPAN_CANISTER_NAME);
                    byte[] eventModsData = canister.FindCanisterData(OTDR_EVENT_MODS_CANISTER_NAME);
                    SerializeStatus serializeStatus = SerializeStatus.OK;


                    // Unpack the Brief

                    metaData.ResultTestReferences = IResultTestReferences.Unpack(resRefData);
                    metaData.Brief = ResultBrief.Unpack(briefData, ref serializeStatus);
                    metaData.OtdrSpan = OtdrSpanSerializer.Unpack(spanData);
                    metaData.OtdrEventModifications = OtdrEventModificationCollection.Unpack(eventModsData);
                }
            }
        }

        /// <summary>
        /// Walks every row in the current set and collects the hash IDs listed in each row's
        /// reference part. An ID referenced by several rows is added once per row; rows without a
        /// reference part add nothing.
        /// </summary>
        public List<long> GetAllResultDataHashIDs()
        {
            List<long> hashIDs = new List<long>();

            // The current row is saved here and restored with Move after the loop, because
            // MoveFirst and MoveNext move the table's shared cursor.
            int rowPos = RowPos;
            if (RowCount > 0 && MoveFirst())
            {
                do
                {                                     
                    byte[] refData = DataCanister.UnpackCanisterFast(resultBriefCanister, RES_REF_CANISTER_NAME);
                    if (refData != null)
                    {
                        IResultTestReferences refs = IResultTestReferences.Unpack(refData);
                        List<long> refData_hashIDs = refs != null ? refs.GetUniqueHashIDList() : null;
                        if (refData_hashIDs != null)
                        {
                            foreach (long hashID in refData_hashIDs)
                            {
                                hashIDs.Add(hashID);
                            }
                        }
                    }
                } while (MoveNext());
            }
            Move(rowPos);

            return hashIDs;
        }

        /// <summary>
        /// Same walk as GetAllResultDataHashIDs, but the HashSet keeps each hash ID only once
        /// across all rows; the cursor is restored the same way.
        /// </summary>
        public HashSet<long> GetUniqueResultDataHashIDs()
        {
            HashSet<long> hashIDSet = new HashSet<long>();

            int rowPos = RowPos;
            if (RowCount > 0 && MoveFirst())
            {
                do
                {
                    byte[] refData = DataCanister.UnpackCanisterFast(resultBriefCanister, RES_REF_CANISTER_NAME);
                    if (refData != null)
                    {
                        IResultTestReferences refs = IResultTestReferences.Unpack(refData);
                        List<long> refData_hashIDs = refs != null ? refs.GetUniqueHashIDList() : null;
                        if (refData_hashIDs != null)
                        {
                            foreach (long hashID in refData_hashIDs)
                            {
                                hashIDSet.Add(hashID);
                            }
                        }
                    }
                } while (MoveNext());
            }
            Move(rowPos);

            return hashIDSet;
        }

        public void InitHeadroom()
        {
            // Initialize so exports will be proper: N/A instead of 0.0 when fiber             
            headroomNext = headroomPsNext = headroomAcr = headroomPsAcr = headroomElfext = headroomPsElfext = headroomRl = headroomLossMarg = headroomLossVal = double.NaN;              
        }

        public List<long> GetHashData()
        {
            
            return GetLongData("Hash");
        }

        /// <summary>
        /// Gathers identifying values for the current row: augmented cable ID, 606A path, row
        /// position, time stamp, hash, flags and the reference part's hash IDs. resultHashes stays
        /// unset when the row has no reference part.
        /// </summary>
        public RecTblRecordSignature GetRecordSignature()
        {
            RecTblRecordSignature sig = new RecTblRecordSignature();

            sig.cableId = GetCableId();
            sig.location = GetNode606APath();
            sig.row = RowPos;
            // The cast drops the fractional part of timeSpan, so two records only differing by
            // part of a time unit get the same timeStamp.
            sig.timeStamp = (long)timeSpan;
            sig.hash = hash;
            sig.merged = Merged;
            sig.recertified = ReCert;
            sig.bidirAvg = Bidir;
            byte[] refData = DataCanister.UnpackCanisterFast(resultBriefCanister, RES_REF_CANISTER_NAME);
            if (refData != null)
            {
                IResultTestReferences refs = IResultTestReferences.Unpack(refData);
                sig.resultHashes = refs != null ? refs.GetUniqueHashIDList() : null;
            }
            return sig;
        }

        /// <summary>
        /// Copies the twelve location columns of the current row into a new path object.
        /// </summary>
        public Node606APath GetNode606APath()
        {
            Node606APath path = new Node606APath();
            path.Folder1 = folder1;
            path.Folder2 = folder2;
            path.Folder3 = folder3;
            path.Folder4 = folder4;
            path.Folder5 = folder5;
            path.Project = project;
            path.Site = site;
            path.Building = building;
            path.Floor = floor;
            path.Room = room;
            path.Rack = rack;
            path.Patch = patch;
            return path;
        }

        /// <summary>
        /// Moves every row matching the current Filter to the given 606A node by writing the node
        /// name for each level from Folder1 up to, but not including, levelTop.
        /// </summary>
        public void MoveRecs(Tbl606.Nodes nodes, Tbl606.Level levelTop)
        {
            string s = "";

            // Loops by enum order, so with levelTop set to Folder3 the SET list covers Folder1 and
            // Folder2 only; single quotes in node names are doubled for the SQL literal.
            for (Tbl606.Level i = Tbl606.Level.Folder1; i < levelTop; i++)
            {
                string node = nodes.GetNode(i);
                node = node.Replace("'", "''");
                if (s.Length > 0)
                    s += ",";
                s += " [" + Tbl606.GetNodeName(i) + "] = '" + node + "'";
            }

            string sql = "UPDATE [";
            sql += TableName;
            sql += "] SET ";
            sql += s;
            sql += " WHERE ";
            sql += Filter;
            if (!ExeSQL(sql))
                Log.ErrMsg("Moving RecTbl records to 606A node: " + nodes.ToString());
        }

        /// <summary>
        /// Searches for the row whose Hash column matches the number given as text, moving the
        /// cursor there when found.
        /// </summary>
        public bool MoveToHash(Int64 tHash)
        {
            return Find("Hash", tHash.ToString() );
        }
        
        /// <summary>
        /// Reference and brief parts are required, so null is returned if either cannot be packed;
        /// the OTDR span and event-modification parts are added only when present.
        /// </summary>
        public byte[] PackResultBriefAndReference(ResultBrief brief, IResultTestReferences resDataRef, OtdrSpan otdrSpan, OtdrEventModificationCollection eventMods)
        {
            // Without a reference, the record refers to itself through its own hash, so hash must
            // be set before this call (LoadRecTblFromMetaData calls InitNewHash first).
            if (resDataRef == null)
                resDataRef = new ResultSingleTestReference(hash);

            byte[] refBytes = resDataRef.Pack();

            if (refBytes == null)
                return null;

            byte[] briefBytes = brief != null ? brief.Pack() : null;
            if (briefBytes == null)
                return null;

            byte[] otdrSpanBytes = otdrSpan != null ? OtdrSpanSerializer.Pack(otdrSpan) : null;
            byte[] eventModsBytes = eventMods != null ? eventMods.Pack() : null;

            // Part order is reference, brief, span, event modifications; readers look parts up by
            // name, not by position.
            DataCanister dc = new DataCanister("ResultRefAndBrief");
            dc.AddCanister(refBytes, RES_REF_CANISTER_NAME);
            dc.AddCanister(briefBytes, BRIEF_CANISTER_NAME);

            if( otdrSpanBytes != null )
                dc.AddCanister(otdrSpanBytes, OTDR_SPAN_CANISTER_NAME);

            if( eventModsBytes != null )
                dc.AddCanister(eventModsBytes, OTDR_EVENT_MODS_CANISTER_NAME);

            return dc.Pack();
        }

        //  Record added from transfer or resave
        public TesterInterfaceBase.Communication.ImportStatus AddRecord(TestRecord trec)
        {
            // Adds a row from a transferred or resaved test record: AddNew, fill the fields, then
            // Update. A missing record is a ProcessError; missing metadata is a DataError,
            // reported as too new or as bad data.
            using (Log.StartContext("Adding new RecTbl record"))
            {
                if (trec == null)
                    return Communication.ImportStatus.ProcessError;

                RecordMetaData metaData = trec != null ? trec.GetMetaData() : null;               

                if (metaData == null)
                {
                    if (trec.LastRecTooNew)
                        Err.DisplayLater(ErrorID.ResultTooNew, ErrSeverity.Warning, "Record too new.");
                    else
                        Err.DisplayLater(ErrorID.ResultBad, ErrSeverity.Warning, "Missing meta-data");                    
                    return Communication.ImportStatus.DataError;
                }

                // Saved so ClearAddNew can throw away the pending new row and go back to this
                // position when loading fails.
                int pos = RowPos;
                if (!AddNew())
                {
                    Err.DisplayLater(ErrorID.DatabaseUpdateErr, ErrSeverity.NonFatal, "Unable to initialize new RecTbl record");
                    return Communication.ImportStatus.ProcessError;
                }

                Communication.ImportStatus status = LoadRecTblFromMetaData(metaData, trec);
                if (status != Communication.ImportStatus.OK)
                {
                    ClearAddNew(pos);
                    return status;
                }

                // The test record receives the new row's hash before Update, so it has the value
                // even if Update then fails.
                trec.MetaDataRecHashID = hash;

                if (!Update())
                {
                    Err.DisplayLater(ErrorID.DatabaseUpdateErr, ErrSeverity.Warning, "Unable to update RecTbl with new record");
                    return Communication.ImportStatus.DataError;                        
                }
                
                return Communication.ImportStatus.OK;
            }
        }

        // Record Edited from editing and saving as a new test record over an existing test record
        public TesterInterfaceBase.Communication.ImportStatus EditRecord(TestRecord trec, int recTblIndex)
        {
            // Overwrites the row at recTblIndex with a saved record: Move, Edit, load, Update.
            // Loading always makes a new hash, so the edited row keeps its position but gets a new
            // identity.
            using (Log.StartContext("Editing new RecTbl record"))
            {
                if (!Move(recTblIndex))
                {
                    Err.DisplayLater(ErrorID.DatabaseUpdateErr, ErrSeverity.NonFatal, "Unable to move to RecTbl record to edit");
                    return Communication.ImportStatus.ProcessError;
                }

                if (!Edit())
                {
                    Err.DisplayLater(ErrorID.DatabaseUpdateErr, ErrSeverity.NonFatal, "Unable to enter edit mode to change RecTbl record");
                    return Communication.ImportStatus.ProcessError;
                }

                // A null test record gives null metadata, which LoadRecTblFromMetaData reports as
                // a DataError.
                RecordMetaData metaData = trec != null ? trec.GetMetaData() : null;
                Communication.ImportStatus status = LoadRecTblFromMetaData(metaData, trec);
                if (status != Communication.ImportStatus.OK)
                    return status;

                if (!Update())
                {
                    Err.DisplayLater(ErrorID.DatabaseUpdateErr, ErrSeverity.Warning, "Unable to update RecTbl with new record");
                    return Communication.ImportStatus.DataError;                    
                }

                return Communication.ImportStatus.OK;
            }
        }

        /// <summary>
        /// Rounds half away from zero to the given number of decimal places by adding a signed half
        /// step and truncating through an int cast. Example: 12.345 at precision 1 gives (12.345 +
        /// 0.05) * 10 = 123.95, truncated to 123, giving 12.3; -2.46 gives (-2.46 - 0.05) * 10 =
        /// -25.1, giving -25, giving -2.5.
        /// </summary>
        private double PrecisionConvert(double value, int precision)
        {
            double halfRound = value < 0.0 ? -0.5 : 0.5;
            double exp = Math.Pow(10.0, precision * 1.0);
            halfRound = halfRound / exp;

            return (int)((value + halfRound) * exp) / exp;
        }

        /// <summary>
        /// Fills every column of the current new or edited row from metaData; the caller is
        /// responsible for AddNew or Edit before and Update after. It returns DataError when the
        /// metadata or brief is missing or packing fails, before most columns are written.
        /// </summary>
        private Communication.ImportStatus LoadRecTblFromMetaData(RecordMetaData metaData, TestRecord trec)
        {
            using (Log.StartContext("Loading RecTbl record from RecordMetaData object"))
            {
                if (metaData == null)
                {
                    Err.DisplayLater(ErrorID.ResultBad, ErrSeverity.Warning, "Missing meta-data");
                    return Communication.ImportStatus.DataError;
                }

                // Each load creates a new hash; this has to happen before the reference is built
                // below, because a single reference stores this hash.
                InitNewHash();

                IResultTestReferences resDataRef = metaData.ResultTestReferences;
                // Single references and missing references are replaced by one pointing at this
                // row's new hash, while multi-result references from metaData are kept as they
                // are.
                if (resDataRef == null || resDataRef is ResultSingleTestReference)
                    resDataRef = new ResultSingleTestReference(hash);

                ResultBrief brief = metaData.Brief;
                if (brief == null)
                {
                    Err.DisplayLater(ErrorID.ResultBad, ErrSeverity.Warning, "Missing Brief Data");
                    return Communication.ImportStatus.DataError;
                }

                 byte[] resultBriefBytes = PackResultBriefAndReference(brief, resDataRef, metaData.OtdrSpan, metaData.OtdrEventModifications);
                 
                if (resultBriefBytes == null)
                {
                    Err.DisplayLater(ErrorID.ResultBad, ErrSeverity.Warning, "Unable to serialize result brief and result data reference info");
                    return Communication.ImportStatus.DataError;
                }

                resultBriefCanister = resultBriefBytes;

                deleted = "NO";
                
                // Uses the raw cable ID, not the augmented form, since GetCableId adds the flag
                // markers again when reading.
                SetCableId(metaData.RawCableID);
                                
                cableType = metaData.CableType;

                mediaType = (int)metaData.Media;

                double dbl = metaData.LengthMeters;
                int precision = 0;
                if (double.IsNaN(dbl))
                    lengthM = double.NaN;
                else
                {
                    // Same precision defaults as RestoreRecTblFromMetaData: one decimal for meters
                    // when no parameter is given, whole feet below.
                    precision = metaData.LengthParamMeters != null ? metaData.LengthParamMeters.Precision : 1;
                    lengthM = PrecisionConvert(dbl, precision);
                }

                dbl = metaData.LengthFeet;
                if( double.IsNaN(dbl))
                    lengthF = double.NaN;
                else
                {
                       precision = metaData.LengthParamFeet != null ? metaData.LengthParamFeet.Precision : 0;
                        lengthF = PrecisionConvert(dbl, precision);
                }

                standard = metaData.TestLimit;

                SetSortStatus(metaData.Status);

                timeSpan = LwDataDate.GetSpan1970(metaData.TestDate);
                
                operatorName = metaData.Operator;

                folder1 = metaData.Folder1;
                folder2 = metaData.Folder2;
                folder3 = metaData.Folder3;
                folder4 = metaData.Folder4;
                folder5 = metaData.Folder5;
                project = metaData.Project;
                site = metaData.Site;
                building = metaData.Building;
                floor = metaData.Floor;
                room = metaData.Room;
                rack = metaData.Rack;
                patch = metaData.Patch;

                platformType = (int)metaData.Platform;

                // Headroom
                if (IsCopper())
                {
                    headroomAcr = metaData.HeadroomAcrN;
                    headroomElfext = metaData.HeadroomAcrF;
                    headroomNext = metaData.HeadroomNext;
                    headroomPsAcr = metaData.HeadroomPsAcrN;
                    headroomPsElfext = metaData.HeadroomPsAcrF;
                    headroomPsNext = metaData.HeadroomNext;
                    headroomRl = metaData.HeadroomRL;
                    headroomLossMarg = double.NaN;
                    headroomLossVal = double.NaN;
                }
                else if (IsFiber())
                {
                    headroomLossMarg = metaData.HeadroomFiberLossMargin;
                    headroomLossVal = metaData.HeadroomFiberLossValue;
                    headroomAcr = HeadroomCopperWhenFiber;
                    headroomPsAcr = HeadroomCopperWhenFiber;
                    headroomNext = HeadroomCopperWhenFiber;
                    headroomRl = HeadroomCopperWhenFiber;
                    headroomElfext = HeadroomCopperWhenFiber;
                    headroomPsElfext = HeadroomCopperWhenFiber;
                    headroomPsNext = HeadroomCopperWhenFiber;
                }
                
                horzRec = metaData.HorizontalRecord;

                outletLocation = metaData.OutletLocation606;
                outletType = metaData.OutletType606;
                outletId = metaData.OutletId606;
                faceplate = metaData.FacePlate606;
                links = metaData.Links606;
                pathways = metaData.Pathways606;
                user = metaData.User606;
                service = metaData.Service606;
                notes = metaData.Notes;

                Graph = metaData.HasGraphs;
                Network = metaData.HasNetworkTest;
                ReCert = metaData.Recert;
                Bidir = metaData.Bidir;
                Merged = metaData.Merged;
                IsEditedOtdrSpan = metaData.IsOtdrSpanEdited;

                cloudProjectID = metaData.CloudProjectID;
                cloudResultID = metaData.CloudResultID;

                cloudModified = LwDataDate.GetSpan1970(metaData.ModifiedDateOnCloud);

                uuid = metaData.UUID;
                type = metaData.Type;
                if (metaData.Brief != null)
                {
                    // When the main model name is "Versiv", the tester type is the module name of
                    // Tester1 in the first test entry; otherwise the model name itself is used.
                    if (metaData.Brief.ModelMain.ToString() == "Versiv")
                        testerType = metaData.Brief.TestMetaList[0].Tester1.ModuleName;
                    else
                        testerType = metaData.Brief.ModelMain.ToString();
                }
                statusSort = metaData.Status.ToString();   


                // LinkIQ results replace the test limit text: Wi-Fi graphs use the "Rate" tester
                // info from the test record's first brief entry, PoE tests get a fixed label, and
                // Wi-Fi Connect is matched ignoring case.
                if (metaData.Platform == ResultPlatform.LinkIQ || metaData.Platform == ResultPlatform.LinkIQDuo)
                {
                    if (metaData.Type == TestID.Wifigraph.ToString())
                    {
                        ResultBrief brief2 = trec != null ? trec.GetBrief() : null;
                        TestBrief wifiTestBrief = brief2 != null ? brief2[0] : null;
                        standard = (wifiTestBrief != null && wifiTestBrief.cableTest != null) ? wifiTestBrief.cableTest.GetTesterInfomation("Rate", true) : string.Empty;
                    }
                    else if(metaData.Type == TestID.SwitchAndPoe.ToString() || metaData.Type == TestID.TelcoPassivePoe.ToString())
                    {
                        // Switch/PoE and Telco/Passive PoE tests store no length, so both length
                        // columns are set to NaN.
                        lengthF = lengthM = double.NaN;
                        standard = metaData.Type == TestID.SwitchAndPoe.ToString() ? "Switch/PoE" : (metaData.Type == TestID.TelcoPassivePoe.ToString() ? "Telco/Passive PoE" : string.Empty);
                    }
                    else if(metaData.Type.ToLower() == TestID.WifiConnect.ToString().ToLower())
                    {
                        standard = "Wi-Fi Connect";
                    }
                }
                return Communication.ImportStatus.OK;
            }
        }

        /// <summary>
        /// Writes the cloud project ID, result ID and modification time into each listed row by
        /// ROWID, returning how many rows were changed. It returns 0 when the connection is not
        /// open, the project ID is empty or the list is null.
        /// </summary>
        public int MarkRecordsAsDownloadedFromCloud(string projectID, List<CloudRecordUpdateInfo> updateInfo)
        {
            if (!IsOpen || Connection == null || Connection.State != ConnectionState.Open)
            {
                return 0;
            }

            if (string.IsNullOrEmpty(projectID) || updateInfo == null)
            {
                return 0;
            }

            int count = 0;

            string sql;           
            // Values are bound as parameters, so IDs from the cloud are not pasted into the SQL
            // text.
            sql = "UPDATE [Records] SET [CloudProjectID] = @projectID, [CloudResultID] = @resultID, [CloudModifiedTimeSpan] = @modified WHERE ROWID = @rowID";

            foreach( CloudRecordUpdateInfo info in updateInfo)
            {
            
                try
                {
                    if (info != null)
                    {
                        double modifiedOnCloud = LwDataDate.GetSpan1970(info.updated_at);

                        SQLiteCommand cmd = new SQLiteCommand(sql, Connection);
                        cmd.Parameters.AddWithValue("@projectID", projectID);
                        // A null result ID is written as an empty string.
                        cmd.Parameters.AddWithValue("@resultID", (object)info.resultID ?? string.Empty);
                        cmd.Parameters.AddWithValue("@modified", modifiedOnCloud);
                        cmd.Parameters.AddWithValue("@rowID", info.rowID);
                        // Counts only updates that changed a row, so a rowID with no matching row
                        // is not counted.
                        if (cmd.ExecuteNonQuery() > 0)
                            count++;

                        cmd.Dispose();
                    }
                }
                catch (Exception)
                {
                    // A failing item is skipped and the others are still processed; its command is
                    // not disposed on that path.
                    continue;
                }
             }
            
            return count;
        }


        /// <summary>
        /// Maps each non-empty cloud result ID stored under "NAME:" plus the project name to the
        /// ROWID and modification date of its newest row. Returns null when the connection is not
        /// open, the name is empty, or any read throws.
        /// </summary>
        public Dictionary<string, CloudRecordCandidate> FindCloudRecCandidates(string projectName)
        {                       
            if (!IsOpen || Connection == null || Connection.State != ConnectionState.Open || string.IsNullOrEmpty(projectName))
            {
                return null;
            }

            // Rows are matched on the project name with the "NAME:" prefix added, not on a cloud
            // project ID.
            projectName = "NAME:" + projectName;
            string sql = "SELECT [CloudResultID],[CloudModifiedTimeSpan], ROWID FROM " +
                " [Records] WHERE [CloudProjectID] = @projectName";

            Dictionary<string, CloudRecordCandidate> ret = new Dictionary<string, CloudRecordCandidate>();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, Connection);
                cmd.Parameters.AddWithValue("@projectName", projectName);
                SQLiteDataReader reader = cmd.ExecuteReader();

                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0) && (string)reader[0] != "")
                        {
                            string resultID = (string)reader[0];
                            DateTime modifiedAt = LwDataDate.GetDateTime((double)reader[1]);
                            CloudRecordCandidate cr = new CloudRecordCandidate((Int64)reader[2], modifiedAt);
                            // When several rows share a result ID, the entry with the later
                            // modification date wins, as judged by LwDataDate.Compare; on equal
                            // dates the first row read stays.
                            if (ret.ContainsKey(resultID) == false)
                            {
                                ret.Add(resultID, cr);
                            }
                            else
                            {
                                if (resultID != null && LwDataDate.Compare(modifiedAt, ret[resultID].testDate) > 0)
                                {
                                    //Remove old value and insert a new one
                                    ret.Remove(resultID);
                                    ret.Add(resultID, cr);
                                }
                            }
                        }
                    }

                    reader.Close();
                    reader.Dispose();
                }
                cmd.Dispose();
            }
            catch (Exception)
            {
                return null;
            }

            return ret;
        }
        
        //Get all records under ProjectID
        public Dictionary<string, DateTime> FindCloudRecords(string projectID, string sql = "")
        {
            // Maps each non-empty cloud result ID to its latest modification date, either for rows
            // under projectID or from a caller-supplied query. Returns null when the connection is
            // not open or any step throws.
            if (!IsOpen || Connection == null || Connection.State != ConnectionState.Open)
            {
                return null;
            }

            Dictionary<string, DateTime> ret = new Dictionary<string, DateTime>();

            bool byProjectID = false;
            // A custom query is run as is with no parameters bound, and it must return the result
            // ID text in column 0 and the modification span as a double in column 1, as the casts
            // below expect.
            if ("" == sql)
            {
                sql = "SELECT [CloudResultID],[CloudModifiedTimeSpan] FROM " +
                    " [Records] WHERE [CloudProjectID] = @projectID";
                byProjectID = true;
            }

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, Connection);
                if (byProjectID)
                    cmd.Parameters.AddWithValue("@projectID", projectID ?? string.Empty);
                SQLiteDataReader reader = cmd.ExecuteReader();

                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0) && (string)reader[0] != "")
                        {
                            string resultID = (string)reader[0];
                            DateTime modifiedAt = LwDataDate.GetDateTime((double)reader[1]);
                            if (ret.ContainsKey(resultID) == false)
                            {
                                ret.Add(resultID, modifiedAt);
                            }
                            else
                            {
                                // Duplicate result IDs keep the later date, as judged by
                                // LwDataDate.Compare, the same rule FindCloudRecCandidates uses.
                                if (resultID != null && LwDataDate.Compare(modifiedAt, ret[resultID]) > 0)
                                {
                                    //Remove old value and insert a new one
                                    ret.Remove(resultID);
                                    ret.Add(resultID, modifiedAt);
                                }
                            }
                        }
                    }

                    reader.Close();
                    reader.Dispose();
                }
                cmd.Dispose();
            }
            catch (Exception)
            {
                return null;
            }

            return ret;
        }
    }
}
