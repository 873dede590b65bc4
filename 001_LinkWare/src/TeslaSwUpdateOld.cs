using System;
using System.Drawing;
using System.Windows.Forms;

using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Software update for FI-3000 testers whose software gives no status (v1.1.1 and older): the
    /// user connects the tester, then picks and writes the .fip file (TeslaSwUpdate.AutoUpdate). With
    /// bootLoader set the bootloader is flashed first; closing after that flash without writing the
    /// software returns OK, a finished software update returns Yes.
    /// </summary>
    public class TeslaSwUpdateOld : Form
    {
        private bool m_bootLoader;
        private bool m_bootLoaderDone;
        private Label lblInfo;
        private Button bUpdate;
        private Button bClose;

        public TeslaSwUpdateOld(bool bootLoader)
        {
            m_bootLoader = bootLoader;
            lblInfo = new Label { Location = new Point(12, 12), Size = new Size(420, 110) };
            bUpdate = new Button { Location = new Point(256, 132), Size = new Size(85, 24) };
            bClose = new Button { Location = new Point(347, 132), Size = new Size(85, 24) };
            Controls.AddRange(new Control[] { lblInfo, bUpdate, bClose });
            AcceptButton = bUpdate;
            ClientSize = new Size(444, 168);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += TeslaSwUpdateOld_Load;
            bUpdate.Click += bUpdate_Click;
            bClose.Click += (s, e) => Close();
            FormClosing += (s, e) => { if (DialogResult != DialogResult.Yes) DialogResult = m_bootLoaderDone ? DialogResult.OK : DialogResult.Cancel; };
        }

        private void TeslaSwUpdateOld_Load(object sender, EventArgs e)
        {
            Text = m_bootLoader ? Txt.FIP_UPDATE_BL : Txt.FIP_UPDATE;
            lblInfo.Text = Txt.TESLA_CONNECT + "\r\n\r\n" + (m_bootLoader ? Txt.TESLA_START_BOOTLOAD_UPDATE : Txt.TESLA_START_OLD_SW_UPDATE);
            bUpdate.Text = Txt.START;
            bClose.Text = Txt.EXIT;
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            // AutoUpdate selects and connects the tester, asks for the .fip file and writes it; it
            // reports its own errors.
            TeslaSwUpdate update = new TeslaSwUpdate();
            if (!update.AutoUpdate())
            {
                return;
            }
            if (m_bootLoader && !m_bootLoaderDone)
            {
                // The bootloader is in: the tester restarts in bootloader mode for the software.
                m_bootLoaderDone = true;
                lblInfo.Text = Txt.TESLA_BOOTLOAD_UPDATE_MODE + "\r\n\r\n" + Txt.TESLA_START_OLD_SW_UPDATE;
                return;
            }
            MyMessageBox.Show(Txt.TESLA_DISCONNECT + "\r\n" + Txt.FIP_UPDATE_FINISH, LinkWareApp.Name);
            DialogResult = DialogResult.Yes;
        }
    }
}
