using System.Linq;

namespace TesterInterfaceBase.Communication
{
    public enum ImportStatus
    {
        /// <summary>
        /// The value 0 stays reserved, so an unset status never reads as OK.
        /// </summary>
        NotSet = 0,             // Shouldn't occur
        OK,
        /// <summary>
        /// Marks the normal end of a record queue and is not an error.
        /// </summary>
        QueueEmpty,             // No more test records
        DuplicateFound,
        DuplicateSkipped,
        Done,                   // Not returned by the tester, but can be used on the calling side
        Canceled,
        DataError,
        ProcessError,
        Abort                   // OK to abort, but we don't know if it's the user's decision
    }

    public enum ImportError
    {
        /// <summary>
        /// The value 0 stays reserved, so a missing error code cannot pass for a real one.
        /// </summary>
        NotSet = 0,             // Shouldn't occur

        // File version cannot be handled
        VersionTooNew,

        // File format is good but cannot understand record structure.
        UnrecognizedFormat,

        // Import task has aborted due to bad data.
        InvalidData,

        TesterCommunicationError,

        // Unable to read folder when importing from memory stick or folder
        FolderAccessError,

        // Unable to read file
        FileAccessError,

        // Path data is bad
        InvalidPath,

        // Path is valid but not on the tester
        NonExistPath,

        // Unable to access database
        DatabaseAccessError,

        // No room for more records
        DatabaseFull,

        InternalError
    };
}
