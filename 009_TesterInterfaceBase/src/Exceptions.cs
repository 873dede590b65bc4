using System;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Firmware reported that an incompatible format version of one or more data files was encountered.
    /// </summary>
    public class VersionTooNewException : Exception
    {
    }
    /// <summary>
    /// Corrupted test results stream.
    /// </summary>
    public class TestDataCorruptException : Exception
    {
    }

    /// <summary>
    /// Carries no message or data of its own. Only its type tells callers what happened.
    /// </summary>
    public class InternalErrorException : Exception
    {

    }

}
