// Stand-in for the Rebex terminal control (Rebex is a paid library, not to use here).
// A plain text console: what the bound SSH shell sends is shown, typed keys are sent to it.
using System;
using System.Text;
using System.Windows.Forms;
using Rebex.Net;
using Renci.SshNet;

namespace Rebex.TerminalEmulation
{
    public class TerminalOptions
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }

    public class TerminalScreen
    {
        private readonly TextBox m_box;
        internal TerminalScreen(TextBox box) { m_box = box; }
        public void Clear() { m_box.Clear(); }
        public void WriteLine(string text) { m_box.AppendText(text + Environment.NewLine); }
    }

    public class TerminalControl : TextBox
    {
        private ShellStream m_stream;
        public TerminalOptions Options { get; } = new TerminalOptions();
        public TerminalScreen Screen { get; }

        public TerminalControl()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
            Screen = new TerminalScreen(this);
        }

        /// <summary>Opens a shell on the session and joins it to this control.</summary>
        public void Bind(Ssh session)
        {
            m_stream = session.Client.CreateShellStream("dumb", 80, 24, 0, 0, 65536);
            m_stream.DataReceived += (s, e) =>
            {
                string text = Options.Encoding.GetString(e.Data);
                if (IsHandleCreated)
                    BeginInvoke((Action)(() => AppendText(text)));
            };
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (m_stream != null)
            {
                m_stream.Write(e.KeyChar == '\r' ? "\n" : e.KeyChar.ToString());
                m_stream.Flush();
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_stream != null)
            {
                m_stream.Dispose();
                m_stream = null;
            }
            base.Dispose(disposing);
        }
    }
}
