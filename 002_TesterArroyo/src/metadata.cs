/*
 * Holds one record's descriptive fields, all as plain strings, so no format is checked when they
 * are set.
 */
namespace TesterArroyo
{
    public class metadata
    {
        public string operatorName { get; set; }
        public string path { get; set; }
        public string project {get;set;}
        public string status {get;set;}
        public string testId {get;set;}
        public string timestamp {get;set;}
        public string type { get; set; }
        public string uploaded {get;set;}
        public string uuid {get;set;}
    }
}
