/*
 * Stores database-wide settings in the single Admin table as typed rows: the Type column says what
 * a row holds, and the Text1, Text2, Int1, Int2 and Data columns carry its values. Each getter
 * scans the shared cursor from the first row and reads the first row whose type matches. It
 * returns an empty string, 0, false or null when no row matches. Most setters edit the first
 * matching row or append a new one when none exists, so each kind of setting ends up in one row.
 * Log files are the exception: they use one row per tester name, which is held in Text1.
 */
using System;
using System.Data.SQLite;
using System.Data;
using TesterInterfaceBase;
namespace LinkWareData
{
    /// <summary>
    /// Every method here moves the inherited cursor and leaves it wherever the scan stopped, so
    /// callers must not rely on the current row afterwards.
    /// </summary>
    public class AdminTbl : SQLiteTblKona
    {
        /// <summary>
        /// Each accessor reads or writes one parameter slot, and the index must match the column
        /// order set up in SetTbl.
        /// </summary>
        public string type
        {
            get => (string)m_items[0].Value;
            set => m_items[0].Value = value;
        }

        public string text1
        {
            get => (string)m_items[1].Value;
            set => m_items[1].Value = value;
        }

        public string text2
        {
            get => (string)m_items[2].Value;
            set => m_items[2].Value = value;
        }

        public Int32 int1
        {
            get => (int)m_items[3].Value;
            set => m_items[3].Value = value;
        }

        public Int32 int2
        {
            get => (int)m_items[4].Value;
            set => m_items[4].Value = value;
        }

        public byte[] data
        {
            get => (byte[])m_items[5].Value;
            set => m_items[5].Value = value;
        }

        /// <summary>
        /// These literals are the values stored in the Type column. Changing one stops the lookups
        /// from matching rows already saved under the old text.
        /// </summary>
        public string TypeDbRev
        {
            get => "DbRev";
        }

        public string TypeDbNotes
        {
            get => "DbNotes";
        }

        public string TypeUserBmp
        {
            get => "UserBitmap";
        }

        public string TypeLogFile
        {
            get => "LogFile";
        }

        public string TypeDataFileCount
        {
            get => "DataFileCount";
        }

        public string TypeSepDataFileWarn
        {
            get => "SepDataFileWarn";
        }

        /// <summary>
        /// The item count must equal the number of slots that SetTbl fills.
        /// </summary>
        public AdminTbl() : base()
        {
            m_itemCount = 6;
            m_tableName = "Admin";
        }

        /// <summary>
        /// The slot order here fixes which index each typed property uses.
        /// </summary>
        protected override void SetTbl()
        {
            m_items[0] = new SQLiteParameter(DbType.AnsiString, "Type");
            m_items[1] = new SQLiteParameter(DbType.AnsiString, "Text1");
            m_items[2] = new SQLiteParameter(DbType.AnsiString, "Text2");
            m_items[3] = new SQLiteParameter(DbType.Int32, "Int1");
            m_items[4] = new SQLiteParameter(DbType.Int32, "Int2");
            m_items[5] = new SQLiteParameter(DbType.Binary, "Data");
        }

        /// <summary>
        /// The DbRev row gets Text1 from LinkWareFile.DbCurrentRev, the combined version and build
        /// in Text2, and the BriefRev and AxTalkRev numbers in Int1 and Int2.
        /// </summary>
        public void SetRevs(string version, string build)
        {
            MoveFirst();
            // For example, version "5.1" and build "42" give "5.1(42)", which GetLwRev later
            // returns.
            string text2 = version + "(" + build + ")";
            while (!IsEOF())
            {
                if (type == TypeDbRev)
                {
                    Edit();
                    type = TypeDbRev;
                    text1 = LinkWareFile.DbCurrentRev;
                    this.text2 = text2;
                    int1 = LinkWareFile.BriefRev;
                    int2 = LinkWareFile.AxTalkRev;
                    Update();
                    return;
                }

                MoveNext();
            }
            // This point is reached only when the scan found no DbRev row, so a new one is
            // appended.
            AddNew();
            type = TypeDbRev;
            text1 = LinkWareFile.DbCurrentRev;
            this.text2 = text2;
            int1 = LinkWareFile.BriefRev;
            Update();
        }

