// Declares the types of the missing native half of this part (the record parsers, the settings
// and spec engines, the ValteVik OTDR library and the C runtime parts of the module): only the
// fields and members the managed code uses, laid out as the code reads them. The native library
// itself is not in the tree; calls into it fail at run time. The link functions that a search, an
// open and a port test reach go instead to the stand-in TesterLink.ZenbedorLink (no tester attached),
// and the settings engine calls of DtxSetups to TesterLink.ZenbedorSettings (no settings engine).
using System;
using System.Runtime.InteropServices;
using System.Security;
using TesterLink;

internal partial class Module1
{
    // The one library name of the native half (every DllImport of Module1 names it).
    internal const string NativeLib = "TesterZenbedorNative";

    internal static bool ms, mu, my, nb;
    internal static int mv;
    internal static uint nm, __scrt_native_dllmain_reason;
    internal unsafe static delegate*<void>* nl, np;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal unsafe static SPECMGR* SPEC_MgrP;

    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void _app_exit_callback();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void _exit_callback();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern void pe(istrstream* i);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern bool qq();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern bool qr();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void qu();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern void ri(LanguageSupport* i);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void rl();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void ry(object value);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern object rz();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void sa();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal static extern void Suspend();
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern void DeleteArray(void* p);
    // The ValteVik result serializer over a record's bytes, and the data of one test in a result.
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern ValteVikResultSerializer.Status ReadValteVikResult(sbyte* data, uint size, ValteVikResult** result);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern ValteVikResultData* GetValteVikResultData(ValteVikResult* result, FiberTestVector test);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern float pu(VEC_DATA* vec, ushort index);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern WIREMAP_WIDGET* qf(WIREMAP_WIDGET* i, float x, float y, int width, int height, UMAP* map, bool isUqId);
    [DllImport(NativeLib), SuppressUnmanagedCodeSecurity] internal unsafe static extern void qg(WIREMAP_WIDGET* i, System.Drawing.Graphics graphics, float height);

    // The FNComm link (serial port or USB) as far as a search, an open and a port test reach: the stand-in.
    internal unsafe static int FNCommOpen(sbyte* port, sbyte* parameter, int* err) { return ZenbedorLink.FNCommOpen(port, parameter, err); }
    internal unsafe static uint FNCalcUSBConnectionMemNeeded(int* count) { return ZenbedorLink.FNCalcUSBConnectionMemNeeded(count); }
    internal static void FNCommCancel() { ZenbedorLink.FNCommCancel(); }
    internal static void FNCommClose() { ZenbedorLink.FNCommClose(); }
}

// C runtime and module start-up
internal enum __scrt_native_startup_state { __scrt_was_native_startup_uninitialized }
internal enum Progress { NotStarted }
internal class ThisModule { }
internal struct LanguageSupport { }
internal struct cv { }
internal struct _GUID { }
internal struct _EXCEPTION_POINTERS { }
internal struct EHExceptionRecord { }
internal struct _s__ThrowInfo { }
internal struct __std_exception_data { }
internal struct tagMSG { }
internal struct HWND__ { }
internal struct istrstream { }
internal struct c { internal struct __clr_placement_new_t { } }
internal struct d { internal struct __clr_placement_new_t { } }
internal struct e { internal struct __clr_placement_new_t { } }
internal static class ModuleUninitializer
{
    internal static class _ModuleUninitializer
    {
        internal static void AddHandler(EventHandler handler) { AppDomain.CurrentDomain.DomainUnload += handler; }
    }
}

namespace std
{
    internal struct am { }
    internal struct an { }
    internal struct ao { }
    internal struct strstreambuf { }
}

