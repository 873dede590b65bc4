/*
 * JSON shapes for a list of items, each with id, type, href and two string arrays.
 */
namespace LinkwareCloud
{
    public class UnacceptedList
    {
        public UnacceptedItem[] items;
    }

    public class UnacceptedItem
    {
        public int id;
        public string type;
        public string[] client;
        public string[] country_code;
        public string href;
    }
}
