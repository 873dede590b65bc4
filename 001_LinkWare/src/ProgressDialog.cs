/*
 * Shows a progress window with two text lines, a circular percent indicator and an optional cancel
 * button, and mirrors progress on the Windows taskbar when that is enabled and supported. A caller
 * builds it with an expected maximum, shows it, then calls UpdateProgress repeatedly, which pumps
 * messages so the window repaints and cancel clicks get through. The caller polls Canceled to stop
 * its work, and closing the form clears the taskbar indicator.
 */
using System;
using System.Windows.Forms;

using Microsoft.WindowsAPICodePack.Taskbar;

namespace LinkWare
{
    public partial class ProgressDialog : Form
    {
        private string m_lbl1;
        private string m_lbl2;
        private int m_max;
        private int m_curValue;
        private bool m_showCancel;
        /// <summary>
        /// Set only by the cancel button and never reset in this class.
        /// </summary>
        private bool m_canceled;
        private bool m_taskbarProgress;

        public bool Canceled
        {
            get { return m_canceled; }
        }

        /// <summary>
        /// Defaults to true, and is read in Load, UpdateProgress and FormClosing.
        /// </summary>
        public bool TaskbarProgress
        {
            set { m_taskbarProgress = value; }
        }

        public ProgressDialog(string info1, string info2, int max, bool showCancel)
        {
            m_lbl1 = info1;
            m_lbl2 = info2;
            m_max = max;
            m_showCancel = showCancel;
            m_taskbarProgress = true;
            InitializeComponent();
        }

        #region event handler
        private void bCancel_Click(object sender, EventArgs e)
        {
            m_canceled = true;
        }

        private void ProgressDialog2_Load (object sender, EventArgs e)
        {
            if (m_taskbarProgress && TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Indeterminate);
            }
            lbl1.Text = m_lbl1;
            lbl2.Text = m_lbl2;
            bCancel.Text = TextLib.Txt.CANCEL;
            bCancel.Visible = m_showCancel;
            // The circular control always works in percent, and UpdateProgress scales raw values
            // against m_max.
            cp1.Maximum = 100;
            cp1.Value = 0;
            // Paints at once and drains pending messages so the labels show before the caller's
            // work blocks the UI thread.
            this.Update();
            Application.DoEvents();

            CenterToParent();
        }
        #endregion
        public void SetMaximum(int max)
        {
            m_max = max;
        }
        public void UpdateProgress(int value)
        {
            m_curValue = value;
            if (m_max > 0)
            {
                // Truncating percent: value 30 with m_max 120 gives 25. When m_max is zero or
                // less, nothing is updated or pumped.
                int smallerValue = (int)(value * 100.0 / m_max);
                cp1.Value = (smallerValue > 100) ? 100 : smallerValue;
                if (m_taskbarProgress && TaskbarManager.IsPlatformSupported)
                {
                    TaskbarManager.Instance.SetProgressValue(smallerValue, 100);
                }
                Application.DoEvents();
            }
        }
        public void UpdateProgress(int value, string label2)
        {
            lbl2.Text = label2;
            UpdateProgress(value);
        }
        public void UpdateInfo1(string info)
        {
            lbl1.Text = info;
        }
        public void UpdateInfo2(string info)
        {
            lbl2.Text = info;
        }

        private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_taskbarProgress && TaskbarManager.IsPlatformSupported)
            {
                TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
        }

        protected override void WndProc(ref Message message)
        {
            // Messages with id 0x84 stop here and never reach the base form's handler.
            if (message.Msg == 0x84) return;
            base.WndProc(ref message);
        }
    }
}
