// Declares the types and functions of the missing native half of this assembly (the OMNI and
// CertiFiber link and record code). That half is not in the tree and no library is shipped for it:
// the functions below are externs of the one library NativeHalf.Lib, so at run time a call fails
// (DllNotFoundException) and goes where the caller's own error handling takes it. The link functions
// that a search, an open and a port test reach go instead to the stand-in TesterLink.BelritoLink (no
// tester attached). The structs hold only the members the managed code reads; their native layout is
// not known.
using System.Runtime.InteropServices;
using TesterLink;

namespace TesterBelrito
{
    internal static class NativeHalf
    {
        internal const string Lib = "TesterBelritoNative";
    }

    // Link object of an OMNI tester; OmniCom allocates 972 bytes for it.
    public struct OmniUtil
    {
        public int connected;
    }

    // Link object of a CertiFiber tester; CertiFiberCom reads its first int as the "open" flag.
    public struct CertiFiberUtil
    {
    }

    // One record summary as the OMNI tester lists it.
    public unsafe struct SOmniRecSummary
    {
        public fixed sbyte rs_cblid[32];
        public fixed sbyte proj[32];
        public int deviceType;
        public int groups;
        public int index;
        public int month;
        public int day;
        public int year;
        public int hour;
        public int min;
        public int sec;
        public int OK;
    }

    // Read by byte offset only (see CertiFiberCom.ReadImportRecInfo).
    public struct SCertiFiberRecSummary
    {
    }

    // FM150 record, read by byte offset only.
    public struct POGO_REC
    {
    }

    // SimpliFiber record summary, read by byte offset only.
    public struct SSimpliFiberRecSummary
    {
    }

    public enum OMNI_TYPE
    {
        OmniScan,
        OmniScanPro,
        MxPro
    }

    public enum TESTER_TYPE
    {
        OMNI,
        MMC
    }

