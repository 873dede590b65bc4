/*
 * Exposes one SimpliFiberPro result as a fiber test record. It reads fixed byte offsets from the
 * SF2_SUMMARY pointer that GetSF2Rec returns and combines them with the site, operator, cable
 * type, serial number and software version held in m_tGen. Metadata, test metadata and the loss
 * and power checks all return null or false when no summary is available. The native record buffer
 * is owned by this object and handed to Module1.delete on Dispose.
 */
using System;
using TesterInterfaceBase;

namespace TesterZenbedor
{
    public partial class TestRecordSFPro : TestRecord, IFiberResult, IDisposable
    {
        private unsafe SF2_SUMMARY* m_pRec;

        /// <summary>
        /// Native record buffer owned by this object. It is cleared after release, so a second
        /// Dispose call does nothing.
        /// </summary>
        private unsafe sbyte* m_pRecBuf;

        private TesterGeneric m_tGen;

        /// <summary>
        /// Cache filled by the first successful GetTestMetaData call.
        /// </summary>
        private TestMetaData m_testMetaData;

        public unsafe TestRecordSFPro()
        {
            m_pRec = null;
            m_pRecBuf = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in ReleaseRecordBuffer, so the buffer is handed off whether the
            // object is disposed or finalized.
            if (disposing)
            {
                ReleaseAll();
            }
            else
            {
                ReleaseRecordBuffer();
            }
        }

        private void ReleaseAll()
        {
            ReleaseRecordBuffer();
        }

        private unsafe void ReleaseRecordBuffer()
        {
            sbyte* ptr = m_pRecBuf;
            if (ptr != null)
            {
                System.IntPtr pointer = (IntPtr)ptr;
                Module1.delete(pointer.ToPointer());
                m_pRecBuf = null;
            }
            // Keeps this object reachable until the native buffer has been handled, so a finalizer
            // cannot run during the release.
            System.GC.KeepAlive(this);
        }

        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            unsafe
            {
                SF2_SUMMARY* ptr = GetSF2Rec();
                // With no record loaded or m_tGen missing, callers get null instead of an exception.
                if (ptr == null || m_tGen == null)
                    return null;
                RecordMetaData recordMetaData = new RecordMetaData();
                recordMetaData.Platform = ResultPlatform.SimplifiberPro;
                // The cable ID is the null-terminated string that starts at byte 14 of the
                // summary.
                recordMetaData.CableID = new string((sbyte*)((byte*)ptr + 14));
                recordMetaData.Status = ResultStatus.NotSet;
                // DateTime(year, month, day, hour, minute, second) takes the ints at offsets 52,
                // 44, 48, 56, 60 and 64. Values out of range make the constructor throw
                // ArgumentOutOfRangeException.
                DateTime dateTime = new DateTime(*(int*)((byte*)ptr + 52), *(int*)((byte*)ptr + 44), *(int*)((byte*)ptr + 48), *(int*)((byte*)ptr + 56), *(int*)((byte*)ptr + 60), *(int*)((byte*)ptr + 64));
                recordMetaData.TestDate = dateTime;
                recordMetaData.Media = MediaType.Fiber;
                recordMetaData.Project = m_tGen.Site;
                recordMetaData.Operator = m_tGen.Operator;
                recordMetaData.CableType = m_tGen.Cable;
                return recordMetaData;
            }
        }

        public override ICopperResult GetCopperInterface()
        {
            if (IsCopper())
                return (ICopperResult)this;
            return null;
        }

        public override IFiberResult GetFiberLossPowerInterface()
        {
            if (IsFiber())
                return this;
            return null;
        }

