using System;
using System.Drawing;
using System.Windows.Forms;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// A message box with a check box under the message (e.g. "don't show this again"). It asks
    /// Yes/No and returns DialogResult.Yes or No, or with OkOnly shows one OK button and returns OK.
    /// Checked tells the state of the check box when the box was closed.
    /// </summary>
    public class MessageBoxCheck : Form
    {
        private Label lbMessage;
        private CheckBox cbCheck;
        private ButtonX bYes;
        private ButtonX bNo;

        /// <summary>
        /// The check box shows unless ShowCheck is cleared.
        /// </summary>
        public bool ShowCheck = true;
        public bool OkOnly;
        public string Title;

        public bool Checked { get { return cbCheck.Checked; } }

        public MessageBoxCheck(string message, string checkText)
        {
            lbMessage = new Label();
            lbMessage.AutoSize = true;
            lbMessage.MaximumSize = new Size(420, 0);
            lbMessage.Location = new Point(12, 12);
            lbMessage.Text = message;

            cbCheck = new CheckBox();
            cbCheck.AutoSize = true;
            cbCheck.Text = checkText;

            bYes = new ButtonX();
            bYes.Size = new Size(80, 24);
            bNo = new ButtonX();
            bNo.Size = new Size(80, 24);
            bNo.DialogResult = DialogResult.No;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { lbMessage, cbCheck, bYes, bNo });
            Load += new EventHandler(MessageBoxCheck_Load);
        }

        private void MessageBoxCheck_Load(object sender, EventArgs e)
        {
            Text = string.IsNullOrEmpty(Title) ? LinkWareApp.Name : Title;
            bYes.Text = OkOnly ? Txt.OK : Txt.YES;
            bYes.DialogResult = OkOnly ? DialogResult.OK : DialogResult.Yes;
            bNo.Text = Txt.NO;
            bNo.Visible = !OkOnly;
            cbCheck.Visible = ShowCheck;

            // The layout follows the message: check box below it, buttons at the bottom right.
            int y = lbMessage.Bottom + 16;
            cbCheck.Location = new Point(12, y);
            if (ShowCheck)
            {
                y = cbCheck.Bottom + 12;
            }
            int width = Math.Max(lbMessage.Right, cbCheck.Visible ? cbCheck.Right : 0) + 12;
            width = Math.Max(width, 200);
            bNo.Location = new Point(width - bNo.Width - 12, y);
            bYes.Location = OkOnly ? bNo.Location : new Point(bNo.Left - bYes.Width - 8, y);
            ClientSize = new Size(width, bYes.Bottom + 12);
            AcceptButton = bYes;
            CancelButton = OkOnly ? (IButtonControl)bYes : bNo;
        }
    }

    /// <summary>
    /// The information box about LinkWare Live shown at the start, with its "don't show again" box.
    /// </summary>
    public class LinkWareLiveInfo : MessageBoxCheck
    {
        public LinkWareLiveInfo(string message, string checkText) : base(message, checkText)
        {
            OkOnly = true;
        }
    }
}
