/*
 * Pairs a numeric IP address with a name in two public fields.
 */
using System.Runtime.Serialization.Json;

namespace TesterInterfaceBase.Communication
{
    public class IpItem
    {
        public uint ipAddr;
        public string ipName;
    }
}
