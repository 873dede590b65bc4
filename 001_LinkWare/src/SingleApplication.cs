using System;
using System.Diagnostics;
using System.Threading;

namespace LinkWare
{
    /// <summary>
    /// Keeps LinkWare to one running copy per user session: a named mutex tells whether another
    /// copy runs, and its main window is brought to the front.
    /// </summary>
    public static class SingleApplication
    {
        static Mutex m_mutex;

        /// <summary>
        /// True when another copy holds the mutex. The first copy keeps it until it ends.
        /// </summary>
        public static bool IsAlreadyRunning()
        {
            bool createdNew;
            m_mutex = new Mutex(true, "LinkWare-" + Environment.UserName, out createdNew);
            return !createdNew;
        }

        /// <summary>
        /// The main window of the other running copy, or IntPtr.Zero when there is none.
        /// </summary>
        public static IntPtr GetCurrentInstanceWindowHandle()
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id && process.MainWindowHandle != IntPtr.Zero)
                {
                    return process.MainWindowHandle;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Brings the other copy's main window to the front, restoring it when minimized.
        /// </summary>
        public static void SwitchToCurrentInstance()
        {
            IntPtr hWnd = GetCurrentInstanceWindowHandle();
            if (hWnd != IntPtr.Zero)
            {
                if (Win32.IsIconic(hWnd))
                {
                    Win32.ShowWindow(hWnd, Win32.SW_RESTORE);
                }
                Win32.SetForegroundWindow(hWnd);
            }
        }
    }
}
