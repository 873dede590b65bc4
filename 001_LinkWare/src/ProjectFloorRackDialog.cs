using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;

using LinkWareData;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Properties of a project, floor, rack or folder node of the 606 tree: its ID (the name) and
    /// notes. OK writes them to the node's row of T606; the caller then renames the tree and records
    /// from T606.name (DocForm tree properties).
    /// </summary>
    public class ProjectFloorRackDialog : Form
    {
        protected Node m_node;
        protected Tbl606 m_606;
        protected Tbl606.Level m_level;
        protected Label lblId;
        protected TextBox tbId;
        protected Label lblNotes;
        protected TextBox tbNotes;
        protected Button bOK;
        protected Button bCancel;

        /// <summary>
        /// Write-only inputs for the dialog.
        /// </summary>
        public Node Node { set { m_node = value; } }
        public Tbl606 T606 { set { m_606 = value; } }

        public ProjectFloorRackDialog()
        {
            lblId = new Label { Location = new Point(12, 15), Size = new Size(110, 20) };
            tbId = new TextBox { Location = new Point(128, 12), Size = new Size(300, 20), MaxLength = 50 };
            lblNotes = new Label { Location = new Point(12, 75), Size = new Size(110, 20) };
            tbNotes = new TextBox { Location = new Point(128, 72), Size = new Size(300, 90), MaxLength = 512, Multiline = true, ScrollBars = ScrollBars.Vertical };
            bOK = new Button { Location = new Point(252, 175), Size = new Size(85, 24), DialogResult = DialogResult.OK };
            bCancel = new Button { Location = new Point(343, 175), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblId, tbId, lblNotes, tbNotes, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(440, 211);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += Dialog_Load;
            bOK.Click += bOK_Click;
            HelpRequested += (s, e) => LwHelp.ShowTopic(HelpTopic());
        }

        private void Dialog_Load(object sender, EventArgs e)
        {
            // Both setters must be assigned before the dialog is shown.
            if (m_node == null || m_606 == null)
            {
                Close();
                return;
            }
            // The tree image index is the level offset by 3 (as DocForm reads it); Tag holds the node ID.
            m_level = (Tbl606.Level)(m_node.ImageIndex - 3);
            m_606.FindNode((int)m_node.Tag);

            lblId.Text = Txt.ID;
            lblNotes.Text = Txt.NOTES;
            tbId.Text = m_606.name;
            tbNotes.Text = m_606.notes;
            Text = Title();
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            LoadFields();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            m_606.Edit();
            m_606.name = tbId.Text;
            m_606.notes = tbNotes.Text;
            SaveFields();
            m_606.Update();
        }

        protected virtual string Title()
        {
            switch (m_level)
            {
                case Tbl606.Level.Project: return Txt.PROJECT_PROP;
                case Tbl606.Level.Floor: return Txt.FLOOR_PROP;
                case Tbl606.Level.Rack: return Txt.RACK_PROP;
                default: return Txt.FOLDER;
            }
        }

        protected virtual LwHelpTopic HelpTopic()
        {
            switch (m_level)
            {
                case Tbl606.Level.Project: return LwHelpTopic.ProjectProp;
                case Tbl606.Level.Floor: return LwHelpTopic.FloorProp;
                case Tbl606.Level.Rack: return LwHelpTopic.RackProp;
                default: return LwHelpTopic.FolderProp;
            }
        }

        // Level-specific fields beyond ID and notes (PatchDialog).
        protected virtual void LoadFields() { }

        protected virtual void SaveFields() { }
    }
}
