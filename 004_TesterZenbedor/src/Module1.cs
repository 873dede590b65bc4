/*
 * Bridges managed code to a native layer. It declares native entry points: Win32 calls such as
 * GetTickCount, PeekMessageW and GlobalAlloc, C runtime routines, and methods that take pointers
 * to native result, settings and measurement structures. A few of these are wrapped in helpers
 * that read raw structures at fixed byte offsets, scale stored integers by a divisor taken from
 * tenx, or draw wiremap segments with System.Drawing. It also holds module start-up and shutdown
 * logic: rq records a failure message in a GCHandle kept inside a cv object, counts itself in mv
 * and calls ri, while rm and rn undo that count and run exit callbacks. Exit callbacks live in
 * growable arrays of 4-byte slots whose begin and end pointers are stored through EncodePointer,
 * and _atexit_helper edits them only while holding the Monitor lock taken by sg. The lock object
 * is reference counted through no, so sc/si calls must pair with sd/sj calls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using std;
using TesterDsp.Loader;


internal partial class Module1
{

	/// <summary>
	/// [FixedAddressValueType] keeps each of these statics at one fixed address for the life of the
	/// app domain, so native code may hold a pointer to it; mo itself is reset to 0 by ra.
	/// </summary>
	[FixedAddressValueType]
    internal static Progress mo;
	
    /// <summary>
    /// Once-only guard for rm: Interlocked.Exchange turns it from 0 to 1, so rm's shutdown work
    /// runs at most once until qw sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int mq;
	
    /// <summary>
    /// Reset to 0 by rb.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress mr;
	
    /// <summary>
    /// rm does nothing while this is 0; qv sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int mw;
	
    /// <summary>
    /// Reset to 0 by qz.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress mx;
	
    /// <summary>
    /// Cleared by qx.
    /// </summary>
    [FixedAddressValueType]
    internal static bool mz;
	
    /// <summary>
    /// Reset to 0 by qy.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress na;
	
    /// <summary>
    /// Encoded pointer one slot past the last callback in the app-domain exit list;
    /// _initatexit_app_domain sets it equal to the begin pointer, so equal pointers mean an empty
    /// list. It must go through DecodePointer before it is used as an address.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void> *__onexitend_app_domain;
	
    /// <summary>
    /// Raw GCHandle value: rw rebuilds the handle from it with GCHandle.FromIntPtr when it is
    /// non-null, and rx clears it before handing a new value to ry.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void *nn;
	
    /// <summary>
    /// Nesting count for the lock object. On first use sc creates the object and resets this to 0,
    /// then every sc adds 1; sd subtracts 1 and calls sa when the count reaches 0. Unbalanced calls
    /// leave the count wrong, so sa then runs too early or never.
    /// </summary>
    [FixedAddressValueType]
    internal static int no;
	
    /// <summary>
    /// Capacity of the app-domain exit list in 4-byte slots, not bytes; it starts at 32 to match
    /// the 128-byte block, and _atexit_helper raises it when the list grows.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
	
    /// <summary>
    /// Encoded start address of the app-domain exit list buffer; _atexit_helper writes it again
    /// after every append, because a reallocation may move the block.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void> *__onexitbegin_app_domain;

    /// <summary>
    /// Win32 pointer encoding pair: each exit-list pointer is written through EncodePointer and
    /// read back through DecodePointer, so a raw read of those fields gives the encoded value, not
    /// an address.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    [DllImport("KERNEL32.dll")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Declarations marked MethodImplOptions.Unmanaged without DllImport have native bodies in this
    /// same image; those with DllImport bind to NativeLib with the stated calling convention.
    /// PreserveSig hands native return values back unchanged instead of turning them into
    /// exceptions.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* sm(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void sn(void* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxQueryExceptionSize();

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HWITEM* so(ushort p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern QNODE* sp(QNODE* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int atoi(sbyte* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern bool sq(USUM* p0, ushort p1, UIOB* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ValteVikFactoryInit(ValteVikObjectFactory* p0);

    /// <summary>
    /// _CxxThrowException is bound with StdCall while the nearby runtime helpers use Cdecl; a
    /// declared convention that differs from the native export leaves the stack unbalanced.
    /// </summary>
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, uint p1);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern float sr(USUM* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern QNODE* ss(sbyte* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern SPEC_MAP* st(SPEC_MAP* p0, sbyte* p1, byte p2, byte* p3, byte p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void su(SPEC* p0, SPEC* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void sv(SPEC_MAP* p0, SPEC_MAP* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void sw(CABLE_FIBER* p0, CABLE_FIBER* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void sx(KEY_VEC_INT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void sy(KEY_VEC_INT* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void sz(KEYED_VEC* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void ta(KEYED_VEC* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void tb(STR_ELEMENT* p0, STR_ELEMENT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void tc(STR_ELEMENT* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern sbyte* aav(sbyte* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* td(DATE_TIME* p0, DATE_TIME.D_FMT p1, DATE_TIME.T_FMT p2, sbyte p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void te(USUM* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void tf(UIOB* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern UIOB* tg(UIOB* p0, int p1, sbyte* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool th(UIOB* p0, byte* p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void sn(void* p0, uint p1);
    
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void delete(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool ti(QFILE* p0, QFILE.SECTION* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void tj(QFILE.SECTION* p0, ushort p1, ushort p2, QFILE.FLAGS p3, void* p4, uint p5, [MarshalAs(UnmanagedType.U1)] bool p6);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool tk(IP* p0, UIOB* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool tl(IP* p0, ushort p1, UIOB* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* tm(QFILE.SECTION* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern QFILE.SECTION* tn(QFILE* p0, QFILE.SECTION* p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern bool to(QFILE* p0, sbyte* p1, uint p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern QFILE.SECTION* tp(QFILE.SECTION* p0, ushort p1, ushort p2, QFILE.FLAGS p3, void* p4, uint p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool tq(SETTINGS* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void tr(SETTINGS* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern SETTINGS* ts(SETTINGS* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern XML_ATTRIBUTE* tt(XML_CONTENT* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern XML_MIXED* tu(XML_MIXED* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern XML_MIXED* tu(XML_MIXED* p0, int* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern XML_MIXED* tu(XML_MIXED* p0, bool* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void tv(IP* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool tw(QFILE* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Millisecond tick count that Delay polls; it is a 32-bit count and wraps after about 49.7
    /// days.
    /// </summary>
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetTickCount();

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int TranslateMessage(tagMSG* p0);

    /// <summary>
    /// PeekMessageW, TranslateMessage and DispatchMessageW are the Win32 message-pump calls; each
    /// takes a pointer to a tagMSG owned by the caller.
    /// </summary>
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int DispatchMessageW(tagMSG* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FNCommSetUsbTimeout(uint p0);

    /// <summary>
    /// GlobalAlloc returns a handle that GlobalLock turns into an address; each GlobalLock needs a
    /// matching GlobalUnlock before GlobalFree releases the block.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    internal unsafe static extern void* GlobalFree(void* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GlobalUnlock(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int FNGetUSBScannerConnections(void* p0, int p1, int* p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void* GlobalLock(void* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void* GlobalAlloc(uint p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    internal unsafe static extern int FNWaitMessage(uint p0, void* p1, uint* p2, int* p3);

    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int FNSendMessage(uint p0, void* p1, uint p2, int* p3);

    /// <summary>
    /// These use ThisCall, so p0 is passed as the object pointer of a native member function and
    /// must point at a live object of the named std type.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    internal unsafe static extern void tx(std.am* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    internal unsafe static extern std.am* ty(std.am* p0, std.ao* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern std.an* tz(std.an* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void ua(std.an* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ub(std.ao* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void uc(std.ao* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ud(std.ao* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern sbyte* ue(std.ao* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    internal unsafe static extern void uf(std.ao* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern std.ao* ug(std.ao* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikResultSerializer.Status uh(std.am* p0, ValteVikSummarySection** p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void ui(ValteVikObjectInputStream* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikObjectInputStream* uj(ValteVikObjectInputStream* p0, std.am* p1, ValteVikObjectFactory* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern LengthMeas* uk(LengthMeas* p0, LengthMeas* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void ul(ValteVikUString* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikUString* um(ValteVikUString* p0, ValteVikUString* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikDynamicArray* un(ValteVikUpgrade* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool uo(ValteVikUpgradeInfo* p0, ValteVikUpgradeInfo.SelectionState p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void up(ValteVikUpgrade* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikUpgrade* uq(ValteVikUpgrade* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikString* ur(ValteVikString* p0, ValteVikString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void us(ValteVikString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikString* ut(ValteVikString* p0, sbyte* p1);

    /// <summary>
    /// malloc and free come from the same native runtime, and a block from malloc has to be
    /// returned through free rather than delete or Marshal.FreeHGlobal.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void* malloc(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void uu(LengthMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikObject* uv(ValteVikDynamicArray* p0, int p1);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern void free(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* aaw(sbyte* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void uw(dBm* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int ux(PropTimeMeas* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void uy(PropTimeMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int uz(dBmMeas* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void va(dBmMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int vb(dBMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int vc(LengthMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dB* vd(dB* p0, dB* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dBMeas* ve(dBMeas* p0, dBMeas* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void vf(dBMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void vg(dB* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool isNaNumber(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern LIM_VEC* vh(SPEC_VECS* p0, byte p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern byte mtype2pair_num(byte p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern LIM_SCLR* vi(SPEC_SCALARS* p0, byte p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint vj(URESULT* p0, sbyte* p1, uint p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern byte vk(URESULT* p0, byte p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void vl(URESULT* p0, SPEC* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern PAIRS* num2pairs(ushort p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern SPEC* vm(SPECMGR* p0, MEDIA p1, sbyte* p2, sbyte* p3, sbyte* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void vn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern FILE_STAT vo(SPECMGR* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void vp();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern byte* vq(URESULT* p0, ushort* p1, byte p2, byte p3, byte p4, byte p5);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern float vr(RESULT_VEC_DATA* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern RESULT_VEC_DATA* vs(UVEC* p0, byte p1, byte p2, byte p3, byte p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint vt(UVEC* p0, byte p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint vu(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint vv(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* vw(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* vx(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* vy(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* vz(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern URES_READ_STAT wa(URESULT* p0, sbyte* p1, uint p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool wb(UFIBER* p0, byte p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern bool wc(UFIBER* p0, byte p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* wd(UMAP* p0, byte p1, sbyte* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool we(UMAP* p0, int* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool wf(UVEC* p0, byte p1, byte p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int wg(CABLE_FIBER* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ushort wh(CABLE_FIBER* p0, byte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* wi(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* wj(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint wk(URESULT* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool wl(URESULT* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* wm(URESULT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* wn(URESULT* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern bool wo(URESULT* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern URES_READ_STAT wp(URESULT* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void wq(ValteVikObjectFactory* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikObjectFactory* wr(ValteVikObjectFactory* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void ws(CUSTOM_MAP* p0, CUSTOM_MAP* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void wt(SPEC_STRING* p0, SPEC_STRING* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void wu(SPEC_STRING* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool wv(UREC* p0, byte p1, byte p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern byte ww(UREC* p0, byte p1, byte p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool wx(UREC* p0, byte p1, byte p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern float wy(UREC* p0, float p1, SPEC* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void wz(URESULT* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint xa(VEC_RANGE* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern U_FIBTEST* xb(UFIBER* p0, byte p1, byte p2, byte p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern U_STEST* xc(USCALAR* p0, byte p1, byte p2, byte p3, byte p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void xd(UREC* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern U_FTEST* xe(UFREQ* p0, byte p1, byte p2, byte p3, byte p4);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void xf(UFREQ* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern short xg(U_FTEST* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern sbyte* xh(UMAP.MAP_TYPE p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int xi(U_STEST* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern uint tenx(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static extern bool xj(MergedEventList* p0, MergedEventList.SortType p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern MergedEventList* xk(ValteVikOTDRResultDataRecord* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern void xl(ValteVikOTDRResultDataRecord* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EventTypes getGreaterEventType(EventTypes p0, EventTypes p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern dBMeas* xm(ValteVikOTDREventNode* p0, dBMeas* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern LengthMeas* xn(ValteVikOTDREventNode* p0, LengthMeas* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern byte* xo(ValteVikImageResult* p0, uint* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int xp(dBmMeas* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern double xq(dBm* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dB* xr(dB* p0, dB* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dB* vd(dB* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDREventNode* xs(MergedEventList* p0, uint p1, uint p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int xt(MergedEventList* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int xu(MergedEventList* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDRResultDataRecord* xv(MergedEventList* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDREventTable* xw(MergedEventList* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern MergedEventList* createBiDirOtdrMergedList(ValteVikResult* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ushort xx(ValteVikStdPoints* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int xy(ValteVikStdPoints* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern short xz(ValteVikStdEvents* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern short ya(ValteVikStdEvents* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern short yb(ValteVikStdEvents* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern short yc(ValteVikStdPoints* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int yd(ValteVikStdPoints* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int ye(ValteVikStdEvents* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int yf(ValteVikStdPoints* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int yg(ValteVikStdPoints* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern short yh(ValteVikStdPoints* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int yi(ValteVikStdEvents* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern int yj(ValteVikStdEvents* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern float yk(ValteVikOTDRResultDataPoints* p0, int p1, float p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern LengthMeas* uk(LengthMeas* p0, double* p1, ValteVikMeas.Qual p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDRResultDataPoints* yl(ValteVikOTDRResultDataRecord* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint ym(MergedEventList* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern LengthMeas* yn(MergedEventList* p0, LengthMeas* p1, uint p2, WavelengthType p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint yo(MergedEventList* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dBMeas* yp(ValteVikOTDREventTable* p0, dBMeas* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yq(ValteVikOTDRResultDataRecord* p0, uint p1, dBMeas* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yr(ValteVikOTDRResultDataRecord* p0, uint p1, dBMeas* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param ys(ValteVikOTDRResultDataRecord* p0, uint p1, dBMeas* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yt(ValteVikOTDRResultDataRecord* p0, uint p1, PropTimeMeas* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern PropTimeMeas* yu(PropTimeMeas* p0, PropTimeMeas* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yv(ValteVikOTDRResultDataRecord* p0, uint p1, PropTimeMeas* p2, dBMeas* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern PropTimeMeas* yu(PropTimeMeas* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern dBMeas* ve(dBMeas* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yw(ValteVikOTDRResultDataRecord* p0, uint p1, LengthMeas* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yx(ValteVikOTDRResultDataRecord* p0, uint p1, LengthMeas* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDRResultDataRecord.Param yy(ValteVikOTDRResultDataRecord* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikOTDRWLLimits* yz(ValteVikOTDRWLLimits* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void za(ValteVikSerializableObject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikDate_Time* zb(ValteVikDate_Time* p0, ValteVikDate_Time* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dBmMeas* zc(dBmMeas* p0, dBmMeas* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern dBMeas* zd(dBMeas* p0, dBMeas* p1, dBMeas* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern dBMeas* ze(dBMeas* p0, dBMeas* p1, dBMeas* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern dBMeas* zf(ValteVikLossData* p0, dBMeas* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern PropTimeMeas* zg(PropTimeMeas* p0, PropTimeMeas* p1, PropTimeMeas* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern LengthMeas* zh(ValteVikLengthData* p0, LengthMeas* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern uint zi(ValteVikResult* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikString* ut(ValteVikString* p0, ValteVikString* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern float zj(ValteVikOTDREventTable* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern float zk(ValteVikOTDREventTable* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikOTDREventTable* zl(ValteVikOTDRResultDataRecord* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern float zm(ValteVikOTDRResultDataRecord* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikCableEnd* zn(ValteVikResult* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikCableEnd* zo(ValteVikResult* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikString* zp(ValteVikString* p0, ValteVikString* p1, ValteVikString* p2, ValteVikString* p3, ValteVikString* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ValteVikString* zq(ValteVikResult* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern ValteVikResultSerializer.Status zr(std.am* p0, ValteVikResult** p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern float zs(ValteVikOTDRResultDataPoints* p0, uint p1, float p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool isNaNumber(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal unsafe static extern LengthMeas* uk(LengthMeas* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern EventEnums eventTypeToEnum(EventTypes p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern WIREMAP_ARTIFACT* zt(UMAP* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    /// <summary>
    /// _cexit runs the native runtime's termination work without ending the process; rk calls it
    /// only while my is set.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();

    /// <summary>
    /// Sleep blocks the calling thread for the given number of milliseconds; Delay polls with
    /// Suspend instead.
    /// </summary>
    [DllImport(NativeLib, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void** __current_exception_context();

    /// <summary>
    /// terminate does not return to its caller in normal use; rv calls it after it has recorded the
    /// current exception.
    /// </summary>
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// __current_exception and __current_exception_context return the addresses of the runtime's
    /// slots for the exception record and context being handled; rv writes through both.
    /// </summary>
    [DllImport(NativeLib, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void** __current_exception();

    /// <summary>
    /// Prepares a USUM in place. The 32-bit field at byte offset 16 is zeroed first, so te always
    /// starts with it at 0, and the same pointer is returned so the call can be chained like a
    /// constructor.
    /// </summary>
    internal unsafe static USUM* nu(USUM* i)
	{
		*(int*)((nint)i + 16) = 0;
		te(i);
		return i;
	}

	/// <summary>
	/// Thin wrapper that hands both C strings to aav unchanged and returns its pointer as it is; no
	/// null checks are made here.
	/// </summary>
	internal unsafe static sbyte* strstr(sbyte* _String, sbyte* _SubString)
	{
		return aav(_String, _SubString);
	}

	/// <summary>
	/// Calls tw on the file with its flag fixed to false, and drops tw's bool result.
	/// </summary>
	internal unsafe static void ou(QFILE* i)
	{
		tw(i, false);
	}

	/// <summary>
	/// Returns the unsigned count at offset 8 minus the int at offset 20, or 0 when the count is 0.
	/// For example, 100 at offset 8 and 40 at offset 20 give 60; with 0 at offset 8 the field at
	/// offset 20 is never read.
	/// </summary>
	internal unsafe static int ov(UIOB* i)
	{
		uint num = (uint)(*(int*)((nint)i + 8));
		int value;
		if (num == 0)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		int num2;
		if ((byte)value != 0)
		{
			// The subtraction is done in int, so a field at offset 20 larger than the count gives
			// a negative result: 10 - 25 = -15.
			num2 = (int)num - *(int*)((nint)i + 20);
		}
		else
		{
			num2 = 0;
		}
		return num2;
	}

	/// <summary>
	/// Copies a C string into the start of the IP object only when it has at most 25 characters
	/// before its terminator, so at most 26 bytes are written. Longer strings are skipped entirely
	/// and the object keeps its previous bytes.
	/// </summary>
	internal unsafe static void ow(IP* i, sbyte* pName)
	{
		// First pass walks to the terminating zero to measure the string; an empty string leaves
		// ptr at pName, giving length 0.
		sbyte* ptr = pName;
		if (*pName != 0)
		{
			do
			{
				ptr += 1;
			}
			while (*ptr != 0);
		}
		// Length check on the measured count: "PORT1" gives 5 and is copied with its terminator (6
		// bytes), while a 26-character string gives 26 and nothing is written.
		if ((ulong)(ptr - pName) <= 25uL)
		{
			// offset is the distance from source to destination, so a write at pName + offset
			// lands at the same index inside i as the byte just read from pName.
			nint offset = (nint)i - (nint)pName;
			sbyte b;
			// Copies byte by byte and stops only after the zero terminator itself has been copied,
			// so the destination ends up terminated.
			do
			{
				b = *pName;
				*(sbyte*)((nint)pName + offset) = b;
				pName += 1;
			}
			while ((int)b != 0);
		}
	}

	/// <summary>
	/// Reads a mixed-type XML value as a bool, using the type tag at offset 24. Tag 0 takes the
	/// byte at offset 36, and any non-zero byte counts as true. Tag 1 takes the int at offset 36,
	/// which is true only when positive. Every other tag gives false. For example, tag 1 holding -3
	/// gives false, and tag 0 holding byte 2 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ox(XML_MIXED* i)
	{
		byte b;
        int type = *(int*)((nint)i + 24);
        if (type == 0)
        {
            b = *(byte*)((nint)i + 36);
        }
        else if (type == 1)
        {
            b = ((*(int*)((nint)i + 36) > 0) ? ((byte)1) : ((byte)0));
        }
        else
        {
            b = 0;
        }
		return b != 0;
	}

	/// <summary>
	/// Waits at least t milliseconds by polling GetTickCount and calling Suspend between polls
	/// rather than blocking in Sleep. The loop runs while the tick count is at or below the target,
	/// so even t = 0 waits until the tick count moves past its starting value.
	/// </summary>
	internal static void Delay(uint t)
	{
		uint num = GetTickCount() + t;
		if (GetTickCount() <= num)
		{
			do
			{
				Suspend();
			}
			while (GetTickCount() <= num);
		}
	}

	/// <summary>
	/// Thin wrapper that passes the string and the character code to aaw unchanged.
	/// </summary>
	internal unsafe static sbyte* strchr(sbyte* _String, int _Ch)
	{
		return aaw(_String, _Ch);
	}

	/// <summary>
	/// Sets up a strstreambuf over either a caller buffer or a dynamic one. The fields at offsets
	/// 56 to 76 are filled, with 56 starting at 32 and 68 holding _Mode. When _Gp is given, the get
	/// area covers _Gp plus a computed length. Without it, bit 4 is added to the mode and offset 56
	/// takes a clamped _Count.
	/// </summary>
	internal unsafe static void pa(std.strstreambuf* i, long _Count, sbyte* _Gp, sbyte* _Pp, int _Mode)
	{
		// ub runs on the base part first, before any of this type's own fields are written.
		ub((ao*)i);
		*(int*)((nint)i + 56) = 32;
		*(int*)((nint)i + 60) = 0;
		*(int*)((nint)i + 64) = 0;
		*(int*)((nint)i + 72) = 0;
		*(int*)((nint)i + 76) = 0;
		*(int*)((nint)i + 68) = _Mode;
		if (_Gp != null)
		{
			uint num;
			// Length rule: _Count 0 means measure _Gp up to its terminator, and a positive _Count
			// below int.MaxValue is used as it is. Anything else, including a negative _Count that
			// becomes a huge ulong in the comparison, is capped at int.MaxValue.
			if (_Count == 0)
			{
				sbyte* ptr = _Gp;
				if (*_Gp != 0)
				{
					do
					{
						ptr += 1;
					}
					while (*ptr != 0);
				}
				// The measured length excludes the terminator, so "abc" gives 3 and the end
				// pointer computed below lands on the zero byte.
				num = (uint)(int)(ptr - _Gp);
			}
			else if ((ulong)_Count < 2147483647uL)
			{
				num = (uint)_Count;
			}
			else
			{
				// Once the length is chosen, the end address _Gp + num is stored at offset 64.
				num = int.MaxValue;
			}
			*(int*)((nint)i + 64) = (int)((nint)_Gp + (int)num);
			// When a put buffer is given, reading covers only the part before it, and writing runs
			// from _Pp to the end of the buffer.
			if (_Pp != null)
			{
				ud((ao*)i, _Gp, _Gp, _Pp);
				uc((ao*)i, _Pp, _Gp + num);
			}
			else
			{
				// Without _Pp, the whole range up to _Gp + num is readable, and no put area is set
				// here.
				ud((ao*)i, _Gp, _Gp, _Gp + num);
			}
		}
		else
		{
			*(int*)((nint)i + 68) = _Mode | 4;
			// Dynamic buffer: offset 56 keeps 32 unless _Count is larger, and values above
			// int.MaxValue are capped. For example, _Count 100 stores 100, while _Count 10 or a
			// negative _Count leaves 32.
			if (_Count > 2147483647L)
			{
				*(int*)((nint)i + 56) = int.MaxValue;
			}
			else if (32 < _Count)
			{
				*(int*)((nint)i + 56) = (int)_Count;
			}
		}
	}

	/// <summary>
	/// Clean-up for the part that starts 104 bytes into the istrstream: pe runs on it first, then
	/// ua runs on the same address.
	/// </summary>
	internal unsafe static void pf(istrstream* i)
	{
		istrstream* ptr = (istrstream*)((nint)i + 104);
		pe(ptr);
		ua((an*)ptr);
	}

	/// <summary>
	/// Empty placement delete: this overload frees nothing, whatever the two pointers hold.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Also frees nothing; only the tag type differs from the overload above.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
	{
	}

    /// <summary>
    /// Converts the int at offset 16 to a float by dividing it by tenx of the byte at offset 12. If
    /// tenx returns 100, a stored 1234 becomes 12.34. The division is in floating point, so a
    /// divisor of 0 gives an infinite or NaN result instead of an exception.
    /// </summary>
    internal unsafe static float pg(U_STEST* i)
	{
		float num = (float)(double)tenx(*(byte*)((nint)i + 12));
		int num2 = *(int*)((nint)i + 16);
		return (float)((double)(float)num2 / (double)num);
	}

	/// <summary>
	/// Same scaling as pg, but the numerator is the int that xi returns for the hilim flag rather
	/// than a stored field.
	/// </summary>
	internal unsafe static float ph(U_STEST* i, [MarshalAs(UnmanagedType.U1)] bool hilim)
	{
		float num = (float)(double)tenx(*(byte*)((nint)i + 12));
		int num2 = xi(i, hilim);
		return (float)((double)(float)num2 / (double)num);
	}

	/// <summary>
	/// Scales the int at offset 20 by the same tenx divisor from offset 12; with divisor 10, a
	/// stored 57 becomes 5.7.
	/// </summary>
	internal unsafe static float pi(U_STEST* i)
	{
		return (float)((double)(float)(*(int*)((nint)i + 20)) / (double)(float)(double)tenx(*(byte*)((nint)i + 12)));
	}

	/// <summary>
	/// Scales the int at offset 24 by the same divisor.
	/// </summary>
	internal unsafe static float pj(U_STEST* i)
	{
		return (float)((double)(float)(*(int*)((nint)i + 24)) / (double)(float)(double)tenx(*(byte*)((nint)i + 12)));
	}

	/// <summary>
	/// True when either the short at offset 26 or the short at offset 18 equals short.MaxValue
	/// (32767), and false only when both differ from it. For example, 32767 at offset 26 returns
	/// true without reading offset 18, while 5 and 9 return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool pk(U_FTEST* i)
	{
		short num = *(short*)((nint)i + 26);
		if (num != short.MaxValue)
		{
			short num2 = *(short*)((nint)i + 18);
			if (num2 != short.MaxValue)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Reads the int at offset 20 as unsigned and divides it by 10; with meters false it is also
	/// multiplied by 3.2808399. A stored 1234 gives 123.4 with meters true and about 404.856 with
	/// meters false. A negative stored int turns into a large unsigned value, so -1 yields roughly
	/// 4.3e8.
	/// </summary>
	internal unsafe static float pl(U_TTEST* i, [MarshalAs(UnmanagedType.U1)] bool meters)
	{
		float result;
		if (meters)
		{
			result = (float)((float)(double)(uint)(*(int*)((nint)i + 20)) / 10.0);
		}
		else
		{
			result = (float)((float)(double)(uint)(*(int*)((nint)i + 20)) / 10.0 * 3.2808399200439453);
		}
		return result;
	}

	/// <summary>
	/// Scales the int at offset 16 by tenx of the byte at offset 12, as pg does for U_STEST.
	/// </summary>
	internal unsafe static float pm(U_FIBTEST* i)
	{
		float num = (float)(double)tenx(*(byte*)((nint)i + 12));
		int num2 = *(int*)((nint)i + 16);
		return (float)((double)(float)num2 / (double)num);
	}

	/// <summary>
	/// Difference of the ints at offsets 20 and 16, scaled by the tenx divisor; -1 at offset 20
	/// forces the difference to 0. With divisor 10, the values 500 and 120 give 38.0.
	/// </summary>
	internal unsafe static float pn(U_FIBTEST* i)
	{
		int num = *(int*)((nint)i + 20);
		int num2;
		if (num != -1)
		{
			num2 = num - *(int*)((nint)i + 16);
		}
		else
		{
			num2 = 0;
		}
		return (float)((double)(float)num2 / (double)(float)(double)tenx(*(byte*)((nint)i + 12)));
	}

	/// <summary>
	/// Scales the int at offset 20 on its own, without the -1 check that pn makes, so -1 there
	/// gives -1 divided by the divisor.
	/// </summary>
	internal unsafe static float po(U_FIBTEST* i)
	{
		float num = (float)(double)tenx(*(byte*)((nint)i + 12));
		int num2 = *(int*)((nint)i + 20);
		return (float)((double)(float)num2 / (double)num);
	}

	/// <summary>
	/// Scales the int at offset 24 by the same divisor.
	/// </summary>
	internal unsafe static float pp(U_FIBTEST* i)
	{
		float num = (float)(double)tenx(*(byte*)((nint)i + 12));
		int num2 = *(int*)((nint)i + 24);
		return (float)((double)(float)num2 / (double)num);
	}

	/// <summary>
	/// Offset 24 minus offset 16, then scaled: with 300 and 120 and divisor 10 this gives 18.0. The
	/// subtraction happens on ints before conversion, and an overflow wraps in the default
	/// unchecked context.
	/// </summary>
	internal unsafe static float pq(U_FIBTEST* i)
	{
		return (float)((double)(float)(*(int*)((nint)i + 24) - *(int*)((nint)i + 16)) / (double)(float)(double)tenx(*(byte*)((nint)i + 12)));
	}

	/// <summary>
	/// Offset 20 minus offset 24 plus offset 16, then scaled: 500 - 300 + 120 = 320, so 32.0 with
	/// divisor 10. For the same record this equals po minus pq.
	/// </summary>
	internal unsafe static float pr(U_FIBTEST* i)
	{
		return (float)((double)(float)(*(int*)((nint)i + 20) - *(int*)((nint)i + 24) + *(int*)((nint)i + 16)) / (double)(float)(double)tenx(*(byte*)((nint)i + 12)));
	}

	/// <summary>
	/// Offset 16 minus offset 24, then scaled, which is pq with its sign flipped: 120 - 300 = -180
	/// gives -18.0 with divisor 10.
	/// </summary>
	internal unsafe static float ps(U_FIBTEST* i)
	{
		return (float)((double)(float)(*(int*)((nint)i + 16) - *(int*)((nint)i + 24)) / (double)(float)(double)tenx(*(byte*)((nint)i + 12)));
	}

	/// <summary>
	/// Forwards to xd with the same pointer.
	/// </summary>
	internal unsafe static void pt(UREC* i)
	{
		xd(i);
	}

	/// <summary>
	/// Passes the date-time object to za as a ValteVikSerializableObject pointer; the cast changes
	/// only the static type, not the address.
	/// </summary>
	internal unsafe static void qb(ValteVikDate_Time* i)
	{
		za((ValteVikSerializableObject*)i);
	}

	internal unsafe static void delete(void* A_0, void* A_1, e.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Initialises a FAULT_LABEL in place. The floats at offsets 28 and 32 become 0, the byte at 36
	/// becomes 1 and the first byte becomes 0. The same pointer is returned for chaining.
	/// </summary>
	internal unsafe static FAULT_LABEL* qc(FAULT_LABEL* i)
	{
		*(float*)((nint)i + 28) = 0f;
		*(float*)((nint)i + 32) = 0f;
		*(byte*)((nint)i + 36) = 1;
		*(byte*)i = 0;
		return i;
	}

	/// <summary>
	/// Empty: nothing is released for a FAULT_LABEL here.
	/// </summary>
	internal unsafe static void qd(FAULT_LABEL* i)
	{
	}

    /// <summary>
    /// Draws two black 8x8 dots centred on (xOne, yOne) and (xOne, yTwo), joined by a 1.5-wide
    /// vertical black line. Each dot box is shifted by 4 on both axes to centre it: xOne 50 and
    /// yOne 10 give a box from (46, 6) to (54, 14).
    /// </summary>
    internal unsafe static void qh(WIREMAP_WIDGET* i, float xOne, float yOne, float yTwo, Graphics graphics)
	{
		float x = xOne - 4f;
		graphics.FillEllipse(Brushes.Black, x, yOne - 4f, 8f, 8f);
		graphics.FillEllipse(Brushes.Black, x, yTwo - 4f, 8f, 8f);
		Pen pen = new Pen(Color.Black);
		pen.Width = 1.5f;
		graphics.DrawLine(pen, xOne, yOne, xOne, yTwo);
	}

	/// <summary>
	/// Draws one wire as 4-wide horizontal lines at wireYoffset. The near-end segment starts at the
	/// float at offset 20, runs right by wireLength and takes its ARGB colour from offset 68 + 4 ×
	/// wireNumber. The far-end segment ends at the float at offset 24, runs left by wireLength and
	/// takes its colour from 108 + 4 × wireNumber. wireNumber 2 reads the colours at offsets 76 and
	/// 116; the method does not check wireNumber's range.
	/// </summary>
	internal unsafe static void qi(WIREMAP_WIDGET* i, int wireNumber, float wireYoffset, float wireLength, [MarshalAs(UnmanagedType.U1)] bool nearEndIsDashed, [MarshalAs(UnmanagedType.U1)] bool farEndIsDashed, Graphics graphics)
	{
		float num = *(float*)((nint)i + 20);
		float x4 = num;
		float num2 = num + wireLength;
		Pen pen = new Pen(Color.FromArgb(*(int*)((nint)i + wireNumber * 4 + 68)));
		pen.Width = 4f;
		System.Drawing.Drawing2D.DashStyle dashStyle;
		// Each end picks Solid or Dash on its own, so a wire can be solid at one end and dashed at
		// the other.
		if (!nearEndIsDashed)
		{
			dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		}
		else
		{
			dashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
		}
		pen.DashStyle = dashStyle;
		graphics.DrawLine(pen, x4, wireYoffset, num2, wireYoffset);
		// A non-zero byte at offset 16 leaves out the far-end segment entirely, whatever
		// farEndIsDashed says.
		if (*(byte*)((nint)i + 16) == 0)
		{
			float x2 = *(float*)((nint)i + 24);
			float x3 = x2 - wireLength;
			Pen pen2 = new Pen(Color.FromArgb(*(int*)((nint)i + wireNumber * 4 + 108)));
			pen2.Width = 4f;
			System.Drawing.Drawing2D.DashStyle dashStyle2;
			if (!farEndIsDashed)
			{
				dashStyle2 = System.Drawing.Drawing2D.DashStyle.Solid;
			}
			else
			{
				dashStyle2 = System.Drawing.Drawing2D.DashStyle.Dash;
			}
			pen2.DashStyle = dashStyle2;
			graphics.DrawLine(pen2, x3, wireYoffset, x2, wireYoffset);
		}
	}

	/// <summary>
	/// Always throws and never returns, wrapping both the exception that first stopped loading and
	/// the one raised during the clean-up after it.
	/// </summary>
	internal static void qj(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Always throws ModuleLoadException with the given message; the overload below also keeps an
	/// inner exception.
	/// </summary>
	internal static void qk(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void qk(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Registers the handler with ModuleUninitializer; rh uses this to attach rm to unload events.
	/// </summary>
	internal static void ql(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a System.Guid from a native 16-byte GUID: a 32-bit value at offset 0, 16-bit values
	/// at offsets 4 and 6, then the eight bytes at offsets 8 to 15 in order. The numeric fields are
	/// read as native integers and passed to the matching Guid constructor. The long temporaries
	/// each hold one byte and are narrowed back without loss.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid qm(_GUID* guid)
	{
		uint num = (uint)(*(int*)guid);
		ushort num2 = *(ushort*)((nint)guid + 4L);
		ushort num3 = *(ushort*)((nint)guid + 6L);
		long num4 = *(byte*)((nint)guid + 8L);
		long num5 = *(byte*)((nint)guid + 9L);
		long num6 = *(byte*)((nint)guid + 10L);
		long num7 = *(byte*)((nint)guid + 11L);
		long num8 = *(byte*)((nint)guid + 12L);
		long num9 = *(byte*)((nint)guid + 13L);
		return new Guid(num, num2, num3, (byte)num4, (byte)num5, (byte)num6, (byte)num7, (byte)num8, (byte)num9, *(byte*)((nint)guid + 14L), *(byte*)((nint)guid + 15L));
	}

	/// <summary>
	/// Returns false when __scrt_native_dllmain_reason is 0 or 1, and true for any other value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint num = __scrt_native_dllmain_reason;
		switch (num)
		{
		case 0u:
		case 1u:
			return false;
		default:
			return true;
		}
	}

	/// <summary>
	/// Ignores cookie and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int qp(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when qq() holds and mu is clear, or when qr() holds, nb is clear and native start-up is
	/// still marked uninitialized. Short-circuiting means qr() is not called when the first pair
	/// already decides the result.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qs()
	{
		byte result = (byte)(((qq() && !mu) || (qr() && !nb && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_was_native_startup_uninitialized)) ? 1 : 0);
		return (byte)result != 0;
	}

	/// <summary>
	/// Reports ms unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qt()
	{
		return ms;
	}

	/// <summary>
	/// Resets mw to 0, after which rm skips its shutdown work.
	/// </summary>
	internal static void qv()
	{
		mw = 0;
	}

	/// <summary>
	/// Resets mq to 0, so rm's once-only guard can fire again.
	/// </summary>
	internal static void qw()
	{
		mq = 0;
	}

	internal static void qx()
	{
		mz = false;
	}

	internal static void qy()
	{
		na = 0;
	}

	internal static void qz()
	{
		mx = 0;
	}

	internal static void ra()
	{
		mo = 0;
	}

	internal static void rb()
	{
		mr = 0;
	}

	/// <summary>
	/// Stores the default-appdomain failure text in the handle before calling qu, so a failure
	/// reported through rr after this point carries this text.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void rd(LanguageSupport* i)
	{
		rs((cv*)i, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		qu();
	}

	/// <summary>
	/// Sets the unload-registration failure text first, then registers rm through ql.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void rh(LanguageSupport* i)
	{
		rs((cv*)i, "The C++ module failed to load during registration for the unload events.\n");
		ql(rm);
	}

	/// <summary>
	/// Runs _app_exit_callback; rm and rn reach it only after adjusting mv.
	/// </summary>
	[SecurityCritical]
	internal static void rj()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Per-domain exit: _exit_callback runs first, then mu is cleared. If my is set, _cexit runs,
	/// the start-up state returns to uninitialized and my is cleared, so a repeat call skips
	/// _cexit. nb is cleared in every case, cookie is never read, and the result is always 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int rk(void* cookie)
	{
		_exit_callback();
		mu = false;
		if (my)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_was_native_startup_uninitialized;
			my = false;
		}
		nb = false;
		return 0;
	}

	/// <summary>
	/// Unload handler. It does nothing when mw is 0, and Interlocked.Exchange lets only the first
	/// call that finds mq at 0 go on. It then decrements mv, runs rj, and calls rl only if that
	/// decrement reached 0: mv going from 1 to 0 runs rl, while 2 to 1 does not.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void rm(object A_0, EventArgs A_1)
	{
		if (mw != 0 && Interlocked.Exchange(ref mq, 1) == 0)
		{
			// The count is decremented before rj runs, so nothing rj does can change whether rl is
			// called.
			bool num = Interlocked.Decrement(ref mv) == 0;
			rj();
			if (num)
			{
				rl();
			}
		}
	}

	/// <summary>
	/// Rolls back rq's increment of mv after a load failure. It uses the same decrement, rj call
	/// and conditional rl as rm, but without the mw and mq checks. An exception thrown during this
	/// clean-up is passed together with the original one to qj, which throws
	/// ModuleLoadExceptionHandlerException.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void rn(LanguageSupport* i, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref mv) == 0;
			rj();
			if (flag)
			{
				rl();
			}
		}
		catch (Exception nestedException)
		{
			qj(innerException, nestedException);
		}
	}

	/// <summary>
	/// Constructs the LanguageSupport in place by giving its cv part a fresh GCHandle through ru;
	/// rp releases it again, so each ro needs one matching rp.
	/// </summary>
	[SecurityCritical]
	internal unsafe static LanguageSupport* ro(LanguageSupport* i)
	{
		ru((cv*)i);
		return i;
	}

	/// <summary>
	/// Frees the GCHandle that ro allocated; rr and rs must not be called on the object after this.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void rp(LanguageSupport* i)
	{
		rt((cv*)i);
	}

	/// <summary>
	/// Load entry: sets the generic failure text, increments mv and calls ri. Any exception leads
	/// to rn, but only if mv was incremented, and then to a ModuleLoadException. That exception
	/// carries whichever message rs stored last, so later stages that call rs decide the reported
	/// text.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void rq(LanguageSupport* i)
	{
		bool flag = false;
		// The increment sits in the finally block of an empty try inside a constrained region, so
		// a thread abort cannot separate it from the flag update. The flag then tells the handler
		// exactly whether the increment must be undone.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			rs((cv*)i, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref mv);
				flag = true;
			}
			ri(i);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				rn(i, innerException);
			}
			// rr reads the message at the moment of failure, not the one set at the start of this
			// method.
			qk(rr((cv*)i), innerException);
		}
	}

	/// <summary>
	/// Reads the GCHandle kept as a 32-bit value in the first 4 bytes of the cv object and returns
	/// its target as a string; the cast throws InvalidCastException if the target is any other
	/// type.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string rr(cv* i)
	{
		IntPtr value = (nint)(*(int*)i);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target with t and returns the same pointer; the handle must still be
	/// allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static cv* rs(cv* i, string t)
	{
		IntPtr value = (nint)(*(int*)i);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return i;
	}

	/// <summary>
	/// Frees the handle and writes 0 to its slot. A later rr or rs would then convert a zero
	/// handle, which GCHandle rejects with InvalidOperationException.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void rt(cv* i)
	{
		IntPtr value = (nint)(*(int*)i);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)i = 0;
	}

	/// <summary>
	/// Allocates a Normal GCHandle with no target yet and keeps its value in the first 4 bytes of
	/// the object; rs fills in the target later.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static cv* ru(cv* i)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)i = (int)intPtr;
		return i;
	}

	/// <summary>
	/// Exception filter: it returns 0 for any exception whose code differs from the one fixed value
	/// tested below. For a match, it stores the exception record and the context into the runtime's
	/// current-exception slots and calls terminate. The context is the second pointer in
	/// EXCEPTION_POINTERS, 4 bytes in. The final return 0 is not expected to run.
	/// </summary>
	[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static int rv(_EXCEPTION_POINTERS* pExPtrs)
	{
		// The first field of EXCEPTION_POINTERS points to the exception record, whose first 32-bit
		// field is the exception code.
		EHExceptionRecord* ptr = *(EHExceptionRecord**)pExPtrs;
		if (*(int*)ptr != -529697949)
		{
			return 0;
		}
		*(byte**)__current_exception() = (byte*)ptr;
		void** ptr2 = *(void***)((nint)pExPtrs + 4);
		*(void***)__current_exception_context() = ptr2;
		terminate();
		return 0;
	}

	/// <summary>
	/// Returns the handle rebuilt from nn as a boxed GCHandle, or null when nn is null.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType rw()
	{
		if (nn != null)
		{
			IntPtr value = new IntPtr(nn);
			GCHandle value2 = GCHandle.FromIntPtr(value);
			return value2;
		}
		return null;
	}

	/// <summary>
	/// Clears nn before ry runs, so rw returns null unless ry sets nn again.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void rx(object value)
	{
		nn = null;
		ry(value);
	}

	/// <summary>
	/// True when rz returns a lock object; sg, sh and si all depend on this check.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sb()
	{
		object value = rz();
		return value != null;
	}

	/// <summary>
	/// On first use it creates the lock object through rx and restarts the count at 0. Every call
	/// then adds 1, so the first call leaves no at 1 and a second call leaves it at 2.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void sc()
	{
		if (!sb())
		{
			rx(new object());
			no = 0;
		}
		no = no + 1;
	}

	/// <summary>
	/// Drops one reference; when the count reaches 0, sa runs.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void sd()
	{
		no = no - 1;
		if (no == 0)
		{
			sa();
		}
	}

	/// <summary>
	/// Enters the Monitor on the lock object from rz; as Monitor requires, each se must be matched
	/// by an sf on the same thread.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void se()
	{
		Monitor.Enter(rz());
	}

	/// <summary>
	/// Exits the Monitor; Monitor.Exit throws SynchronizationLockException if the calling thread
	/// does not hold the lock.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void sf()
	{
		Monitor.Exit(rz());
	}

	/// <summary>
	/// Takes the lock only when the lock object exists and reports whether it did; with no lock
	/// object it returns false without blocking.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sg()
	{
		bool result = false;
		if (sb())
		{
			se();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Releases the lock when the lock object exists; _atexit_helper calls this in a finally block
	/// once sg has succeeded.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool sh()
	{
		bool result = false;
		if (sb())
		{
			sf();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference through sc, which creates the lock object if needed, then reports whether
	/// that object now exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool si()
	{
		sc();
		return sb();
	}

	/// <summary>
	/// Releases one reference taken by si.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void sj()
	{
		sd();
	}

	/// <summary>
	/// Appends func to an exit list passed in as encoded begin and end pointers plus a capacity in
	/// 4-byte slots. It returns 0 once func is stored. It returns -1 for a null func, when no lock
	/// object exists, or when memory runs out, and in those cases the stored pointers are not
	/// changed.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		bool flag = true;
		delegate*<void> added = null;
		if (func == null)
		{
			return -1;
		}
		// sg returns false when there is no lock object, and then nothing is appended.
		if (sg() == flag)
		{
			try
			{
				delegate*<void> *ptr = (delegate*<void> *)DecodePointer(*__ponexitbegin_e);
				delegate*<void> *ptr2 = (delegate*<void> *)DecodePointer(*__ponexitend_e);
				// num is the used length in bytes; shifted right by 2 it gives the number of
				// stored callbacks.
				int num = (int)((nint)ptr2 - (nint)ptr);
				// Grows only when the stored count has reached the capacity, for example 32 stored
				// with capacity 32; a list with free slots is written in place.
				if (*__pexit_list_size - 1 < (uint)num >> 2)
				{
					try
					{
						// Large grow: the buffer becomes capacity × 4 bytes plus the smaller of
						// that and 2048 bytes, and the capacity rises by the smaller of itself and
						// 512. Capacity 32 gives 128 + 128 = 256 bytes and capacity 64, while
						// capacity 600 gives 2400 + 2048 = 4448 bytes and capacity 1112.
						uint num2 = *__pexit_list_size * 4;
						uint num3 = ((num2 < 2048) ? num2 : 2048u);
						IntPtr intPtr = Marshal.ReAllocHGlobal(new IntPtr(ptr), new IntPtr((int)(num2 + num3)));
						// The end pointer is rebuilt from the new base plus the old byte length,
						// because ReAllocHGlobal may move the block.
						ptr2 = (delegate*<void> *)((nint)intPtr.ToPointer() + num);
						ptr = (delegate*<void> *)intPtr.ToPointer();
						uint num4 = *__pexit_list_size;
						uint num5 = ((512 < num4) ? 512u : num4);
						*__pexit_list_size = num4 + num5;
					}
					catch (OutOfMemoryException)
					{
						// Fallback after a failed large grow: it tries a small grow of 16 bytes
						// instead, which hold the 4 slots the counter is then raised by.
						IntPtr a = Marshal.ReAllocHGlobal(new IntPtr(ptr), new IntPtr((int)(*__pexit_list_size * 4 + 16)));
						ptr2 = (delegate*<void> *)((nint)a.ToPointer() - (nint)ptr + (nint)ptr2);
						ptr = (delegate*<void> *)a.ToPointer();
						*__pexit_list_size += 4;
					}
				}
				*ptr2 = func;
				// func now sits in the slot the end pointer marked, and the end moves forward by
				// one 4-byte slot.
				ptr2 = (delegate*<void> *)((nint)ptr2 + 4);
				// added records success for the return value, and both pointers are encoded and
				// written back only after the slot is filled; if anything above throws, added
				// stays null and the old encoded pointers remain.
				added = func;
				*__ponexitbegin_e = (delegate*<void> *)EncodePointer(ptr);
				*__ponexitend_e = (delegate*<void> *)EncodePointer(ptr2);
			}
			catch (OutOfMemoryException)
			{
			}
			finally
			{
				// sh runs on every path out of the try, so the lock is released even when a
				// reallocation throws.
				sh();
			}
		}
		return (added != null) ? 0 : -1;
	}

	/// <summary>
	/// Sets up the module exit list once si has made sure the lock object exists. 128 bytes from
	/// AllocHGlobal give 32 four-byte slots, begin and end hold the same encoded pointer to mark an
	/// empty list, and the capacity is set to 32. Returns 1 on success, or 0 when si fails and
	/// nothing is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (si() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			nl = (delegate*<void> *)EncodePointer(intPtr.ToPointer());
			np = nl;
			nm = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same set-up for the app-domain exit list, except that it returns 1 even when si fails and
	/// nothing is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (si() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void> *)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// ModuleHandle of the module that defines ThisModule; sl uses it to resolve tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle sk()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the value carried in methodToken as a metadata method token, resolves it within this
	/// module and returns the method's native entry point. ResolveMethodHandle throws if the token
	/// does not name a method in this module.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> sl(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = sk();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr intPtr = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)intPtr.ToPointer();
	}
}
