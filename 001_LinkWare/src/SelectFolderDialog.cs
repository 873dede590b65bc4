using System;
using System.Drawing;
using System.Windows.Forms;

using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Lets the user type a folder path (e.g. a drive the folder browser does not list) or ask for the
    /// folder browser: OK returns the typed path in SelectedFolder, Browse closes with Retry so the
    /// caller opens the browser (MyFolderSelect.BrowseOrEnterFolderPath).
    /// </summary>
    public class SelectFolderDialog : Form
    {
        private Label lblPath;
        private TextBox tbPath;
        private Button bBrowse;
        private Button bOK;
        private Button bCancel;

        public string InitialFolder { get; set; }

        public string SelectedFolder
        {
            get { return tbPath.Text.Trim(); }
        }

        public SelectFolderDialog()
        {
            lblPath = new Label { Location = new Point(12, 12), Size = new Size(440, 20) };
            tbPath = new TextBox { Location = new Point(12, 36), Size = new Size(440, 20) };
            bBrowse = new Button { Location = new Point(12, 70), Size = new Size(100, 24), DialogResult = DialogResult.Retry };
            bOK = new Button { Location = new Point(272, 70), Size = new Size(85, 24), DialogResult = DialogResult.OK };
            bCancel = new Button { Location = new Point(367, 70), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblPath, tbPath, bBrowse, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(464, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += SelectFolderDialog_Load;
            tbPath.TextChanged += (s, e) => bOK.Enabled = SelectedFolder.Length > 0;
        }

        private void SelectFolderDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.SELECT_FOLDER;
            lblPath.Text = Txt.ENTER_FOLDER_PATH;
            bBrowse.Text = Txt.BROWSE;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            tbPath.Text = InitialFolder ?? "";
            bOK.Enabled = SelectedFolder.Length > 0;
        }
    }
}
