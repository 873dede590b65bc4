/*
 * Checks the SQLiteTbl base class against a real database file in the temp folder. A small
 * two-column table class supplies its columns through SetTbl, and a subclass reuses those columns
 * under another table name. One test opens a second table on the first one's connection and checks
 * that closing it leaves the first usable. Another writes a row, reopens the file and finds that
 * row again. Each test deletes its file in a finally block.
 */
using System.Data;
using System.Data.SQLite;
using System.IO;
using SQLiteSpace;
using Xunit;

namespace LinkWare.Tests
{
    public class SQLiteTblTests
    {
        /// <summary>
        /// The constructor sets the column count and table name, and SetTbl fills m_items with one
        /// parameter per column; the properties read and write those parameters.
        /// </summary>
        class NoteTbl : SQLiteTbl
        {
            public NoteTbl() { m_itemCount = 2; m_tableName = "Notes"; }
            protected override void SetTbl()
            {
                m_items[0] = new SQLiteParameter(DbType.AnsiString, "Text");
                m_items[1] = new SQLiteParameter(DbType.Int32, "Num");
            }
            public string Text { get => (string)m_items[0].Value; set => m_items[0].Value = value; }
            /// <summary>
            /// The getter casts the value to int, so it only works after a row has been read or the
            /// value has been set.
            /// </summary>
            public int Num { get => (int)m_items[1].Value; set => m_items[1].Value = value; }
        }

        /// <summary>
        /// Same columns as NoteTbl, stored in a different table of the same file.
        /// </summary>
        class TagTbl : NoteTbl
        {
            public TagTbl() { m_tableName = "Tags"; }
        }

        [Fact]
        public void TableOpenedOnAnother_Close_LeavesTheFirstOpen()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".flw");
            try
            {
                NoteTbl notes = new NoteTbl();
                Assert.Equal(SQLiteTbl.DbStat.DbGood, notes.Open(path));
                TagTbl tags = new TagTbl();
                // Opens the second table through the first table rather than through a path.
                Assert.Equal(SQLiteTbl.DbStat.DbGood, tags.Open(notes));

                // Closing the table opened on the other one must not close the connection that
                // table still uses.
                Assert.True(tags.Close());

                Assert.True(notes.IsOpen);
                // AddNew starts a row, the fields are set, and Update writes it.
                Assert.True(notes.AddNew());
                notes.Text = "Closet 4";
                notes.Num = 7;
                Assert.True(notes.Update());
                notes.Close();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Table_WritesRowAndReadsItBackAfterReopen()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".flw");
            try
            {
                NoteTbl tbl = new NoteTbl();
                Assert.Equal(SQLiteTbl.DbStat.DbGood, tbl.Open(path));
                Assert.True(tbl.AddNew());
                tbl.Text = "Closet 3";
                tbl.Num = 42;
                Assert.True(tbl.Update());
                tbl.Close();

                // A fresh object reopens the file, so the row must come from the database and not
                // from memory.
                NoteTbl again = new NoteTbl();
                Assert.Equal(SQLiteTbl.DbStat.DbGood, again.Open(path));
                Assert.Equal(1, again.RowCount);
                // Find positions the table on the matching row, which is why Num then reads 42.
                Assert.True(again.Find("Text", "Closet 3"));
                Assert.Equal(42, again.Num);
                again.Close();
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
