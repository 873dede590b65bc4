using System;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Outcome of generating a bidirectional averaged OTDR test: the generated test, or the
    /// error that stopped it and the fiber end it came from.
    /// </summary>
    public class OtdrBidirAvgGenStatus
    {
        public OtdrBidirAvgGenStatus(ErrorID error)
        {
            m_error = error;
        }

        public OtdrBidirAvgGenStatus(ISerializableResultTest otdrBidirAvgTest)
        {
            m_otdrBidirAvgTest = otdrBidirAvgTest;
        }

        public ISerializableResultTest OtdrBidirAvgTest { get { return m_otdrBidirAvgTest; } }
        public ErrorID Error { get { return m_error; } }
        public FiberEnd End { get { return m_end; } }

        public bool ErrorIsSet { get { return m_error != ErrorID.NotSet; } }

        // A specific error names one of the reasons an average could not be made
        // (ErrorID.MergedNotDuplicateTestType ... OtdrBidirAvgLaunchOnly, MergedInconsistentFiberCount),
        // not the general OtdrBidirAvgFailed.
        public bool SpecificErrorIsSet
        {
            get
            {
                return ((m_error >= ErrorID.MergedNotDuplicateTestType && m_error <= ErrorID.OtdrBidirAvgLaunchOnly)
                        || m_error == ErrorID.MergedInconsistentFiberCount)
                    && m_error != ErrorID.OtdrBidirAvgFailed;
            }
        }

        // Records the first warning that names a reason; a warning without one changes nothing.
        public void SetError(OtdrTest.OtdrWarnings warning, FiberEnd end)
        {
            ErrorID error = EnumMapper.OtdrWarningToErrorID(warning);
            if (error != ErrorID.NotSet && !SpecificErrorIsSet)
            {
                m_error = error;
                m_end = end;
            }
        }

        ISerializableResultTest m_otdrBidirAvgTest;
        ErrorID m_error = ErrorID.NotSet;
        FiberEnd m_end = FiberEnd.None;
    }
}
