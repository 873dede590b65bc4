using System;
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterBelrito
{
    /// <summary>
    /// A stored result is either the tester's raw record, or the canister LinkWareData's DbConvert
    /// writes for converted records: "RecordData" (the raw record) and "TesterGeneric" (the
    /// tester's generic data, packed).
    /// </summary>
    internal static class ResultCanister
    {
        /// <summary>
        /// Returns the raw record; tGen is set only when the result is a canister that holds it.
        /// </summary>
        internal static byte[] RecordData(byte[] result, out TesterGeneric tGen)
        {
            tGen = null;
            DataCanister dc = new DataCanister();
            if (!dc.UnPack(result))
                return result;
            tGen = new TesterGeneric();
            if (!tGen.UnPack(dc.FindCanisterData("TesterGeneric")))
                tGen = null;
            return dc.FindCanisterData("RecordData");
        }

        /// <summary>
        /// Copies the raw record into a native buffer for the native half; zero when there is none.
        /// </summary>
        internal static unsafe IntPtr Load(byte[] result, out TesterGeneric tGen, out int size)
        {
            byte[] rec = RecordData(result, out tGen);
            size = rec == null ? 0 : rec.Length;
            if (size == 0)
                return IntPtr.Zero;
            IntPtr buf = (IntPtr)Module1.@new((uint)size);
            Marshal.Copy(rec, 0, buf, size);
            return buf;
        }

        /// <summary>
        /// Record metadata from the tester's generic data, as the FM150 record builds it.
        /// </summary>
        internal static RecordMetaData MetaData(TesterGeneric tGen, ResultPlatform platform, MediaType media)
        {
            RecordMetaData meta = new RecordMetaData();
            meta.Platform = platform;
            meta.Media = media;
            meta.CableID = tGen.CableID;
            meta.TestDate = LwDataDate.GetDateTime(tGen.TimeSpan1970);
            meta.Site = tGen.Site;
            meta.Operator = tGen.Operator;
            meta.CableType = tGen.Cable;
            meta.LimitDbVersion = tGen.StdVer;
            return meta;
        }
    }
}
