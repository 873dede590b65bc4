/*
 * Collects one IPv4 address and name, filling the boxes from ipAddr and ipName on load. On OK it
 * validates them and checks them against IpList, then writes the cleaned values back to ipAddr and
 * ipName. Addresses are compared as packed 32-bit numbers, not as text. When Edit is set, the
 * first list entry equal to the original address and name is skipped, so an unchanged entry is not
 * a duplicate of itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using TesterInterfaceBase.Communication;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Adds or edits one ping target (IPv4 address and name) of the tester's ping list. OK checks that
    /// the address is a dotted IPv4 address, that the name is given, and that neither is already in
    /// IpList (the entry being edited is not counted).
    /// </summary>
    public class PingItemDialog : Form
    {
        /// <summary>
        /// In: the entry to edit, or null for a new one. Out after OK: the address as the parser
        /// formats it and the trimmed name.
        /// </summary>
        public string ipAddr;
        public string ipName;
        /// <summary>
        /// Longest name allowed; 0 or less leaves the name box at its default limit.
        /// </summary>
        private int m_maxChar;
        private List<IpItem> m_ipList;
        private bool m_edit;
        private Label lblAddr;
        private TextBox tbAddr;
        private Label lblName;
        private TextBox tbName;
        private Button bOK;
        private Button bCancel;

        public int MaxChar { set { m_maxChar = value; } }
        public List<IpItem> IpList { set { m_ipList = value; } }
        public bool Edit { set { m_edit = value; } }

        public PingItemDialog()
        {
            lblAddr = new Label { Location = new Point(12, 15), Size = new Size(100, 20) };
            // 15 characters fit the longest dotted address, 255.255.255.255.
            tbAddr = new TextBox { Location = new Point(118, 12), Size = new Size(200, 20), MaxLength = 15 };
            lblName = new Label { Location = new Point(12, 45), Size = new Size(100, 20) };
            tbName = new TextBox { Location = new Point(118, 42), Size = new Size(200, 20) };
            bOK = new Button { Location = new Point(142, 78), Size = new Size(85, 24) };
            bCancel = new Button { Location = new Point(233, 78), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblAddr, tbAddr, lblName, tbName, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(330, 114);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += PingItemDialog_Load;
            bOK.Click += bOK_Click;
            HelpRequested += (s, e) => LwHelp.ShowTopic(LwHelpTopic.PingList);
        }

        private void PingItemDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.PING_LIST;
            lblAddr.Text = Txt.IP_ADDR;
            lblName.Text = Txt.IP_NAME;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            if (m_maxChar > 0)
            {
                tbName.MaxLength = m_maxChar;
            }
            tbAddr.Text = ipAddr ?? "";
            tbName.Text = ipName ?? "";
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string addr = tbAddr.Text.Trim();
            string name = tbName.Text.Trim();
            IPAddress ip;
            // The four-part check rejects short forms the parser would accept, such as 10.1, which
            // it reads as 10.0.0.1.
            if (addr.Split('.').Length != 4 || !IPAddress.TryParse(addr, out ip) || ip.AddressFamily != AddressFamily.InterNetwork)
            {
                MyMessageBox.Show(Txt.ARROYO_INVALID_IPADDRESS, LinkWareApp.Name);
                tbAddr.Focus();
                return;
            }
            // An empty name just returns focus to its box, without a message.
            if (name.Length == 0)
            {
                tbName.Focus();
                return;
            }
            // Addresses are kept as the ping list packs them: the first number in the high byte.
            uint value = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(ip.GetAddressBytes(), 0));
            uint original = 0;
            IPAddress originalIp;
            if (m_edit && IPAddress.TryParse(ipAddr ?? "", out originalIp))
            {
                original = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(originalIp.GetAddressBytes(), 0));
            }
            bool skippedSelf = false;
            if (m_ipList != null)
            {
                foreach (IpItem item in m_ipList)
                {
                    // Only one entry is skipped, and only if both the old address and the old name
                    // match; the new values are then checked against every other entry.
                    if (m_edit && !skippedSelf && item.ipAddr == original && item.ipName == ipName)
                    {
                        skippedSelf = true;
                        continue;
                    }
                    if (item.ipAddr == value)
                    {
                        MyMessageBox.Show(Txt.DUPLICATE_IP_ADDR, LinkWareApp.Name);
                        tbAddr.Focus();
                        return;
                    }
                    if (item.ipName == name)
                    {
                        MyMessageBox.Show(Txt.DUPLICATE_IP_NAME, LinkWareApp.Name);
                        tbName.Focus();
                        return;
                    }
                }
            }
            // The address is written back as the parser formats it, not as typed.
            ipAddr = ip.ToString();
            ipName = name;
            DialogResult = DialogResult.OK;
        }
    }
}
