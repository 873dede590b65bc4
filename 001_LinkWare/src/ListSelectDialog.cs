/*
 * Shows a modal pick-one list of strings. The static Show fills the public fields, the Load
 * handler copies them into the controls, and once the dialog closes with OK, Selection maps the
 * picked text back to its index in List. The fields are read only in Load, so they must be set
 * before ShowDialog. OK is enabled only while an entry is picked, and double-clicking an entry
 * also closes the dialog as OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// Lets the user pick one entry of a list of strings. Selection is the index of the picked
    /// entry in List, or -1 when nothing is picked.
    /// </summary>
    public class ListSelectDialog : Form
    {
        private Label lbInfo;
        private ListBox lbList;
        private ButtonX bOK;
        private ButtonX bCancel;

        public string Title;
        public string Info;
        public string[] List;
        /// <summary>
        /// An index outside List is ignored in Load, and -1 leaves nothing picked.
        /// </summary>
        public int InitialSelection = -1;
        /// <summary>
        /// Shows the entries in alphabetical order; Selection still indexes List.
        /// </summary>
        public bool Sorted;

        public int Selection
        {
            // The index is found by text, so it stays right when Sorted reorders the box. With
            // duplicate strings the first match wins. Example: List {"b","a"} sorted shows "a"
            // first, and picking it gives IndexOf = 1.
            get { return (lbList.SelectedItem == null || List == null) ? -1 : Array.IndexOf(List, (string)lbList.SelectedItem); }
        }

        /// <summary>
        /// Returns the index of the picked entry, or -1 when the user cancels.
        /// </summary>
        public static int Show(string info, string[] list, string title, bool sorted, int initialSelection = -1)
        {
            using (ListSelectDialog dlg = new ListSelectDialog())
            {
                dlg.Info = info;
                dlg.List = list;
                dlg.Title = title;
                dlg.Sorted = sorted;
                dlg.InitialSelection = initialSelection;
                // Selection is read before the using block disposes the dialog. Cancel, Escape and
                // closing the window all give -1.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.Selection : -1;
            }
        }

        public ListSelectDialog()
        {
            lbInfo = new Label();
            lbInfo.Location = new Point(12, 9);
            lbInfo.Size = new Size(316, 32);
            lbList = new ListBox();
            lbList.Location = new Point(12, 44);
            lbList.Size = new Size(316, 186);
            // A double click on empty space picks nothing, so the dialog stays open.
            lbList.DoubleClick += delegate { if (lbList.SelectedItem != null) DialogResult = DialogResult.OK; };
            // bOK is created below, but this handler only runs when the selection changes, which
            // happens after the constructor is done.
            lbList.SelectedIndexChanged += delegate { bOK.Enabled = lbList.SelectedItem != null; };
            bOK = new ButtonX();
            bOK.Location = new Point(162, 240);
            bOK.Size = new Size(80, 24);
            bOK.DialogResult = DialogResult.OK;
            bCancel = new ButtonX();
            bCancel.Location = new Point(248, 240);
            bCancel.Size = new Size(80, 24);
            bCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lbInfo, lbList, bOK, bCancel });

            ClientSize = new Size(340, 276);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = bOK;
            CancelButton = bCancel;
            Load += new EventHandler(ListSelectDialog_Load);
        }

        private void ListSelectDialog_Load(object sender, EventArgs e)
        {
            // Falls back to the program name when no title is given.
            Text = string.IsNullOrEmpty(Title) ? LinkWareApp.Name : Title;
            lbInfo.Text = Info;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            // Sorted is set before the items are added, so they go in already in alphabetical
            // order.
            lbList.Sorted = Sorted;
            if (List != null)
            {
                lbList.Items.AddRange(List);
                if (InitialSelection >= 0 && InitialSelection < List.Length)
                {
                    // The entry is picked by its text, not its index, because sorting can move it
                    // away from its position in List.
                    lbList.SelectedItem = List[InitialSelection];
                }
            }
            // With no valid initial selection, OK starts disabled.
            bOK.Enabled = lbList.SelectedItem != null;
        }
    }
}
