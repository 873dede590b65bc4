using TesterInterfaceBase;

namespace TesterZenbedor
{
    public class OptifiberOtdrLimit : OtdrLimit
    {
        private unsafe ValteVikOTDRLimits* m_pLimitOtdrValtevik;

        public unsafe OptifiberOtdrLimit(ValteVikOTDRLimits* pLimitOtdrValtevik)
        {
            m_pLimitOtdrValtevik = pLimitOtdrValtevik;
        }
    }
}
