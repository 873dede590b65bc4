using System;


namespace TesterInterfaceBase
{
    /// <summary>Container for the results of an attempt to create a new record from a library result already present
    /// in the database (i.e. re-certifying a cable).</summary>
    public class ReCertResult
    {
        /// <summary>Buffer containing the packed data for the new result.</summary>
        public byte[] newData;
        /// <summary>The re-certification status (did it work?)</summary>
        public ReCertStatus rcStatus;
        /// <summary>The result of running the new test.</summary>
        public ResultStatus testStatus;
        /// <summary>The unpacked record from the re-certification test.</summary>
        public TestRecord testRec;
        /// <summary>The CIW/CIT types used for the recertification test.</summary>
        public LossTest.Method refMethod;

        /// <summary>Create a default ReCertResult object.</summary>
        public ReCertResult()
        {
            // The reference method is None until the recertification test sets it.
            refMethod = LossTest.Method.None;
        }

        /// <summary>Create a ReCertResult object with an initial default result.</summary>
        /// <param name="stat">Recertification status</param>
        public ReCertResult(ReCertStatus stat)
        {
            rcStatus = stat;
            refMethod = LossTest.Method.None;
        }

    }
}
