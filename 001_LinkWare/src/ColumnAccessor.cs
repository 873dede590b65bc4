/*
 * Indexes a list of table columns and returns a fallback column instead of throwing when the index
 * is negative or past the end. Null constructor arguments become an empty list and a column built
 * from null.
 */
using System.Collections.Generic;

namespace LinkWare
{
    public class ColumnAccessor
    {
        private List<ReportTableColumn> m_columns;
        private ReportTableColumn m_bogusCol;

        public ColumnAccessor(List<ReportTableColumn> columns, ReportTableColumn bogusCol)
        {
            m_columns = (columns != null) ? columns : new List<ReportTableColumn>();
            m_bogusCol = (bogusCol != null) ? bogusCol : new ReportTableColumn(null);
        }

        public ReportTableColumn this[int col]
        {
            get
            {
                if (col < 0 || col >= m_columns.Count)
                    return m_bogusCol;

                return m_columns[col];
            }
        }
    }
}
