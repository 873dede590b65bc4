using System.Windows.Forms;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Implements the IImportUI interface and has no UI functionality, used when auto importing.
    /// </summary>
    public class ImportNoUI : LinkWareData.IImportUI
    {
        private bool m_skipDuplicates;      // will be true if duplicate records should be skipped
        private bool m_progressStarted;     // will be true if UI progress bar has been started
        private LinkWareData.ImportManager m_importMgr;  // reference to import manager, used when user requests the process be canceled


        /// <summary>
        /// Constructor that takes an importManager used to cancel the import and a skipDuplicates flag.
        /// </summary>
        /// <param name="im"></param>
        /// <param name="skipDuplicates"></param>
        public ImportNoUI(LinkWareData.ImportManager im, bool skipDuplicates)
        {
            m_importMgr = im;
            m_skipDuplicates = skipDuplicates;
        }

        #region IImportUI interface

        /// <summary>
        /// Stub function as this derived implementation has no message box.
        /// </summary>
        /// <param name="msg"></param>
        public void ShowmessageBox(string msg) { }

        /// <summary>
        /// Stub function, counts are not displayed on the UI.
        /// </summary>
        /// <param name="imported"></param>
        /// <param name="skipped"></param>
        /// <param name="failures"></param>
        /// <param name="recCount"></param>
        public void DisplayCounts(int imported, int skipped, int failures, int recCount)
        { }

        /// <summary>
        /// Returns true if duplicate records should be skipped.
        /// </summary>
        /// <returns></returns>
        public bool SkipDuplicates() { return m_skipDuplicates; }

        /// <summary>
        /// Forces UI events to be processed.
        /// </summary>
        public void ProcessUIEvents() 
        {
            // DoEvents pumps the message loop so the progress bar repaints and the cancel button
            // can be clicked during an unattended import.
            Application.DoEvents();

            // Cancellation is only checked once progress has started, since the cancel state lives
            // in the main form's progress bar.
            if (m_progressStarted)
            {
                MainForm mf = LinkWareApp.MF;
                if (mf.ProgressCanceled())
                {
                    if (m_importMgr != null)
                    {
                        m_importMgr.Cancel();
                    }
                    // Ending progress here clears m_progressStarted, so a later
                    // UpdateMajorProgress will start a fresh progress bar.
                    ProgressEnd();
                }
            }
        }

        /// <summary>
        /// Starts the UI progress indicator and sets progress to be the passed in value with a max value and info string.
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="maxValue"></param>
        /// <param name="info"></param>
        public void UpdateMajorProgress(int progress, int maxValue, string info)
        {
            MainForm mf = LinkWareApp.MF;
            if (m_progressStarted == false)
            {
                // Progress starts lazily on the first update; the last argument is true only when
                // there are more than 25 records.
                mf.ProgressStart(Txt.IMPORTING, "", maxValue, maxValue > 25);
                mf.Cursor = Cursors.WaitCursor;
                m_progressStarted = true;
            }
            mf.ProgressValue(progress, Txt.RECORD + ":" + progress.ToString());
            ProcessUIEvents();
        }

        /// <summary>
        /// Stub function, derived implementation has no minor progress indicator.
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="maxValue"></param>
        /// <param name="info"></param>
        public void UpdateMinorProgress(int progress, int maxValue, string info)
        { }

        /// <summary>
        /// Ends the UI progress indicator if started.
        /// </summary>
        public void ProgressEnd()
        {
            if (m_progressStarted)
            {
                LinkWareApp.MF.ProgressEnd();
                LinkWareApp.MF.Cursor = Cursors.Default;
                m_progressStarted = false;
            }
        }

        #endregion
    }
}
