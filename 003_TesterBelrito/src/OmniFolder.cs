/*
 * Plain holder that pairs a name with a 32-bit count.
 */
using System;

namespace TesterBelrito
{
    public class OmniFolder
    {
        public string name;
        public Int32 count;
    }
}
