using System;
using Newtonsoft.Json;

namespace LinkwareCloud
{
    /// <summary>
    /// Info for a user with pre-established organizations.  Not
    /// used for licensed non-organization users.
    /// </summary>
    public class CloudPersona
    {
        /// <summary>
        /// Field names match the service's JSON keys, so renaming them breaks deserialization.
        /// </summary>
        public string id;                   // persona's id
        public string first_name;
        public string last_name;
        public CloudOrganization organization;    // Organization this persona represents
        public string remember_token;
        public string status;
        public string username;

        /// <summary>
        /// Returns true if the persona status is non-empty and
        /// says it's enabled
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Case-insensitive match, so "enabled" or "Enabled" both count; any other status,
                // including null, is disabled.
                return (!string.IsNullOrEmpty(status) && status.ToUpper() == "ENABLED");
            }
        }
    }
}
