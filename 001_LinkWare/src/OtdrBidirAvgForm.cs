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
    /// losses. Row selection is shared with the other OTDR tabs like OtdrEventsForm.
    /// </summary>
    public class OtdrBidirAvgForm : Form
    {
        private OtdrBidirAvgTest m_bidirTest;
        private OtdrEventSync m_eventSync;
        private bool m_selecting;
        private DataGridView m_grid;

        public OtdrBidirAvgForm(OtdrBidirAvgTest bidirTest, OtdrEventSync eventSync)
        {
            m_bidirTest = bidirTest;
            m_eventSync = eventSync;
            InitializeComponent();
        }

        private void OtdrBidirAvgForm_Load(object sender, EventArgs e)
        {
            if (m_bidirTest == null)
                return;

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

            m_selecting = true;
            object[] cells = new object[2 + 3 * wlCount];
            for (int i = 0; i < m_bidirTest.EventCount; i++)
            {
                cells[0] = DataString.Text(UnitMgr.LengthParam(m_bidirTest.GetEventLocation(i)), true);
                for (int wl = 0; wl < wlCount; wl++)
                {
                    cells[1 + 3 * wl] = OtdrEventsForm.MsmtText(m_bidirTest.GetEnd1LossMsmt(i, wl));
                    cells[2 + 3 * wl] = OtdrEventsForm.MsmtText(m_bidirTest.GetEnd2LossMsmt(i, wl));
                    cells[3 + 3 * wl] = OtdrEventsForm.MsmtText(m_bidirTest.GetBidirAvgLossMsmt(i, wl));
                }
                ResultStatus status = m_bidirTest.GetEventStatus(i);
                cells[cells.Length - 1] = EnumString.Text(status);
                int row = m_grid.Rows.Add(cells);
                m_grid.Rows[row].DefaultCellStyle.ForeColor = StatusColor.RedBlueBlack(status);
                m_grid.Rows[row].Tag = i;
            }

            cells[0] = Txt.LOSS_OVERALL;
            for (int wl = 0; wl < wlCount; wl++)
            {
                cells[1 + 3 * wl] = OtdrEventsForm.MsmtText(m_bidirTest.GetOverallLossEnd1(wl));
                cells[2 + 3 * wl] = OtdrEventsForm.MsmtText(m_bidirTest.GetOverallLossEnd2(wl));
                cells[3 + 3 * wl] = OtdrEventsForm.MsmtText(m_bidirTest.GetOverallLossAvg(wl));
            }
            cells[cells.Length - 1] = "";
            m_grid.Rows.Add(cells);
            m_grid.ClearSelection();
            m_selecting = false;

            if (m_eventSync != null && !double.IsNaN(m_eventSync.SelectLocation))
                SelectLocation(m_eventSync.SelectLocation, null);
            else
                SelectEventRow(m_bidirTest.GetWorstEventIndex());

            if (m_eventSync != null)
                m_eventSync.EventSelected += SelectLocation;
        }

        private void SelectEventRow(int eventIdx)
        {
            m_selecting = true;
            m_grid.ClearSelection();
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                if (row.Tag is int && (int)row.Tag == eventIdx)
                {
                    row.Selected = true;
                    m_grid.CurrentCell = row.Cells[0];
                }
            }
            m_selecting = false;
        }

        private void SelectLocation(double location, Form form)
        {
            if (form == this || double.IsNaN(location))
                return;
            SelectEventRow(m_bidirTest.FindClosestEventIndex(location));
        }

        private void m_grid_SelectionChanged(object sender, EventArgs e)
        {
            if (m_selecting || m_eventSync == null || m_grid.SelectedRows.Count == 0)
                return;
            object tag = m_grid.SelectedRows[0].Tag;
            MeasParam loc = (tag is int) ? m_bidirTest.GetEventLocation((int)tag) : null;
            if (loc != null && loc.IsValid)
                m_eventSync.SelectEvent(loc.Value, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_eventSync != null)
                m_eventSync.EventSelected -= SelectLocation;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_grid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            this.m_grid.AllowUserToAddRows = false;
            this.m_grid.AllowUserToDeleteRows = false;
            this.m_grid.ReadOnly = true;
            this.m_grid.RowHeadersVisible = false;
            this.m_grid.MultiSelect = false;
            this.m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_grid.BackgroundColor = Color.White;
            this.m_grid.Dock = DockStyle.Fill;
            this.m_grid.SelectionChanged += new EventHandler(this.m_grid_SelectionChanged);
            this.ClientSize = new Size(717, 336);
            this.Controls.Add(this.m_grid);
            this.Name = "OtdrBidirAvgForm";
            this.Load += new EventHandler(this.OtdrBidirAvgForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
