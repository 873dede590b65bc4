/*
 * Holds a name and an integer file size for one directory entry.
 */
namespace TesterInterfaceBase.Communication
{
    public class dirEntry
    {
        public string name;
        public int fileSize;
    }
}
