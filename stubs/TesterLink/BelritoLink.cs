// Plain stand-in for the link functions of 003's missing native half (TesterBelritoNative): the OMNI link
// (a serial port or USB) and the CertiFiber link (a serial port). A device link with no tester attached: no
// port connects to a tester or passes the port test, and no USB device is listed. Only the functions OmniCom
// and CertiFiberCom reach before they find no tester, and the link object's life (new, constructor, close,
// destructor, delete). As OmniCom and CertiFiberCom read it, a link object starts with its int "connected" flag.
using System;
using System.Runtime.InteropServices;

namespace TesterLink
{
    public static unsafe class BelritoLink
    {
        /// <summary>The link object's memory (the native half's operator new and delete).</summary>
        public static void* New(uint size) { return (void*)Marshal.AllocHGlobal((IntPtr)size); }

        public static void Delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }

        // OMNI
        public static void* OmniConstructor(void* omni)
        {
            *(int*)omni = 0;
            return omni;
        }

        public static void OmniDestructor(void* omni) { }

        public static void OmniDisconnect(void* omni) { *(int*)omni = 0; }

        /// <summary>No tester answers on the port: 0, and the object stays not connected.</summary>
        public static int OmniTestConnectCOM(void* omni, int port, int baud) { return 0; }

        /// <summary>The port test finds nothing there: 0.</summary>
        public static int OmniTestCOMPort(void* omni, int port, int baud) { return 0; }

        /// <summary>The number of OMNI devices on USB: none.</summary>
        public static int OmniGetUSBDevList(void* omni) { return 0; }

        // CertiFiber
        public static void* CertiFiberUtil_Construct(void* util)
        {
            *(int*)util = 0;
            return util;
        }

        public static void CertiFiberUtil_Destruct(void* util) { }

        /// <summary>No tester answers on the port: 0, and the object stays not open.</summary>
        public static int CertiFiberUtil_Open(void* util, int port) { return 0; }

        public static void CertiFiberUtil_Close(void* util) { *(int*)util = 0; }

        /// <summary>The port test finds nothing there: 0.</summary>
        public static int CertiFiberUtil_TestPort(void* util, int port) { return 0; }
    }
}
