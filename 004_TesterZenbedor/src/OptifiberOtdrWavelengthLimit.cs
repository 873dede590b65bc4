using TesterInterfaceBase;


namespace TesterZenbedor
{
    public class OptifiberOtdrWavelengthLimit : OtdrWavelengthLimit
    {
        private unsafe ValteVikOTDRWLLimits* m_pWLLimit;

        public unsafe OptifiberOtdrWavelengthLimit(ValteVikOTDRWLLimits* pWLLimit)
        {
            m_pWLLimit = pWLLimit;
        }

        public override MeasParam SplitterEventLossSpec(int ratio)
        {
            return null;
        }
    }
}