        /// <summary>
        /// This only overwrites Text1 of an existing DbRev row. If no such row exists, nothing is
        /// written.
        /// </summary>
        public void SetDbRev(string dbRev)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDbRev)
                {
                    Edit();
                    text1 = dbRev;
                    Update();
                    break;
                }
                MoveNext();
            }
        }

        /// <summary>
        /// Returns Text1 of the first DbRev row, or "" when the table has none.
        /// </summary>
        public string GetDbRev()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDbRev)
                {
                    return text1;
                }
                MoveNext();
            }
            return "";
        }

        /// <summary>
        /// Returns Int1 of the DbRev row, or 0 when no such row exists.
        /// </summary>
        public int GetBriefRev()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDbRev)
                {
                    return int1;
                }
                MoveNext();
            }
            return 0;
        }

        public void SetDbNotes(string Notes)
        {
            // A null or empty value leaves any stored notes unchanged, so notes cannot be cleared
            // through this method.
            if (string.IsNullOrEmpty(Notes))
                return;

            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDbNotes)
                {
                    Edit();
                    type = TypeDbNotes;
                    text1 = Notes;
                    Update();
                    return;
                }

                MoveNext();
            }
            AddNew();
            type = TypeDbNotes;
            text1 = Notes;
            Update();
        }

        public string GetDbNotes()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDbNotes)
                {
                    return text1;
                }
                MoveNext();
            }
            return "";
        }

        /// <summary>
        /// Returns the "version(build)" text that SetRevs stored in Text2 of the DbRev row.
        /// </summary>
        public string GetLwRev()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDbRev)
                {
                    return text2;
                }

                MoveNext();
            }
            return "";
        }

        /// <summary>
        /// Replaces the Data blob of the UserBitmap row, or creates that row if it is missing.
        /// </summary>
        public void SetBitmap(byte[] _data)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeUserBmp)
                {
                    Edit();
                    data = _data;
                    Update();
                    return;
                }

                MoveNext();
            }
            AddNew();
            type = TypeUserBmp;
            data = _data;
            Update();
        }

        /// <summary>
        /// Nulls the blob but keeps the UserBitmap row. Afterwards GetBitmap returns null, the same
        /// as when the row never existed.
        /// </summary>
        public void ClearBitmap()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeUserBmp)
                {
                    Edit();
                    data = null;
                    Update();
                    return;
                }
                MoveNext();
            }
            return;
        }

        /// <summary>
        /// Returns the blob of the first UserBitmap row, or null when there is none.
        /// </summary>
        public byte[] GetBitmap()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeUserBmp)
                {
                    return data;
                }
                MoveNext();
            }
            return null;
        }

        /// <summary>
        /// Log rows are keyed by type plus tester name, so each tester keeps its own row. Calling
        /// again with the same tester replaces that row's blob.
        /// </summary>
        public void SetLogFile(byte[] _data, string tester)
        {
            MoveFirst();
            while (!IsEOF())
            {
                // Text1 is compared exactly, so tester names that differ only in case get separate
                // rows.
                if (type == TypeLogFile && text1 == tester)
                {
                    Edit();
                    data = _data;
                    Update();
                    return;
                }

                MoveNext();
            }
            AddNew();
            type = TypeLogFile;
            text1 = tester;
            data = _data;
            Update();
            return;
        }

        /// <summary>
        /// Counts every LogFile row. The index passed to GetLogFileName and GetLogFileData must lie
        /// in 0 to count-1.
        /// </summary>
        public int LogFileCount()
        {
            int cnt = 0;
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeLogFile)
                {
                    cnt++;
                }
                MoveNext();
            }
            return cnt;
        }

        /// <summary>
        /// The index counts only LogFile rows, in cursor order. For example, with rows DbRev,
        /// LogFile(A), Bitmap, LogFile(B), index 1 returns "B". An index out of range returns "".
        /// </summary>
        public string GetLogFileName(int index)
        {
            int i = 0;
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeLogFile)
                {
                    // The counter goes up only on LogFile rows, and the comparison uses its value
                    // from before the increment.
                    if (index == i++)
                    {
                        return text1;
                    }
                }
                MoveNext();
            }
            return "";
        }

        /// <summary>
        /// Uses the same counting as GetLogFileName, so the same index gives the name and data of
        /// the same row. An index out of range returns null.
        /// </summary>
        public byte[] GetLogFileData(int index)
        {
            int i = 0;
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeLogFile)
                {
                    if (index == i++)
                    {
                        return data;
                    }
                }

                MoveNext();
            }
            return null;
        }

        /// <summary>
        /// Returns Int1 of the DataFileCount row, or 0 when the row is absent.
        /// </summary>
        public int DataFileCount()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDataFileCount)
                {
                    return int1;
                }
                MoveNext();
            }
            return 0;
        }

        /// <summary>
        /// Updates the existing DataFileCount row, or appends one that holds the count in Int1.
        /// </summary>
        public void SetDataFileCount(int count)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeDataFileCount)
                {
                    Edit();
                    int1 = count;
                    Update();
                    return;
                }

                MoveNext();
            }
            AddNew();
            type = TypeDataFileCount;
            int1 = count;
            Update();
        }

        /// <summary>
        /// Any nonzero Int1 reads as true. A missing row reads as false.
        /// </summary>
        public bool SepDataFileWarn()
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeSepDataFileWarn)
                {
                    return int1 != 0;
                }
                MoveNext();
            }
            return false;
        }

        /// <summary>
        /// Stores the flag as 1 or 0 in Int1 of a single SepDataFileWarn row, creating the row on
        /// first use.
        /// </summary>
        public void SetSepDataFileWarn(bool warned)
        {
            MoveFirst();
            while (!IsEOF())
            {
                if (type == TypeSepDataFileWarn)
                {
                    Edit();
                    int1 = warned ? 1 : 0;
                    Update();
                    return;
                }
                MoveNext();
            }
            AddNew();
            type = TypeSepDataFileWarn;
            int1 = warned ? 1 : 0;
            Update();
        }
    }
}
