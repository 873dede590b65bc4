using System;
using Newtonsoft.Json;

namespace LinkwareCloud
{
    /// <summary>
    /// Cloud service error conditions.
    /// </summary>
    public class CloudError
    {
        /// <summary>
        /// Field names follow the JSON error body; absent fields keep their defaults, such as code
        /// 0.
        /// </summary>
        public int code;                    // see cloudservice error codes
        public DateTime locked_until;       // for some errors
        public string message;              // sometimes present
        public string messageDev;           // developer hints
    }
}
