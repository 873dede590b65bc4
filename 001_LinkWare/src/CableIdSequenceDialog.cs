/*
 * Builds a list of cable IDs from a typed start and end ID. Load localizes the labels and applies
 * the length and casing limits to both boxes. OK then checks, in order, the allowed characters,
 * equal lengths, whether CableIdSequence can sequence the pair, and whether the count fits MaxIds.
 * The first failing check shows its message and leaves the dialog open. When every check passes,
 * the IDs are generated from start onwards into IdList. The setters must be used before the dialog
 * is shown, because Load and OK read the fields they set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Asks for a start and an end cable ID and builds the IDs between them with CableIdSequence
    /// (e.g. A001 to A012). OK leaves the IDs in IdList; the dialog stays open while the pair cannot
    /// make a sequence, has characters outside ValidChars, is longer than MaxChars or gives more than
    /// MaxIds IDs.
    /// </summary>
    public class CableIdSequenceDialog : Form
    {
        private int m_maxChars = 100;       // the most CableIdSequence handles
        private int m_maxIds = 10000;       // the most CableIdSequence counts
        /// <summary>
        /// Characters allowed in both IDs. When this is null or empty, no character check is made
        /// and the instructions get no extra line. ValidCharsInfo is only displayed and never
        /// checked.
        /// </summary>
        private string m_validChars;
        private string m_validCharsInfo;
        private bool m_supportsLowerCase = true;
        /// <summary>
        /// Filled only by a successful OK, so it stays null after Cancel.
        /// </summary>
        private List<string> m_idList;
        private Label lblInfo;
        private Label lblStart;
        private TextBox tbStart;
        private Label lblEnd;
        private TextBox tbEnd;
        private Button bOK;
        private Button bCancel;

        public int MaxChars { set { m_maxChars = value; } }
        public int MaxIds { set { m_maxIds = value; } }
        public string ValidChars { set { m_validChars = value; } }
        public string ValidCharsInfo { set { m_validCharsInfo = value; } }
        public bool SupportsLowerCase { set { m_supportsLowerCase = value; } }
        public List<string> IdList { get { return m_idList; } }

        public CableIdSequenceDialog()
        {
            lblInfo = new Label { Location = new Point(12, 9), Size = new Size(400, 46) };
            lblStart = new Label { Location = new Point(12, 63), Size = new Size(100, 20) };
            tbStart = new TextBox { Location = new Point(118, 60), Size = new Size(294, 20) };
            lblEnd = new Label { Location = new Point(12, 93), Size = new Size(100, 20) };
            tbEnd = new TextBox { Location = new Point(118, 90), Size = new Size(294, 20) };
            bOK = new Button { Location = new Point(236, 126), Size = new Size(85, 24) };
            bCancel = new Button { Location = new Point(327, 126), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblInfo, lblStart, tbStart, lblEnd, tbEnd, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(424, 162);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += CableIdSequenceDialog_Load;
            bOK.Click += bOK_Click;
        }

        /// <summary>
        /// Shows the dialog with the two IDs filled in.
        /// </summary>
        public DialogResult ShowDialog(string startId, string endId)
        {
            // The boxes are filled before ShowDialog so that Load can uppercase them when lower
            // case is off. A null ID becomes an empty box.
            tbStart.Text = startId ?? "";
            tbEnd.Text = endId ?? "";
            return ShowDialog();
        }

        /// <summary>
        /// Asks for a sequence of IDs of up to maxChars characters and maxIds IDs; null when cancelled.
        /// </summary>
        public static List<string> PromptSequence(int maxChars, int maxIds, string startId, string endId)
        {
            using (CableIdSequenceDialog dlg = new CableIdSequenceDialog())
            {
                dlg.MaxChars = maxChars;
                dlg.MaxIds = maxIds;
                // PromptSequence sets no ValidChars, so IDs asked for this way get no character
                // check.
                return dlg.ShowDialog(startId, endId) == DialogResult.OK ? dlg.IdList : null;
            }
        }

        private void CableIdSequenceDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.CABLEID_SEQUENCE;
            lblInfo.Text = Txt.IDLIST_SEQ_INSTRUCTIONS;
            if (!string.IsNullOrEmpty(m_validChars))
            {
                lblInfo.Text += "\r\n" + Txt.IDLIST_INSTRUCTIONS3 + " " + m_validCharsInfo;
            }
            lblStart.Text = Txt.START_ID;
            lblEnd.Text = Txt.END_ID;
            bOK.Text = Txt.OK;
            bCancel.Text = Txt.CANCEL;
            tbStart.MaxLength = tbEnd.MaxLength = m_maxChars;
            // Upper casing applies to what is typed, so the preset text is also uppercased
            // explicitly below.
            tbStart.CharacterCasing = tbEnd.CharacterCasing = m_supportsLowerCase ? CharacterCasing.Normal : CharacterCasing.Upper;
            if (!m_supportsLowerCase)
            {
                tbStart.Text = tbStart.Text.ToUpper();
                tbEnd.Text = tbEnd.Text.ToUpper();
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            string start = tbStart.Text;
            string end = tbEnd.Text;
            string error = null;
            if (!string.IsNullOrEmpty(m_validChars))
            {
                // Start and end are scanned as one string, and the first character missing from
                // m_validChars stops the scan with the illegal-character message.
                foreach (char c in start + end)
                {
                    if (m_validChars.IndexOf(c) < 0)
                    {
                        error = Txt.IDLIST_ERR_ILLEGAL_CHAR;
                        break;
                    }
                }
            }
            // Each later check runs only while no error has been found, so the first failure
            // decides the message. For example, 'A01' and 'A1' stop at the size mismatch before
            // CableIdSequence is consulted.
            if (error == null && start.Length != end.Length)
            {
                error = Txt.IDLIST_ERR_SIZE_MISMATCH;
            }
            CableIdSequence seq = new CableIdSequence();
            seq.MaxSize = m_maxChars;
            if (error == null && !seq.VerifyIDSet(start, end))
            {
                error = Txt.IDLIST_ERR_CANT_SEQUENCE;
            }
            // A count that CalcTotalIDs cannot compute is reported with the same too-many-IDs
            // message as a count above m_maxIds.
            if (error == null && (!seq.CalcTotalIDs(start, end) || seq.TotalIds > m_maxIds))
            {
                error = Txt.IDLIST_ERR_MAX_IDS_EXCEEDED;
            }
            if (error != null)
            {
                MyMessageBox.Show(error, LinkWareApp.Name);
                return;
            }

            List<string> list = new List<string>(seq.TotalIds);
            // The list begins with the start ID itself and grows by CalcNextID until that returns
            // null. Its capacity is preset from TotalIds.
            for (string id = start; id != null; id = seq.CalcNextID(id))
            {
                list.Add(id);
            }
            m_idList = list;
            // Setting DialogResult closes the modal dialog with OK; on any error the method
            // returned earlier and the typed IDs stay in place.
            DialogResult = DialogResult.OK;
        }
    }
}
