/*
 * Collects settings for a folder picker, then runs either the standard FolderBrowserDialog or the
 * app's SelectFolderDialog. Set InitPath, Info and ShowNewFolder before calling either method.
 * Path changes only when a dialog returns OK and otherwise keeps its previous value.
 */
using System.Windows.Forms;

namespace LinkWare
{
    public class MyFolderSelect
    {
        private string m_initPath;
        private string m_path;
        private string m_info;
        private bool m_showNewFolder;

        public string InitPath
        {
            set { m_initPath = value; }
        }

        public string Info
        {
            set { m_info = value; }
        }

        public string Path
        {
            get { return m_path; }
        }

        public bool ShowNewFolder
        {
            set { m_showNewFolder = value; }
        }

        public bool GetFolder()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = m_initPath;
            dlg.ShowNewFolderButton = m_showNewFolder;
            // An empty or null Info keeps the dialog's default description.
            if (!string.IsNullOrEmpty(m_info))
            {
                dlg.Description = m_info;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_path = dlg.SelectedPath;
                return true;
            }
            return false;
        }

        public bool BrowseOrEnterFolderPath()
        {
            LinkWare.SelectFolderDialog dlg = new LinkWare.SelectFolderDialog();
            dlg.InitialFolder = m_initPath;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                m_path = dlg.SelectedFolder;
                return true;
            }
            // Retry from the custom dialog falls back to the standard browser, which starts from
            // the same initial path.
            if (result == DialogResult.Retry)
            {
                return GetFolder();
            }
            return false;
        }
    }
}
