using System;

namespace TesterInterfaceBase.Communication
{
    /// <summary>
    /// Key for a result held by the online service; the public fields are filled in by the caller.
    /// </summary>
    public class CloudResultKey : RecordAccessKey
    {
        public string TstFileID;
        public string ResultID;
        public DateTime Modified;
        public int ResultIndex;
        // These are required so that a result is not uploaded if it has no site or project
        public string ProjName;
        public string SiteName;
        public string ProjID;

        /// <summary>
        /// Only file ID, result ID, modified time and result index are compared; project, site and
        /// project ID are ignored.
        /// </summary>
        public bool IsSameAs(CloudResultKey other)
        {
            if (other == null)
                return false;
            if (this.TstFileID != other.TstFileID)
                return false;
            if (this.ResultID != other.ResultID)
                return false;
            // DateTime equality compares ticks only, so a time that differs only in Kind still
            // counts as the same.
            if (this.Modified != other.Modified)
                return false;
            if (this.ResultIndex != other.ResultIndex)
                return false;
            return true;
        }

    } // End of class CloudResultKey

}  // End of namespace TesterInterfaceBase.Communication
