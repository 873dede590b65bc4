/*
 * Lists the names of the log files stored in an AdminTbl and writes the bytes of the chosen one to
 * a file the user picks. Admin must be set before the dialog loads; without it the dialog closes
 * at once. The list index doubles as the admin table's file index, because names are added in
 * index order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LinkWareData;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Lists the extra files a project keeps in its admin table (LogFile rows, e.g. the files a
    /// converted older database carried) and saves the selected one to disk.
    /// </summary>
    public class ExtraFilesDialog : Form
    {
        private AdminTbl m_admin;
        private ListBox lbFiles;
        private Button bSave;
        private Button bClose;

        public AdminTbl Admin
        {
            set { m_admin = value; }
        }

        public ExtraFilesDialog()
        {
            lbFiles = new ListBox { Location = new Point(12, 12), Size = new Size(360, 200) };
            bSave = new Button { Location = new Point(196, 222), Size = new Size(85, 24), Enabled = false };
            bClose = new Button { Location = new Point(287, 222), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbFiles, bSave, bClose });
            CancelButton = bClose;
            ClientSize = new Size(384, 258);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += ExtraFilesDialog_Load;
            // Save is enabled only while an entry is selected. A double-click also saves, and with
            // nothing selected the handler just returns.
            lbFiles.SelectedIndexChanged += (s, e) => bSave.Enabled = lbFiles.SelectedIndex >= 0;
            lbFiles.DoubleClick += bSave_Click;
            bSave.Click += bSave_Click;
        }

        private void ExtraFilesDialog_Load(object sender, EventArgs e)
        {
            Text = LinkWareApp.Name;
            bSave.Text = Txt.SAVE;
            bClose.Text = Txt.EXIT;
            if (m_admin == null)
            {
                Close();
                return;
            }
            int count = m_admin.LogFileCount();
            for (int i = 0; i < count; i++)
            {
                lbFiles.Items.Add(m_admin.GetLogFileName(i));
            }
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            int index = lbFiles.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            byte[] data = m_admin.GetLogFileData(index);
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // The stored name may be a folder path of the tester; its last part names the file.
                string name = lbFiles.Items[index].ToString().TrimEnd('\\', '/');
                // Trailing separators are trimmed first, then only the text after the last
                // separator is kept, so 'C:\Test\Run1\' becomes 'Run1'. A name with no separator
                // stays whole, since -1 + 1 is 0.
                dlg.FileName = name.Substring(name.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                dlg.InitialDirectory = MySettings.LogsPath;
                dlg.Filter = "All files (*.*)|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The folder is remembered as soon as a name is chosen, even if writing then
                // fails.
                MySettings.LogsPath = Path.GetDirectoryName(dlg.FileName);
                try
                {
                    // A null blob writes an empty file. A write error is shown in a message and
                    // the dialog stays open.
                    File.WriteAllBytes(dlg.FileName, data ?? new byte[0]);
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show(Txt.FAIL_WRITE + "\r\n" + ex.Message, LinkWareApp.Name);
                }
            }
        }
    }
}
