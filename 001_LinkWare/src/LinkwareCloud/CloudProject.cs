using System;
using Newtonsoft.Json;

namespace LinkwareCloud
{
    public class CloudProject
    {
        public string name;
        public string id;
        public DateTime updated_at;         // Pushed when a job is appended to project

        /// <summary>
        /// Whole days since the last update, truncated; e.g. 47 hours old gives 1. Assumes
        /// updated_at is UTC.
        /// </summary>
        public int daysOld
        {
            get
            {
                DateTime now = DateTime.UtcNow;
                return (now - updated_at).Days;
            }
        }
    }
}
