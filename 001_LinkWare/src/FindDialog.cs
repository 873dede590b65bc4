/*
 * Two search dialogs built in code. FindDialog loads the last search text and match-case setting
 * from MySettings and writes them back on OK. ReplaceDialog adds a replacement row between those
 * two and extends both handlers. The Load and OK handlers are virtual and wired in the base
 * constructor, so the derived overrides run instead and call the base versions themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TextLib;
using DevComponents.DotNetBar;

namespace LinkWare
{
    /// <summary>
    /// Asks for the text to find in the records and whether case must match. OK keeps both in
    /// MySettings (FindText, MatchCase), where the document's search reads them.
    /// </summary>
    public class FindDialog : Form
    {
        protected Label lbFind;
        protected TextBox tbFind;
        protected CheckBox cbMatchCase;
        protected ButtonX bOK;
        protected ButtonX bCancel;

        public FindDialog()
        {
            lbFind = new Label();
            lbFind.Location = new Point(12, 15);
            lbFind.Size = new Size(100, 20);
            tbFind = new TextBox();
            tbFind.Location = new Point(116, 12);
            tbFind.Size = new Size(220, 20);
            // OK is enabled only while there is text to find. This handler also fires when Load
            // sets a saved text.
            tbFind.TextChanged += delegate { bOK.Enabled = tbFind.Text.Length > 0; };
            cbMatchCase = new CheckBox();
            // The match-case box sits low enough to leave room for the replace row that
            // ReplaceDialog inserts above it.
            cbMatchCase.Location = new Point(116, 66);
            cbMatchCase.AutoSize = true;
            bOK = new ButtonX();
            bOK.Location = new Point(350, 10);
            bOK.Size = new Size(90, 24);
            bOK.Click += new EventHandler(bOK_Click);
            bCancel = new ButtonX();
            bCancel.Location = new Point(350, 40);
            bCancel.Size = new Size(90, 24);
            bCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lbFind, tbFind, cbMatchCase, bOK, bCancel });

            ClientSize = new Size(452, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = bOK;
            CancelButton = bCancel;
            Load += new EventHandler(FindDialog_Load);
        }

        protected virtual void FindDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.FIND;
            lbFind.Text = Txt.FIND_WHAT;
            cbMatchCase.Text = Txt.MATCH_CASE;
            bOK.Text = Txt.FIND_NEXT;
            bCancel.Text = Txt.CANCEL;
            tbFind.Text = MySettings.FindText;
            cbMatchCase.Checked = MySettings.MatchCase;
            // Set explicitly as well, because TextChanged does not fire when the saved text equals
            // the empty initial text.
            bOK.Enabled = tbFind.Text.Length > 0;
            // The whole text is selected so that typing replaces the previous search.
            tbFind.SelectAll();
        }

        protected virtual void bOK_Click(object sender, EventArgs e)
        {
            MySettings.FindText = tbFind.Text;
            MySettings.MatchCase = cbMatchCase.Checked;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The find dialog with the replacement text, kept in MySettings.ReplaceText.
    /// </summary>
    public class ReplaceDialog : FindDialog
    {
        private Label lbReplace;
        private TextBox tbReplace;

        public ReplaceDialog()
        {
            lbReplace = new Label();
            lbReplace.Location = new Point(12, 43);
            lbReplace.Size = new Size(100, 20);
            tbReplace = new TextBox();
            tbReplace.Location = new Point(116, 40);
            tbReplace.Size = new Size(220, 20);
            Controls.AddRange(new Control[] { lbReplace, tbReplace });
        }

        protected override void FindDialog_Load(object sender, EventArgs e)
        {
            // The base load runs first; then the title, the OK caption and the replace field are
            // overwritten.
            base.FindDialog_Load(sender, e);
            Text = Txt.REPLACE;
            lbReplace.Text = Txt.REPLACE;
            bOK.Text = Txt.REPLACE;
            tbReplace.Text = MySettings.ReplaceText;
        }

        protected override void bOK_Click(object sender, EventArgs e)
        {
            // The replacement text is stored before the base handler saves the find settings and
            // closes with OK.
            MySettings.ReplaceText = tbReplace.Text;
            base.bOK_Click(sender, e);
        }
    }
}
