/*
 * Opens and closes the tester link, finds attached testers, sends messages and text commands, and
 * moves files and record folders between tester and PC over native entry points. A link is opened
 * by OpenLink, which sets m_connected; ZenbedorConnect then records which tester is attached, and
 * TesterText reads that record to name the catalog root. FindAttachedTesters connects to each
 * candidate in turn, reads its model and closes again, so it leaves no link open. File reads size
 * their buffer from the tester's own directory listing before copying, and ReadFolderRecords
 * builds catalog entries whose keys ReadRecordFile later turns back into tester paths.
 */
namespace TesterZenbedor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using TesterInterfaceBase;
    using TesterInterfaceBase.Communication;

    /// <summary>
    /// The link half of ZenbedorCom: opening the tester over the FNComm link functions (a "COMn"
    /// port with its baud, or a USB connection by name), finding attached testers, messages, and
    /// the file and folder transfers. The transfers are functions of the missing native half.
    /// </summary>
    public unsafe partial class ZenbedorCom
    {
        /// <summary>
        /// Private externs are reached only through the public wrappers below, which keep their
        /// signatures; the protected ones are called directly by derived code.
        /// </summary>
        [DllImport(Module1.NativeLib, EntryPoint = "Dir")] private static extern int NativeDir(sbyte* path, ZENBEDOR_FILE_INFO* list, int max);
        [DllImport(Module1.NativeLib, EntryPoint = "ReadMemory")] private static extern bool NativeReadMemory(sbyte* buf, int size, sbyte* file, UpdateUIProgress progress);
        [DllImport(Module1.NativeLib, EntryPoint = "WriteMemory")] private static extern bool NativeWriteMemory(sbyte* buf, int size, sbyte* file, UpdateUIProgress progress);
        [DllImport(Module1.NativeLib, EntryPoint = "SendCommand")] private static extern int NativeSendCommand(sbyte* cmd, sbyte* reply, int replySize);
        [DllImport(Module1.NativeLib, EntryPoint = "LockScreen")] private static extern void NativeLockScreen(bool locked);
        [DllImport(Module1.NativeLib)] protected static extern int ReadProjectFolderCount();
        [DllImport(Module1.NativeLib)] protected static extern int OFGetFolderCount();
        [DllImport(Module1.NativeLib)] protected static extern bool ReadFolderInfo(ZENBEDOR_OF_FOLDER* folders, int count);
        [DllImport(Module1.NativeLib)] protected static extern int SF2GetRecordCount(short** invalidNumbers, int* invalidCount);
        [DllImport(Module1.NativeLib)] protected static extern int SF2ReadRecord(int number, byte* buf, int size);
        [DllImport(Module1.NativeLib, EntryPoint = "SF2DeleteAllRecords")] private static extern bool NativeSF2DeleteAllRecords();
        [DllImport(Module1.NativeLib, EntryPoint = "MFProGetCalDate")] private static extern uint NativeMFProGetCalDate();
        [DllImport(Module1.NativeLib, EntryPoint = "MFProGetFirstUseDate")] private static extern uint NativeMFProGetFirstUseDate();

        /// <summary>
        /// Both strings are copied to unmanaged ANSI memory for the call and freed right after it,
        /// whether or not the open succeeded.
        /// </summary>
        private bool OpenLink(string port, string parameter)
        {
            IntPtr pPort = Marshal.StringToHGlobalAnsi(port);
            IntPtr pParam = Marshal.StringToHGlobalAnsi(parameter);
            int err = 0;
            m_connected = Module1.FNCommOpen((sbyte*)pPort, (sbyte*)pParam, &err) != 0;
            Marshal.FreeHGlobal(pPort);
            Marshal.FreeHGlobal(pParam);
            // A failed open is reported through ZenbedorComStat before false is returned.
            if (!m_connected)
                ZenbedorComStat.OpenErr();
            return m_connected;
        }

        /// <summary>
        /// On failure m_connectedTester and the shared connected-tester state are left as they
        /// were.
        /// </summary>
        public bool ZenbedorConnect(TesterConnectInfo tester)
        {
            if (!OpenLink(tester.Port, tester.Parameter))
                return false;
            m_connectedTester = tester;
            ZenbedorComStat.SetConnectedTester(tester);
            return true;
        }

        public bool TestSerial()
        {
            // With no serial port set, the short-circuit skips OpenLink and reports false; Close
            // runs in either case so the test never leaves a link open.
            bool opened = m_serial_init && OpenLink(m_serialPort, m_serialBaud);
            Close();
            return opened;
        }

        public bool CheckConnect(bool quiet)
        {
            return m_connected;
        }

        protected string TesterText()
        {
            // This text also becomes the root of each catalog entry's path, so it changes with
            // whichever tester is attached at the time.
            return (m_connectedTester != null) ? m_connectedTester.DisplayName : "no attached tester";
        }

        /// <summary>
        /// The tester on the serial port set by SetSerial, then one per USB connection. The USB
        /// connection names come back zero-terminated, one per equal slot of the buffer.
        /// </summary>
        protected TesterConnectInfo[] FindAttachedTesters(ResultPlatform platform)
        {
            List<TesterConnectInfo> found = new List<TesterConnectInfo>();
            if (m_serial_init)
                AddIfConnects(found, platform, m_serialPort, m_serialBaud);
            int count = 0;
            // The first call returns the buffer size needed and the connection count; a zero in
            // either skips USB entirely.
            uint size = Module1.FNCalcUSBConnectionMemNeeded(&count);
            if (count > 0 && size > 0)
            {
                // The flags ask GlobalAlloc for moveable, zero-filled memory, which is why
                // GlobalLock must give the usable pointer and GlobalUnlock must come before
                // GlobalFree.
                void* mem = Module1.GlobalAlloc(0x42u, size);
                sbyte* names = (sbyte*)Module1.GlobalLock(mem);
                if (Module1.FNGetUSBScannerConnections(names, (int)size, &count) != 0)
                {
                    // The buffer is split into equal slots of size / count bytes: for example, 512
                    // bytes and 4 connections give names at offsets 0, 128, 256 and 384.
                    for (int i = 0; i < count; i++)
                        AddIfConnects(found, platform, "USB", new string(names + i * (size / count)));
                }
                Module1.GlobalUnlock(mem);
                Module1.GlobalFree(mem);
            }
            return found.ToArray();
        }

        /// <summary>
        /// The model is read while the link is still open, and the link is closed before the next
        /// candidate is tried.
        /// </summary>
        private void AddIfConnects(List<TesterConnectInfo> found, ResultPlatform platform, string port, string parameter)
        {
            TesterConnectInfo tester = new TesterConnectInfo { Platform = platform, Main = true, Port = port, Parameter = parameter };
            if (ZenbedorConnect(tester))
            {
                tester.Model = ReadModel();
                // A serial tester of model M on COM3 shows as "M (COM3)"; a USB tester shows its
                // connection name instead of the port.
                tester.DisplayName = string.Format("{0} ({1})", tester.Model, port == "USB" ? parameter : port);
                found.Add(tester);
                Close();
            }
        }

        /// <summary>
        /// Sends one message and waits for the tester's reply to it; a non-zero reply code is the
        /// tester's error (see ZenbedorComStat).
        /// </summary>
        protected bool SendSingleMessage(int message, sbyte* data, int size)
        {
            int err = 0;
            uint replySize = 0;
            // The send is checked first; a send failure never reaches the wait.
            if (Module1.FNSendMessage((uint)message, data, (uint)size, &err) == 0)
            {
                ZenbedorComStat.SendErr();
                return false;
            }
            // The wait passes no reply buffer, so only its success and the code left in err are
            // used.
            if (Module1.FNWaitMessage((uint)message, null, &replySize, &err) == 0)
            {
                ZenbedorComStat.WaitErr();
                return false;
            }
            // A zero return from the wait is a link failure, while a non-zero err after a good
            // wait is the tester refusing the command; each is reported differently.
            if (err != 0)
                ZenbedorComStat.CmdErr(err);
            return err == 0;
        }

        /// <summary>
        /// A text command; the reply text, or null when the tester gave none.
        /// </summary>
        public string SendCommand(string cmd)
        {
            IntPtr pCmd = Marshal.StringToHGlobalAnsi(cmd);
            // The reply goes into a 4096-byte stack buffer, so no reply can be longer than that; a
            // length of zero or less gives null.
            sbyte* reply = stackalloc sbyte[4096];
            int length = NativeSendCommand((sbyte*)pCmd, reply, 4096);
            Marshal.FreeHGlobal(pCmd);
            return (length > 0) ? new string(reply, 0, length) : null;
        }

        public int Dir(sbyte* path, ZENBEDOR_FILE_INFO* list, int max)
        {
            return NativeDir(path, list, max);
        }

        public bool ReadMemory(sbyte* pBuf, int buffer_size, sbyte* pFile, UpdateUIProgress progress)
        {
            return NativeReadMemory(pBuf, buffer_size, pFile, progress);
        }

        public bool WriteMemory(sbyte* pBuf, int size, sbyte* pFile, UpdateUIProgress progress)
        {
            return NativeWriteMemory(pBuf, size, pFile, progress);
        }

        public void LockZenbedorScreen(bool locked)
        {
            NativeLockScreen(locked);
        }

        public bool SF2DeleteAllRecords()
        {
            return NativeSF2DeleteAllRecords();
        }

        // The tester keeps its dates as seconds since 1970.
        public DateTime MFProGetCalDate()
        {
            // The raw count is added as seconds to the fixed base date, so 86400 gives one day
            // after it.
            return LwDataDate.Default1970.AddSeconds(NativeMFProGetCalDate());
        }

        public DateTime MFProGetFirstUseDate()
        {
            return LwDataDate.Default1970.AddSeconds(NativeMFProGetFirstUseDate());
        }

        /// <summary>
        /// Copies a tester file to the PC.
        /// </summary>
        protected bool ReadFile(string testerPath, string pcPath)
        {
            // The PC file is written only after the whole tester file has been read, so a failed
            // read leaves the PC file untouched.
            byte[] data = ReadTesterFile(testerPath);
            if (data != null)
                File.WriteAllBytes(pcPath, data);
            return data != null;
        }

        /// <summary>
        /// A tester file's bytes (its size from the tester's listing), or null when it can't be read.
        /// </summary>
        private byte[] ReadTesterFile(string testerPath)
        {
            // The listing of the file's own path gives its size; an empty or missing listing means
            // the file is not there, and null is returned without a read.
            dirEntry[] entries = DirList(testerPath);
            if (entries == null || entries.Length == 0)
                return null;
            // The buffer is exactly the listed size, so the read is asked for no more bytes than
            // the tester reports.
            byte[] data = new byte[entries[0].fileSize];
            IntPtr pFile = Marshal.StringToHGlobalAnsi(testerPath);
            bool read;
            // The array is pinned only for the read so the native code gets a fixed address.
            fixed (byte* pBuf = data)
                read = ReadMemory((sbyte*)pBuf, data.Length, (sbyte*)pFile);
            Marshal.FreeHGlobal(pFile);
            return read ? data : null;
        }

        protected bool WriteFile(string pcPath, string testerPath)
        {
            // The whole PC file is loaded into memory and sent in one WriteMemory call.
            byte[] data = File.ReadAllBytes(pcPath);
            IntPtr pFile = Marshal.StringToHGlobalAnsi(testerPath);
            bool written;
            fixed (byte* pBuf = data)
                written = WriteMemory((sbyte*)pBuf, data.Length, (sbyte*)pFile);
            Marshal.FreeHGlobal(pFile);
            return written;
        }

        /// <summary>
        /// One catalog entry per record file of each folder the tester reported; with select info
        /// each record is read and its summary taken by loadSummary.
        /// </summary>
        protected ImportStatus ReadFolderRecords(ImportRecInfoCatalog catalog, ZENBEDOR_OF_FOLDER* folders, int count,
            ResultPlatform platform, bool includeSelectInfo, Func<RecordSummary, byte[], bool> loadSummary)
        {
            for (int i = 0; i < count; i++)
            {
                string folder = new string(folders[i].name);
                dirEntry[] files = DirList(folder);
                // A folder whose listing fails is skipped, and the rest are still cataloged.
                if (files == null)
                    continue;
                for (int j = 0; j < files.Length; j++)
                {
                    ImportRecInfo info = new ImportRecInfo();
                    // The key keeps folder, file name and position in the listing, which is all
                    // ReadRecordFile later needs.
                    RecordAccessKey key = new RecordAccessByProjFile(folder, files[j].name, j);
                    if (includeSelectInfo)
                    {
                        byte[] data = ReadRecordFile(key);
                        // The first record that cannot be read ends the whole import with
                        // DataError; entries already added stay in the catalog.
                        if (data == null)
                            return ImportStatus.DataError;
                        loadSummary(info.GetSummaryInfo(), data);
                    }
                    // When no summary supplied a cable ID, the file name stands in: "A12.sf2"
                    // becomes "A12".
                    if (string.IsNullOrEmpty(info.RawCableID))
                        info.CableID = Path.GetFileNameWithoutExtension(files[j].name);
                    info.Platform = platform;
                    info.RecordSize = files[j].fileSize;
                    info.Node606APath.Root = TesterText();
                    info.Node606APath.Project = folder;
                    info.RecAccessKey = key;
                    catalog.AddImportRecInfo(info);
                }
            }
            return ImportStatus.OK;
        }

        /// <summary>
        /// The bytes of the record file a ReadFolderRecords key names, or null when it can't be read.
        /// </summary>
        protected byte[] ReadRecordFile(RecordAccessKey recordKey)
        {
            RecordAccessByProjFile key = recordKey as RecordAccessByProjFile;
            // Only keys built by ReadFolderRecords can be resolved; any other key type gives null,
            // as does a failed read.
            return (key != null) ? ReadTesterFile(key.Project + "/" + key.FileNamePath) : null;
        }
    }
}
