using TesterInterfaceBase;

namespace TesterZenbedor
{
    // The rest of TestRecordSFPro: loading the record from the stored result.
    public partial class TestRecordSFPro
    {
        private unsafe SF2_SUMMARY* GetSF2Rec()
        {
            if (m_pRec == null)
            {
                int size;
                m_pRecBuf = (sbyte*)ResultCanister.Load(GetSerializedResult(), out m_tGen, out size);
                m_pRec = (SF2_SUMMARY*)m_pRecBuf;
            }
            return m_pRec;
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
    }
}
