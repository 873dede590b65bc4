/*
 * A Windows Forms dialog that takes a list of cable IDs, shows them in a two-column grid and lets
 * the user pick new IDs for them. New IDs can be typed for one selected row, generated as a
 * sequence across several selected rows, or cleared. Callers add items with AddCableID before the
 * dialog is shown, and read RenamedCableIdList after it closes with OK. A grid row's index is used
 * directly as the index into m_listItems, so the grid is rebuilt in list order whenever the list
 * is sorted or reversed. Each selection change is also recorded as a SelectionPattern, which the
 * Repeat Pattern button can replay further down the grid.
 */
namespace LinkWare
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using TextLib;

    public class RenameCableIdsDialog : Form
    {
        /// <summary>
        /// Shared by every instance of the dialog, so the size the user last gave the form carries
        /// over to the next time it opens. A width of zero means no size has been captured yet.
        /// </summary>
        static private Size s_size = new Size(0, 0);

        /// <summary>
        /// The item at position i must belong to grid row i, because UpdateRenamedCableID and
        /// SelectedCableEditValue index this list by grid row index.
        /// </summary>
        private List<RenameItem> m_listItems;
        SelectionPattern m_selectionPattern;
        /// <summary>
        /// True while the Repeat Pattern handler selects rows, so the SelectionChanged events it
        /// raises do not overwrite the pattern being replayed.
        /// </summary>
        bool m_repeatingSelectionPattern;
        /// <summary>
        /// The first header click sorts the list and later clicks only reverse it, which flips
        /// between ascending and descending.
        /// </summary>
        bool m_sorted;

        /// <summary>
        /// These usage flags become true once a sequence or an individual rename is applied, and
        /// nothing here resets them.
        /// </summary>
        public bool UsageRenameSequence;
        public bool UsageRenameIndividual;

        public List<RenameItem> RenamedCableIdList
        {
            get {
                // A new list is built on each call, in the current order of m_listItems, which may
                // have been sorted. Items with a null or empty new ID are left out.
                List<RenameItem> listRenamed = new List<RenameItem>();
                foreach (RenameItem item in m_listItems)
                {
                    if (!string.IsNullOrEmpty(item.newID))
                        listRenamed.Add(item);
                }
                return listRenamed;
            }
        }

        public RenameCableIdsDialog()
        {
            InitializeComponent();
            m_listItems = new List<RenameItem>();
            m_selectionPattern = new SelectionPattern();
        }

        /// <summary>
        /// Only the Load handler copies m_listItems into the grid, so items must be added before
        /// the dialog is shown. The row argument is stored in the item and is not used as a grid
        /// index.
        /// </summary>
        public void AddCableID(string id, string idLong, int row)
        {
            RenameItem item = new RenameItem(row, id, idLong);
            m_listItems.Add(item);
        }

        private List<int> SelectedIndexes
        {
            get {
                // SelectedRows follows the order in which rows were selected, not their order in
                // the grid. Sorting the indexes lets sequences and the pattern run from top to
                // bottom.
                List<int> indexList = new List<int>();
                foreach (DataGridViewRow row in dataGridViewX1.SelectedRows)
                {
                    indexList.Add(row.Index);
                }
                indexList.Sort();
                return indexList;
            }
        }

        private void RenameCableIdsDialog_Load(object sender, EventArgs e)
        {           
            foreach (RenameItem item in m_listItems)
            {
                dataGridViewX1.Rows.Add(new[] { item.cableID });
            }

            // The text box takes the sequence button's position because ShowNewCableIDControls
            // never shows both at once.
            textBoxNewCableID.Top = buttonSequence.Top;
            buttonApply.Top = textBoxNewCableID.Bottom + 10;
            // The dialog opens with nothing selected and Rename disabled until some item has a new
            // ID.
            dataGridViewX1.ClearSelection();
            buttonRename.Enabled = false;
            Localize();

            // Restore last form size
            if (s_size.Width == 0)
                s_size = this.Size;
            else
                this.Size = s_size;
        }
      
        /// <summary>
        /// Update string captions
        /// </summary>
        private void Localize()
        {
            Text = Txt.CABLEID_RENAME;
            labelXSelect.Text = Txt.CABLEID_RENAME_SELECT_IN_LIST;
            buttonXSelectAll.Text = Txt.MSELECT_ALL;
            buttonRepeatPattern.Text = Txt.CABLEID_RENAME_REPEAT_PATTERN;
            labelRename.Text = Txt.CABLEID_RENAME_ENTER_NEW_IDS;
            buttonApply.Text = Txt.APPLY;
            buttonSequence.Text = Txt.CABLEID_SEQUENCE;
            checkBoxRepeatToEnd.Text = Txt.CABLEID_REPEAT_TO_END;
            buttonClear.Text = Txt.CLEAR;
            buttonRename.Text = Txt.RENAME;
            buttonXCancel.Text = Txt.CANCEL;
            dataGridViewX1.Columns[0].HeaderText = Txt.REPORT_CABLE_ID_LABEL;
            dataGridViewX1.Columns[1].HeaderText = Txt.CABLEID_RENAME_TO;
        }

        private void buttonXSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridViewX1.Rows)
            {
                row.Selected = true;
            }
        }

        private void dataGridViewX1_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_repeatingSelectionPattern)
                UpdateSelectionPattern();
            
            ShowNewCableIDControls();
        }
 
        private void ShowNewCableIDControls()
        {
            // With 0 rows selected every rename control is hidden. With 1 row the text box and
            // Apply show. With 2 or more the Sequence button shows instead.
            int numSelected = dataGridViewX1.SelectedRows.Count;
            bool multiple = numSelected > 1;
            bool single = (numSelected == 1);
            labelRename.Visible = multiple || single;
            buttonSequence.Visible = multiple;
            textBoxNewCableID.Visible = buttonApply.Visible = single;
            buttonClear.Visible = SelectedRowsRenamed();

            if (single)
            {
                textBoxNewCableID.Text = SelectedCableEditValue();
                textBoxNewCableID.Focus();
                // Puts the caret at the end of the text without selecting it, so the user can
                // append to the current ID.
                textBoxNewCableID.Select(textBoxNewCableID.Text.Length, 0);
            }
        }

        /// <summary>
        /// Get the CableID of first selected row (renamed cable id if avail, else cable id)
        /// </summary>
        /// <returns></returns>
        private string SelectedCableEditValue()
        {
            // Used both as the starting text for a single rename and as the seed for the sequence
            // dialog. When several rows are selected it picks the lowest row index, and it prefers
            // an ID already entered over the original one.
            int numSelected = dataGridViewX1.SelectedRows.Count;
            if (numSelected == 0)
                return "";
            
            int index = 0;
            if (numSelected == 1)
                index = dataGridViewX1.SelectedRows[0].Index;
            else
            {
                // get first selected row index
                List<int> indexList = SelectedIndexes;
                if (indexList != null && indexList.Count > 0)
                    index = indexList[0];
            }
            if (!string.IsNullOrEmpty(m_listItems[index].newID))
                return m_listItems[index].newID;
            return m_listItems[index].cableID;
        }

        private bool SelectedRowsRenamed()
        {
            foreach (DataGridViewRow row in dataGridViewX1.SelectedRows)
            {
                DataGridViewCell c = row.Cells[1];
                // Only a non-empty string in the second column counts. A missing cell or a value
                // that is not a string is treated as not renamed.
                if (!string.IsNullOrEmpty(c != null ? c.Value as string : null))
                    return true;
            }
            return false;
        }

        private void buttonSequence_Click(object sender, EventArgs e)
        {
            CableIdSequenceDialog dlg = new CableIdSequenceDialog();
            dlg.SupportsLowerCase = true;
            // 70 matches the MaxLength of the single-ID text box, so both ways of renaming share
            // the same length limit.
            dlg.MaxChars = 70;
            if (dlg.ShowDialog(SelectedCableEditValue(), "") == DialogResult.OK)
            {
                List<string> newIdList = dlg.IdList;
                if (newIdList == null || newIdList.Count == 0)
                    return;
                int i = 0;
                // IDs are assigned to selected rows in ascending order. If there are fewer IDs
                // than rows, the remaining rows keep their values. For example, with 5 rows
                // selected and 3 IDs returned, only the top three rows change.
                foreach (int index in SelectedIndexes)
                {
                    if (i >= newIdList.Count)
                        break;
                    UpdateRenamedCableID(index, newIdList[i++]);
                }
                dataGridViewX1.ClearSelection();
                EnableRenameButton();
                dataGridViewX1.FirstDisplayedScrollingRowIndex = 0;
                UsageRenameSequence = true;
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            string newId = textBoxNewCableID.Text;
            // Apply is visible only when exactly one row is selected, so this is that row. An
            // empty text box stores an empty ID, which then counts as not renamed.
            int index = dataGridViewX1.SelectedRows[0].Index;
            UpdateRenamedCableID(index, newId);
            dataGridViewX1.ClearSelection();
            EnableRenameButton();
            UsageRenameIndividual = true;
        }

        private void UpdateRenamedCableID(int i, string newCableID)
        {
            // Out-of-range indexes are ignored. Both the list item and the grid cell are updated
            // so the two stay in step.
            if (i >= 0 && i < dataGridViewX1.Rows.Count)
            {
                m_listItems[i].newID = newCableID;
                DataGridViewCell c = dataGridViewX1.Rows[i].Cells[1];
                if (c != null)
                    c.Value = newCableID;
            }
        }

        private void EnableRenameButton()
        {
            // Rename is enabled when any item in the whole list has a new ID, not just the
            // selected rows.
            foreach (RenameItem item in m_listItems)
            {
                if (!string.IsNullOrEmpty(item.newID))
                {
                    buttonRename.Enabled = true;
                    return;
                }
            }
            buttonRename.Enabled = false;
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog with OK, after which the caller reads
            // RenamedCableIdList.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Capture current selection as a pattern for repeating
        /// </summary>
        private void UpdateSelectionPattern()
        {
            m_selectionPattern.SelectionIndexes = SelectedIndexes;
            // The repeat button and the Repeat to End checkbox are offered only when the pattern
            // reports itself valid.
            buttonRepeatPattern.Enabled = m_selectionPattern.Valid;
            checkBoxRepeatToEnd.Visible = m_selectionPattern.Valid;
        }

        /// <summary>
        /// Repeat current selection pattern on clicked Repeat Pattern button
        /// </summary>
        private void buttonRepeatPattern_Click(object sender, EventArgs e)
        {
            // With Repeat to End unchecked the loop runs once, adding one more copy of the
            // pattern. When it is checked, the loop keeps going until the pattern is cleared for
            // running past the last row.
            while (m_selectionPattern != null && m_selectionPattern.Valid)
            {
                List<int> selectedIndexList = m_selectionPattern.GetNextSelectedIndexes();
                // following line causes selection changed event
                m_repeatingSelectionPattern = true;
                foreach (int index in selectedIndexList)
                {
                    // Rows that fit are still selected. The first index past the end clears the
                    // pattern, which makes Valid false and ends the loop.
                    if (index < dataGridViewX1.Rows.Count)
                        dataGridViewX1.Rows[index].Selected = true;
                    else
                    {
                        m_selectionPattern.Clear();
                        buttonRepeatPattern.Enabled = false;
                        checkBoxRepeatToEnd.Visible = false;
                    }
                }
                m_repeatingSelectionPattern = false;
                int lastIndex = selectedIndexList.Count - 1;
                // Scrolls so the last newly selected row sits near the bottom of the view. For
                // example, with 20 rows displayed and the last selected row at 30, row 12 becomes
                // the first row shown.
                int last = Math.Min(selectedIndexList[lastIndex], dataGridViewX1.Rows.Count - 1);
                if (last >= dataGridViewX1.DisplayedRowCount(false))
                    dataGridViewX1.FirstDisplayedScrollingRowIndex = (last - dataGridViewX1.DisplayedRowCount(false) + 2);
                if (!checkBoxRepeatToEnd.Checked)
                    break;
            }
        }

        private void RenameCableIdsDialog_Resize(object sender, EventArgs e)
        {
            // Stored on every resize so the next instance opens at this size.
            s_size = this.Size;

            // The panel fills the form, so its right and bottom edges give the usable width and
            // height.
            int panelWidth = panelEx1.Right;
            int panelHeight = panelEx1.Bottom;

            // right-align the labels
            int x = panelWidth - 5 - labelXSelect.Width;
            int y = labelXSelect.Top;
            labelXSelect.Location = new Point(x, y);
            y = labelRename.Top;
            labelRename.Location = new Point(x, y);

            // keep middle buttons in same position relative to labels
            y = buttonXSelectAll.Top;
            x = labelXSelect.Left + 15;  // indent a litle to be under the text
            buttonXSelectAll.Location = new Point(x,y);
            y = buttonRepeatPattern.Top;
            buttonRepeatPattern.Location = new Point(x, y);

            y = buttonClear.Top;
            x = buttonXSelectAll.Right + 5;
            buttonClear.Location = new Point(x, y);
            y = checkBoxRepeatToEnd.Top;
            x = buttonRepeatPattern.Left+15;
            checkBoxRepeatToEnd.Location = new Point(x, y);

            y = buttonSequence.Top;
            x = labelRename.Left + 15;
            buttonSequence.Location = new Point(x,y);
            // Both controls share one spot, since only one is visible at a time.
            textBoxNewCableID.Location = new Point(x,y);
            y = buttonApply.Top;
            // Keeps Apply right-aligned under the text box.
            x = textBoxNewCableID.Right - buttonApply.Width;
            buttonApply.Location = new Point(x,y);

            // Move bottom right buttons to fit current client area
            x = panelWidth - 10 - buttonXCancel.Width;
            y = panelHeight - 20 - buttonXCancel.Height;
            buttonXCancel.Location = new Point(x, y);
            x = buttonXCancel.Left - 25 - buttonRename.Width;
            buttonRename.Location = new Point(x, y);

            // size the grid list
            int listWidth = buttonRename.Left - dataGridViewX1.Left - 20;
            // The grid width is capped at 1050 and split evenly between the two columns. For
            // example, a width of 520 gives (520 - 20) / 2 = 250 per column.
            if (listWidth > 1050)
                listWidth = 1050;
            int listHeight = panelHeight - dataGridViewX1.Top - 15;
            dataGridViewX1.Size = new Size(listWidth, listHeight);
            int colWidth = (listWidth-20)/2;
            dataGridViewX1.Columns[0].Width = colWidth;
            dataGridViewX1.Columns[1].Width = colWidth;
        }

        private void RenameCableIdsDialog_HelpRequested(object sender, HelpEventArgs e)
        {
            // Raised by the F1 key, and opens the cable ID renaming help topic.
            LwHelp.ShowTopic(LwHelpTopic.CableIdRenaming);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            foreach (int index in SelectedIndexes)
            {
                // An empty string marks the item as not renamed, so it drops out of
                // RenamedCableIdList.
                UpdateRenamedCableID(index, ""); 
            }
            dataGridViewX1.ClearSelection();
            EnableRenameButton();
        }

        private void DataGridViewX1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the Cable ID column reacts. Its sort mode is Programmatic, so the grid does not
            // sort by itself and this handler reorders the data. The glyph toggles between
            // ascending and descending.
            if (e.ColumnIndex == 0)
            {
                if (dataGridViewX1.Columns[0].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    dataGridViewX1.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                else
                    dataGridViewX1.Columns[0].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                if (!m_sorted)
                {
                    // Uses RenameItem's default comparison. Later clicks reverse the already
                    // sorted list, so each click flips the order to match the glyph.
                    m_listItems.Sort();
                    m_sorted = true;
                }
                else
                    m_listItems.Reverse();

                dataGridViewX1.ClearSelection();
                // The grid is rebuilt from the reordered list so that row i again matches
                // m_listItems[i]. Any new IDs are copied back into the second column.
                dataGridViewX1.Rows.Clear();
                foreach (RenameItem item in m_listItems)
                {
                    int index = dataGridViewX1.Rows.Add(new[] { item.cableID });
                    DataGridViewCell c = dataGridViewX1.Rows[index].Cells[1];
                    if (c != null && !string.IsNullOrEmpty(item.newID))
                        c.Value = item.newID;
                }
            }
        }

        #region VS-Generated Code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose and only when it is
            // non-null.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.buttonClear = new DevComponents.DotNetBar.ButtonX();
			this.checkBoxRepeatToEnd = new System.Windows.Forms.CheckBox();
			this.buttonApply = new DevComponents.DotNetBar.ButtonX();
			this.textBoxNewCableID = new System.Windows.Forms.TextBox();
			this.buttonSequence = new DevComponents.DotNetBar.ButtonX();
			this.labelRename = new DevComponents.DotNetBar.LabelX();
			this.buttonRepeatPattern = new DevComponents.DotNetBar.ButtonX();
			this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
			this.buttonRename = new DevComponents.DotNetBar.ButtonX();
			this.buttonXSelectAll = new DevComponents.DotNetBar.ButtonX();
			this.labelXSelect = new DevComponents.DotNetBar.LabelX();
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.panelEx1.Controls.Add(this.buttonClear);
			this.panelEx1.Controls.Add(this.checkBoxRepeatToEnd);
			this.panelEx1.Controls.Add(this.buttonApply);
			this.panelEx1.Controls.Add(this.textBoxNewCableID);
			this.panelEx1.Controls.Add(this.buttonSequence);
			this.panelEx1.Controls.Add(this.labelRename);
			this.panelEx1.Controls.Add(this.buttonRepeatPattern);
			this.panelEx1.Controls.Add(this.dataGridViewX1);
			this.panelEx1.Controls.Add(this.buttonXCancel);
			this.panelEx1.Controls.Add(this.buttonRename);
			this.panelEx1.Controls.Add(this.buttonXSelectAll);
			this.panelEx1.Controls.Add(this.labelXSelect);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(883, 540);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			// 
			// buttonClear
			// 
			this.buttonClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonClear.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonClear.Location = new System.Drawing.Point(756, 56);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(107, 27);
			this.buttonClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonClear.TabIndex = 12;
			this.buttonClear.Text = "Clear";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// checkBoxRepeatToEnd
			// 
			this.checkBoxRepeatToEnd.AutoSize = true;
			this.checkBoxRepeatToEnd.Location = new System.Drawing.Point(612, 131);
			this.checkBoxRepeatToEnd.Name = "checkBoxRepeatToEnd";
			this.checkBoxRepeatToEnd.Size = new System.Drawing.Size(125, 17);
			this.checkBoxRepeatToEnd.TabIndex = 11;
			this.checkBoxRepeatToEnd.Text = "Repeat to end of List";
			this.checkBoxRepeatToEnd.UseVisualStyleBackColor = true;
			// 
			// buttonApply
			// 
			this.buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonApply.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonApply.Location = new System.Drawing.Point(728, 266);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(111, 27);
			this.buttonApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonApply.TabIndex = 10;
			this.buttonApply.Text = "Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// textBoxNewCableID
			// 
			this.textBoxNewCableID.Location = new System.Drawing.Point(582, 240);
			this.textBoxNewCableID.MaxLength = 70;
			this.textBoxNewCableID.Name = "textBoxNewCableID";
			this.textBoxNewCableID.Size = new System.Drawing.Size(257, 20);
			this.textBoxNewCableID.TabIndex = 9;
			// 
			// buttonSequence
			// 
			this.buttonSequence.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonSequence.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonSequence.Location = new System.Drawing.Point(584, 202);
			this.buttonSequence.Name = "buttonSequence";
			this.buttonSequence.Size = new System.Drawing.Size(162, 27);
			this.buttonSequence.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonSequence.TabIndex = 8;
			this.buttonSequence.Text = "Cable ID Sequence";
			this.buttonSequence.Click += new System.EventHandler(this.buttonSequence_Click);
			// 
			// labelRename
			// 
			this.labelRename.BackgroundStyle.Class = "";
			this.labelRename.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelRename.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRename.Location = new System.Drawing.Point(552, 178);
			this.labelRename.Name = "labelRename";
			this.labelRename.Size = new System.Drawing.Size(299, 21);
			this.labelRename.TabIndex = 7;
			this.labelRename.Text = "Enter New Cable IDs";
			this.labelRename.TextLineAlignment = System.Drawing.StringAlignment.Near;
			// 
			// buttonRepeatPattern
			// 
			this.buttonRepeatPattern.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonRepeatPattern.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonRepeatPattern.Location = new System.Drawing.Point(582, 93);
			this.buttonRepeatPattern.Name = "buttonRepeatPattern";
			this.buttonRepeatPattern.Size = new System.Drawing.Size(164, 27);
			this.buttonRepeatPattern.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonRepeatPattern.TabIndex = 6;
			this.buttonRepeatPattern.Text = "Repeat Selection Pattern";
			this.buttonRepeatPattern.Click += new System.EventHandler(this.buttonRepeatPattern_Click);
			// 
			// dataGridViewX1
			// 
			this.dataGridViewX1.AllowUserToAddRows = false;
			this.dataGridViewX1.AllowUserToDeleteRows = false;
			this.dataGridViewX1.AllowUserToResizeRows = false;
			this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewX1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.dataGridViewX1.HighlightSelectedColumnHeaders = false;
			this.dataGridViewX1.Location = new System.Drawing.Point(15, 20);
			this.dataGridViewX1.Name = "dataGridViewX1";
			this.dataGridViewX1.RowHeadersVisible = false;
			this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewX1.Size = new System.Drawing.Size(520, 506);
			this.dataGridViewX1.TabIndex = 5;
			this.dataGridViewX1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewX1_ColumnHeaderMouseClick);
			this.dataGridViewX1.SelectionChanged += new System.EventHandler(this.dataGridViewX1_SelectionChanged);
			// 
			// Column1
			// 
			this.Column1.HeaderText = "Cable ID";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.Column1.Width = 250;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "Renamed Cable ID";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column2.Width = 250;
			// 
			// buttonXCancel
			// 
			this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonXCancel.Location = new System.Drawing.Point(748, 495);
			this.buttonXCancel.Name = "buttonXCancel";
			this.buttonXCancel.Size = new System.Drawing.Size(117, 32);
			this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonXCancel.TabIndex = 4;
			this.buttonXCancel.Text = "Cancel";
			// 
			// buttonRename
			// 
			this.buttonRename.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonRename.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonRename.Location = new System.Drawing.Point(552, 494);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(171, 32);
			this.buttonRename.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonRename.TabIndex = 3;
			this.buttonRename.Text = "Rename";
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// buttonXSelectAll
			// 
			this.buttonXSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonXSelectAll.Location = new System.Drawing.Point(582, 56);
			this.buttonXSelectAll.Name = "buttonXSelectAll";
			this.buttonXSelectAll.Size = new System.Drawing.Size(164, 27);
			this.buttonXSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.buttonXSelectAll.TabIndex = 2;
			this.buttonXSelectAll.Text = "Select All";
			this.buttonXSelectAll.Click += new System.EventHandler(this.buttonXSelectAll_Click);
			// 
			// labelXSelect
			// 
			this.labelXSelect.BackgroundStyle.Class = "";
			this.labelXSelect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelXSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelXSelect.Location = new System.Drawing.Point(552, 21);
			this.labelXSelect.Name = "labelXSelect";
			this.labelXSelect.Size = new System.Drawing.Size(299, 29);
			this.labelXSelect.TabIndex = 1;
			this.labelXSelect.Text = "Select Cable IDs in List to Rename";
			// 
			// RenameCableIdsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonXCancel;
			this.ClientSize = new System.Drawing.Size(883, 540);
			this.ControlBox = false;
			this.Controls.Add(this.panelEx1);
			this.MinimumSize = new System.Drawing.Size(700, 500);
			this.Name = "RenameCableIdsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rename Cable IDs";
			this.Load += new System.EventHandler(this.RenameCableIdsDialog_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RenameCableIdsDialog_HelpRequested);
			this.Resize += new System.EventHandler(this.RenameCableIdsDialog_Resize);
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
			this.ResumeLayout(false);

        }
        DevComponents.DotNetBar.PanelEx panelEx1;
        DevComponents.DotNetBar.ButtonX buttonXCancel;
        DevComponents.DotNetBar.ButtonX buttonRename;
        DevComponents.DotNetBar.ButtonX buttonXSelectAll;
        DevComponents.DotNetBar.LabelX labelXSelect;
        DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        DevComponents.DotNetBar.ButtonX buttonApply;
        System.Windows.Forms.TextBox textBoxNewCableID;
        DevComponents.DotNetBar.ButtonX buttonSequence;
        DevComponents.DotNetBar.LabelX labelRename;
        DevComponents.DotNetBar.ButtonX buttonRepeatPattern;
        System.Windows.Forms.CheckBox checkBoxRepeatToEnd;
        DevComponents.DotNetBar.ButtonX buttonClear;
        /// <summary>
        /// Both columns are read-only, so IDs change only through the dialog's buttons, never by
        /// editing cells.
        /// </summary>
        System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        System.Windows.Forms.DataGridViewTextBoxColumn Column2;

        #endregion
        #endregion

    }
}
