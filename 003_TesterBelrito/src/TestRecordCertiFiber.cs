/*
 * Wraps one stored CertiFiber fiber result and answers IFiberResult queries from a native record
 * that is loaded on first use. GetCFRec turns the serialized result into a native buffer through
 * ResultCanister.Load, allocates a native record and has LoadCertiFiberRec read the buffer into
 * it. The record pointer, the buffer pointer and the size are the shared state that every query
 * goes through. Metadata comes from the TesterGeneric header captured during that load. Both
 * native blocks are freed by deleteRec, which is reached from Dispose or the finalizer, and a
 * later query loads them again from the serialized result.
 */
using System;
using TesterInterfaceBase;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace TesterBelrito
{
    public partial class TestRecordCertiFiber : TestRecord, IFiberResult
    {
        /// <summary>
        /// Native record; zero until a successful load, and zero again after a failed read or
        /// deleteRec.
        /// </summary>
        private unsafe IntPtr/*CertiFiberRec**/ m_pRec;    // CertiFiberRec*
        /// <summary>
        /// Header captured by ResultCanister.Load; ExtractMetaDataFromResult reports nothing while
        /// it is null.
        /// </summary>
        private TesterGeneric m_tGen;
        /// <summary>
        /// Native copy of the serialized result that the record reads; its byte count is kept in
        /// m_recSize for LoadCertiFiberRec.
        /// </summary>
        private unsafe IntPtr/*SByte**/ m_pRecBuf;
        private int m_recSize;
        private TestMetaData m_testMetaData;

        public unsafe TestRecordCertiFiber()
        {
            m_pRec = (IntPtr)0;
            m_pRecBuf = (IntPtr)0;
            m_recSize = 0;
        }

        #region Destructors
        private void DestroyC3()
        {
            deleteRec();
        }

        /// <summary>
        /// Runs the native cleanup before delete, so the record's own allocations go before the
        /// record itself, and then frees the buffer. Each pointer is zeroed after it is freed, so a
        /// second call finds nothing to free.
        /// </summary>
        unsafe private void deleteRec()
        {
            IntPtr/*SByte**/ p;
            IntPtr/*CertiFiberRec**/ pCF;
            IntPtr/*CertiFiberRec**/ xx = m_pRec;   // CertiFiberRec*
            if (xx != (IntPtr)0)
            {
                pCF = xx;
                // Clean up in terms of submodules
                NativeLib.CertiFiberRecCleanup(pCF);
                NativeLib.delete(pCF);
                m_pRec = (IntPtr)0;
            }
            p = m_pRecBuf;
            if (p != (IntPtr)0)
            {
                NativeLib.delete(p);
                m_pRecBuf = (IntPtr)0;
            }
            // Keeps this object reachable until the native calls above have finished, so the
            // finalizer, which also calls deleteRec, cannot start while they are still using its
            // pointers.
            GC.KeepAlive(this);
        }
        #endregion  // Destructors

        /// <summary>
        /// Loads the record once: the stored result goes into a native buffer and a native record
        /// reads it (LoadCertiFiberRec).
        /// </summary>
        private IntPtr GetCFRec()
        {
            // Loads only when no record exists. If ResultCanister.Load yields no buffer, the
            // pointer stays zero and the next call tries again.
            if (m_pRec == (IntPtr)0)
            {
                m_pRecBuf = ResultCanister.Load(GetSerializedResult(), out m_tGen, out m_recSize);
                if (m_pRecBuf != (IntPtr)0)
                {
                    m_pRec = NativeLib.CertiFiberRecNew();
                    // On a failed read, LoadCertiFiberRec frees the record and the buffer, so the
                    // m_pRec returned below is zero and callers see no record.
                    LoadCertiFiberRec();
                }
            }
            return m_pRec;
        }

        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            // Both the native record and the header from the load must exist, otherwise no
            // metadata is reported.
            if (GetCFRec() == (IntPtr)0 || m_tGen == null)
                return null;
            return ResultCanister.MetaData(m_tGen, ResultPlatform.Certifiber, MediaType.Fiber);
        }

        public override ICopperResult GetCopperInterface()
        {
            if (IsCopper())
                return (ICopperResult)this;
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
 
        /// <summary>
        /// Re-reads the existing buffer into the existing record; before the first GetCFRec both
        /// pointers are zero and this does nothing.
        /// </summary>
        public override void Activate()
        {
            LoadCertiFiberRec();
        }


        [return: MarshalAs(UnmanagedType.U1)]
        virtual public unsafe bool HasLossTest() // IFiberResult
        {
            unsafe
            {
                IntPtr/*CertiFiberRec**/ pR = GetCFRec();     // CertiFiberRec*
                if (pR != (IntPtr)0)
                {
                    // Asks the native record for test number 16; GetCFRec above has loaded the
                    // record if it was not loaded yet.
                    bool has = NativeLib.CertiFiberRecHasTest(pR, (int)16);
                    GC.KeepAlive(this);
                    return has;
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        // A single-ended loss test, reported as End1.
        [return: MarshalAs(UnmanagedType.U1)]
        virtual public bool HasLossTest(FiberEnd end)
        {
            // Any end other than End1 gives false without loading the record, because && stops
            // before HasLossTest is called.
            return end == FiberEnd.End1 && HasLossTest();
        }

        // The loss readings are decoded by the missing native half only.
        virtual public LossTest GetLossTest(FiberEnd end)
        {
            return null;
        }

        // IFiberResult
        #region Not implemented so far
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
        #endregion  // Not implemented so far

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

        /// <summary>
        /// Returns true only when both pointers are set and the native read succeeds. With either
        /// pointer zero it returns false and changes nothing. On a failed read it tears down both
        /// blocks, so GetCFRec starts over from the serialized result next time.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool LoadCertiFiberRec()
        {
            IntPtr/*CertiFiberRec**/ p;
            IntPtr/*SByte**/ pp;
            p = m_pRec;   // CertiFiberRec*
            if (p != (IntPtr)0)
            {
                pp = m_pRecBuf;
                if (pp != (IntPtr)0)
                {
                    if (!NativeLib.CertiFiberRecLoad(p, pp, m_recSize))
                    {
                        IntPtr/*CertiFiberRec**/ xx = m_pRec;   // CertiFiberRec*
                        if (xx != (IntPtr)0)
                        {
                            NativeLib.CertiFiberRecCleanup(xx);
                            NativeLib.delete(xx);
                        }
                        m_pRec = (IntPtr)0;
                        // Have to shut down
                        NativeLib.ReleaseBuffer(m_pRecBuf);
                        m_pRecBuf = (IntPtr)0;
                        GC.KeepAlive(this);
                        return false;       // Problem getting record
                    }
                    GC.KeepAlive(this);
                    return true;
                }
            }
            GC.KeepAlive(this);
            return false;
        }

        #region Dispose
        ~TestRecordCertiFiber()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in deleteRec: an explicit Dispose goes through DestroyC3, while the
            // finalizer calls deleteRec directly.
            if (disposing)
                DestroyC3();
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
