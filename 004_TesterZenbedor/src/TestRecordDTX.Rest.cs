using System;
using System.Collections.Generic;
using TesterInterfaceBase;

namespace TesterZenbedor
{
    // The rest of TestRecordDtx: loading the result from the stored record and what the native
    // half alone decodes.
    public partial class TestRecordDtx
    {
        /// <summary>
        /// The result, read once from the stored record by the native half; an OTDR block in it
        /// is handed to a TestRecordOptiFiber. Null when there is no record or it can't be read.
        /// </summary>
        private unsafe URESULT* GetDtxResult()
        {
            byte[] data = GetSerializedResult();
            if (m_pRes == null && data != null)
            {
                URESULT* res = (URESULT*)Module1.sm((uint)sizeof(URESULT));
                fixed (byte* pData = data)
                {
                    if (Module1.wa(res, (sbyte*)pData, (uint)data.Length) != URES_READ_STAT.OK)
                    {
                        Module1.sn(res);
                        return null;
                    }
                }
                m_pRes = res;
                UOTDR* otdr = (UOTDR*)(*(int*)((nint)res + 236));
                if (otdr != null && *(int*)otdr != 0)
                    m_otdrTrec = new TestRecordOptiFiber((ValteVikResult*)(*(int*)otdr));
            }
            return m_pRes;
        }

        /// <summary>
        /// Releases the OTDR record and the result.
        /// </summary>
        private unsafe void aac()
        {
            if (m_otdrTrec != null)
            {
                m_otdrTrec.Dispose();
                m_otdrTrec = null;
            }
            if (m_pRes != null)
            {
                Module1.wz(m_pRes);
                Module1.sn(m_pRes);
                m_pRes = null;
            }
        }

        /// <summary>
        /// Fills summary from a record read from a memory card; false when the record gives none.
        /// </summary>
        public static bool LoadSummary(RecordSummary summary, byte[] data)
        {
            using (TestRecordDtx rec = new TestRecordDtx())
            {
                rec.SerializedResult = data;
                RecordMetaData meta = rec.GetMetaData();
                if (meta == null)
                    return false;
                summary.CopyFrom(meta);
                return true;
            }
        }

        // The ping results, the limit curves and their invalid-frequency marks are decoded by
        // the missing native half only.
        private unsafe PingTest ConvertIpTest(IP_TEST* ipTest)
        {
            return null;
        }

        private double[] GetSeriesFreqLimit(TestID testId)
        {
            return null;
        }

        private bool[] GetSeriesFreqInvalid(TestID testId, CopperEnd end, PairID pair)
        {
            return null;
        }

        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            // The summary of a result is decoded by the missing native half only.
            CheckSerializedResultValid();
            return null;
        }

        // These tests are decoded by the missing native half only.
        public virtual ScalarTest GetScalarTest(TestIDScalar testType)
        {
            return null;
        }

        public virtual WireMapTest GetWireMapTest()
        {
            return null;
        }

        public virtual List<string> GetWireMapText()
        {
            return null;
        }

        public virtual LossTest GetLossTest(FiberEnd end)
        {
            return null;
        }

        public virtual PowerTest GetPowerTest(FiberEnd end)
        {
            return null;
        }

        // Recertifying runs the spec engine of the missing native half on the record.
        public virtual ReCertResult Recertify(byte[] recData, string stdName, float newNVP)
        {
            return null;
        }
    }
}
