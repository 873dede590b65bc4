using System;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Lists the merged events of an OTDR test, one row per event. Selecting a row tells the other
    /// OTDR tabs of the dialog where the event lies; a selection made in another tab selects the
    /// nearest event here.
    /// </summary>
    public class OtdrEventsForm : Form
    {
        private OtdrTest m_otdrTest;
        private OtdrEventSync m_eventSync;
        /// <summary>
        /// Set while a row is selected from code, so the selection is not sent back out
        /// </summary>
        private bool m_selecting;
        protected DataGridView m_grid;

        public OtdrEventsForm(OtdrTest otdrTest, OtdrEventSync eventSync) : this(eventSync)
        {
            m_otdrTest = otdrTest;
        }

        /// <summary>
        /// For a table of another test's events: it fills the grid and names the events' locations.
        /// </summary>
        protected OtdrEventsForm(OtdrEventSync eventSync)
        {
            m_eventSync = eventSync;
            InitializeComponent();
        }

        private void OtdrEventsForm_Load(object sender, EventArgs e)
        {
            m_selecting = true;
            bool filled = FillGrid();
            m_grid.ClearSelection();
            m_selecting = false;
            if (!filled)
                return;

            // Start at the event the other tabs selected last, else at the worst event.
            if (m_eventSync != null && !double.IsNaN(m_eventSync.SelectLocation))
                SelectLocation(m_eventSync.SelectLocation, null);
            else
                SelectEventRow(WorstEventIndex());

            if (m_eventSync != null)
                m_eventSync.EventSelected += SelectLocation;
        }

        /// <summary>
        /// The columns, and a row per event with the event's index as its tag; false when there is
        /// no test to show.
        /// </summary>
        protected virtual bool FillGrid()
        {
            m_grid.Columns.Add("loc", Txt.LOCATION);
            m_grid.Columns.Add("type", Txt.TYPE);
            m_grid.Columns.Add("status", Txt.STATUS);
            m_grid.Columns.Add("loss", Txt.LOSS_PNT);
            m_grid.Columns.Add("refl", Txt.REFLECT);
            m_grid.Columns.Add("attn", Txt.ATTN_COEFF_ABBRV);

            if (m_otdrTest == null)
                return false;

            for (int i = 0; i < m_otdrTest.GetMergedEventCount(); i++)
            {
                MergedEvent ev = m_otdrTest.GetMergedEvent(i);
                if (ev == null)
                    continue;
                int row = m_grid.Rows.Add(DataString.Text(UnitMgr.LengthParam(ev.Location), true),
                                          EnumString.Text(ev.Type),
                                          EnumString.Text(ev.Status),
                                          MsmtText(ev.GetWorstLoss()),
                                          MsmtText(ev.GetWorstReflectance()),
                                          MsmtText(ev.GetWorstAttnCoef()));
                m_grid.Rows[row].DefaultCellStyle.ForeColor = StatusColor.RedBlueBlack(ev.Status);
                m_grid.Rows[row].Tag = i;
            }
            return true;
        }

        protected virtual int WorstEventIndex()
        {
            return m_otdrTest.GetWorstEventIndex();
        }

        protected virtual int ClosestEventIndex(double location)
        {
            return m_otdrTest.FindClosestEventIndex(location);
        }

        /// <summary>
        /// The event's location measured from End1; null when it has none.
        /// </summary>
        protected virtual double? EventLocation(int eventIdx)
        {
            return m_otdrTest.GetEventLocationRelativeToEnd1(eventIdx);
        }

        internal static string MsmtText(SingleMeasurement msmt)
        {
            return (msmt != null && msmt.Measured != null) ? DataString.Text(msmt.Measured, true) : "";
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

        /// <summary>
        /// Another view selected an event at location (measured from End1)
        /// </summary>
        private void SelectLocation(double location, Form form)
        {
            if (form == this || double.IsNaN(location))
                return;
            SelectEventRow(ClosestEventIndex(location));
        }

        private void m_grid_SelectionChanged(object sender, EventArgs e)
        {
            if (m_selecting || m_eventSync == null || m_grid.SelectedRows.Count == 0)
                return;
            object tag = m_grid.SelectedRows[0].Tag;
            double? location = (tag is int) ? EventLocation((int)tag) : null;
            if (location.HasValue)
                m_eventSync.SelectEvent(location.Value, this);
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
            this.Name = "OtdrEventsForm";
            this.Load += new EventHandler(this.OtdrEventsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
