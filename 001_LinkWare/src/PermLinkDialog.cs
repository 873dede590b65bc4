/*
 * Steps a permanent link calibration on the tester one Next click at a time. Each click connects
 * on first use and runs the step at m_step, with Load followed at once by Save. On success it
 * advances m_step, switches to the remote pass or finishes with PLCalStep.Finish; on failure it
 * keeps m_step so the same step runs again. m_started and m_done carry the progress between
 * clicks, and FormClosed sends Cancel while a calibration is open, then disconnects.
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
    /// Permanent link adapter calibration (DTX, DSP): guides the user through the steps the tester
    /// runs with ITesterUtility.PLRunStep - start, open, short, load, then save to the adapter. A tester
    /// that calibrates more than its main unit (PLMainOnly false) repeats the steps for the remote.
    /// A failed step shows its error and can be run again; Cancel aborts a calibration in progress.
    /// Texts ending _U are the DTX versions.
    /// </summary>
    public class PermLinkDialog : Form
    {
        /// <summary>
        /// Save is not listed because it runs inside the Load click. The full order with a remote
        /// is Start, Open, Short, Load+Save, then Start_Remote, Open, Short, Load+Save, then
        /// Finish.
        /// </summary>
        private static readonly PLCalStep[] s_steps = { PLCalStep.Start, PLCalStep.Open, PLCalStep.Short, PLCalStep.Load };
        private ResultPlatform m_tester;
        private ITester m_testerInterface;
        private ITesterUtility m_utility;
        private int m_step;             // index in s_steps
        private bool m_remote;          // the main unit is done, the remote is calibrated
        /// <summary>
        /// Set by the first good step and cleared after Finish; FormClosed sends Cancel only while
        /// it is set.
        /// </summary>
        private bool m_started;         // a calibration is running on the tester
        /// <summary>
        /// After Finish, the next Next click only closes the dialog with OK and nothing more runs.
        /// </summary>
        private bool m_done;
        private Label lblPrompt;
        private Button bNext;
        private Button bCancel;

        /// <summary>
        /// Must be set before the dialog is shown: it picks the tester that Connect opens and,
        /// through ByTester, the texts and the help topic.
        /// </summary>
        public ResultPlatform Tester { set { m_tester = value; } }

        public PermLinkDialog()
        {
            lblPrompt = new Label { Location = new Point(12, 12), Size = new Size(420, 110) };
            bNext = new Button { Location = new Point(256, 132), Size = new Size(85, 24) };
            // Its DialogResult closes the form, which leads to FormClosed and its Cancel step.
            bCancel = new Button { Location = new Point(347, 132), Size = new Size(85, 24), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblPrompt, bNext, bCancel });
            AcceptButton = bNext;
            CancelButton = bCancel;
            ClientSize = new Size(444, 168);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += PermLinkDialog_Load;
            FormClosed += PermLinkDialog_FormClosed;
            bNext.Click += bNext_Click;
            HelpRequested += (s, e) => LwHelp.ShowTopic(m_tester == ResultPlatform.Dtx ? LwHelpTopic.PermLinkDtx : LwHelpTopic.PermLinkDsp);
        }

        /// <summary>
        /// Any platform other than Dtx gets the DSP text.
        /// </summary>
        private string ByTester(string dsp, string dtx)
        {
            return m_tester == ResultPlatform.Dtx ? dtx : dsp;
        }

        private string Prompt()
        {
            switch (m_step)
            {
                // Step 0 of the remote pass tells the user the main unit is done before
                // Start_Remote runs.
                case 0: return m_remote ? ByTester(Txt.PL_MAIN_DONE, Txt.PL_MAIN_DONE_U) : ByTester(Txt.PL_CAL_START, Txt.PL_CAL_START_U);
                case 1: return ByTester(Txt.PL_CONNECT_OPEN, Txt.PL_CONNECT_OPEN_U);
                case 2: return ByTester(Txt.PL_CONNECT_SHORT, Txt.PL_CONNECT_SHORT_U);
                default: return ByTester(Txt.PL_CONNECT_LOAD, Txt.PL_CONNECT_LOAD_U);
            }
        }

        private string WaitText()
        {
            switch (m_step)
            {
                case 1: return Txt.PL_STBY_OPENCAL;
                case 2: return Txt.PL_STBY_SHORTCAL;
                case 3: return Txt.PL_STBY_LOADCAL;
                // The start has no standby text, so the prompt already shown stays.
                default: return lblPrompt.Text;
            }
        }

        /// <summary>
        /// step is the one that failed, so it can be Save (after a good Load) or Start_Remote,
        /// which falls to the default case.
        /// </summary>
        private string ErrorText(PLCalStep step, PLCalStatus status)
        {
            switch (step)
            {
                case PLCalStep.Open: return ByTester(Txt.PL_ERROR_OPEN, Txt.PL_ERROR_OPEN_U);
                case PLCalStep.Short: return ByTester(Txt.PL_ERROR_SHORT, Txt.PL_ERROR_SHORT_U);
                case PLCalStep.Load: return ByTester(Txt.PL_ERROR_LOAD, Txt.PL_ERROR_LOAD_U);
                case PLCalStep.Save: return ByTester(Txt.PL_ERROR_WRITE_LIA, Txt.PL_ERROR_WRITE_LIA_U);
                default:
                    // The start fails on a wrong or missing adapter (check it) or on the tester.
                    return status == PLCalStatus.WrongNose ? ByTester(Txt.PL_CHK_LIA, Txt.PL_CHK_LIA_U) : ByTester(Txt.PL_ERROR_LIA, Txt.PL_ERROR_LIA_U);
            }
        }

        private void PermLinkDialog_Load(object sender, EventArgs e)
        {
            Text = Txt.PL_CAL_LABEL;
            bNext.Text = Txt.START;
            bCancel.Text = Txt.CANCEL;
            lblPrompt.Text = Prompt();
        }

        /// <summary>
        /// Returns false when no tester is found or it gives no utility interface; the click then
        /// ends without running a step, and the next click tries again.
        /// </summary>
        private bool Connect()
        {
            using (ErrMgr.StartFunction("Perm link calibration on Tester of Type " + m_tester.ToString()))
            {
                m_testerInterface = TesterSelect.GetTester(m_tester, TesterType.Main);
                if (m_testerInterface != null)
                {
                    m_utility = m_testerInterface.GetTesterUtilities();
                }
            }
            return m_utility != null;
        }

        private void bNext_Click(object sender, EventArgs e)
        {
            if (m_done)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            if (m_utility == null && !Connect())
            {
                return;
            }

            PLCalStep step = s_steps[m_step];
            if (step == PLCalStep.Start && m_remote)
            {
                step = PLCalStep.Start_Remote;
            }
            lblPrompt.Text = WaitText();
            // Buttons are off while the step runs, and DoEvents repaints the wait text before the
            // call blocks the UI thread.
            bNext.Enabled = bCancel.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            // The date is sent only before the main unit's start, because the remote start has
            // already been changed to Start_Remote and skips this.
            if (step == PLCalStep.Start)
            {
                DateTime now = DateTime.Now;
                m_utility.PLSetDate(now.Month, now.Day, now.Year);
            }
            PLCalStatus status = m_utility.PLRunStep(step);
            if (status == PLCalStatus.GoodTest && step == PLCalStep.Load)
            {
                // The load is the last measurement: the calibration is written to the adapter.
                step = PLCalStep.Save;
                status = m_utility.PLRunStep(step);
            }
            Cursor = Cursors.Default;
            bNext.Enabled = bCancel.Enabled = true;

            // m_step is not advanced, so the next click repeats the step; a failed Save repeats
            // from Load, as index 3 is Load.
            if (status != PLCalStatus.GoodTest)
            {
                MyMessageBox.Show(ErrorText(step, status), Txt.PL_CAL_LABEL);
                lblPrompt.Text = Prompt();
                return;
            }
            m_started = true;
            bNext.Text = Txt.CONTINUE;
            if (m_step < s_steps.Length - 1)
            {
                m_step++;
                lblPrompt.Text = Prompt();
            }
            else if (!m_remote && !m_utility.PLMainOnly())
            {
                // Reached after the main unit's Load and Save when the tester also calibrates the
                // remote: the four steps run again with m_step at 0.
                m_remote = true;
                m_step = 0;
                lblPrompt.Text = Prompt();
            }
            else
            {
                m_utility.PLRunStep(PLCalStep.Finish);
                m_started = false;
                m_done = true;
                lblPrompt.Text = Txt.PL_ALL_DONE;
                bNext.Text = Txt.FINISH;
                bCancel.Enabled = false;
            }
        }

        private void PermLinkDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_utility != null && m_started)
            {
                // Aborts a calibration that was started but not finished, however the dialog was
                // closed.
                m_utility.PLRunStep(PLCalStep.Cancel);
            }
            if (m_testerInterface != null)
            {
                m_testerInterface.Disconnect();
                m_testerInterface = null;
            }
        }
    }
}
