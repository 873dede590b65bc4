using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// Keeps LinkWare to one running copy per user and temp folder (the folder of its temp
    /// databases). The first copy binds a local socket named after both and keeps it until its main
    /// loop ends; the system frees it when the process ends, however it ends. A later copy cannot
    /// bind it: it hands its requests over that socket to the running copy, whose main window
    /// handles them on its own thread. (A named Mutex is private to each process under Mono.)
    /// </summary>
    public static class SingleApplication
    {
        static Socket m_socket;

        /// <summary>
        /// The socket's address: a name in the abstract namespace (no file, so nothing is left over).
        /// </summary>
        class LocalEndPoint : EndPoint
        {
            public override AddressFamily AddressFamily { get { return AddressFamily.Unix; } }

            public override EndPoint Create(SocketAddress address) { return this; }

            public override SocketAddress Serialize()
            {
                byte[] name = Encoding.UTF8.GetBytes("\0LinkWare-" + Environment.UserName + Path.GetTempPath());
                SocketAddress address = new SocketAddress(AddressFamily.Unix, 2 + name.Length);
                for (int i = 0; i < name.Length; i++)
                {
                    address[2 + i] = name[i];
                }
                return address;
            }
        }

        static Socket NewSocket()
        {
            return new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
        }

        /// <summary>
        /// True when another copy holds the socket. The first copy keeps it until its main loop ends.
        /// </summary>
        public static bool IsAlreadyRunning()
        {
            Socket socket = NewSocket();
            try
            {
                socket.Bind(new LocalEndPoint());
                socket.Listen(5);
            }
            catch (SocketException)
            {
                socket.Close();
                return true;
            }
            m_socket = socket;
            Application.ThreadExit += delegate { socket.Close(); };
            new Thread(() => Listen(socket)) { IsBackground = true }.Start();
            return false;
        }

        /// <summary>
        /// The running copy's side: one request per connection, answered once its main window has
        /// handled it (none before that window exists).
        /// </summary>
        static void Listen(Socket socket)
        {
            while (true)
            {
                Socket client;
                try
                {
                    client = socket.Accept();
                }
                catch (SocketException)
                {
                    return;   // this copy's main loop ended
                }
                using (NetworkStream stream = new NetworkStream(client, true))
                {
                    try
                    {
                        BinaryReader reader = new BinaryReader(stream);
                        int msg = reader.ReadInt32();
                        IntPtr dwData = new IntPtr(reader.ReadInt64());
                        byte[] data = reader.ReadBytes(reader.ReadInt32());
                        MainForm form = LinkWareApp.MF;
                        long result = (form != null && form.IsHandleCreated) ? (long)form.Invoke(new Func<long>(() => Receive(form, msg, dwData, data))) : 0;
                        new BinaryWriter(stream).Write(result);
                    }
                    catch (Exception)
                    {
                        // A request cut off midway, or one the window failed on, ends here alone.
                    }
                }
            }
        }

        /// <summary>
        /// On the main window's thread: WM_COPYDATA goes to the window's own WndProc, its
        /// COPYDATASTRUCT built again in this process, and answers with its result; SW_RESTORE shows
        /// the window restored and in front; every other request answers with the window's handle.
        /// </summary>
        static long Receive(Form form, int msg, IntPtr dwData, byte[] data)
        {
            if (msg == Win32.WM_COPYDATA)
            {
                Win32.CopyDataStruct cds = new Win32.CopyDataStruct();
                cds.dwData = dwData;
                cds.cbData = data.Length;
                cds.lpData = Win32.LocalAlloc(0, data.Length);
                Marshal.Copy(data, 0, cds.lpData, data.Length);
                IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
                Marshal.StructureToPtr(cds, lParam, false);
                object[] args = { Message.Create(form.Handle, msg, IntPtr.Zero, lParam) };
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
                Marshal.FreeHGlobal(lParam);
                cds.Dispose();
                return ((Message)args[0]).Result.ToInt64();
            }
            if (msg == Win32.SW_RESTORE)
            {
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }
                form.BringToFront();
                form.Activate();
            }
            return form.Handle.ToInt64();
        }

        /// <summary>
        /// Hands one request to the running copy and gives back its answer: 0 when none answers.
        /// </summary>
        internal static long Send(int msg, IntPtr dwData, byte[] data)
        {
            try
            {
                using (Socket socket = NewSocket())
                {
                    socket.Connect(new LocalEndPoint());
                    using (NetworkStream stream = new NetworkStream(socket))
                    {
                        BinaryWriter writer = new BinaryWriter(stream);
                        writer.Write(msg);
                        writer.Write(dwData.ToInt64());
                        writer.Write(data.Length);
                        writer.Write(data);
                        return new BinaryReader(stream).ReadInt64();
                    }
                }
            }
            catch (SocketException)
            {
                return 0;
            }
            catch (IOException)
            {
                return 0;
            }
        }

        /// <summary>
        /// The main window of the other running copy, or IntPtr.Zero when there is none.
        /// </summary>
        public static IntPtr GetCurrentInstanceWindowHandle()
        {
            return new IntPtr(Send(0, IntPtr.Zero, new byte[0]));
        }

        /// <summary>
        /// Brings the other copy's main window to the front, restoring it when minimized.
        /// </summary>
        public static void SwitchToCurrentInstance()
        {
            Send(Win32.SW_RESTORE, IntPtr.Zero, new byte[0]);
        }
    }
}
