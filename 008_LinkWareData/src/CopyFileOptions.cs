using System;

namespace LinkWareData
{
    /// <summary>
    /// Options for the file copy method.
    /// </summary>
    [Flags]
    public enum CopyFileOptions
    {
        None = 0,
        FailIfDestinationExists = 1,
        Restartable = 2,
        AllowDecryptedDestination = 8,
        /// <summary>
        /// All is the OR of the three flags above: 1 | 2 | 8 = 11. A new flag must be added here
        /// too.
        /// </summary>
        All = 11,
    }
}
