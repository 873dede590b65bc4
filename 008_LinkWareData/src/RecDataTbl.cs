/*
 * Maps the "RecordData" SQLite table, which stores serialized test results keyed by a 64-bit hash,
 * with a reference count on each row. Each property reads or writes the Value of one
 * SQLiteParameter slot in m_items, and SetTbl fills those slots. The slots hold the current row's
 * values, which the base class's Update and Edit use. AddRecord fills all five slots, sets the
 * count to 1 and calls Update; EditRecord calls Edit first, then overwrites the cable id, platform
 * and blob. The reference helpers change counts by hash through direct SQL, and
 * GetZeroRefCountHashList finds rows whose count has dropped to zero or below.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Text;

using SQLiteSpace;
using TesterInterfaceBase;
using Communication = TesterInterfaceBase.Communication;

namespace LinkWareData
{       
    public class RecDataTbl : SQLiteTblKona
    {
        /// <summary>
        /// Each property casts its slot's Value to a fixed type, so the index must match the column
        /// order set in SetTbl: 0 CableId, 1 PlatformType, 2 Hash, 3 BinRec, 4 RefCount.
        /// </summary>
        public string cableId
        {
            get { return (string) ((SQLiteParameter) m_items[0]).Value; }
            set { ((SQLiteParameter) m_items[0]).Value = value; }
        }
        public int platformType
        {
            get { return (int) ((SQLiteParameter) m_items[1]).Value; }
            set { ((SQLiteParameter) m_items[1]).Value = value; }
        }
        public long hash
        {
            get { return (long) ((SQLiteParameter) m_items[2]).Value; }
            set { ((SQLiteParameter) m_items[2]).Value = value; }
        }

        public byte[] binRec1
        {
            get { return (byte[]) ((SQLiteParameter) m_items[3]).Value; }
            set { ((SQLiteParameter) m_items[3]).Value = value; }
        }

        public int refCount
        {
            get { return (int) ((SQLiteParameter) m_items[4]).Value; }
            set { ((SQLiteParameter) m_items[4]).Value = value; }
        }


        public RecDataTbl()
            : base()
        {
            // The count must equal the five parameters SetTbl creates; the table name is what
            // TableName puts into the raw SQL below.
            m_itemCount = 5;
            m_tableName = "RecordData";
        }

        protected override void SetTbl()
        {
            m_items[0] = new SQLiteParameter( DbType.AnsiString, "CableId" );
            m_items[1] = new SQLiteParameter( DbType.Int32,      "PlatformType" );
            m_items[2] = new SQLiteParameter( DbType.Int64,      "Hash" );
            m_items[3] = new SQLiteParameter( DbType.Binary,     "BinRec" );
            m_items[4] = new SQLiteParameter( DbType.Int32,      "RefCount" );
        }

        public override void InitNewFile()
        {
            // The index on Hash and RefCount serves lookups by hash and the RefCount <= 0 scan in
            // GetZeroRefCountHashList.
            string sql = "CREATE INDEX IdxRecData ON RecordData (Hash, RefCount)" ;
            this.ExeSQL( sql );
        }


        public bool MoveToHash( long tHash )
        {
            // The hash is passed to Find as decimal text against the Hash column.
            return Find( "Hash", tHash.ToString() );
        }


        public void DecrementReferenceCounts( List< long > hashList )
        {
            if ( hashList != null  &&  hashList.Count > 0 )
            {
                for ( int i = 0; i < hashList.Count; i++ )
                {
                    long hash = hashList[ i ];
                    // One UPDATE runs per list entry, so a hash listed twice is decremented twice,
                    // and every row with that hash is affected. The count is not floored at zero,
                    // but the zero-count query uses <= 0, so such rows still match.
                    string sql = "UPDATE [" + TableName + "] SET [RefCount] = [RefCount] - 1 WHERE [Hash] = " + hash.ToString();
                    this.ExeSQL( sql );
                }
            }
        }

        public void Delete(long hash)
        {
            // Removes every row whose Hash equals the given value, whatever its reference count.
            string sql = String.Format("DELETE FROM [{0}] WHERE Hash = '{1}'", this.TableName, hash);

            this.ExeSQL(sql);
        }


        public void IncrementRef( long hash )
        {
            string sql = "UPDATE [" + TableName + "] SET [RefCount] = [RefCount] + 1 WHERE [Hash] = " + hash.ToString();
            this.ExeSQL( sql );
        }


        public void IncrementRefList( List< long > hashList )
        {
            if ( hashList != null && hashList.Count > 0 )
            {
                foreach ( long hash in hashList )
                {
                    // Each occurrence in the list adds one, so duplicates raise the count once per
                    // appearance.
                    IncrementRef( hash ); // this is a case where 'hash collisions' do not matter.
                }
            }
        }


        // This is used by merge to copy a results only file, not entire record file.  The original file could have
        // many test results.
        public Communication.ImportStatus AddRecord( TestRecord trec, long recHash )
        {
            using ( Log.StartContext( "Adding new RecDataTbl record" ) )
            {
                // Both lookups check trec first, so a null record reaches the error branch below
                // instead of throwing.
                RecordMetaData? rmd = (trec == null ? null : trec.GetMetaData());

                byte[] serialResultBytes = (trec == null ? null : trec.GetSerializedResult());
                string errorReason = "";
                if ( trec == null )
                {
                    errorReason = "test record argument is null";
                }
                else if ( rmd == null )
                {
                    errorReason = "test record metadata missing";
                }
                else if ( serialResultBytes == null )
                {                           
                    errorReason = "serialized result is missing";
                }

                // Only the first failing check is reported, in this order: null record, missing
                // metadata, missing blob.
                if ( errorReason != "" )
                {
                    Err.DisplayLater( ErrorID.ResultBad, ErrSeverity.FatalNoRetry, errorReason );
                    return  Communication.ImportStatus.DataError;
                }

                cableId = rmd.RawCableID;
                platformType = (int) rmd.Platform;
                hash = recHash;
                binRec1 = serialResultBytes;
                // A new row starts with one reference. Update then writes the current slot values
                // to the table.
                refCount = 1;

                if ( ! Update() )
                {
                    Err.DisplayLater( ErrorID.DatabaseUpdateErr, ErrSeverity.FatalNoRetry, rmd.GetCableID(), "Unable to update RecDataTbl with new record" );
                    return  Communication.ImportStatus.DataError;
                }
                return  Communication.ImportStatus.OK;
            }
        }


        public List< long >? GetHashData()
        {
            return GetLongData( "Hash" );
        }


        public Communication.ImportStatus EditRecord( TestRecord trec )
        {
            using ( Log.StartContext( "Editing existing RecDataTbl record" ) )
            {
                RecordMetaData? rmd = ( trec == null ? null : trec.GetMetaData() );

                byte[] serialResultBytes = (trec == null ? null : trec.GetSerializedResult());
                string errorReason = "";
                if ( trec == null )
                {
                    errorReason = "test record argument is null";
                }
                else if ( rmd == null )
                {
                    errorReason = "test record metadata missing";
                }
                else if ( serialResultBytes == null )
                {                           
                    errorReason = "serialized result is missing";
                }

                if ( errorReason != "" )
                {
                    Err.DisplayLater( ErrorID.ResultBad, ErrSeverity.FatalNoRetry, errorReason );
                    return  Communication.ImportStatus.DataError;
                }

                // Edit must succeed before any slot is changed. Its failure returns ProcessError,
                // which is distinct from the DataError given for bad input or a failed Update.
                if ( ! Edit() )
                { 
                    Err.DisplayLater( ErrorID.DatabaseUpdateErr, ErrSeverity.FatalNoRetry, "Unable to enter edit mode to change RecDataTbl record" ); // edit caller abort. 
                    return  Communication.ImportStatus.ProcessError;
                }

                cableId = rmd.RawCableID;
                platformType = (int) rmd.Platform;
                // Hash and refCount are not assigned here, so the row keeps its existing key and
                // reference count.
                binRec1 = serialResultBytes;
                if ( ! Update() )
                { 
                    Err.DisplayLater( ErrorID.DatabaseUpdateErr, ErrSeverity.FatalNoRetry, rmd.GetCableID(), "Unable to update RecDataTbl with edited record" );
                    return  Communication.ImportStatus.DataError;
                }
                return  Communication.ImportStatus.OK;
            }
        }


        public List< long >? GetZeroRefCountHashList()
        {
            // Asks the base class for the Hash values of rows whose RefCount compares "<=" to 0.
            return  GetLongData( "Hash", "RefCount", 0, "<=" );
        }


        public bool ReferencesOtherResults()
        {
            // Returns true only when the stored platform value equals MultiRefFiber.
            return (ResultPlatform) platformType == ResultPlatform.MultiRefFiber ||
                    platformType == (int)ResultPlatform.MultiRefFiber;
        }


        public string ResultBinaryMD5
        {
            get
            {
                using ( MD5 md5 = MD5.Create() )
                {
                    // A null blob yields an empty string instead of a digest.
                    if (binRec1 == null) return String.Empty;
                    
                    byte[] hash = md5.ComputeHash(binRec1);

                    // Convert the byte array to hexadecimal string
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        // "x2" writes two lowercase hex digits per byte, so the 16-byte MD5 digest
                        // becomes a 32-character string.
                        sb.Append(hash[i].ToString("x2"));
                    }

                    return sb.ToString();
                }
            }
        }

    } // End of RecDataTbl class

} // end of namespace LinkWareData
