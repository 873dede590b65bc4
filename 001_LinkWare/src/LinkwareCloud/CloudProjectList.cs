/*
 * Holds the deserialized items array, each entry a CloudProject.
 */
using Newtonsoft.Json;

namespace LinkwareCloud
{
    public class CloudProjectList
    {
        public CloudProject[] items;
    }
}
