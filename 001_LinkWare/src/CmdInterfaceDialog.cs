/*
 * Gives a line-by-line command session with a tester. When shown, the dialog obtains the main
 * tester interface for the platform in Tester and its utility object, and it closes at once if
 * either is missing. Each Send trims the typed line, passes it to SendCommand and appends both
 * command and reply to the read-only output. Closing the form disconnects the interface. Tester
 * and Title must be set before showing, because the Shown handler reads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LinkWareData;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// A command prompt to the attached tester (hidden service utility): each line typed is sent with
    /// ITesterUtility.SendCommand and the tester's reply is added to the output. The tester is
    /// connected when the dialog opens and disconnected when it closes.
    /// </summary>
    public class CmdInterfaceDialog : Form
    {
        private ResultPlatform m_tester;
        private string m_title;
        private ITester m_testerInterface;
        private ITesterUtility m_utility;
        private TextBox tbOutput;
        private TextBox tbCommand;
        private Button bSend;
        private Button bClose;

        public ResultPlatform Tester { set { m_tester = value; } }
        public string Title { set { m_title = value; } }

        public CmdInterfaceDialog()
        {
            tbOutput = new TextBox { Location = new Point(12, 12), Size = new Size(600, 340), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };
            tbCommand = new TextBox { Location = new Point(12, 362), Size = new Size(420, 20) };
            bSend = new Button { Location = new Point(438, 360), Size = new Size(85, 24), Text = "Send" };
            bClose = new Button { Location = new Point(527, 360), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { tbOutput, tbCommand, bSend, bClose });
            AcceptButton = bSend;
            CancelButton = bClose;
            ClientSize = new Size(624, 396);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += CmdInterfaceDialog_Shown;
            FormClosed += CmdInterfaceDialog_FormClosed;
            bSend.Click += bSend_Click;
        }

        private void CmdInterfaceDialog_Shown(object sender, EventArgs e)
        {
            Text = m_title;
            bClose.Text = Txt.EXIT;
            // The connection attempt runs inside an ErrMgr function scope labelled with the tester
            // platform.
            using (ErrMgr.StartFunction("Opening command prompt to Tester of Type " + m_tester.ToString()))
            {
                m_testerInterface = TesterSelect.GetTester(m_tester, TesterType.Main);
                if (m_testerInterface != null)
                {
                    m_utility = m_testerInterface.GetTesterUtilities();
                }
            }
            if (m_utility == null)
            {
                // With no utility the dialog closes right after opening, and FormClosed still
                // disconnects any interface that was obtained.
                Close();
                return;
            }
            tbCommand.Focus();
        }

        private void bSend_Click(object sender, EventArgs e)
        {
            string cmd = tbCommand.Text.Trim();
            // Blank lines are not sent. m_utility is checked too, since it stays null when
            // connecting failed.
            if (cmd.Length == 0 || m_utility == null)
            {
                return;
            }
            // The wait cursor covers the blocking SendCommand call.
            Cursor = Cursors.WaitCursor;
            string reply = m_utility.SendCommand(cmd);
            Cursor = Cursors.Default;
            // Reply line ends are unified by turning \r\n into \n and then every \n into \r\n. So
            // 'a\nb\r\nc' shows as three TextBox lines with no doubled \r, and a null reply adds
            // an empty line.
            tbOutput.AppendText("> " + cmd + "\r\n" + (reply ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n") + "\r\n");
            tbCommand.Clear();
        }

        private void CmdInterfaceDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_testerInterface != null)
            {
                m_testerInterface.Disconnect();
                // The field is cleared after disconnecting, so the interface is not disconnected
                // again.
                m_testerInterface = null;
            }
        }
    }
}