// Tester link, records, specs and settings
public struct ZENBEDOR_FILE_INFO { public unsafe fixed sbyte name[256]; public int fileSize; }
public struct ZENBEDOR_OF_FOLDER { public unsafe fixed sbyte name[256]; public int recordCount; }
public struct SF2_SUMMARY { }
public struct MFPRO_SUMMARY { }
public struct MFPRO_BUNDLE { }
internal enum MFProPolarity { nLnR = 1, nLfR, fLnR, fLfR, tone }
// The result block: UREC at 188, wire map at 196, fiber loss at 204, plot vectors at 216, network
// test at 232 and OTDR data at 236 (see TestRecordDtx).
[StructLayout(LayoutKind.Sequential, Size = 240)]
public struct URESULT { }
public struct UREC { }
public struct USUM { }
public struct UIOB { }
public struct UVEC { }
public struct UFREQ { }
public struct UFIBER { }
public struct UMAP { internal enum MAP_TYPE { } }
public struct UOTDR { }
public struct USCALAR { }
public struct U_FTEST { }
public struct U_STEST { }
public struct U_TTEST { }
public struct U_FIBTEST { }
public struct IP { }
public struct IP_TEST { }
public struct NET_TEST { }
public struct VEC_DATA { }
public struct VEC_RANGE { }
public struct RESULT_VEC_DATA { }
public struct WIREMAP_WIDGET { }
public struct WIREMAP_ARTIFACT { }
public struct FAULT_LABEL { }
public struct PAIRS { }
public struct CABLE_FIBER { }
public struct CUSTOM_MAP { }
public struct KEYED_VEC { }
public struct KEY_VEC_INT { }
public struct STR_ELEMENT { }
public struct HWITEM { }
public struct QNODE { }
public struct QFILE { internal struct SECTION { } internal enum FLAGS { } }
public struct DATE_TIME { internal enum D_FMT { } internal enum T_FMT { } }
public struct SPEC { }
public struct SPECMGR { }
public struct SPEC_MAP { }
public struct SPEC_SCALARS { }
public struct SPEC_STRING { }
public struct SPEC_VECS { }
public struct LIM_SCLR { }
public struct LIM_VEC { }
internal enum MEDIA { }
internal enum FILE_STAT { SUCCESS }
internal enum URES_READ_STAT { OK }
public struct XML_ATTRIBUTE { }
public struct XML_CONTENT { }
[StructLayout(LayoutKind.Explicit)]
public struct XML_MIXED { [FieldOffset(24)] public int m_State; [FieldOffset(36)] public int m_Value; }
[StructLayout(LayoutKind.Sequential, Size = 716)]
public unsafe struct SETTINGS
{
    public XML_MIXED* pGunSetsCount, pEnableDisable, pDuration, pDisableEnable, pVolume, pValidateDisabledEnabled,
        pValidateEnabledDisabled, pIndependentSets, pPulseInterval, pTimeRecord, pThreeSections, pAudibleAlarm;
}

// The settings engine under the names DtxSetups calls it by (operator new/delete, load, save, destroy of Module1,
// which the missing native half holds): they go to the stand-in TesterLink.ZenbedorSettings (no settings engine).
internal static unsafe class NativeSettings
{
    internal static void* Allocate(uint size) { return ZenbedorSettings.New(size); }
    internal static SETTINGS* Load(SETTINGS* settings, sbyte* fileName) { return (SETTINGS*)ZenbedorSettings.Load(settings, fileName); }
    internal static bool Save(SETTINGS* settings, sbyte* fileName) { return ZenbedorSettings.Save(settings, fileName); }
    internal static void Destroy(SETTINGS* settings) { ZenbedorSettings.Destroy(settings); }
    internal static void Free(void* settings) { ZenbedorSettings.Delete(settings); }
}

// Measurement values
public struct dB { }
public struct dBm { }
public struct dBMeas { }
public struct dBmMeas { }
public struct LengthMeas { }
public struct PropTimeMeas { }

