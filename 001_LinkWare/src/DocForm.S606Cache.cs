/*
 * Adds to the partial DocForm class a private value type that pairs a name and an integer type
 * with a hash and a parent entry's hash.
 */
using System.Windows.Forms;
using System.IO;                 // for File.*
using DevComponents.DotNetBar;
using TesterInterfaceBase;

namespace LinkWare {
	public partial class DocForm : Form
	{
        #region old S606Cache

        private struct S606Cache
        {
            public string    name;
            public int       type;
            public int       hash;
            public int       parentHash;
        }
        #endregion 
	}
} // end of namespace
