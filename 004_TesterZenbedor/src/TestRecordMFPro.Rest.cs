using TesterInterfaceBase;

namespace TesterZenbedor
{
    // The rest of TestRecordMFPro: loading the record from the stored result.
    public unsafe partial class TestRecordMFPro
    {
        // A bundle holds twelve 36-byte fibre records before its cable ID at 432; a shorter record
        // is a single-fibre summary.
        private const int BundleCableIdOffset = 432;

        private void LoadRecord()
        {
            if (m_pRecBuf == null)
            {
                int size;
                m_pRecBuf = (sbyte*)ResultCanister.Load(GetSerializedResult(), out m_tGen, out size);
                if (size > BundleCableIdOffset)
                    m_pBundle = (MFPRO_BUNDLE*)m_pRecBuf;
                else
                    m_pRec = (MFPRO_SUMMARY*)m_pRecBuf;
            }
        }

        private MFPRO_SUMMARY* GetMFProRec()
        {
            LoadRecord();
            return m_pRec;
        }

        private MFPRO_BUNDLE* GetMFProBundle()
        {
            LoadRecord();
            return m_pBundle;
        }

        // The single-fibre loss and power readings are decoded by the missing native half only.
        public virtual LossTest GetLossTest(FiberEnd end)
        {
            return null;
        }

        public virtual PowerTest GetPowerTest(FiberEnd end)
        {
            return null;
        }
    }
}
