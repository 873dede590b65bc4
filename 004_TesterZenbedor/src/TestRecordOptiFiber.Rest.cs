using System;
using TesterInterfaceBase;

namespace TesterZenbedor
{
    // The rest of TestRecordOptiFiber: loading the result from the stored record and what the
    // native half alone decodes.
    public partial class TestRecordOptiFiber
    {
        public TestRecordOptiFiber()
        {
        }

        /// <summary>
        /// Wraps a result another record owns (a DTX record's OTDR block); it is not freed here.
        /// </summary>
        public unsafe TestRecordOptiFiber(ValteVikResult* pResult)
        {
            m_pResult = pResult;
            m_ownResult = false;
        }

        /// <summary>
        /// The result, read once from the stored record by the native half's serializer; null
        /// when there is no record or it can't be read.
        /// </summary>
        private unsafe ValteVikResult* GetValteVikResult()
        {
            byte[] data = GetSerializedResult();
            if (m_pResult == null && data != null)
            {
                ValteVikResult* result = null;
                fixed (byte* pData = data)
                    Module1.ReadValteVikResult((sbyte*)pData, (uint)data.Length, &result);
                m_pResult = result;
                m_ownResult = true;
            }
            return m_pResult;
        }

        private unsafe void FreeResult()
        {
            if (m_ownResult && m_pResult != null)
                Module1.delete(m_pResult);
            m_pResult = null;
            m_ownResult = false;
        }

        /// <summary>
        /// Fills summary from a record read from a memory card; false when the record gives none.
        /// </summary>
        public static bool LoadSummary(RecordSummary summary, byte[] data)
        {
            using (TestRecordOptiFiber rec = new TestRecordOptiFiber())
            {
                rec.SerializedResult = data;
                RecordMetaData meta = rec.GetMetaData();
                if (meta == null)
                    return false;
                summary.CopyFrom(meta);
                return true;
            }
        }

        // The result data of one test within a result, the tests, plots and meta data built from
        // it, and the bidirectional average, are decoded by the missing native half only.
        private static unsafe ValteVikResultData* GetValteVikResultData(FiberTestVector test, ValteVikResult* pRes)
        {
            return Module1.GetValteVikResultData(pRes, test);
        }

        private static unsafe TestMetaData GenerateTestMetaData(ValteVikResultData* pResData, ValteVikResult* pRes)
        {
            return null;
        }

        private static unsafe OtdrTest GetOtdrTest(ValteVikResult* pRes, FiberTestVector test)
        {
            return null;
        }

        private OtdrTest GetOtdrTest(FiberEnd end, bool applyModifications)
        {
            return null;
        }

        private static unsafe OtdrPlotData GetPlotDataForOtdrBasedTest(ValteVikResult* pRes, FiberTestVector test, bool forceFullData, RecordMetaData metaData)
        {
            return null;
        }

        private unsafe OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult(ValteVikResult* pRes)
        {
            return new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgFailed);
        }

        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            // The summary of a result is decoded by the missing native half only.
            CheckSerializedResultValid();
            return null;
        }

        // These tests are decoded by the missing native half only.
        public virtual LossTest GetLossTest(FiberEnd end)
        {
            return null;
        }

        public virtual PowerTest GetPowerTest(FiberEnd end)
        {
            return null;
        }

        public virtual FiberImageTest GetImageTest(FiberEnd end)
        {
            return null;
        }

        public virtual ChannelMapTest GetChannelMapTest()
        {
            return null;
        }

        public virtual unsafe OtdrTest GetRealTimeOtdrTest(FiberEnd end)
        {
            return GetOtdrTest(GetValteVikResult(), (end == FiberEnd.End1) ? FiberTestVector.OTDR_REAL_TIME_END_1 : FiberTestVector.OTDR_REAL_TIME_END_2);
        }

        // Averaging two results is done by the missing native half only.
        public virtual OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult(TestRecord trecOtdrEnd2)
        {
            return new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgFailed);
        }
    }
}
