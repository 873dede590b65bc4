/*
 * Indexes a list of table rows and returns a fallback row when the index is out of range or the
 * slot holds null. Null constructor arguments become an empty list and a row built without a
 * table.
 */
using System.Collections.Generic;

namespace LinkWare
{
    public class RowAccessor
    {
        private List<ReportTableRow> m_rows;
        private ReportTableRow m_bogusRow;

        public RowAccessor(List<ReportTableRow> rows, ReportTableRow bogusRow)
        {
            m_rows = (rows != null) ? rows : new List<ReportTableRow>();
            m_bogusRow = (bogusRow != null) ? bogusRow : new ReportTableRow(null, null);
        }

        public ReportTableRow this[int row]
        {
            get
            {
                if (row < 0 || row >= m_rows.Count || m_rows[row] == null)
                    return m_bogusRow;

                return m_rows[row];
            }
        }
    }
}
