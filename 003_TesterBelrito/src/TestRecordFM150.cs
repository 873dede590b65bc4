/*
 * Exposes one stored FM150 test result through the TestRecord and IFiberResult members. On first
 * use, GetFM150Rec loads the serialized result into a native buffer and also fills m_tGen. Every
 * later read works on that buffer at fixed byte offsets. Metadata comes from a two-digit-year
 * timestamp plus the site, operator and cable fields in m_tGen. Loss and power presence come from
 * the type codes at offsets 206 and 210. Dispose or the finalizer frees the buffer through
 * Module1.delete.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterBelrito
{
    public partial class TestRecordFM150 : TestRecord, IFiberResult, IDisposable
    {
        /// <summary>
        /// Null until GetFM150Rec loads the record, then it points at the same memory as m_pRecBuf.
        /// </summary>
        private unsafe POGO_REC* m_pRec;

        /// <summary>
        /// Native buffer owned by this object. ReleaseRecordBuffer is the only code here that frees
        /// it.
        /// </summary>
        private unsafe sbyte* m_pRecBuf;

        /// <summary>
        /// Set by the same Load call that fills the buffer. Metadata builders return null when it
        /// is missing.
        /// </summary>
        private TesterGeneric m_tGen;

        /// <summary>
        /// Built on the first GetTestMetaData call and returned unchanged afterwards.
        /// </summary>
        private TestMetaData m_testMetaData;

        /// <summary>
        /// Both pointers start null so that the first record access triggers the load.
        /// </summary>
        public unsafe TestRecordFM150()
        {
            this.m_pRec = null;
            this.m_pRecBuf = null;
        }

        /// <summary>
        /// Frees the native buffer when Dispose was never called.
        /// </summary>
        ~TestRecordFM150()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The record is the stored result itself, copied once into the native buffer m_pRecBuf.
        /// </summary>
        private unsafe POGO_REC* GetFM150Rec()
        {
            // Loads only while m_pRec is null. If Load yields null, the next call tries again.
            if (this.m_pRec == null)
            {
                int size;
                this.m_pRecBuf = (sbyte*)ResultCanister.Load(base.GetSerializedResult(), out this.m_tGen, out size);
                this.m_pRec = (POGO_REC*)this.m_pRecBuf;
            }
            return this.m_pRec;
        }

        // The loss and power readings are decoded by the missing native half only.
        public virtual LossTest GetLossTest(FiberEnd end)
        {
            return null;
        }

        public virtual PowerTest GetPowerTest(FiberEnd end)
        {
            return null;
        }

        /// <summary>
        /// Freeing the record buffer is the only step the managed dispose path takes.
        /// </summary>
        private void DisposeManaged()
        {
            this.ReleaseRecordBuffer();
        }

        /// <summary>
        /// Setting the pointer to null after delete makes a repeated call a no-op. GC.KeepAlive
        /// keeps this object reachable until the buffer has been deleted.
        /// </summary>
        private unsafe void ReleaseRecordBuffer()
        {
            if (this.m_pRecBuf != null)
            {
                Module1.delete((void*)this.m_pRecBuf);
                this.m_pRecBuf = null;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns null when the record or m_tGen could not be loaded.
        /// </summary>
        protected override unsafe RecordMetaData ExtractMetaDataFromResult()
        {
            POGO_REC* fM150Rec = this.GetFM150Rec();
            RecordMetaData result;
            if (fM150Rec != null && this.m_tGen != null)
            {
                byte* recBytes = (byte*)fM150Rec;
                RecordMetaData recordMetaData = new RecordMetaData();
                recordMetaData.Platform = ResultPlatform.Fm150;
                recordMetaData.Media = MediaType.Fiber;
                // The cable ID is read as a zero-terminated 8-bit string starting at byte 90.
                recordMetaData.CableID = new string((sbyte*)fM150Rec + 90);
                int num;
                // Two-digit year window: a stored 91 becomes 2091, and 92 becomes 1992.
                if (recBytes[222] < 92)
                {
                    num = 2000;
                }
                else
                {
                    num = 1900;
                }
                // Bytes 220 to 225 hold day, month, year, second, minute and hour. Month and day
                // are repaired in the record only by GetTestMetaData. Here an out-of-range month or
                // day is read as 1 without changing the record.
                int month = recBytes[221];
                if (month == 0 || month > 12)
                {
                    month = 1;
                }
                int day = recBytes[220];
                if (day == 0 || day > 31)
                {
                    day = 1;
                }
                // Hour, minute and second are passed unchecked, so values outside the DateTime
                // ranges make the constructor throw.
                recordMetaData.TestDate = new DateTime(recBytes[222] + num, month, day, recBytes[225], recBytes[224], recBytes[223]);
                recordMetaData.Site = this.m_tGen.Site;
                recordMetaData.Operator = this.m_tGen.Operator;
                recordMetaData.CableType = this.m_tGen.Cable;
                recordMetaData.LimitDbVersion = this.m_tGen.StdVer;
                result = recordMetaData;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns this object as ICopperResult only when the base class reports a copper result,
        /// and null otherwise.
        /// </summary>
        public override ICopperResult GetCopperInterface()
        {
            ICopperResult result;
            if (base.IsCopper())
            {
                result = (ICopperResult)this;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns this object only for fiber results, and null otherwise.
        /// </summary>
        public override IFiberResult GetFiberLossPowerInterface()
        {
            TestRecordFM150 result;
            if (base.IsFiber())
            {
                result = this;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The first successful call caches its result, so later calls return the same object
        /// whatever testType they pass.
        /// </summary>
        public override unsafe TestMetaData GetTestMetaData(TestID testType)
        {
            if (this.m_testMetaData != null)
            {
                return this.m_testMetaData;
            }
            POGO_REC* fM150Rec = this.GetFM150Rec();
            if (fM150Rec == null || this.m_tGen == null)
            {
                return null;
            }
            byte* recBytes = (byte*)fM150Rec;
            this.m_testMetaData = new TestMetaData();
            // Writes 1 into the shared record, so ExtractMetaDataFromResult later reads the
            // repaired month and day as well.
            if (recBytes[221] == 0 || recBytes[221] > 12)
            {
                recBytes[221] = 1;
            }
            if (recBytes[220] == 0 || recBytes[220] > 31)
            {
                recBytes[220] = 1;
            }
            int num;
            // Same year window as ExtractMetaDataFromResult: values under 92 fall in the 2000s.
            if (recBytes[222] < 92)
            {
                num = 2000;
            }
            else
            {
                num = 1900;
            }
            this.m_testMetaData.TestTime = new DateTime(recBytes[222] + num, recBytes[221], recBytes[220], recBytes[225], recBytes[224], recBytes[223]);
            this.m_testMetaData.OperatorFromResult = this.m_tGen.Operator;
            // The module calibration date is set to the fixed LwDataDate.Default1970 rather than
            // read from the record.
            this.m_testMetaData.Tester1 = new Tester
            {
                ModelID = TesterModel.Fm150,
                IsMain = true,
                TesterSerialNumber = this.m_tGen.SerNum,
                ModuleCalDate = LwDataDate.Default1970
            };
            this.m_testMetaData.CableInfo = new Cable
            {
                Media = MediaType.Fiber,
                CableTypeFromResult = this.m_tGen.Cable
            };
            return this.m_testMetaData;
        }

        /// <summary>
        /// Only End1 can have a loss test. A type code of 1 in either slot, at offset 206 or
        /// 210, counts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasLossTest(FiberEnd end)
        {
            bool result = false;
            POGO_REC* fM150Rec = this.GetFM150Rec();
            if (fM150Rec != null)
            {
                if (end == FiberEnd.End1 && (Module1.GetTestType((sbyte*)fM150Rec + 206) == 1 || Module1.GetTestType((sbyte*)fM150Rec + 210) == 1))
                {
                    result = true;
                }
            }
            // Keeps this object alive until the reads of its native buffer are done.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// As in the end overload, a type code of 1 in either slot, at offset 206 or 210, counts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasLossTest()
        {
            bool result = false;
            POGO_REC* fM150Rec = this.GetFM150Rec();
            if (fM150Rec != null)
            {
                result = Module1.GetTestType((sbyte*)fM150Rec + 206) == 1 || Module1.GetTestType((sbyte*)fM150Rec + 210) == 1;
            }
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasPowerTest(FiberEnd end)
        {
            // Reaches the end-free overload only for End1. The second record fetch inside that
            // overload returns the cached pointer.
            return this.GetFM150Rec() != null && end == FiberEnd.End1 && this.HasPowerTest();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasPowerTest()
        {
            bool result = false;
            POGO_REC* fM150Rec = this.GetFM150Rec();
            if (fM150Rec != null)
            {
                int firstType = Module1.GetTestType((sbyte*)fM150Rec + 206);
                int secondType = Module1.GetTestType((sbyte*)fM150Rec + 210);
                // Codes 2 and 3 both count as power. Example: slots holding 1 and 3 make both
                // HasLossTest and HasPowerTest true.
                if (firstType == 2 || firstType == 3 || secondType == 2 || secondType == 3)
                {
                    result = true;
                }
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// No multi-fiber test is reported for this record type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasMultiTest(FiberEnd end)
        {
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasMultiTest()
        {
            return false;
        }

        public virtual MultiFiberTest GetMultiTest(FiberEnd end)
        {
            return null;
        }

        /// <summary>
        /// Both branches free the same native buffer, so an explicit Dispose and the finalizer
        /// release the same memory.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseRecordBuffer();
            }
        }

        /// <summary>
        /// Finalization is suppressed only after the buffer has been freed, so the finalizer does
        /// not run for an already disposed object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
