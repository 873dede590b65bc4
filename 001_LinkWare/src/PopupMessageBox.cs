using System;
using System.Drawing;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// A small window without buttons that tells the user what a long operation is doing. There is
    /// one shared instance; callers set Message, Show it over their window and Hide it when done.
    /// </summary>
    public class PopupMessageBox : Form
    {
        private static PopupMessageBox m_instance;
        private Label lbMessage;

        public static PopupMessageBox Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new PopupMessageBox();
                }
                return m_instance;
            }
        }

        public string Message
        {
            get { return lbMessage.Text; }
            set
            {
                lbMessage.Text = value;
                lbMessage.Refresh();
            }
        }

        private PopupMessageBox()
        {
            lbMessage = new Label();
            lbMessage.Dock = DockStyle.Fill;
            lbMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lbMessage);

            Text = LinkWareApp.Name;
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // CenterParent applies to modal forms only, so the window centers itself on its owner.
            if (Owner != null)
            {
                Location = new Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2);
            }
        }
    }
}
