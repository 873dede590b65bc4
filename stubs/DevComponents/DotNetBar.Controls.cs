// Stand-in for the DevComponents DotNetBar suite, written from the program's callers (only the members they use):
// namespace DevComponents.DotNetBar.Controls: group panel, grid, list view, text box, check box, progress.
using System.Drawing;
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
        /// A click or an arrow key raises no SelectionChanged with no row selected midway, as on Windows: Mono clears the
        /// selection before it selects the new row, and a handler that answers an empty selection by selecting a row again
        /// moves the current cell and scrolls the list under the pointer. Held back, that event is raised after the move
        /// only if nothing was selected after it.
        /// </summary>
        protected override void OnSelectionChanged(System.EventArgs e)
        {
            m_heldEmpty = m_moving > 0 && SelectedRows.Count == 0;
            if (!m_heldEmpty) base.OnSelectionChanged(e);
        }
        protected override void OnMouseDown(MouseEventArgs e) { Move(() => { base.OnMouseDown(e); return true; }); }
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) { return Move(() => base.ProcessDataGridViewKey(e)); }
        bool Move(System.Func<bool> move)
        {
            m_moving++;
            try { return move(); }
            finally { if (--m_moving == 0 && m_heldEmpty) { m_heldEmpty = false; base.OnSelectionChanged(System.EventArgs.Empty); } }
        }
        int m_moving;
        bool m_heldEmpty;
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
