/*
 * Gives two-index access to table cells. The row index goes through a RowAccessor, an empty one if
 * none is given, and the column index goes through that row's Cell lookup.
 */
namespace LinkWare
{
    /// <summary>
    /// If no row comes back, the indexer returns a detached empty cell.
    /// </summary>
    public class CellAccessor
    {
        private RowAccessor m_rowAccessor;

        public CellAccessor(RowAccessor rowAccessor)
        {
            m_rowAccessor = (rowAccessor != null) ? rowAccessor : new RowAccessor(null, null);
        }

        public ReportTableCell this[int row, int col]
        {
            get
            {
                ReportTableRow r = (m_rowAccessor != null)? m_rowAccessor[row] : null;
                
                if (r == null)
                    return new ReportTableCell(null, null);

                return r.Cell(col);
            }
        }
    }
}
