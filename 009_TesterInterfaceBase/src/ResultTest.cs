namespace TesterInterfaceBase
{
    /// <summary>
    /// Base for every test result. Derived types supply the brief through GenerateBrief and replace
    /// Dispose.
    /// </summary>
    public abstract class ResultTest
    {
        protected TestID m_testType;
        private TestBrief m_testBrief;
        protected ResultStatus m_status;
        private string m_comment;
        protected bool m_disposed;

        protected SerializeStatus m_deserializeStatus;

        protected abstract TestBrief GenerateBrief();

        private void Reset()
        {
            m_testType = TestID.NotSet;
            m_status = ResultStatus.NotSet;
            m_testBrief = null;
        }

        public ResultTest(TestID testType)
        {
            // Reset runs first so the given test type overrides the NotSet it writes.
            Reset();

            m_testType = testType;
        }

        public TestID TestType
        {
            get { return m_testType; }
            protected set { m_testType = value; }
        }

        public ResultStatus Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        /// <summary>
        /// Returns the brief, generating it on first use.  If none can be
        /// generated, a new TestBrief of this test type is created.
        /// </summary>
        public TestBrief Brief
        {
            get
            {
                // The brief is built lazily, only once. A null from GenerateBrief falls back to an
                // empty brief carrying only the test type, so this getter never returns null.
                if (null == m_testBrief)
                {
                    m_testBrief = GenerateBrief();
                    if (null == m_testBrief)
                    {
                        m_testBrief = new TestBrief();
                        m_testBrief.TestType = m_testType;
                    }
                }
                return m_testBrief;
            }
            set
            {
                m_testBrief = value;
            }
        }

        /// <summary>
        /// This returns the cable info portion of "Brief", but
        /// created in order to keep backwards compatibility
        /// </summary>
        public Cable CableInfo
        {
            get
            {
                // Reads the field rather than Brief, so it never triggers brief generation and
                // returns null until a brief exists.
                if (m_testBrief != null && m_testBrief.MetaData != null)
                    return m_testBrief.MetaData.CableInfo;
                return null;
            }
        }

        /// <summary>
        /// This returns the tester info.  Default will be to check for
        /// tester1 first, and tester2 if not set.
        /// This should be OK 99+% of the time, but may need to retrieve
        /// *both* testers to handle CD and PMD
        /// </summary>
        public Tester TesterInfo
        {
            get
            {
                if (m_testBrief != null && m_testBrief.MetaData != null)
                {
                    // Tester1 wins whenever it is set; Tester2 is only reached when Tester1 is
                    // null.
                    if (null != m_testBrief.MetaData.Tester1)
                        return m_testBrief.MetaData.Tester1;
                    return m_testBrief.MetaData.Tester2;
                }
                return null;
            }
        }

        public ResultPlatform Platform
        {
            get
            {
                // With no tester info the platform stays NotSet rather than being mapped.
                var testerInfo = TesterInfo;
                if (null != testerInfo)
                    return EnumMapper.ModelToPlatform(testerInfo.ModelID);
                return ResultPlatform.NotSet;
            }
        }

        public SerializeStatus DeserializeStatus
        {
            get { return m_deserializeStatus; }
            set { m_deserializeStatus = value; }
        }

        public bool DeserializeError
        {
            get { return EnumMapper.SerializeError(m_deserializeStatus); }
        }

        public virtual void Dispose()
        {
            // Yes to be replaced with derived version
        }
    }
}
