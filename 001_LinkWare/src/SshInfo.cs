/*
 * Collects a host, user and password in a small fixed dialog. The properties fill the three boxes
 * when the form loads, and OK copies the boxes back into them before closing with DialogResult.OK.
 * Cancel closes without touching them, so callers should read the properties only after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// Asks for the host, user and password of the LinkIQ Wizard's SSH session. The fields start
    /// from HostName and User; OK hands back all three.
    /// </summary>
    public class SshInfo : Form
    {
        public string HostName { get; set; }
        public string User { get; set; }
        public string Password { get; set; }

        private TextBox tbHost;
        private TextBox tbUser;
        private TextBox tbPassword;
        private ButtonX bOK;
        private ButtonX bCancel;

        public SshInfo()
        {
            // Row i sits 28 pixels below the row before it: i = 2 puts the password box at y = 68
            // and its label at y = 71. The label is three pixels lower so its text lines up with
            // the box.
            string[] labels = { "Host", Txt.USER, Txt.PASSWORD };
            TextBox[] boxes = { tbHost = new TextBox(), tbUser = new TextBox(), tbPassword = new TextBox() };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + 28 * i), Size = new Size(80, 20) });
                boxes[i].Location = new Point(96, 12 + 28 * i);
                boxes[i].Size = new Size(200, 20);
                Controls.Add(boxes[i]);
            }
            tbPassword.UseSystemPasswordChar = true;
            // bOK has no DialogResult of its own, so bOK_Click sets it; Enter reaches the same
            // handler through AcceptButton.
            bOK = new ButtonX { Text = Txt.OK, Location = new Point(130, 100), Size = new Size(80, 24) };
            bOK.Click += new EventHandler(bOK_Click);
            bCancel = new ButtonX { Text = Txt.CANCEL, Location = new Point(216, 100), Size = new Size(80, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { bOK, bCancel });

            Text = "LinkIQ Wizard";
            ClientSize = new Size(310, 136);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = bOK;
            CancelButton = bCancel;
            // The boxes are filled at load time, so properties set after construction but before
            // showing still appear.
            Load += delegate { tbHost.Text = HostName; tbUser.Text = User; tbPassword.Text = Password; };
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Host and user are trimmed, but the password is kept exactly as typed, spaces
            // included.
            HostName = tbHost.Text.Trim();
            User = tbUser.Text.Trim();
            Password = tbPassword.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
