/*
 * Wraps one stored OMNI scanner result, which may be twisted pair, coax or fiber, and answers
 * copper and fiber queries from a native record loaded on first use. A record type number, set
 * from media metadata or from the file itself, tells the native code how to read the result and
 * decides which queries can report tests. Frequency and plot queries need type 1, and loss queries
 * need type 3. GetOmniRec, LoadOmniRec and Activate share the record pointer, the buffer pointer
 * and that type, and Activate resolves an unset type from metadata before it loads. Static helpers
 * read a result file, detect its media and fill a RecordSummary through a temporary record that is
 * disposed at once.
 */
using System;
using System.IO;
using TesterInterfaceBase;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace TesterBelrito
{
    public partial class TestRecordOmni : TestRecord, ICopperResult, IFiberResult
    {
        /// <summary>
        /// Native record; zero until a successful load, and zero again after deleteRec.
        /// </summary>
        unsafe private IntPtr/*OmniRec**/ m_pORec;    // OmniRec*
        /// <summary>
        /// Header captured by ResultCanister.Load; ExtractMetaDataFromResult reports nothing while
        /// it is null.
        /// </summary>
        private TesterGeneric m_tGen;
        /// <summary>
        /// Native copy of the serialized result, owned by this object and freed by deleteRec.
        /// </summary>
        unsafe private IntPtr/*SByte**/ m_pORecBuf;
        /// <summary>
        /// Type number passed to OmniRecLoad; 0 means not yet resolved.
        /// </summary>
        private int m_recType;
        private TestMetaData m_testMetaData;
        /// <summary>
        /// Four slots, each set to -1 by the constructor.
        /// </summary>
        private int[] m_propDelay;      // 4

        /// <summary>
        /// Starts as a fiber record (type 3) until SetMetaData or one of the type setters changes
        /// it.
        /// </summary>
        public unsafe TestRecordOmni()
        {
            m_pORec = (IntPtr)0;
            m_propDelay = new int[4];
            int jj = 0;
            do
            {
                m_propDelay[jj] = -1;
                ++jj;
            }
            while (jj < 4);
            SetOmniRecTypeFromMediaType(MediaType.Fiber);
        }

        #region Setup
        /// <summary>
        /// Stores the raw number with no range check; any value outside 1 to 3 reads back as NotSet
        /// media through MediaFromRecType.
        /// </summary>
        public void SetOmniRecType(int recType)
        {
            m_recType = recType;
        }

        /// <summary>
        /// Twisted pair (CAT5) maps to 1, coax to 2 and fiber to 3. Any other media gives 0, which Activate and
        /// GetOmniRec treat as unresolved and retry from the stored metadata.
        /// </summary>
        public void SetOmniRecTypeFromMediaType(MediaType media)
        {
            switch (media)
            {
                case MediaType.TwistedPair:
                    m_recType = 1;
                    break;
                case MediaType.Fiber:
                    m_recType = 3;
                    break;
                case MediaType.Coax:
                    m_recType = 2;
                    break;
                default:
                    m_recType = 0;
                    break;
            }
        }

        /// <summary>
        /// Keeps the record type in step with the new media; a null meta leaves the type as it was.
        /// </summary>
        public override void SetMetaData(RecordMetaData meta)
        {
            base.SetMetaData(meta);
            if (meta != null)
                SetOmniRecTypeFromMediaType(meta.Media);
        }
        #endregion  // Setup

        #region Destructors
        private void DestroyOmni()
        {
            deleteRec();
        }

        /// <summary>
        /// Frees the native record after its cleanup call, then frees the buffer, and zeroes each
        /// pointer so a repeated call frees nothing.
        /// </summary>
        unsafe private void deleteRec()
        {
            IntPtr/*SByte**/ p;
            IntPtr/*OmniRec**/ pOmni;
            IntPtr/*OmniRec**/ xx = m_pORec;    // OmniRec*
            if (xx != (IntPtr)0)
            {
                pOmni = xx;
                // Clean up in terms of submodules
                NativeLib.OmniRecCleanup(pOmni);
                NativeLib.delete(pOmni);
                m_pORec = (IntPtr)0;
            }
            p = m_pORecBuf;
            if (p != (IntPtr)0)
            {
                NativeLib.delete(p);
                m_pORecBuf = (IntPtr)0;
            }
            // Keeps this object reachable until the native calls finish, so the finalizer cannot
            // run deleteRec on the same pointers meanwhile.
            GC.KeepAlive(this);
        }
        #endregion  // Destructors

        #region Implemented ICopperResult / IFiberResult

        /// <summary>
        /// Returns this record as its copper view only when IsCopper says so; otherwise returns
        /// null.
        /// </summary>
        public override ICopperResult GetCopperInterface()
        {
            if (IsCopper())
                return this;
            else
                return null;
        }

        public override IFiberResult GetFiberLossPowerInterface()
        {
            if (IsFiber())
                return this;
            else
                return null;
        }
  
        public override void Activate()
        {
            // The type must be resolved before LoadOmniRec, because OmniRecLoad receives it. A
            // record that is already loaded is not read again.
            if (m_recType == 0)
            {
                RecordMetaData m = m_metaData;
                if (m != null)
                    SetOmniRecTypeFromMediaType(m.Media);
            }
            LoadOmniRec();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasMediaTests() // ICopperResult
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public unsafe bool HasScalarTest(TestIDScalar testType)
        {
            int t;
            int testNum;
            IntPtr/*OmniRec**/ pOR;     // OmniRec*

            // The scalar ID is cast to TestID and mapped to the native test number. Unlike the
            // frequency query, no record type is required.
            testNum = EnumsMT.MTTestType((TestID)testType);
            pOR = GetOmniRec();
            if (pOR != (IntPtr)0 && NativeLib.OmniRecHasTest(pOR, testNum))
                t = 1;
            else
                t = 0;
            GC.KeepAlive(this);
            return t != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public unsafe bool HasFrequencyTest(TestIDFrequency testType)
        {
            // Returns false for any type but 1 before the record is loaded at all.
            if (m_recType != 1)
                return false;
            int t;
            int testNum;
            IntPtr/*OmniRec**/ pOR;     // OmniRec*

            testNum = EnumsMT.MTTestType((TestID)testType);
            pOR = GetOmniRec();
            if (pOR != (IntPtr)0 && NativeLib.OmniRecHasTest(pOR, testNum))
                t = 1;
            else
                t = 0;
            GC.KeepAlive(this);
            return t != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public unsafe bool HasPlotData(TestID testType, CopperEnd end)  // ICopperResult
        {
            // Plot data is reported only for type 1, and fiber length and loss never have plots.
            if (m_recType != 1)
                return false;
            switch (testType)
            {
                case TestID.LengthOnlyFiber:
                case TestID.LossEnd1:
                    return false;
                default:
                    break;
            }
            IntPtr/*OmniRec**/ pOR;     // OmniRec*
            bool t;
            int testNum;
            byte r /* TRUE / FALSE */;

            testNum = EnumsMT.MTTestType(testType);
            pOR = GetOmniRec();
            if (pOR != (IntPtr)0)
            {
                // Remote becomes 1 and any other end becomes 0, which is passed on as a bool; for
                // example, CopperEnd.Remote asks the native record for the remote-end plot.
                r = (byte)(end == CopperEnd.Remote ? 1 : 0);
                t = NativeLib.OmniRecHasPlot(pOR, testNum, r != 0);
                GC.KeepAlive(this);
                return t;
            }
            GC.KeepAlive(this);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasPlotData()   // IFiberResult
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasTdrCoaxTest()    // ICopperResult
        {
            return false;
        }

        virtual public TdrCoaxTest GetTdrCoaxTest()
        {
            return null;
        }

        virtual public byte[] GetWireMapBitmap(WireMapTest wmTest)
        {
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasNoise()
        {
            return false;
        }

        /// <summary>
        /// The labels come from the test type alone and do not need the native record.
        /// </summary>
        virtual public TwistedPairLabels GetPairLabels(TestID testType)
        {
            return new TwistedPairLabels(testType);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public unsafe bool HasLossTest()    // IFiberResult
        {
            IntPtr/*OmniRec**/ pOR;     // OmniRec*
            // The record is loaded before the type check, so this call still loads a non-fiber
            // record and then reports false.
            pOR = GetOmniRec();
            if (pOR != (IntPtr)0)
            {
                if (m_recType != 3)
                    return false;
                // Test number 16 is the same number the CertiFiber record asks for.
                bool t2 = NativeLib.OmniRecHasTest(pOR, (int)16);
                GC.KeepAlive(this);
                return t2;
            }
            GC.KeepAlive(this);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasPowerTest(FiberEnd end)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasPowerTest()
        {
            return false;
        }

        virtual public PowerTest GetPowerTest(FiberEnd end)
        {
            return null;
        }

        #region Multifiber results
        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasMultiTest(FiberEnd end)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasMultiTest()
        {
            return false;
        }

        virtual public MultiFiberTest GetMultiTest(FiberEnd end)
        {
            return null;
        }
        #endregion  // Multifiber results

        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasWireMapTest()
        {
            IntPtr pOR = GetOmniRec();
            // No record type is required; only the native record decides.
            bool t = pOR != (IntPtr)0 && NativeLib.OmniRecHasTest(pOR, EnumsMT.MTTestType(TestID.WireMap));
            GC.KeepAlive(this);
            return t;
        }

        // A single-ended loss test, reported as End1.
        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasLossTest(FiberEnd end)
        {
            return end == FiberEnd.End1 && HasLossTest();
        }

        // The measurements themselves are decoded by the missing native half only.
        virtual public ScalarTest GetScalarTest(TestIDScalar testType) { return null; }
        virtual public FrequencyTest GetFrequencyTest(TestIDFrequency testType) { return null; }
        virtual public PlotDataTp GetPlotDataTp(TestID testType, CopperEnd end) { return null; }
        virtual public WireMapTest GetWireMapTest() { return null; }
        virtual public System.Collections.Generic.List<string> GetWireMapText() { return null; }
        virtual public LossTest GetLossTest(FiberEnd end) { return null; }
        #endregion  // Implemented ICopperResult / IFiberResult

        #region Our Methods
        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            // MediaFromRecType turns the current type into the media stored in the metadata, so a
            // type that is still 0 gives NotSet.
            if (GetOmniRec() == (IntPtr)0 || m_tGen == null)
                return null;
            return ResultCanister.MetaData(m_tGen, ResultPlatform.OmniScanner, MediaFromRecType(m_recType));
        }

        /// <summary>
        /// Loads the record once: the stored result goes into a native buffer and a native record of
        /// type m_recType reads it. On failure both are released, as in the CertiFiber record.
        /// </summary>
        private void LoadOmniRec()
        {
            // A record that is already loaded is kept, so repeated calls do no work.
            if (m_pORec != (IntPtr)0)
                return;
            int size;
            m_pORecBuf = ResultCanister.Load(GetSerializedResult(), out m_tGen, out size);
            // With no buffer nothing is allocated and m_pORec stays zero, so the next GetOmniRec
            // tries again.
            if (m_pORecBuf == (IntPtr)0)
                return;
            m_pORec = NativeLib.OmniRecNew();
            // On failure, deleteRec frees the new record and the buffer and zeroes both pointers,
            // leaving the object as if it had never been loaded.
            if (!NativeLib.OmniRecLoad(m_pORec, m_pORecBuf, size, m_recType))
                deleteRec();
        }

        /// <summary>
        /// The reverse of SetOmniRecTypeFromMediaType; 0 and unknown types give NotSet.
        /// </summary>
        private static MediaType MediaFromRecType(int recType)
        {
            switch (recType)
            {
                case 1: return MediaType.TwistedPair;
                case 2: return MediaType.Coax;
                case 3: return MediaType.Fiber;
            }
            return MediaType.NotSet;
        }

        /// <summary>
        /// The media of a stored OMNI result, from the record type its native record reports.
        /// </summary>
        public static unsafe MediaType MediaTypeFromFile(byte[] result)
        {
            TesterGeneric tGen;
            // Only the record bytes are used here; the header returned in tGen is ignored.
            byte[] rec = ResultCanister.RecordData(result, out tGen);
            if (rec == null || rec.Length == 0)
                return MediaType.NotSet;
            int recType;
            // fixed pins the array, so the garbage collector cannot move it while native code
            // reads through p.
            fixed (byte* p = rec)
            {
                recType = NativeLib.OmniRecGetType(p, rec.Length);
            }
            // For example, a native type of 2 gives Coax, and any value outside 1 to 3 gives
            // NotSet.
            return MediaFromRecType(recType);
        }

        /// <summary>
        /// Reads a whole OMNI result file; null when it cannot be read.
        /// </summary>
        public static byte[] LoadResultFromFile(string path)
        {
            // Any read failure, such as a missing file or denied access, is logged and turned into
            // null.
            try
            {
                return File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                Log.ErrMsg("Unable to read OMNI result " + path + ": " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills the summary from the whole result file; data (its first bytes) gives the media.
        /// False when no metadata comes out of the record.
        /// </summary>
        public static bool LoadSummary(RecordSummary summary, byte[] data, FileInfo fi)
        {
            TestRecordOmni rec = new TestRecordOmni();
            // The type is set from data before the full file is attached, so a later native load
            // reads it with the detected type.
            rec.SetOmniRecTypeFromMediaType(MediaTypeFromFile(data));
            rec.SerializedResult = LoadResultFromFile(fi.FullName);
            RecordMetaData meta = rec.GetMetaData();
            // Disposed before the result is checked, so the native memory is freed on the failure
            // path too.
            rec.Dispose();
            if (meta == null)
                return false;
            summary.CopyFrom(meta);
            return true;
        }

        /// <summary>
        /// Returns the loaded record and loads it on the first call. If the type is still 0
        /// afterwards, it is resolved from metadata, so a later load attempt, after a failure has
        /// left m_pORec at zero, passes the resolved type.
        /// </summary>
        unsafe private IntPtr/*OmniRec**/ GetOmniRec()
        {
            IntPtr/*OmniRec**/ x;
            RecordMetaData m;
            x = m_pORec;
            if (x != (IntPtr)0)
                return x;
            LoadOmniRec();
            if (m_recType == 0)
            {
                m = m_metaData;
                if (m != null)
                    SetOmniRecTypeFromMediaType(m.Media);
            }
            return m_pORec;
        }
        #endregion  // Our Methods

        #region Dispose
        ~TestRecordOmni()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in deleteRec: an explicit Dispose goes through DestroyOmni, while the
            // finalizer calls deleteRec directly.
            if (disposing)
                DestroyOmni();
            else
                deleteRec();
        }

        public void Dispose()
        {
            Dispose(true);
            // The native memory is already released, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
        #endregion  // Dispose
    }
}
