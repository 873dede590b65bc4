using System;
using System.Runtime.InteropServices;

namespace LinkWare
{
    /// <summary>
    /// The Windows calls that hand a file name to an already running LinkWare (WM_COPYDATA).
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

        [DllImport("kernel32.dll")]
        public static extern IntPtr LocalAlloc(int flag, int size);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LocalFree(IntPtr p);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);
    }
}