    public unsafe partial class OmniCom
    {
        // The link object and the link functions a search reaches: the stand-in, no tester attached.
        static void* @new(uint size) { return BelritoLink.New(size); }
        static void delete(void* p) { BelritoLink.Delete(p); }
        static OmniUtil* OmniConstructor(OmniUtil* omni) { return (OmniUtil*)BelritoLink.OmniConstructor(omni); }
        static void OmniDestructor(OmniUtil* omni) { BelritoLink.OmniDestructor(omni); }
        static void OmniDisconnect(OmniUtil* omni) { BelritoLink.OmniDisconnect(omni); }
        static int OmniTestConnectCOM(OmniUtil* omni, int port, int baud) { return BelritoLink.OmniTestConnectCOM(omni, port, baud); }
        static int OmniTestCOMPort(OmniUtil* omni, int port, int baud) { return BelritoLink.OmniTestCOMPort(omni, port, baud); }
        static int OmniGetUSBDevList(OmniUtil* omni) { return BelritoLink.OmniGetUSBDevList(omni); }
        [DllImport(NativeHalf.Lib)] static extern int atoi(sbyte* s);
        [DllImport(NativeHalf.Lib)] static extern int OmniTestConnectUSB(OmniUtil* omni, sbyte* devSer);
        [DllImport(NativeHalf.Lib)] static extern sbyte* OmniGetUSBDevInfo(OmniUtil* omni, int index);
        [DllImport(NativeHalf.Lib)] static extern OMNI_TYPE OmniType(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern sbyte* OmniSerNum(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern sbyte* OmniSWVer(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern int OmniDataCount(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern SOmniRecSummary* OmniRecordSummary(OmniUtil* omni, int index);
        // Named from its caller OmniCom.ReadTestRecord: copies one record into buf, returns its size.
        [DllImport(NativeHalf.Lib)] static extern int OmniReadRecord(OmniUtil* omni, int index, byte* buf, int size);
        [DllImport(NativeHalf.Lib)] static extern int OmniDeleteAll(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern int OmniDelCnt(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern int OmniNoDelCnt(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] static extern bool OmniPLCalStart(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern int OmniPLCalStep(OmniUtil* omni, int step);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] static extern bool OmniPLCalSave(OmniUtil* omni);
        [DllImport(NativeHalf.Lib)] static extern void OmniPLCalRet(OmniUtil* omni);
    }

    internal static unsafe class Module1
    {
        [DllImport(NativeHalf.Lib, EntryPoint = "new")] internal static extern void* @new(uint size);
        [DllImport(NativeHalf.Lib)] internal static extern void delete(void* p);
        [DllImport(NativeHalf.Lib)] internal static extern int atoi(sbyte* s);
        [DllImport(NativeHalf.Lib)] internal static extern int GetTestType(sbyte* field);
        // The CertiFiber link object and the link functions a search reaches: the stand-in, no tester attached.
        internal static void* CertiFiberUtil_New(uint size) { return BelritoLink.New(size); }
        internal static void CertiFiberUtil_Delete(void* p) { BelritoLink.Delete(p); }
        internal static CertiFiberUtil* CertiFiberUtil_Construct(CertiFiberUtil* util) { return (CertiFiberUtil*)BelritoLink.CertiFiberUtil_Construct(util); }
        internal static void CertiFiberUtil_Destruct(CertiFiberUtil* util) { BelritoLink.CertiFiberUtil_Destruct(util); }
        internal static int CertiFiberUtil_Open(CertiFiberUtil* util, int port) { return BelritoLink.CertiFiberUtil_Open(util, port); }
        internal static void CertiFiberUtil_Close(CertiFiberUtil* util) { BelritoLink.CertiFiberUtil_Close(util); }
        internal static int CertiFiberUtil_TestPort(CertiFiberUtil* util, int port) { return BelritoLink.CertiFiberUtil_TestPort(util, port); }
        [DllImport(NativeHalf.Lib)] internal static extern sbyte* CertiFiberUtil_GetSerialNumber(CertiFiberUtil* util);
        [DllImport(NativeHalf.Lib)] internal static extern sbyte* CertiFiberUtil_GetSoftwareVersion(CertiFiberUtil* util);
        [DllImport(NativeHalf.Lib)] internal static extern int CertiFiberUtil_GetRecordCount(CertiFiberUtil* util);
        [DllImport(NativeHalf.Lib)] internal static extern SCertiFiberRecSummary* CertiFiberUtil_GetRecordSummary(CertiFiberUtil* util, int index);
        // Named from its caller CertiFiberCom.ReadTestRecord: copies one record into buf, returns its size.
        [DllImport(NativeHalf.Lib)] internal static extern int CertiFiberUtil_GetRecord(CertiFiberUtil* util, int index, byte* buf, int size);
        [DllImport(NativeHalf.Lib)] internal static extern int CertiFiberUtil_DeleteAllRecords(CertiFiberUtil* util);
    }

    // Record functions on the native CertiFiberRec / OmniRec objects, passed as IntPtr.
    // CertiFiberRecNew, OmniRecNew, OmniRecLoad and OmniRecGetType are named from their callers
    // (the record loaders and TestRecordOmni.MediaTypeFromFile), which the missing half held.
    internal static unsafe class NativeLib
    {
        [DllImport(NativeHalf.Lib)] internal static extern System.IntPtr CertiFiberRecNew();
        [DllImport(NativeHalf.Lib)] internal static extern System.IntPtr OmniRecNew();
        [DllImport(NativeHalf.Lib)] internal static extern int OmniRecGetType(byte* rec, int size);
        [DllImport(NativeHalf.Lib)] internal static extern void delete(System.IntPtr p);
        [DllImport(NativeHalf.Lib)] internal static extern void ReleaseBuffer(System.IntPtr buf);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool CertiFiberRecLoad(System.IntPtr rec, System.IntPtr buf, int size);
        [DllImport(NativeHalf.Lib)] internal static extern void CertiFiberRecCleanup(System.IntPtr rec);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool CertiFiberRecHasTest(System.IntPtr rec, int testNum);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool OmniRecLoad(System.IntPtr rec, System.IntPtr buf, int size, int recType);
        [DllImport(NativeHalf.Lib)] internal static extern void OmniRecCleanup(System.IntPtr rec);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool OmniRecHasTest(System.IntPtr rec, int testNum);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool OmniRecHasPlot(System.IntPtr rec, int testNum, [MarshalAs(UnmanagedType.U1)] bool remote);
    }
}