        public override TestMetaData GetTestMetaData(TestID testType)
        {
            unsafe
            {
                // The metadata is built once and returned for every testType. A null result is not
                // cached, so a later call tries again once a record and m_tGen are present.
                TestMetaData result = m_testMetaData;
                if (result != null)
                    return result;
                SF2_SUMMARY* ptr = GetSF2Rec();
                if (ptr != null && m_tGen != null)
                {
                    m_testMetaData = new TestMetaData();
                    DateTime dateTime = new DateTime(*(int*)((byte*)ptr + 52), *(int*)((byte*)ptr + 44), *(int*)((byte*)ptr + 48), *(int*)((byte*)ptr + 56), *(int*)((byte*)ptr + 60), *(int*)((byte*)ptr + 64));
                    m_testMetaData.TestTime = dateTime;
                    m_testMetaData.OperatorFromResult = m_tGen.Operator;
                    Tester tester = new Tester();
                    tester.ModelID = TesterModel.SimpliFiberPro;
                    tester.IsMain = true;
                    tester.TesterSerialNumber = m_tGen.SerNum;
                    tester.TesterSoftwareVersion = m_tGen.SwVer;
                    // The module calibration date is always the fixed default, because it is not
                    // read from the summary.
                    DateTime default1970 = LwDataDate.Default1970;
                    tester.ModuleCalDate = default1970;
                    m_testMetaData.Tester1 = tester;
                    Cable cable = new Cable();
                    cable.Media = MediaType.Fiber;
                    cable.CableTypeFromResult = m_tGen.Cable;
                    m_testMetaData.CableInfo = cable;
                    return m_testMetaData;
                }
                return null;
            }
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasLossTest(FiberEnd end)
        {
            unsafe
            {
                SF2_SUMMARY* ptr = GetSF2Rec();
                // Only FiberEnd.End1 can report a test; any other end returns false.
                if (ptr != null && end == FiberEnd.End1)
                {
                    int result;
                    // A loss test needs byte 0 above zero and byte 1 equal to zero. Bytes 1,0 give
                    // true, while 1,2 give false. Both are read as signed, so a byte above 127
                    // counts as negative and fails the check.
                    if (*(sbyte*)ptr > (sbyte)0 && *(sbyte*)((byte*)ptr + 1) == (sbyte)0)
                        result = 1;
                    else
                        result = 0;
                    return (byte)result != 0;
                }
                return false;
            }
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasLossTest()
        {
            unsafe
            {
                SF2_SUMMARY* ptr = GetSF2Rec();
                if (ptr != null)
                {
                    int result;
                    // Same rule as the End1 overload, without the end check.
                    if (*(sbyte*)ptr > (sbyte)0 && *(sbyte*)((byte*)ptr + 1) == (sbyte)0)
                        result = 1;
                    else
                        result = 0;
                    return (byte)result != 0;
                }
                return false;
            }
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasPowerTest(FiberEnd end)
        {
            unsafe
            {
                SF2_SUMMARY* ptr = GetSF2Rec();
                if (ptr != null && end == FiberEnd.End1)
                {
                    int result;
                    // A power test needs both byte 0 and byte 1 above zero. Together with the loss
                    // rule, at most one of the two checks is true for a given record.
                    if (*(sbyte*)ptr > (sbyte)0 && *(sbyte*)((byte*)ptr + 1) > (sbyte)0)
                        result = 1;
                    else
                        result = 0;
                    return (byte)result != 0;
                }
                return false;
            }
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasPowerTest()
        {
            unsafe
            {
                SF2_SUMMARY* ptr = GetSF2Rec();
                if (ptr != null)
                {
                    int result;
                    if (*(sbyte*)ptr > (sbyte)0 && *(sbyte*)((byte*)ptr + 1) > (sbyte)0)
                        result = 1;
                    else
                        result = 0;
                    return (byte)result != 0;
                }
                return false;
            }
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasMultiTest(FiberEnd end)
        {
            return false;
        }

        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasMultiTest()
        {
            return false;
        }

        public virtual MultiFiberTest GetMultiTest(FiberEnd end)
        {
            return null;
        }

        public void Dispose()
        {
            // Runs the disposing path, then suppresses finalization so the buffer is not handed
            // off again by a finalizer.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
