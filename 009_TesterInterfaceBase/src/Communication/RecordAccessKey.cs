namespace TesterInterfaceBase.Communication
{
    /// <summary>
    /// RecordAccessKey contains the record index and the record size to do comparison
    /// against to execute an import.
    /// This class is intended to be the basis for of a general purpose key to an input 
    /// data record.
    /// </summary>
    public class RecordAccessKey
    {
        private int m_recordIndex;
        private int m_recordSize;

        /// <summary>
        /// -1 in either field means not set.
        /// </summary>
        public RecordAccessKey()
        {
            m_recordIndex = -1;
            m_recordSize = -1;
        }

        public RecordAccessKey(int recIdx)
        {
            // A negative index is stored as -1. This constructor leaves the size at 0, not -1.
            if (recIdx >= 0)
                m_recordIndex = recIdx;
            else
                m_recordIndex = -1;
        }

        public int RecordIndex
        {
            get { return m_recordIndex; }
            set { m_recordIndex = value; }
        }

        public int RecordSize
        {
            get { return m_recordSize; }
            set { m_recordSize = value; }
        }

        public override string ToString()
        {
            return string.Format("Record index: {0}, Record Size: {1}", m_recordIndex, m_recordSize);
        }
    }




    /// <summary>
    /// Contains the file name and the record offset to locate the data
    /// for the associated record information in a record ImportRecInfo.
    /// 
    /// This is used by Record Import 
    /// </summary>
    public class RecordAccessByFile : RecordAccessKey
    {
        private string m_fileName;

        public RecordAccessByFile(string fname, int recIdx)
            : base(recIdx)
        {
            m_fileName = fname;
        }

        /// <summary>
        /// Leaves the index and size at 0, because the base default constructor is not run from
        /// here.
        /// </summary>
        public RecordAccessByFile(string fname)
        {
            m_fileName = fname;
        }

        public string FileNamePath
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public override string ToString()
        {
            if(string.IsNullOrEmpty(m_fileName))
                return "unspecified file";
            
            return m_fileName;
        }
    }
}
