using System;
using System.Collections.Generic;


using DevComponents.AdvTree;

namespace LinkWare
{
    // We need to list the trash and all records items higher than others



    public class MyTreeCompare : System.Collections.IComparer
    {
        // Compare the result nodes by type (fiber/copper) and then id
        // but only if node is a result, else the sorting gets messed up, otherwise we would return
        // 0 if the node isn't an result
        public int Compare(Object x, Object y)
        {
            // Nodes whose text equals the Trash or All Records label sort ahead of other nodes.
            // The match is on text, so it follows Txt's strings. All other pairs fall back to
            // Node.CompareTo.
            Node nx = (Node)x;
            Node ny = (Node)y;
            string nxt = nx != null ? nx.Text : null;               // guard against first time being null
            string nyt = ny != null ? ny.Text : null;

            if (!string.IsNullOrEmpty(nxt) && !string.IsNullOrEmpty(nyt))
            {
                if (nxt == TextLib.Txt.TRASH && nyt != TextLib.Txt.TRASH)
                    return -1;                 // put this value first
                if (nyt == TextLib.Txt.TRASH && nxt != TextLib.Txt.TRASH)
                    return 1;
                if (nxt == TextLib.Txt.ALL_RECORDS && nyt != TextLib.Txt.ALL_RECORDS)
                    return -1;                 // put this value first
                if (nyt == TextLib.Txt.ALL_RECORDS && nxt != TextLib.Txt.ALL_RECORDS)
                    return 1;
            }

            return (nx.CompareTo(ny));         // use this if not alloted above first
        }
    }
}
