/*
 * Copies the main form's progress-cancel state into the task manager's Canceled flag every 100 ms,
 * in an endless loop, once both references are set.
 */
using System.Threading;
using TesterInterfaceBase;

namespace LinkWare
{
    public class CanceledProgressWorker
    {
        public TaskManager m_taskMgr;
        public MainForm m_mf;

        public void Worker()
        {
            if ((m_mf == null) || (m_taskMgr == null))
                return;

            while (true)
            {
                m_taskMgr.Canceled = m_mf.ProgressCanceled();
                Thread.Sleep(100);
            }
        }
    }
}
