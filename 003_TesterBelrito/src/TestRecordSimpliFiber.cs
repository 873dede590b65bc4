/*
 * Exposes one stored SimpliFiber test result through the TestRecord and IFiberResult members.
 * GetSFRec loads the serialized result into a native buffer on first use and fills m_tGen from the
 * same call. Metadata is read from 32-bit ints at fixed offsets in that buffer, together with the
 * fields of m_tGen. A single int at offset 68 selects whether the record holds a loss test or a
 * power test. The buffer is freed through Dispose or the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterBelrito
{
    public partial class TestRecordSimpliFiber : TestRecord, IFiberResult, IDisposable
    {
        /// <summary>
        /// Null until GetSFRec loads the record, then it points at the same memory as m_pRecBuf.
        /// </summary>
        private unsafe SSimpliFiberRecSummary* m_pRec;

        /// <summary>
        /// Native buffer owned by this object and freed only by ReleaseRecordBuffer.
        /// </summary>
        private unsafe sbyte* m_pRecBuf;

        /// <summary>
        /// Filled by Load together with the buffer. It supplies the site, operator, cable, serial
        /// number and version fields.
        /// </summary>
        private TesterGeneric m_tGen;

        /// <summary>
        /// Cache for GetTestMetaData, set on the first successful call.
        /// </summary>
        private TestMetaData m_testMetaData;

        /// <summary>
        /// Null pointers mark the record as not yet loaded.
        /// </summary>
        public unsafe TestRecordSimpliFiber()
        {
            this.m_pRec = null;
            this.m_pRecBuf = null;
        }

        /// <summary>
        /// Frees the native buffer when Dispose was never called.
        /// </summary>
        ~TestRecordSimpliFiber()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The record is the stored result itself, copied once into the native buffer m_pRecBuf.
        /// </summary>
        private unsafe SSimpliFiberRecSummary* GetSFRec()
        {
            // Loads on the first call only. A null result from Load leaves m_pRec null, so the
            // next call tries again.
            if (this.m_pRec == null)
            {
                int size;
                this.m_pRecBuf = (sbyte*)ResultCanister.Load(base.GetSerializedResult(), out this.m_tGen, out size);
                this.m_pRec = (SSimpliFiberRecSummary*)this.m_pRecBuf;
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

        private void DisposeManaged()
        {
            this.ReleaseRecordBuffer();
        }

        /// <summary>
        /// Nulling the pointer after delete turns a second release into a no-op.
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
        /// Returns null when either the record or m_tGen is missing.
        /// </summary>
        protected override unsafe RecordMetaData ExtractMetaDataFromResult()
        {
            SSimpliFiberRecSummary* sFRec = this.GetSFRec();
            RecordMetaData result;
            if (sFRec != null && this.m_tGen != null)
            {
                byte* recBytes = (byte*)sFRec;
                RecordMetaData recordMetaData = new RecordMetaData();
                recordMetaData.Platform = ResultPlatform.Simplifiber;
                recordMetaData.Media = MediaType.Fiber;
                // The cable ID is the zero-terminated 8-bit string at the very start of the
                // record.
                recordMetaData.CableID = new string((sbyte*)sFRec);
                // The ints are passed to DateTime as year at 36, month at 28, day at 32, hour at
                // 40, minute at 44 and second at 48. The year is stored in full, and nothing is
                // range-checked, so an invalid field makes the constructor throw.
                recordMetaData.TestDate = new DateTime(*(int*)(recBytes + 36), *(int*)(recBytes + 28), *(int*)(recBytes + 32), *(int*)(recBytes + 40), *(int*)(recBytes + 44), *(int*)(recBytes + 48));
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

        public override IFiberResult GetFiberLossPowerInterface()
        {
            TestRecordSimpliFiber result;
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
        /// Cached after the first success, so testType does not affect later results. Unlike the
        /// FM150 record, this record is only read and never repaired.
        /// </summary>
        public override unsafe TestMetaData GetTestMetaData(TestID testType)
        {
            if (this.m_testMetaData != null)
            {
                return this.m_testMetaData;
            }
            SSimpliFiberRecSummary* sFRec = this.GetSFRec();
            if (sFRec == null || this.m_tGen == null)
            {
                return null;
            }
            byte* recBytes = (byte*)sFRec;
            this.m_testMetaData = new TestMetaData();
            this.m_testMetaData.TestTime = new DateTime(*(int*)(recBytes + 36), *(int*)(recBytes + 28), *(int*)(recBytes + 32), *(int*)(recBytes + 40), *(int*)(recBytes + 44), *(int*)(recBytes + 48));
            this.m_testMetaData.OperatorFromResult = this.m_tGen.Operator;
            // The software version comes from m_tGen along with the serial number, and the
            // calibration date is the fixed default.
            this.m_testMetaData.Tester1 = new Tester
            {
                ModelID = TesterModel.SimpliFiber,
                IsMain = true,
                TesterSerialNumber = this.m_tGen.SerNum,
                TesterSoftwareVersion = this.m_tGen.SwVer,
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
        /// Code 0 at offset 68 marks a loss test and code 1 a power test, so a record reports at
        /// most one of the two, and any other code reports neither.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasLossTest(FiberEnd end)
        {
            bool result = false;
            SSimpliFiberRecSummary* sFRec = this.GetSFRec();
            if (sFRec != null)
            {
                // Only End1 can report a test.
                if (end == FiberEnd.End1 && *(int*)((byte*)sFRec + 68) == 0)
                {
                    result = true;
                }
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasLossTest()
        {
            bool result = false;
            SSimpliFiberRecSummary* sFRec = this.GetSFRec();
            if (sFRec != null)
            {
                // Any end counts here, so this is true whenever the code at offset 68 is 0.
                result = (*(int*)((byte*)sFRec + 68) == 0);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasPowerTest(FiberEnd end)
        {
            bool result = false;
            SSimpliFiberRecSummary* sFRec = this.GetSFRec();
            if (sFRec != null)
            {
                // Power needs End1 and code 1. Example: code 1 with End2 gives false.
                if (end == FiberEnd.End1 && *(int*)((byte*)sFRec + 68) == 1)
                {
                    result = true;
                }
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool HasPowerTest()
        {
            bool result = false;
            SSimpliFiberRecSummary* sFRec = this.GetSFRec();
            if (sFRec != null)
            {
                // True only for code 1, so this and HasLossTest are never both true.
                result = (*(int*)((byte*)sFRec + 68) == 1);
            }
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
        /// Both paths free the same native buffer.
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
        /// Suppresses finalization once the buffer is freed, so the finalizer does not release it
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
