using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LinkWare;
using Xunit;
using static LinkWare.Tests.SettingsTesterTests;

namespace LinkWare.Tests
{
    /// <summary>
    /// The document window's work from the main window's menus of the program started in-process:
    /// LinkIQ result files that the test writes are imported by File > Open, then saved, closed and
    /// reopened; found, sorted and renamed; cut from one document and pasted into another.
    /// </summary>
    public class DocumentTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "lwdoc_" + Path.GetRandomFileName());

        public DocumentTests() { Directory.CreateDirectory(m_dir); }

        public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

        internal static T OnUi<T>(MainForm main, Func<T> f) { return (T)main.Invoke(f); }

        internal static DocForm Active(MainForm main) { return OnUi(main, () => (DocForm)main.ActiveMdiChild); }

        // The cable IDs of a document's list, top to bottom.
        internal static string[] Ids(MainForm main, DocForm doc)
        {
            return OnUi(main, () => doc.List.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colID"].FormattedValue.ToString()).ToArray());
        }

        // Mono's file dialog answered as a user does: the path typed into its name box, then Open/Save.
        internal static Func<Form, DialogResult?> FileDialog(string path)
        {
            bool typed = false;
            return f =>
            {
                if (f.GetType().Name != "DialogForm")
                    return f is ProgressDialog ? DialogResult.None : DialogResult.OK;   // progress runs on
                if (!typed)
                {
                    typed = true;
                    f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    f.BeginInvoke(new Action(f.AcceptButton.PerformClick));
                }
                return DialogResult.None;
            };
        }

        // The tree's "Archive All Records" node, clicked: the list shows every record of the
        // document (a result file carries no project, so its records sit in no project folder).
        internal static void ShowAll(MainForm main, DocForm doc) { SelectNode(main, doc, n => n.ImageIndex == 1); }

        // A tree node clicked: the first child of the document's root that matches.
        static void SelectNode(MainForm main, DocForm doc, Func<DevComponents.AdvTree.Node, bool> match)
        {
            var tree = Field<DevComponents.AdvTree.AdvTree>(doc, "tree");
            main.Invoke(new Action(() => tree.SelectedNode = tree.Nodes[0].Nodes.Cast<DevComponents.AdvTree.Node>().First(match)));
        }

        // Utility > Delete Duplicates: Delete All once the search, which runs as the dialog is shown, has
        // ended and enabled it; Yes to its question.
        static List<string> DeleteAllCopies(MainForm main)
        {
            var deleteAll = ClickOnce(typeof(FindRecordCopiesDialog), "bDeleteAll", f => { });
            bool found = false;
            return Menu(main, "menuFindCopies_Click", f => f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes
                : !found && !(found = Field<Button>(f, "bDeleteAll").Enabled) ? DialogResult.None : deleteAll(f));
        }

        // The trash node: image 2 when empty, 3 when it holds records.
        static bool IsTrash(DevComponents.AdvTree.Node n) { return n.ImageIndex == 2 || n.ImageIndex == 3; }

        // The row of cable ID id alone selected, as a click on it leaves the list (that row first:
        // the list selects the current row whenever none is selected).
        static void SelectRow(MainForm main, DocForm doc, string id)
        {
            main.Invoke(new Action(() =>
            {
                foreach (DataGridViewRow r in doc.List.Rows.Cast<DataGridViewRow>().OrderBy(r => r.Cells["colID"].FormattedValue.ToString() != id))
                    r.Selected = r.Cells["colID"].FormattedValue.ToString() == id;
            }));
        }

        // A mouse button pressed and let go on the row of cable ID id.
        static void Click(MainForm main, DocForm doc, string id, MouseButtons button)
        {
            main.Invoke(new Action(() =>
            {
                Rectangle r = doc.List.GetRowDisplayRectangle(doc.List.Rows.Cast<DataGridViewRow>().Single(row => "" + row.Cells["colID"].FormattedValue == id).Index, true);
                var click = new MouseEventArgs(button, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
                foreach (string on in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(DataGridView).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(doc.List, new object[] { click });
            }));
        }

        // Each id a LinkIQ cable result file, imported into the active document by File > Open.
        void Import(MainForm main, params string[] ids)
        {
            foreach (string id in ids)
            {
                string path = Path.Combine(m_dir, id + ".json");
                // Its wire map with the picture the tester draws, which the detail window shows.
                File.WriteAllText(path, TwoRecordDoc.CableJson(id, "pass").Replace("\"wiremap\":{", "\"wiremap\":{\"svg\":\"<svg xmlns='http://www.w3.org/2000/svg'/>\","));
                Menu(main, "tbOpen_Click", FileDialog(path));
            }
            ShowAll(main, Active(main));
        }

        // File > Exit, answering No to each "save changes?" question.
        static void Close(MainForm main, Thread ui)
        {
            Run(main, "Exit", main.Close, f => DialogResult.No);
            Assert.True(ui.Join(30000));
            EndInstance();
        }

        // The program started in-process for a job, with File > Open and Save As beginning in dir,
        // and exited after it.
        internal static void InProgram(string dir, Action<MainForm> job)
        {
            Thread ui;
            MainForm main = Start(out ui);
            MySettings.FlwPath = dir;
            try { job(main); }
            finally { Close(main, ui); }
        }

        [Fact]
        public void NewImportSaveCloseReopen()
        {
            InProgram(m_dir, main =>
            {
                Menu(main, "bNew_Click");
                DocForm doc = Active(main);
                Import(main, "C-01", "C-02", "C-03");
                Assert.Equal(new[] { "C-01", "C-02", "C-03" }, Ids(main, doc).OrderBy(s => s));

                // Edit > Notes: the document's notes are saved with it.
                Menu(main, "menuNotes_Click", ClickOnce(typeof(NotesDialog), "bOK", f => ((NotesDialog)f).Notes = "floor 2, east wing"));

                string flw = Path.Combine(m_dir, "three.flw");
                Menu(main, "menuSaveAs_Click", FileDialog(flw));
                Assert.True(File.Exists(flw));
                Assert.Equal("three.flw", OnUi(main, () => doc.Text));
                Menu(main, "bClose_Click");
                Assert.Equal(1, OnUi(main, () => main.MdiChildren.Length));

                Menu(main, "tbOpen_Click", FileDialog(flw));
                Assert.Equal(2, OnUi(main, () => main.MdiChildren.Length));
                Assert.Equal(new[] { "C-01", "C-02", "C-03" }, Ids(main, Active(main)).OrderBy(s => s));
                Assert.Equal("floor 2, east wing", OnUi(main, () => Active(main).Admin.GetDbNotes()));

                // Closed again, it is the first of File's recent files, whose click opens it.
                Menu(main, "bClose_Click");
                Run(main, "MRU_Click", () => StartTests.Bars(main).SelectMany(b => b.Items.OfType<ToolStripMenuItem>())
                    .SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Name == "menuMRU1").PerformClick(), null);
                Assert.Equal("three.flw", OnUi(main, () => Active(main).Text));
            });
        }

        [Fact]
        public void FindSortAndRenameCableIds()
        {
            InProgram(m_dir, main =>
            {
                SortRecs.SortItem[] sort = (SortRecs.SortItem[])main.SortRecs.SortItems.Clone();
                try
                {
                    DocForm doc = Active(main);
                    Import(main, "C-02", "C-03", "C-01");

                    // Edit > Find: the record whose cable ID holds the text becomes the current one.
                    Menu(main, "menuFind_Click", ClickOnce(typeof(FindDialog), "bOK", f => Field<TextBox>(f, "tbFind").Text = "C-03"));
                    Assert.Equal("C-03", OnUi(main, () => { doc.Rec.Move(doc.CurrentRow); return doc.Rec.cableId; }));
                    // A text in no record ends on the "unable to find" message.
                    Assert.Contains("MessageBoxForm: \"X-99\" - " + TextLib.Txt.UNABLE_TO_FIND,
                        Menu(main, "menuFind_Click", ClickOnce(typeof(FindDialog), "bOK", f => Field<TextBox>(f, "tbFind").Text = "X-99")));

                    // Edit > Sort: cable ID, descending.
                    Menu(main, "menuSort_Click", ClickOnce(typeof(SortOptionsDialog), "bOK", f =>
                    {
                        Field<ComboBox>(f, "cb1").SelectedItem = SortRecs.GetSortColumnName(SortRecs.HeaderType.CableId);
                        Field<RadioButton>(f, "rbDesc1").Checked = true;
                    }));
                    Assert.Equal(new[] { "C-03", "C-02", "C-01" }, Ids(main, doc));

                    // Rename cable IDs with the second row chosen: the first row gets a new ID, the others keep theirs.
                    SelectRow(main, doc, "C-02");
                    Menu(main, "menuRename_Click", ClickOnce(typeof(RenameCableIdsDialog), "buttonRename", f =>
                    {
                        Field<DataGridView>(f, "dataGridViewX1").Rows[0].Selected = true;
                        Field<TextBox>(f, "textBoxNewCableID").Text = "D-09";
                        Field<Button>(f, "buttonApply").PerformClick();
                    }));
                    Assert.Equal(new[] { "D-09", "C-02", "C-01" }, Ids(main, doc));
                    // The chosen row stays the list's and the current one, where Properties' Save & Next goes on from.
                    Assert.Equal("C-02", OnUi(main, () => doc.List.SelectedRows[0].Cells["colID"].FormattedValue));
                    Assert.Equal(2, OnUi(main, () => doc.CurrentRow));
                }
                finally
                {
                    sort.CopyTo(main.SortRecs.SortItems, 0);
                    main.SortRecs.SaveSort();
                }
            });
        }

        [Fact]
        public void CutFromOneDocumentPasteIntoAnother()
        {
            InProgram(m_dir, main =>
            {
                DocForm first = Active(main);
                Import(main, "E-01", "E-02");
                Menu(main, "bNew_Click");
                DocForm second = Active(main);
                Import(main, "F-01");

                main.Invoke(new Action(first.Activate));
                SelectRow(main, first, "E-02");
                Menu(main, "menuCut_Click");
                Assert.Equal(new[] { "E-01" }, Ids(main, first));

                // Paste goes into the folder chosen in the tree: the new document's project.
                main.Invoke(new Action(second.Activate));
                SelectNode(main, second, n => n.Text == TextLib.Txt.NEW_PROJ);
                Menu(main, "menuPaste_Click");
                Assert.Equal(new[] { "E-02" }, Ids(main, second));
                ShowAll(main, second);
                Assert.Equal(new[] { "E-02", "F-01" }, Ids(main, second).OrderBy(s => s));
            });
        }

        /// <summary>Import > LinkWare file: the records of a closed .flw file join the active document.</summary>
        [Fact]
        public void ImportRecordsOfAnotherFlw()
        {
            InProgram(m_dir, main =>
            {
                Import(main, "G-01", "G-02");
                string flw = Path.Combine(m_dir, "source.flw");
                Menu(main, "menuSaveAs_Click", FileDialog(flw));
                Menu(main, "bClose_Click");
                Menu(main, "bNew_Click");
                DocForm target = Active(main);
                // Import > LinkWare file: the file chosen, then Import All in the import dialog.
                var file = FileDialog(flw);
                var importAll = ClickOnce(typeof(ImportDialog), "btnImportAll", f => { });
                Assert.Contains("ImportDialog: " + TextLib.Txt.TB_IMP,
                    Menu(main, "OnImportFLW", f => f.GetType().Name == "DialogForm" || f is ProgressDialog ? file(f) : importAll(f)));
                ShowAll(main, target);
                Assert.Equal(new[] { "G-01", "G-02" }, Ids(main, target).OrderBy(s => s));
                // The file was read through a document of its own, closed again after the import.
                Assert.Equal(1, OnUi(main, () => main.MdiChildren.Length));
            });
        }

        /// <summary>
        /// File > Separate Data Files, then Save As: the records' data go to a .flwdata file beside the .flw. That file dropped
        /// on the main window is imported (Import All) into the active document.
        /// </summary>
        [Fact]
        public void FlwdataFileDroppedOnTheWindowIsImported()
        {
            InProgram(m_dir, main =>
            {
                Import(main, "K-01", "K-02");
                Menu(main, "menuSepData_Click");
                Menu(main, "menuSaveAs_Click", FileDialog(Path.Combine(m_dir, "sep.flw")));
                string flwdata = Path.Combine(m_dir, "sep(1).flwdata");
                Assert.True(File.Exists(flwdata));
                Menu(main, "bNew_Click");
                DocForm target = Active(main);
                DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { flwdata }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
                Assert.Contains("ImportDialog: " + TextLib.Txt.TB_IMP,
                    Run(main, "MainForm_DragDrop", () => main.MainForm_DragDrop(main, drop), ClickOnce(typeof(ImportDialog), "btnImportAll", f => { })));
                ShowAll(main, target);
                Assert.Equal(new[] { "K-01", "K-02" }, Ids(main, target).OrderBy(s => s));
            });
        }

        /// <summary>A LinkIQ cable record selected in the list: its tests and their results fill the summary pane.</summary>
        [Fact]
        public void SelectedLinkIqRecordFillsTheSummaryPane()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, "L-01");
                SelectRow(main, doc, "L-01");
                string[] tests = OnUi(main, () => Field<ListView>(doc, "lvTests").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text).ToArray());
                Assert.Equal(2, tests.Length);
                Assert.StartsWith(TextLib.Txt.ARROYO_LENGTH + ": ", tests[0]);
                Assert.Equal(TextLib.Txt.ARROYO_WIREMAP + ": " + TextLib.Txt.PASS.ToUpper(), tests[1]);
            });
        }

        /// <summary>Edit > Copy and Paste make a second copy of a record; Delete Duplicates finds it and moves it to the trash.</summary>
        [Fact]
        public void DeleteDuplicatesMovesThePastedCopyToTheTrash()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, "H-01", "H-02");
                SelectRow(main, doc, "H-01");
                Menu(main, "menuCopy_Click");
                SelectNode(main, doc, n => n.Text == TextLib.Txt.NEW_PROJ);
                Menu(main, "menuPaste_Click");
                ShowAll(main, doc);
                Assert.Equal(new[] { "H-01", "H-01", "H-02" }, Ids(main, doc).OrderBy(s => s));

                Assert.Contains("MessageBoxForm: " + TextLib.Txt.DELETE_ALL_COPIES_CONFIRM, DeleteAllCopies(main));
                ShowAll(main, doc);
                Assert.Equal(new[] { "H-01", "H-02" }, Ids(main, doc).OrderBy(s => s));
                SelectNode(main, doc, IsTrash);
                Assert.Equal(new[] { "H-01" }, Ids(main, doc));
            });
        }

        /// <summary>On a list sorted by cable ID, descending, Delete Duplicates moves the pasted copy to the trash and the list keeps its sort.</summary>
        [Fact]
        public void DeleteDuplicatesKeepsTheListSort()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, "G-01", "G-02");
                SelectRow(main, doc, "G-02");
                Menu(main, "menuCopy_Click");
                SelectNode(main, doc, n => n.Text == TextLib.Txt.NEW_PROJ);
                Menu(main, "menuPaste_Click");
                main.Invoke(new Action(() =>
                {
                    main.SortRecs.SetSortItem(0, new SortRecs.SortItem { type = SortRecs.HeaderType.CableId, order = SortRecs.SortOrder.Descending });
                    doc.SortList();
                }));
                ShowAll(main, doc);

                DeleteAllCopies(main);
                ShowAll(main, doc);
                Assert.Equal(new[] { "G-02", "G-01" }, Ids(main, doc));
                SelectNode(main, doc, IsTrash);
                Assert.Equal(new[] { "G-02" }, Ids(main, doc));
            });
        }

        /// <summary>Edit > Delete moves a record to the trash, Edit > Restore brings it back, File > Empty Trash purges it.</summary>
        [Fact]
        public void DeleteRestoreAndEmptyTheTrash()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, "J-01", "J-02");
                Func<Form, DialogResult?> yes = f => DialogResult.Yes;

                SelectRow(main, doc, "J-01");
                Assert.Contains("MessageBoxForm: " + TextLib.Txt.DELETE_ASK, Menu(main, "menuDelete_Click", yes));
                Assert.Equal(new[] { "J-02" }, Ids(main, doc));
                SelectNode(main, doc, IsTrash);
                Assert.Equal(new[] { "J-01" }, Ids(main, doc));

                SelectRow(main, doc, "J-01");
                Menu(main, "menuRestore_Click");
                Assert.Empty(Ids(main, doc));
                ShowAll(main, doc);
                Assert.Equal(new[] { "J-01", "J-02" }, Ids(main, doc).OrderBy(s => s));

                SelectRow(main, doc, "J-01");
                Menu(main, "menuDelete_Click", yes);
                Assert.Contains("MessageBoxForm: " + TextLib.Txt.EMPTY_RECYCLE, Menu(main, "menuEmptyRecBin_Click", yes));
                SelectNode(main, doc, IsTrash);
                Assert.Empty(Ids(main, doc));
                Assert.Equal(1, OnUi(main, () => doc.LwFile.GetRecordCount()));
            });
        }

        /// <summary>
        /// With a record's detail window open, selecting another row shows that record in it; the Down and Up keys
        /// move to the next row as a click does.
        /// </summary>
        [Fact]
        public void DetailWindowFollowsTheSelectedRow()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, "K-01", "K-02");
                Click(main, doc, "K-01", MouseButtons.Left);
                Func<Form, DialogResult?> keep = f => f is DetailDialog ? DialogResult.None : (DialogResult?)null;
                Run(main, "bDetail_Click", Field<Button>(doc, "bDetail").PerformClick, keep);
                Assert.Equal("K-01", OnUi(main, () => Application.OpenForms.OfType<DetailDialog>().Single().Text));
                Keys toK02 = Ids(main, doc)[0] == "K-01" ? Keys.Down : Keys.Up;
                Run(main, "Down/Up", () => typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(doc.List, new object[] { new KeyEventArgs(toK02) }), keep);
                Assert.Equal("K-02", OnUi(main, () => Application.OpenForms.OfType<DetailDialog>().Single().Text));
                Assert.Equal(new[] { "K-02" }, OnUi(main, () => doc.List.SelectedRows.Cast<DataGridViewRow>().Select(r => "" + r.Cells["colID"].FormattedValue).ToArray()));
                Assert.DoesNotContain(Run(main, "list_SelectionChanged", () => SelectRow(main, doc, "K-01"), keep), s => s.StartsWith("MessageBoxForm"));
                Assert.Equal("K-01", OnUi(main, () => Application.OpenForms.OfType<DetailDialog>().Single().Text));
            });
        }

        /// <summary>After the list is scrolled down with the mouse wheel, a click selects the row under the pointer; Down on the last row leaves it alone selected.</summary>
        [Fact]
        public void ClickAfterAScrollAndDownOnTheLastRowKeepTheirRow()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, Enumerable.Range(1, 9).Select(i => "P-0" + i).ToArray());
                string[] ids = Ids(main, doc);
                Func<string[]> selected = () => OnUi(main, () => doc.List.SelectedRows.Cast<DataGridViewRow>().Select(r => "" + r.Cells["colID"].FormattedValue).ToArray());
                Click(main, doc, ids[0], MouseButtons.Left);
                main.Invoke(new Action(doc.List.Refresh));   // drawn, so its scroll bar is set
                for (int i = 0; i < 3; i++)
                    main.Invoke(new Action(() => typeof(DataGridView).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(doc.List, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 40, -120) })));
                Assert.NotEqual(0, OnUi(main, () => doc.List.FirstDisplayedScrollingRowIndex));
                Click(main, doc, ids[8], MouseButtons.Left);
                Assert.Equal(new[] { ids[8] }, selected());
                main.Invoke(new Action(() => typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(doc.List, new object[] { new KeyEventArgs(Keys.Down) })));
                Assert.Equal(new[] { ids[8] }, selected());
                Assert.Equal(9, OnUi(main, () => doc.CurrentRow));
            });
        }

        /// <summary>A right-click on a row opens the list's menu; its Locate selects the tree folder that holds the record.</summary>
        [Fact]
        public void RightClickOnARowLocatesItsFolder()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, "L-01", "L-02");
                SelectRow(main, doc, "L-02");
                Menu(main, "menuCut_Click");
                SelectNode(main, doc, n => n.Text == TextLib.Txt.NEW_PROJ);
                Menu(main, "menuPaste_Click");
                // Sorted by cable ID for this run (not saved): L-02 stands on the second row.
                main.Invoke(new Action(() =>
                {
                    main.SortRecs.SetSortItem(0, new SortRecs.SortItem { type = SortRecs.HeaderType.CableId, order = SortRecs.SortOrder.Ascending });
                    doc.SortList();
                }));
                ShowAll(main, doc);

                ContextMenuStrip menu = Field<ContextMenuStrip>(doc, "cmList");
                Click(main, doc, "L-02", MouseButtons.Right);
                Assert.True(OnUi(main, () => menu.Visible));
                main.Invoke(new Action(Field<ToolStripMenuItem>(doc, "cmListLocate").PerformClick));
                var tree = Field<DevComponents.AdvTree.AdvTree>(doc, "tree");
                Assert.Equal(TextLib.Txt.NEW_PROJ, OnUi(main, () => tree.SelectedNode.Text));
                Assert.Equal(new[] { "L-02" }, Ids(main, doc));
                // The refilled list's current row is L-02's new one, the first: Records > Previous has nowhere to go.
                Assert.Equal(1, OnUi(main, () => doc.CurrentRow));
                Assert.Empty(Menu(main, "menuPrevious_Click"));
            });
        }

        /// <summary>After Records > Last scrolled the list down, the trash and then all records refill it: each row shows its own record.</summary>
        [Fact]
        public void RefilledListShowsEachRecordOnce()
        {
            InProgram(m_dir, main =>
            {
                DocForm doc = Active(main);
                Import(main, Enumerable.Range(1, 9).Select(i => "N-0" + i).ToArray());
                Menu(main, "menuLast_Click");
                Assert.NotEqual(0, OnUi(main, () => doc.List.FirstDisplayedScrollingRowIndex));
                SelectNode(main, doc, IsTrash);
                ShowAll(main, doc);
                Assert.Equal(9, Ids(main, doc).Distinct().Count());
            });
        }
    }
}
