using TesterInterfaceBase;

namespace TesterZenbedor
{
    /// <summary>
    /// Wraps the tester's OTDR limits without copying them, so the pointed-to memory must outlive
    /// this object and every limit it hands out.
    /// </summary>
    public class OptifiberOtdrLimit : OtdrLimit
    {
        private unsafe ValteVikOTDRLimits* m_pLimitOtdrValtevik;

        public unsafe OptifiberOtdrLimit(ValteVikOTDRLimits* pLimitOtdrValtevik)
        {
            m_pLimitOtdrValtevik = pLimitOtdrValtevik;
        }

        /// <summary>
        /// The limits the tester holds for this wavelength (in nm), or null when it holds none.
        /// </summary>
        public override unsafe OtdrWavelengthLimit GetOtdrWavelengthLimit(int wavelength)
        {
            if (m_pLimitOtdrValtevik != null)
            {
                for (int i = 0; i < m_pLimitOtdrValtevik->count; i++)
                {
                    // The first matching wavelength wins. A zero count or a null pointer gives
                    // null.
                    if (m_pLimitOtdrValtevik->wavelengths[i].wavelength == wavelength)
                        return new OptifiberOtdrWavelengthLimit(&m_pLimitOtdrValtevik->wavelengths[i]);
                }
            }
            return null;
        }
    }
}
