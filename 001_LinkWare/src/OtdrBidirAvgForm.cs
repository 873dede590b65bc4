/*
 * Shows the bidirectional average table by overriding the hooks of OtdrEventsForm. FillGrid builds
 * the columns and rows. WorstEventIndex, ClosestEventIndex and EventLocation ask the bidirectional
 * test, so the base class's load-time selection and tab syncing work on this test's events
 * unchanged. Each row holds the location, three loss cells per wavelength and the status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// The bidirectional average table: per event its location and, per wavelength, the loss from
    /// End1, from End2 and their average, then the event status. The last row gives the overall
    /// losses. The row selection shared with the other OTDR tabs is OtdrEventsForm's.
    /// </summary>
    public class OtdrBidirAvgForm : OtdrEventsForm
    {
        private OtdrBidirAvgTest m_bidirTest;

        public OtdrBidirAvgForm(OtdrBidirAvgTest bidirTest, OtdrEventSync eventSync) : base(eventSync)
        {
            m_bidirTest = bidirTest;
            Name = "OtdrBidirAvgForm";
        }

        protected override bool FillGrid()
        {
            if (m_bidirTest == null)
                return false;

            int wlCount = m_bidirTest.GetWavelengthCount();
            m_grid.Columns.Add("loc", Txt.LOCATION);
            for (int wl = 0; wl < wlCount; wl++)
            {
                string wlText = DataString.Text(m_bidirTest.GetWavelength(wl), 0, MeasUnits.Nm) + " ";
                m_grid.Columns.Add("end1_" + wl, wlText + Txt.END1);
                m_grid.Columns.Add("end2_" + wl, wlText + Txt.END2);
                m_grid.Columns.Add("avg_" + wl, wlText + Txt.AVG);
            }
            m_grid.Columns.Add("status", Txt.STATUS);

            // One location cell, three cells per wavelength and one status cell. Example: with
            // wlCount 2 there are 8 cells, wavelength 1 fills indexes 4, 5 and 6, and the status
            // goes to 7.
            object[] cells = new object[2 + 3 * wlCount];
            for (int i = 0; i < m_bidirTest.EventCount; i++)
            {
                cells[0] = DataString.Text(UnitMgr.LengthParam(m_bidirTest.GetEventLocation(i)), true);
                for (int wl = 0; wl < wlCount; wl++)
                {
                    cells[1 + 3 * wl] = MsmtText(m_bidirTest.GetEnd1LossMsmt(i, wl));
                    cells[2 + 3 * wl] = MsmtText(m_bidirTest.GetEnd2LossMsmt(i, wl));
                    cells[3 + 3 * wl] = MsmtText(m_bidirTest.GetBidirAvgLossMsmt(i, wl));
                }
                ResultStatus status = m_bidirTest.GetEventStatus(i);
                cells[cells.Length - 1] = EnumString.Text(status);
                // The same array is refilled for every event row and then for the overall row.
                int row = m_grid.Rows.Add(cells);
                m_grid.Rows[row].DefaultCellStyle.ForeColor = StatusColor.RedBlueBlack(status);
                // The base class reads this event index to find the location to send to the other
                // tabs.
                m_grid.Rows[row].Tag = i;
            }

            // The overall row gets no Tag, so selecting it sends no location to the other tabs.
            cells[0] = Txt.LOSS_OVERALL;
            for (int wl = 0; wl < wlCount; wl++)
            {
                cells[1 + 3 * wl] = MsmtText(m_bidirTest.GetOverallLossEnd1(wl));
                cells[2 + 3 * wl] = MsmtText(m_bidirTest.GetOverallLossEnd2(wl));
                cells[3 + 3 * wl] = MsmtText(m_bidirTest.GetOverallLossAvg(wl));
            }
            cells[cells.Length - 1] = "";
            m_grid.Rows.Add(cells);
            // Returning true lets the base Load go on to pick the starting row.
            return true;
        }

        protected override int WorstEventIndex()
        {
            return m_bidirTest.GetWorstEventIndex();
        }

        protected override int ClosestEventIndex(double location)
        {
            return m_bidirTest.FindClosestEventIndex(location);
        }

        protected override double? EventLocation(int eventIdx)
        {
            MeasParam loc = m_bidirTest.GetEventLocation(eventIdx);
            // Null for a missing or invalid location, so the base class sends nothing to the other
            // tabs.
            return (loc != null && loc.IsValid) ? loc.Value : (double?)null;
        }
    }
}
