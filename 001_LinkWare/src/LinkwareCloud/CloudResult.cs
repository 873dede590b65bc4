using Newtonsoft.Json;

namespace LinkwareCloud
{
    /// <summary>
    /// Holds result of a cloud service transaction that does not return parseable
    /// JSON.  Typically a Binary download result (having to do with workorders).
    /// </summary>
    public class CloudResult
    {
        /// <summary>
        /// Raw bytes straight from the download, not JSON.
        /// </summary>
        public byte[] item;                 // contains a tst file;
    }

    public class CloudTst
    {
        public string id;                   // Globally unique id given on project upload
        public int size;
    }
}
