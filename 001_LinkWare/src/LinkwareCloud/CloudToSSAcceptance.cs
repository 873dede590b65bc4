/*
 * Plain JSON fields: a version, an update flag, and a nested record with id and href.
 */
using Newtonsoft.Json;
namespace LinkwareCloud
{
    public class CloudToSSInfo
    {
        public CloudToSSAcceptance acceptance;
        public int current_version;
        public bool needs_update;
    }

    public class CloudToSSAcceptance
    {
        public int id;
        public string href;
    }
}
