// Stand-in for the DevComponents DotNetBar suite, written from the program's callers (only the members they use):
// namespace DevComponents.DotNetBar.Controls: group panel, grid, list view, text box, check box, progress.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Group box whose Style colours apply to it; the caption is its Text.</summary>
    public class GroupPanel : GroupBox
    {
        public GroupPanel() { Style = new ElementStyle(this); }
        public ElementStyle Style { get; }
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool IsShadowEnabled { get; set; }
        public bool DrawTitleBox { get; set; }
        public DialogResult DialogResult { get; set; }
    }

    /// <summary>Grid; a right-click on a row opens the row's ContextMenuStrip, which Mono's DataGridView never shows.</summary>
    public class DataGridViewX : DataGridView
    {
        public bool HighlightSelectedColumnHeaders { get; set; }
        public bool SelectAllSignVisible { get; set; }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int row = HitTest(e.X, e.Y).RowIndex;
            if (e.Button == MouseButtons.Right && row >= 0) Rows[row].ContextMenuStrip?.Show(this, e.Location);
        }
        /// <summary>The row drawn at the top: Mono's grid reports the last row set here, which it may not have scrolled to, and keeps it when its rows are refilled.</summary>
        public new int FirstDisplayedScrollingRowIndex
        {
            get { int top = HitTest(ClientSize.Width / 2, ColumnHeadersHeight + 1).RowIndex; return top >= 0 ? top : base.FirstDisplayedScrollingRowIndex; }
            set => base.FirstDisplayedScrollingRowIndex = value;
        }
        /// <summary>
        /// Up and Down move from the row selected alone (or the current row) to the next as a click does: Mono moves the
        /// current cell and then clears the selection, which a SelectionChanged handler may answer by selecting the old row
        /// again (so a click may leave the current cell behind). Here the row is selected alone first.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            int from = SelectedRows.Count == 1 ? SelectedRows[0].Index : CurrentCellAddress.Y;
            int row = from + (e.KeyData == Keys.Down ? 1 : e.KeyData == Keys.Up ? -1 : 0);
            if (row == from || row < 0 || row >= Rows.Count)
                return base.ProcessDataGridViewKey(e);
            Rows[row].Selected = true;
            foreach (DataGridViewRow other in SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index != row).ToList())
                other.Selected = false;
            CurrentCell = Rows[row].Cells[System.Math.Max(CurrentCellAddress.X, 0)];
            return true;
        }
    }

    public class ListViewEx : ListView
    {
        public ListViewEx() { Border = new ElementStyle(this); }
        public ElementStyle Border { get; }
    }

    public class TextBoxX : TextBox
    {
        public TextBoxX() { Border = new ElementStyle(this); }
        public ElementStyle Border { get; }
    }

    public class CheckBoxX : CheckBox
    {
        public CheckBoxX() { BackgroundStyle = new ElementStyle(this); }
        public ElementStyle BackgroundStyle { get; }
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>Progress shown by a ProgressBar; ProgressColor is its ForeColor.</summary>
    public class CircularProgress : ProgressBar
    {
        public CircularProgress() { BackgroundStyle = new ElementStyle(this); }
        public ElementStyle BackgroundStyle { get; }
        public eCircularProgressType ProgressBarType { get; set; }
        public Color ProgressColor { get => ForeColor; set => ForeColor = value; }
        public bool ProgressTextVisible { get; set; }
        public Color SpokeBorderLight { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}
