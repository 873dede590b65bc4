/*
 * Holds a named list of cable ID strings as public fields.
 */
using System.Runtime.Serialization.Json;

namespace TesterInterfaceBase.Communication
{
    public class CableIDList
    {
        public string listName;
        public string[] cableIDs;
    }
}
