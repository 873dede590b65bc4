/*
 * Data holders for test details: each pairs a TestID with a ResultTest and TestRecord. The
 * subclasses add an OtdrEventSync for event-based tests or an EndImageMPOFormSync for MPO images.
 */
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// The base object of test details.
    /// </summary>
    public class DetailTestInfo
    {
        public TestID TestType;
        public ResultTest Test;
        public TestRecord TestRecord;

        /// <summary>
        /// Test and TestRecord start null and are assigned by callers.
        /// </summary>
        public DetailTestInfo(TestID testType)
        {
            TestType = testType;
        }
    }

    public class DetailEventBasedTestInfo : DetailTestInfo
    {
        public OtdrEventSync EventSync;

        public DetailEventBasedTestInfo(TestID testType)
            : base(testType)
        {
        }
    }


    public class DetailTestInfoMpoImage : DetailTestInfo
    {
        public EndImageMPOFormSync MpoImageFormSync;
        public DetailTestInfoMpoImage(TestID testType, EndImageMPOFormSync formSync)
            : base(testType)
        {
            MpoImageFormSync = formSync;
        }

    }
}
