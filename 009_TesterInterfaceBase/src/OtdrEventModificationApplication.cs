/*
 * Holds plain read/write settings for applying event modifications: three flags for which fibers,
 * wavelengths and fiber ends it covers, two automatic flags, and an event match tolerance with a
 * flag marking it as user set.
 */
namespace TesterInterfaceBase
{
    public class OtdrEventModificationApplication
    {
        private bool        m_applyToDisplayedFibers;
        private bool        m_applyToAllWavelengths;
        private bool        m_applyToAllFiberEnds;

        private bool        m_autoAdd;
        private bool        m_autoEdit;

        
        /// <summary>
        /// Stores the reference it is given; null stays null, and nothing here checks its units or
        /// validity.
        /// </summary>
        private MeasParam   m_eventMatchTolerance;
        private bool        m_toleranceIsUserSet;


        public bool ApplyToDisplayedFibers { get { return m_applyToDisplayedFibers; } set { m_applyToDisplayedFibers = value; } }
        public bool ApplyToAllWavelengths { get { return m_applyToAllWavelengths; } set { m_applyToAllWavelengths = value; } }
        public bool ApplyToAllFiberEnds { get { return m_applyToAllFiberEnds; } set { m_applyToAllFiberEnds = value; } }

        public bool AutoAdd { get { return m_autoAdd; } set { m_autoAdd = value; } }
        public bool AutoEdit { get { return m_autoEdit; } set { m_autoEdit = value; } }

        public MeasParam EventMatchTolerance { get { return m_eventMatchTolerance; } set { m_eventMatchTolerance = value; } }
        public bool ToleranceIsUserSet { get { return m_toleranceIsUserSet; } set { m_toleranceIsUserSet = value; } }
    }
}