// ValteVik result and OTDR library
[Flags]
public enum FiberTestVector : uint
{
    OTDR_END_1 = 0x1, OTDR_END_2 = 0x2, IMAGE_END_1 = 0x10, IMAGE_END_2 = 0x20, POWER_END_1 = 0x40, POWER_END_2 = 0x80,
    LOSS_END_1 = 0x100, LOSS_END_2 = 0x200, CHANNEL_MAP = 0xC00, OTDR_REAL_TIME_END_1 = 0x1000, OTDR_REAL_TIME_END_2 = 0x2000
}
public enum EventTypes { }
// The OTDR parameters of a trace's Bellcore data.
public enum OtdrParams
{
    MEAS_RANGE_INFO_FIBER_DIST = 1, MEAS_RANGE_INFO_FIBER_TIME, MEAS_RANGE_DATA_LENGTH, MEAS_RANGE_DATA_SAMPLE_RES, MEAS_RANGE_DATA_SPACING,
    MEAS_RANGE_INFO_PULSE_WIDTH, MEAS_RANGE_INFO_PHYSICAL_PW, MEAS_RANGE_DATA_TOTAL_PTS, MEAS_RANGE_INFO_ACAP, MEAS_RANGE_INFO_WAVELENGTH,
    MEAS_RANGE_INFO_DATA_SCALE, MEAS_RANGE_DATA_OFFSET
}
public enum EventEnums { }
public enum WavelengthType { }
public struct ValteVikResult { public uint testVector; }
public struct ValteVikResultData { }
public struct ValteVikFiberResult { }
public struct ValteVikImageResult { }
public struct ValteVikLossData { }
public struct ValteVikLengthData { }
public struct ValteVikCableEnd { }
public struct ValteVikMeas { internal enum Qual { } }
public struct ValteVikObject { }
public struct ValteVikObjectFactory { }
public struct ValteVikObjectInputStream { }
public struct ValteVikSerializableObject { }
public struct ValteVikResultSerializer { internal enum Status { } }
public struct ValteVikSummarySection { }
public struct ValteVikString { }
public struct ValteVikUString { }
public struct ValteVikDate_Time { }
public struct ValteVikDynamicArray { }
public struct ValteVikUpgrade { }
public struct ValteVikUpgradeInfo { internal enum SelectionState { } }
public struct ValteVikStdEvents { }
public struct ValteVikStdPoints { }
public unsafe struct ValteVikOTDRLimits { public int count; public ValteVikOTDRWLLimits* wavelengths; }
public struct ValteVikOTDRWLLimits { public int wavelength; public float spliceLoss, connectorLoss, reflectance, attenuationCoeff; }
public struct ValteVikOTDREventTable { }
public struct ValteVikOTDREventNode { public EventTypes eventType; }
public struct ValteVikOTDRResultDataPoints { public uint pulseWidth; }
public struct ValteVikOTDRResultDataRecord { internal enum Param { } }
public struct MergedEventList { public enum SortType { BY_DISTANCE } }

// The OTDR library under the names the record code calls it by: where Module1 declares the same
// function (same parameters and result) the call goes there, the rest are entry points of their own.
public static unsafe class VALTEVIK_OTDR
{
    public static ValteVikOTDREventNode* VALTEVIK_GetMergedEvent(MergedEventList* list, uint end, uint index) { return Module1.xs(list, end, index); }
    public static EventTypes getGreaterEventType(EventTypes a, EventTypes b) { return Module1.getGreaterEventType(a, b); }
    public static EventEnums eventTypeToEnum(EventTypes type) { return Module1.eventTypeToEnum(type); }
    public static void VALTEVIK_MergeEvents(ValteVikOTDRResultDataRecord* rec) { Module1.xl(rec); }
    public static MergedEventList* VALTEVIK_GetMergedEventList(ValteVikOTDRResultDataRecord* rec) { return Module1.xk(rec); }
    public static bool VALTEVIK_SortMergedEvents(MergedEventList* list, MergedEventList.SortType type, bool descending) { return Module1.xj(list, type, descending); }
    public static ValteVikOTDRResultDataPoints* VALTEVIK_GetResultPoint(ValteVikOTDRResultDataRecord* rec, uint pulseWidthIdx) { return Module1.yl(rec, pulseWidthIdx); }
    public static ValteVikOTDREventTable* VALTEVIK_GetResultEvent(ValteVikOTDRResultDataRecord* rec, uint pulseWidthIdx) { return Module1.zl(rec, pulseWidthIdx); }
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetMaxDistance(ValteVikStdEvents* events);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetMaxTime(ValteVikStdEvents* events);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetPulseWidth(ValteVikStdEvents* events);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetActWavelength(ValteVikStdEvents* events);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetScalingFactor(ValteVikStdEvents* events);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetDataOffset(ValteVikStdEvents* events);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetPointPerDistance(ValteVikStdPoints* points);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetSampleResolution(ValteVikStdPoints* points);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetPointOffsetStart(ValteVikStdPoints* points);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetNumberOfPoints(ValteVikStdPoints* points);
    [DllImport(Module1.NativeLib)] public static extern uint VALTEVIK_GetAcap(ValteVikStdPoints* points);
    [DllImport(Module1.NativeLib)] public static extern void* VALTEVIK_GetDataPointer(ValteVikStdPoints* points);
}
