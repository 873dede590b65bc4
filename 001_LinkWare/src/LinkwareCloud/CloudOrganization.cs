using Newtonsoft.Json;

namespace LinkwareCloud
{
    /// <summary>
    /// Field names must match the service's JSON keys for deserialization.
    /// </summary>
    public class CloudOrganization
    {
        // Org stuff if the registered organization is present
        public string id;
        public string name;
    }
}
