/*
 * Hosts an SSH terminal window: a Rebex TerminalControl filling the form is bound to a shared Ssh
 * session once Connect logs in. Loading the form connects to IpAddr when it is set, otherwise to
 * HostName, with User and Password. Ctrl+Alt+C disconnects, asks for a new host and credentials
 * through SshInfo and reconnects. Closing the form disposes both the terminal and the session, and
 * FormPositionMgr stores the window position through MySettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Rebex.Net;
using Rebex.TerminalEmulation;
using LinkWareData;
using TextLib;

namespace LinkWare
{
	/// <summary>
	/// LinkIQ Wizard form.
	/// </summary>
	public class LinkIQWizard : Form
	{

        private System.ComponentModel.IContainer components;

        public string HostName { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string IpAddr { get; set; }

		private Ssh m_ssh;
		private TerminalControl m_sshTerm;
		/// <summary>
		/// Position of the form placement if applicable.
		/// </summary>
		private readonly FormPositionMgr m_posMgr;
        /// <summary>
        /// Returning true marks the shortcut as consumed; every other key returns false here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.C | Keys.Control | Keys.Alt))
            {
                if (m_ssh != null)
                {
                    m_ssh.Disconnect();
                    m_sshTerm.Screen.Clear();
                    m_sshTerm.Screen.WriteLine("***** Not connected *****");
                }
                // The dialog opens prefilled with the current host and user; the new values,
                // including Password, are taken and used only on OK.
                SshInfo sshInfo = new SshInfo { HostName = HostName, User = User };
                if (sshInfo.ShowDialog() == DialogResult.OK)
                {
                    HostName = sshInfo.HostName;
                    User = sshInfo.User;
                    Password = sshInfo.Password;
                    Connect();
                }
                // Disposed on both the OK and the cancel path.
                sshInfo.Dispose();
                return true; 
            }
            return false; 
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		public LinkIQWizard()
		{
            HostName = "";
            User = "hwuser";
            Password = "<ssh-password>";
            components = new System.ComponentModel.Container();

			m_ssh			= new Ssh();
			m_ssh.Encoding	= Encoding.UTF8;
			// Rebex timeouts are in milliseconds, so connect and login give up after 5 seconds.
			m_ssh.Timeout	= 5000;
			m_sshTerm = new TerminalControl()
			{
				BackColor	= System.Drawing.Color.Magenta,
				Cursor		= System.Windows.Forms.Cursors.IBeam,
				Dock		= System.Windows.Forms.DockStyle.Fill,
				Location	= new System.Drawing.Point(0, 0),
				Name		= "linkiqWiz",
				Size		= new System.Drawing.Size(646, 439),
				TabIndex	= 0,
				Top			= 0,
				Left		= 0,
				Height		= 100,
				Width		= 200
			};
			m_sshTerm.Options.Encoding = Encoding.UTF8;

			// The terminal is added after InitializeComponent so it sits on the designed form;
			// Dock Fill then sizes it to the client area regardless of the sizes set above.
			InitializeComponent();
			Controls.Add(m_sshTerm);
			m_posMgr = new FormPositionMgr(this,
				new FormPositionMgr.GetWindowRect(MySettings.GetCWizPosition),
				new FormPositionMgr.SetWindowRect(MySettings.SetCWizPosition), 0);
		}
		private void LinkIQWizard_Load(object sender, EventArgs e)
		{
			// A non-empty IpAddr replaces HostName before the first connect.
			if (!string.IsNullOrEmpty(IpAddr)) HostName = IpAddr;
            Connect();
		}

		private void Connect()
		{
			Cursor = Cursors.WaitCursor;
			m_sshTerm.Screen.Clear();

			// Connect and login errors are swallowed; a completed login and the connection state
			// checked below decide success.
			bool loggedIn = false;
			try
			{
				m_ssh.Connect(HostName);
				m_ssh.Login(User, Password);
				loggedIn = true;
			}
			catch{}
			// Binding attaches the terminal to the live session; on failure the user sees the host
			// and user that were tried, and the terminal shows a banner instead.
			if ( loggedIn && m_ssh.GetConnectionState().Connected )
				m_sshTerm.Bind(m_ssh);
			else
			{
				MyMessageBox.Show("Failed to connect.\r\n" + "host:\t" + HostName + "\r\n" + "user:\t" + User,
					"LinkIQ Wizard");
				m_sshTerm.Screen.WriteLine("***** Not connected *****");
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// The terminal is disposed before the session it may be bound to.
		/// </summary>
		private void LinkIQWizard_FormClosing(object sender, FormClosingEventArgs e)
		{
			m_sshTerm.Dispose();
			m_ssh.Dispose();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // LinkIQWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 252);
            this.Location = new System.Drawing.Point(100, 100);
            this.Name = "LinkIQWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LinkIQ Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LinkIQWizard_FormClosing);
            this.Load += new System.EventHandler(this.LinkIQWizard_Load);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
