using System;
using System.Runtime.InteropServices;

namespace LinkWare
{
    /// <summary>
    /// The calls that hand a file name to an already running LinkWare (WM_COPYDATA). The user32 and
    /// kernel32 ones do not exist under Mono (its user32 SendMessage only prints its arguments), so
    /// they are done here: the message goes over SingleApplication's socket to the running copy.
    /// </summary>
    public static class Win32
    {
        public const int WM_COPYDATA = 0x4A;
        public const int SW_RESTORE = 9;

        /// <summary>
        /// The COPYDATASTRUCT of WM_COPYDATA. Dispose frees lpData when it came from LocalAlloc.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CopyDataStruct : IDisposable
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;

            public void Dispose()
            {
                if (lpData != IntPtr.Zero)
                {
                    LocalFree(lpData);
                    lpData = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// A block from the process heap; flag 64 (LMEM_ZEROINIT) fills it with zeros.
        /// </summary>
        public static IntPtr LocalAlloc(int flag, int size)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            if ((flag & 64) != 0)
            {
                Marshal.Copy(new byte[size], 0, p, size);
            }
            return p;
        }

        public static IntPtr LocalFree(IntPtr p)
        {
            Marshal.FreeHGlobal(p);
            return IntPtr.Zero;
        }

        /// <summary>
        /// Sends msg with the data block of lParam to the main window of the running copy (hWnd, from
        /// SingleApplication.GetCurrentInstanceWindowHandle), which handles it in its WndProc, and
        /// returns its result (0 when no copy answers).
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam)
        {
            byte[] data = new byte[lParam.cbData];
            Marshal.Copy(lParam.lpData, data, 0, data.Length);
            return (int)SingleApplication.Send(msg, lParam.dwData, data);
        }
    }
}
