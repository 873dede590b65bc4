/*
 * Drives a tester through the static native communication calls on Module1. It keeps connection
 * flags, serial settings and the attached tester, and offers file, directory and memory helpers
 * over pointer buffers. Errors are raised through the shared static ZenbedorComStat rather than
 * stored in the instance, and constructing an instance resets that shared state. File commands
 * send null-terminated ANSI paths to SendSingleMessage, with the terminator counted in the length.
 */
#pragma warning disable 1591

namespace TesterZenbedor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Runtime.ExceptionServices;
    using System.Security;
    using System.Security.Permissions;
    using Microsoft.Win32.SafeHandles;
    using TesterInterfaceBase;
    using TesterInterfaceBase.Communication;
    using System.IO.Ports;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public unsafe partial class ZenbedorCom : IDisposable
    {
        /// <summary>
        /// While this is null, GetSerialNumber returns an empty string.
        /// </summary>
        protected TesterConnectInfo m_connectedTester;
        /// <summary>
        /// Cleared by the constructor and by Close; IsConnected only reports it.
        /// </summary>
        protected bool m_connected;
        protected int m_message_size;
        /// <summary>
        /// Set by SetupSerial. The port and baud strings are stored exactly as given, with no
        /// validation.
        /// </summary>
        protected bool m_serial_init;
        protected string m_serialPort;
        protected string m_serialBaud;

        /// <summary>
        /// The connected tester in ZenbedorComStat is static and shared. Constructing any instance
        /// clears it and resets the last status to OK for all instances.
        /// </summary>
        public ZenbedorCom() {

            m_serial_init = false;
            m_connected = false;
            m_connectedTester = null;

            ZenbedorComStat.SetConnectedTester(null);
        }
        #region IDisposable Member

        private void Destroy()
        {
        }

        private void Release()
        {
        }

        #endregion

        /// <summary>
        /// Calls FNCommCancel before FNCommClose, then clears m_connected regardless of what those
        /// calls did.
        /// </summary>
        public void Close()
        {
            Module1.FNCommCancel();
            Module1.FNCommClose();
            this.m_connected = false;
            GC.KeepAlive(this);
        }

       

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsConnected()
        {
            return this.m_connected;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckConnect()
        {
            
            return CheckConnect(false);

        }


        //컴포트 설정 
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetupSerial(string pBaud, string pPort)
        {
            // Only stores the settings and returns true; no port is opened here.
            m_serialBaud = pBaud;
            m_serialPort = pPort;
            m_serial_init = true;
 
            return true;
        }

        public int GetMsgSize()
        {
            return m_message_size;
        }

        public void SetUsbTimeout(uint mSec)
        {
            // The native call receives no instance data, so the timeout is not tied to this
            // object.
            Module1.FNCommSetUsbTimeout(mSec);
            GC.KeepAlive(this);
        }

       

        

        public virtual TesterModel ReadModel()
        {
            return TesterModel.NotSet;
        }

        public string GetSerialNumber()
        {
            string result;
            TesterConnectInfo connectedTester = m_connectedTester;
            if (connectedTester != null)
                result = connectedTester.SerialNumber;
            else
                result = "";
            return result;
        }

        /// <summary>
        /// Copies the array into memory from Marshal.AllocHGlobal. The caller owns the returned
        /// pointer and must release it with Marshal.FreeHGlobal. A null array returns null.
        /// </summary>
        public sbyte * ConvertManagedBuffer(byte[] managedBuffer)
        {
            if (managedBuffer == null)
                return null;
            else
            {
                int length = managedBuffer.Length;
                IntPtr hGlobal = System.Runtime.InteropServices.Marshal.AllocHGlobal((IntPtr)length);
                System.Runtime.InteropServices.Marshal.Copy(managedBuffer, 0, hGlobal, length);
                return (sbyte *)hGlobal.ToPointer();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DelFile(sbyte* pPath)
        {
            sbyte* ptr = pPath;
            // Requires a non-null, null-terminated pPath. The loop stops at the terminator: for
            // "a/b" the size is 3 and 4 bytes are sent, and an empty path sends 1 byte.
            if ((int)*pPath != 0)
            {
                do
                {
                    ptr = ptr + 1;
                }
                while ((int)*ptr != 0);
            }
            int size = (int)((long)(ptr - pPath) / 1);
            return SendSingleMessage(109, pPath, size + 1);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MkDir(sbyte* pPath)
        {
            sbyte* ptr = pPath;
            if ((int)*pPath != 0)
            {
                do
                {
                    ptr = ptr + 1;
                }
                while ((int)*ptr != 0);
            }
            // Same length computation as DelFile; only the message code passed to
            // SendSingleMessage differs.
            int size = (int)((long)(ptr - pPath) / 1);
            return SendSingleMessage(110, pPath, size + 1);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool WriteMemory(sbyte* pBuf, int size, sbyte* pFile)
        {
            // Forwards to the four-argument WriteMemory with null as the last argument.
            return WriteMemory(pBuf, size, pFile, null);
        }

        /// <summary>
        /// Asks Dir for at most 100 entries, then copies each name (null-terminated at entry offset
        /// 0) and 32-bit size (offset 256) at a 260-byte stride. Returns null for a null or empty
        /// path, or when Dir returns 0 or less.
        /// </summary>
        public dirEntry[] DirList(string srcPath)
        {
            dirEntry[] dirEntrys = null;
            ZENBEDOR_FILE_INFO* pList = (ZENBEDOR_FILE_INFO*)Module1.sm(26000U);
            if (!string.IsNullOrEmpty(srcPath))
            {
                IntPtr path = Marshal.StringToHGlobalAnsi(srcPath);
                sbyte* ptrPath = (sbyte*)path.ToPointer();
                int filecount = Dir(ptrPath, pList, 100);
                if (filecount > 0)
                {
                    dirEntrys = new dirEntry[filecount];
                    int i = 0;
                    if (0 < filecount)
                    {
                        ZENBEDOR_FILE_INFO* ptr =  pList;
                        do
                        {
                            dirEntrys[i] = new dirEntry();
                            string name = new string((sbyte*)ptr);
                            dirEntrys[i].name = name;
                            dirEntrys[i].fileSize = *(int*)((nint)ptr + 256);
                            i++;
                            ptr = (ZENBEDOR_FILE_INFO*)((nint)ptr + 260);
                        }
                        while (i < filecount);
                    }
                }
                // Releases the ANSI path copy. pList is handed to Module1.sn on every path,
                // including the empty-path case.
                IntPtr tempPtr = new IntPtr((void*)ptrPath);
                Marshal.FreeHGlobal(tempPtr);
               
            }
            Module1.sn(pList);
            GC.KeepAlive(this);
            return dirEntrys;
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadMemory(sbyte* pBuf, int buffer_size, sbyte* pFile)
        {
            // Forwards to the four-argument ReadMemory with null as the last argument.
            return ReadMemory(pBuf, buffer_size, pFile, null);
        }

        /// <summary>
        /// An empty message makes ZenbedorComStat reuse its last stored message and choose the
        /// severity from the last status.
        /// </summary>
        protected void AddLastZenbedorError()
        {
            ZenbedorComStat.CreateErr("");
        }

        protected void AddLastZenbedorError(ErrSeverity severity, string logMsgDetail)
        {
            ZenbedorComStat.CreateErr(severity, logMsgDetail);
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                Destroy();
            }
            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
