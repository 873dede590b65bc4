// Declares the types and functions of the missing native half of this assembly (the DSP record
// decoding, the re-certification engine and the setup file code). That half is not in the tree and
// no library is shipped for it: every function below is an extern of the one library
// NativeHalf.Lib, so at run time a call fails (DllNotFoundException) and goes where the caller's own
// error handling takes it. The structs hold only the members the managed code reads; records are
// read by byte offset, and their native layout is not known.
using System.Runtime.InteropServices;

namespace TesterDsp
{
    internal static class NativeHalf
    {
        internal const string Lib = "TesterDspNative";
    }

    public struct DYNA_REC { }
    public struct GRANITE_REC { }
    public struct SPECDB_LIMIT_INFO { }
    public struct ReCert { }
    public struct MAP { }
    public struct TDR_ITEM { }
    public struct RESIST_ITEM { }
    public struct SHADOW_ITEM { }
    public struct OPTO_ITEM { }
    public struct LINK_DATA { }

    // Setup block of a DSP-4100 family tester.
    public unsafe struct LINK_DATA_4100
    {
        public byte typeOfLine;
        public byte openLineCheck;
        public byte remote;
        public byte linkStart;
        public byte lastQuestion;
        public byte slotFill;
        public byte idListSeparator;
        public fixed sbyte MLTAnnouncementList[19];
        public fixed sbyte MLTAnnouncementDetails[19];
        public fixed sbyte lastGlobalNotes[31];
        public fixed sbyte globalNotes[20 * 31];
        public fixed sbyte lineNotes[20 * 31];
    }

    internal static unsafe class Module1
    {
        [DllImport(NativeHalf.Lib, EntryPoint = "new")] internal static extern void* @new(uint size);
        [DllImport(NativeHalf.Lib)] internal static extern void delete(void* p);
        // Offset of test item `item` in a record whose test mask is `mask` (granite: 1 = GRANITE_REC layout).
        [DllImport(NativeHalf.Lib)] internal static extern int gi(int item, uint mask, int granite);
        [DllImport(NativeHalf.Lib)] internal static extern int fw(DYNA_REC* rec);
        [DllImport(NativeHalf.Lib)] internal static extern sbyte* fu(GRANITE_REC* rec, [MarshalAs(UnmanagedType.U1)] bool altModule);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool fo(SHADOW_ITEM* item, int end);
        [DllImport(NativeHalf.Lib)] internal static extern float ft(TDR_ITEM* item, byte pair, ushort nvp);
        [DllImport(NativeHalf.Lib)] internal static extern float fs(TDR_ITEM* item, byte pair);
        [DllImport(NativeHalf.Lib)] internal static extern int bc(TDR_ITEM* item, byte pair);
        [DllImport(NativeHalf.Lib)] internal static extern int bd(TDR_ITEM* item, byte pair);
        [DllImport(NativeHalf.Lib)] internal static extern short time2len(int units, ushort time, ushort nvp, int flags);
        [DllImport(NativeHalf.Lib)] internal static extern void ff(ReCert* reCert);
        // ReCertOpen and ReCertRecord are named from their callers TestRecordDsp.InitSpecDb and
        // Recertify: open the spec database, and re-certify a record in place (returns a ReCertStatus).
        [DllImport(NativeHalf.Lib)] internal static extern ReCert* ReCertOpen(sbyte* path, sbyte* dbVersion);
        [DllImport(NativeHalf.Lib)] internal static extern int ReCertRecord(ReCert* reCert, byte* rec, int size, sbyte* stdName, float nvp);
    }

    internal static unsafe class Setup
    {
        [DllImport(NativeHalf.Lib)] internal static extern void delete(LINK_DATA_4100* data);
        [DllImport(NativeHalf.Lib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern bool CheckLinkDataStartStopIds(LINK_DATA_4100* data);
        [DllImport(NativeHalf.Lib)] internal static extern void SetLinkDataMLTAnnouncementList(LINK_DATA_4100* data, sbyte* text);
        [DllImport(NativeHalf.Lib)] internal static extern void SetLinkDataMLTAnnouncementDetails(LINK_DATA_4100* data, sbyte* text);
        [DllImport(NativeHalf.Lib)] internal static extern void SetLinkDataLastGlobalNote(LINK_DATA* data, sbyte* text);
        [DllImport(NativeHalf.Lib)] internal static extern void SetLinkDataGlobalNoteSelected(LINK_DATA* data, sbyte* text, int instance);
        [DllImport(NativeHalf.Lib)] internal static extern void SetLinkDataLineNote(LINK_DATA* data, sbyte* text, int instance);
    }
}
