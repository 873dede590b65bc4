/*
 * Searches a document for repeated records and deletes the copies. When shown, the dialog hands
 * itself as FindRecordCopiesUI to DocForm.CheckForCopiedRecords, which reports progress, status
 * and each copy found through the interface and reads IsCanceled. Copies are listed checked,
 * beside the record each repeats. The delete buttons pass the copies' row numbers and a confirm
 * text to DocForm.DeleteCopies, and the dialog closes with OK once anything is deleted.
 * m_searching and m_canceled let the close button stop a running search instead of closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LinkWareData;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// What DocForm.CheckForCopiedRecords reports to while it searches a document for record copies.
    /// </summary>
    public interface FindRecordCopiesUI
    {
        void InitializeProgress(int total);
        void IncrementProgress();
        void ProgressDone();
        bool IsCanceled();
        void StatusText(string text, Color color);
        void ReportCopy(RecTblRecordCopy copy);
    }

    /// <summary>
    /// Utilities > Delete Duplicates: searches the document for copies of records as soon as it is
    /// shown, lists each copy with the record it repeats, and moves the checked (or all) copies to the
    /// recycle bin. DeletedCount tells the caller how many were moved.
    /// </summary>
    public class FindRecordCopiesDialog : Form, FindRecordCopiesUI
    {
        private DocForm m_doc;
        private bool m_canceled;
        /// <summary>
        /// True only while CheckForCopiedRecords runs inside the Shown handler.
        /// </summary>
        private bool m_searching;
        private int m_deletedCount;
        private ListView lvCopies;
        private ProgressBar progress;
        private Label lblStatus;
        private Button bDeleteSelected;
        private Button bDeleteAll;
        private Button bClose;

        public int DeletedCount
        {
            get { return m_deletedCount; }
        }

        public FindRecordCopiesDialog(DocForm doc)
        {
            m_doc = doc;
            lvCopies = new ListView { Location = new Point(12, 12), Size = new Size(620, 260), View = View.Details, CheckBoxes = true, FullRowSelect = true };
            lvCopies.Columns.Add("", 150);
            lvCopies.Columns.Add("", 160);
            lvCopies.Columns.Add("", 150);
            lvCopies.Columns.Add("", 160);
            lblStatus = new Label { Location = new Point(12, 280), Size = new Size(620, 20) };
            progress = new ProgressBar { Location = new Point(12, 302), Size = new Size(620, 16) };
            bDeleteSelected = new Button { Location = new Point(12, 330), Size = new Size(170, 24), Enabled = false };
            bDeleteAll = new Button { Location = new Point(190, 330), Size = new Size(170, 24), Enabled = false };
            bClose = new Button { Location = new Point(532, 330), Size = new Size(100, 24) };
            Controls.AddRange(new Control[] { lvCopies, lblStatus, progress, bDeleteSelected, bDeleteAll, bClose });
            CancelButton = bClose;
            ClientSize = new Size(644, 366);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += FindRecordCopiesDialog_Shown;
            bDeleteSelected.Click += (s, e) => DeleteCopies(true);
            bDeleteAll.Click += (s, e) => DeleteCopies(false);
            bClose.Click += bClose_Click;
            // Any closing also sets the cancel flag, which IsCanceled reports to a search still
            // running.
            FormClosing += (s, e) => m_canceled = true;
        }

        private void FindRecordCopiesDialog_Shown(object sender, EventArgs e)
        {
            Text = Txt.MDUP_CLEAN;
            lvCopies.Columns[0].Text = Txt.DUPLICATE_RECORD;
            lvCopies.Columns[1].Text = Txt.LOCATION_COPY;
            lvCopies.Columns[2].Text = Txt.IS_DUPLICATE_OF;
            lvCopies.Columns[3].Text = Txt.LOCATION_COPY;
            bDeleteSelected.Text = Txt.DELETE_SELECTED_COPIES;
            bDeleteAll.Text = Txt.DELETE_ALL_COPIES;
            bClose.Text = Txt.CANCEL;

            m_searching = true;
            // The search runs inside the Shown handler, and its results arrive through ReportCopy
            // and the progress methods.
            m_doc.CheckForCopiedRecords(this);
            m_searching = false;
            // The form may have been closed and disposed while the search ran; then no control is
            // touched.
            if (IsDisposed)
            {
                return;
            }
            bClose.Text = Txt.EXIT;
            // With no copies found, the delete buttons stay disabled and the status keeps whatever
            // text the search last set.
            if (lvCopies.Items.Count > 0)
            {
                StatusText(string.Format(Txt.COPIES_FOUND, lvCopies.Items.Count), Color.Black);
                bDeleteSelected.Enabled = bDeleteAll.Enabled = true;
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            // During the search the button cancels it; the copies found so far stay listed.
            if (m_searching)
            {
                m_canceled = true;
                return;
            }
            Close();
        }

        private void DeleteCopies(bool checkedOnly)
        {
            List<int> rows = new List<int>();
            foreach (ListViewItem item in lvCopies.Items)
            {
                if (!checkedOnly || item.Checked)
                {
                    // Only the copy's row is collected, never the original's. With checkedOnly
                    // false, every listed copy is included.
                    rows.Add((int)((RecTblRecordCopy)item.Tag).copy.row);
                }
            }
            if (rows.Count == 0)
            {
                return;
            }
            m_deletedCount = m_doc.DeleteCopies(rows, checkedOnly ? Txt.DELETE_SELECTED_COPIES_CONFIRM : Txt.DELETE_ALL_COPIES_CONFIRM);
            // When DeleteCopies reports none deleted, the dialog stays open.
            if (m_deletedCount > 0)
            {
                DialogResult = DialogResult.OK;
            }
        }

        #region FindRecordCopiesUI
        public void InitializeProgress(int total)
        {
            progress.Minimum = 0;
            // Kept at least 1 so that an empty search still fills the bar on ProgressDone.
            progress.Maximum = Math.Max(total, 1);
            progress.Value = 0;
        }

        public void IncrementProgress()
        {
            // Extra increments stop at Maximum, since ProgressBar rejects a Value above it.
            if (progress.Value < progress.Maximum)
            {
                progress.Value++;
            }
        }

        public void ProgressDone()
        {
            progress.Value = progress.Maximum;
        }

        public bool IsCanceled()
        {
            return m_canceled;
        }

        public void StatusText(string text, Color color)
        {
            lblStatus.ForeColor = color;
            lblStatus.Text = text;
        }

        public void ReportCopy(RecTblRecordCopy copy)
        {
            // Invalid copies are not listed. Valid ones start checked and carry the copy object in
            // Tag, which DeleteCopies reads back.
            if (!copy.Valid)
            {
                return;
            }
            ListViewItem item = new ListViewItem(new string[] {
                copy.copy.cableId, copy.copy.locationText, copy.original.cableId, copy.original.locationText });
            item.Checked = true;
            item.Tag = copy;
            lvCopies.Items.Add(item);
        }
        #endregion
    }
}
