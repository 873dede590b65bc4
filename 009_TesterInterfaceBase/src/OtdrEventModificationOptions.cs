/*
 * Holds user preferences for event modifications: a maximum tolerance, three flags saying whether
 * several fibers, wavelengths or fiber ends are shown, and an OtdrEventModificationApplication.
 * The Apply flags and EventMatchTolerance forward to that application object, so reads through
 * Application see the same values.
 */
namespace TesterInterfaceBase
{
    /// <summary>
    /// Contains user preferences pertaining to OTDR event modifications
    /// </summary>
    public class OtdrEventModificationOptions
    {
        private MeasParam                   m_maxTolerance;

        private OtdrEventModificationApplication    m_application;

        private bool m_multipleFibersDisplayed;
        private bool m_multipleWavelengths;
        private bool m_multipleEnds;
        
        public OtdrEventModificationOptions()
        {
            m_application = new OtdrEventModificationApplication();
        }
        

        /****  Multiple Traces  ****/
        public bool MultipleFibersDisplayed { get { return m_multipleFibersDisplayed; } set { m_multipleFibersDisplayed = value; } }
        public bool MultipleWavelengths { get { return m_multipleWavelengths; } set { m_multipleWavelengths = value; } }
        public bool MultipleFiberEnds { get { return m_multipleEnds; } set { m_multipleEnds = value; } }
        /// <summary>
        /// True when any one of the three multiple-trace flags is set.
        /// </summary>
        public bool MultipleTraces { get { return m_multipleFibersDisplayed || m_multipleWavelengths || m_multipleEnds; } }

        
        /// <summary>
        /// Read-only and never null, since the constructor creates it and nothing replaces it.
        /// </summary>
        public OtdrEventModificationApplication Application { get { return m_application; } }

        public bool ApplyToDisplayedFibers { get { return m_application.ApplyToDisplayedFibers; } set { m_application.ApplyToDisplayedFibers = value; } }
        public bool ApplyToAllWavelengths { get { return m_application.ApplyToAllWavelengths; } set { m_application.ApplyToAllWavelengths = value; } }
        public bool ApplyToAllFiberEnds { get { return m_application.ApplyToAllFiberEnds; } set { m_application.ApplyToAllFiberEnds = value; } }
        public MeasParam EventMatchTolerance { get { return m_application.EventMatchTolerance; } set { m_application.EventMatchTolerance = value; } }
    

        /****  Maximum Tolerance  ****/


        public MeasParam MaximumTolerance { get { return m_maxTolerance; } set { m_maxTolerance = value; } }
    }
}
