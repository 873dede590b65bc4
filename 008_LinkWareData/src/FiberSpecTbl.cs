/*
 * Maps rows of the "FiberObjects" SQLite table onto typed properties, each of which reads or
 * writes the Value of one SQLiteParameter slot in m_items. SetTbl creates those slots in column
 * order. Integer columns are held as Int64, so getters unbox a long and narrow it to int, and
 * setters widen to long. QueryLossLengthLimits sets the inherited Filter and Sort, then runs the
 * inherited Query.
 */
using System;
using System.Data;
using System.Data.SQLite;
using TesterInterfaceBase;

namespace LinkWareData
{
	/// <summary>
	/// This table holds FiberSpecs (fiber specification information).
	/// </summary>
	public class FiberSpecTbl : SQLiteTblKona
	{
		/// <summary>
		/// The item count of 8 must match the number of slots SetTbl fills, since the properties
		/// index m_items from 0 to 7.
		/// </summary>
		public FiberSpecTbl()
		{
			m_itemCount = 8;
			m_tableName = "FiberObjects";
		}



		


		public int key
		{
			// Value holds a boxed long, so it is unboxed as long before being narrowed. Values
			// outside the int range wrap rather than throw in an unchecked context.
			get { return (int)(long)((SQLiteParameter)m_items[0]).Value; }
			set { ((SQLiteParameter)m_items[0]).Value = (long)value; }
		}

		public int specType
		{
			get { return (int)(long)((SQLiteParameter)m_items[1]).Value; }
			set { ((SQLiteParameter)m_items[1]).Value = (long)value; }
		}

		public string name
		{
			get { return (string)((SQLiteParameter)m_items[2]).Value; }
			set { ((SQLiteParameter)m_items[2]).Value = value; }
		}
		
		public int mode
		{
			get { return (int)(long)((SQLiteParameter)m_items[3]).Value; }
			set { ((SQLiteParameter)m_items[3]).Value = (long)value; }
		}

		public int objectCRC
		{
			get { return (int)(long)((SQLiteParameter)m_items[4]).Value; }
			set { ((SQLiteParameter)m_items[4]).Value = (long)value; }
		}

		public byte[] specBin
		{
			get { return (byte[])((SQLiteParameter)m_items[5]).Value; }
			set { ((SQLiteParameter)m_items[5]).Value = value; }
		}

		public int groupKey
		{
			get { return (int)(long)((SQLiteParameter)m_items[6]).Value; }
			set { ((SQLiteParameter)m_items[6]).Value = (long)value; }
		}

		public int orderIndex
		{
			get { return (int)(long)((SQLiteParameter)m_items[7]).Value; }
			set { ((SQLiteParameter)m_items[7]).Value = (long)value; }
		}



		/// <summary>
		/// The slot index set here is the one each property reads, so reordering these lines means
		/// updating the properties to match. The parameter names are the column names; for example,
		/// slot 1 is the "type" column, which specType exposes and QueryLossLengthLimits filters
		/// on.
		/// </summary>
		protected override void SetTbl()
		{
			m_items[0] = new SQLiteParameter(DbType.Int64, "key");
			m_items[1] = new SQLiteParameter(DbType.Int64, "type");
			m_items[2] = new SQLiteParameter(DbType.AnsiString, "name");
			m_items[3] = new SQLiteParameter(DbType.Int64, "mode");
			m_items[4] = new SQLiteParameter(DbType.Int64, "objectCRC");
			m_items[5] = new SQLiteParameter(DbType.Binary, "object");
			m_items[6] = new SQLiteParameter(DbType.Int64, "groupKey");
			m_items[7] = new SQLiteParameter(DbType.Int64, "orderIndex");
		}



		public bool QueryLossLengthLimits(bool sorted)
		{
            // Only rows whose type column equals 2 are selected.
            Filter = "[type] = '2'";

            // With sorted false, the sort is reset to empty so that an earlier sort does not carry
            // over.
            if (sorted)
				Sort = "[name] ASC";
			else
				Sort = "";
			
			return Query();
		}

		



	}
}
