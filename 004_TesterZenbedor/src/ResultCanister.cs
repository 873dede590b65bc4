using System;
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterZenbedor
{
    /// <summary>
    /// A stored SimpliFiberPro/MultiFiberPro result is the canister LinkWareData's DbConvert writes
    /// (and the importers here build): "RecordData" (the tester's raw record) and "TesterGeneric"
    /// (the tester's generic data, packed).
    /// </summary>
    internal static class ResultCanister
    {
        internal static byte[] Pack(byte[] record, TesterGeneric tGen)
        {
            DataCanister dc = new DataCanister();
            dc.AddCanister(record, "RecordData");
            dc.AddCanister(tGen.Pack(), "TesterGeneric");
            return dc.Pack();
        }

        /// <summary>
        /// Copies the raw record into a native buffer (freed by the record with Module1.delete);
        /// zero when there is none. A result that is no canister is the raw record itself; tGen is
        /// set only when the canister holds it.
        /// </summary>
        internal static unsafe IntPtr Load(byte[] result, out TesterGeneric tGen, out int size)
        {
            tGen = null;
            byte[] rec = result;
            DataCanister dc = new DataCanister();
            if (result != null && dc.UnPack(result))
            {
                tGen = new TesterGeneric();
                if (!tGen.UnPack(dc.FindCanisterData("TesterGeneric")))
                    tGen = null;
                rec = dc.FindCanisterData("RecordData");
            }
            size = (rec == null) ? 0 : rec.Length;
            if (size == 0)
                return IntPtr.Zero;
            IntPtr buf = (IntPtr)Module1.@new((uint)size);
            Marshal.Copy(rec, 0, buf, size);
            return buf;
        }
    }
}
