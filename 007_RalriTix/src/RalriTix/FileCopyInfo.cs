using System;
using System.Linq;

// Class for keeping track of all the various operations associated with copying a file from the instrument to a local directory
namespace RalriTix
{
    public class FileCopyInfo
    {
        public string m_path;           // Path to the file on the instrument
        public byte[] m_data;
        public System.IO.MemoryStream m_stream;
        public IAsyncResult m_asyncResult;
        public bool m_done;             // Is the copy complete?
        /// <summary>
        /// Data, stream and pending read all start null, and m_done stays false until the copy is
        /// marked complete.
        /// </summary>
        public FileCopyInfo(string path)
        {
            m_path = path;
            m_data = null;
            m_stream = null;
            m_done = false;
        }
    }
}
