//
// Data structures for accessing result and setup data via the remote interface.
//
using System;

namespace TesterInterfaceBase.Communication
{
    /// <summary>
    /// Record key that adds a project name to the record index handled by RecordAccessKey.
    /// </summary>
    public class RecordAccessByProject : RecordAccessKey
    {
        private string m_project;

        public RecordAccessByProject(string project, int recIdx) : base(recIdx)
        {
            m_project = project;
        }
        public string Project
        {
            get { return m_project; }
            set { m_project = value; }
        }
        public override string ToString()
        {
            // A null or empty project prints as "unspecified", followed by the base key's text.
            return "Project: " + (!string.IsNullOrEmpty(m_project) ? Project : "unspecified") + " " + base.ToString();
        }

    }
    /// <summary>
    /// Adds a project name to a file-based record key; the two constructors match the base
    /// constructors with and without a record index.
    /// </summary>
    public class RecordAccessByProjFile : RecordAccessByFile
    {
        private string m_project;
        public RecordAccessByProjFile(string project, string fname, int recIdx) : base(fname, recIdx)
        {
            m_project = project;
        }
        public RecordAccessByProjFile(string project, string fname) : base(fname)
        {
            m_project = project;
        }
        public string Project
        {
            get { return m_project; }
            set { m_project = value; }
        }
        public override string ToString()
        {
            return "Project: " + (!string.IsNullOrEmpty(m_project) ? Project : "unspecified") + " " + base.ToString();
        }

    }
    /// <summary>
    /// Uses the base file name slot to hold the cable ID, so the file name given to the constructor
    /// and the cable ID are the same value.
    /// </summary>
    public class RecordAccessMFPro : RecordAccessByProjFile, IUpdateAbleCableID
    {
        public RecordAccessMFPro(string project, string fname, int recIdx) : base(project, fname, recIdx)
        {
        }
        public RecordAccessMFPro(string project, string fname) : base(project, fname)
        {
        }
        /// <summary>
        /// Overwrites the file name that was passed to the constructor.
        /// </summary>
        public void SetCableID(string cableID)
        {
            FileNamePath = cableID;
        }
        public String GetCableID()
        {
            return FileNamePath;
        }
    }

    /// <summary>
    /// Record key that carries a length in metres alongside the record index.
    /// </summary>
    public class RecordAccess4x00: RecordAccessKey
    {
        private float m_lengthM;
        public RecordAccess4x00(float lenM, int recIdx) : base(recIdx)
        {
            m_lengthM = lenM;
        }
        public float LengthM
        {
            get { return m_lengthM; }
            set { m_lengthM = value; }
        }
        public override string ToString()
        {
            // The length goes on the first line, and the base key's text follows after a CRLF.
            return "DSP-4x00 Record of length " + m_lengthM.ToString() + " m\r\n" + base.ToString();
        }
    }
    /// <summary>
    /// Adds a record type and two flags to a project key.
    /// </summary>
    public class RecordAccessOMNI : RecordAccessByProject
    {
        private int m_recType;
        private bool m_mmcRec;
        private bool m_hasPlot;
        public RecordAccessOMNI(string project, int recIdx, int recType, bool mmc, bool hasPlot) : base(project, recIdx)
        {
            m_recType = recType;
            m_mmcRec = mmc;
            m_hasPlot = hasPlot;
        }

        public int RecType
        {
            get { return m_recType; }
            set { m_recType = value; }
        }
        public bool MmcRec
        {
            get { return m_mmcRec; }
            set { m_mmcRec = value; }
        }
        public bool HasPlot
        {
            get { return m_hasPlot; }
            set { m_hasPlot = value; }
        }
        public override string ToString()
        {
            // The MMC flag appears in the text, but HasPlot does not.
            return "Omni " + base.ToString() + "\r\nRecord type: " + m_recType + (MmcRec ? " (MMC)" : " (Non-MMC)");
        }
    }
    /// <summary>
    /// Platform and media start as NotSet until a caller assigns them.
    /// </summary>
    public class RecordAccessMemoryCard : RecordAccessKey
    {
        private ResultPlatform m_platform;
        private MediaType m_media;
        public RecordAccessMemoryCard(int recIdx) : base(recIdx)
        {
            m_platform = ResultPlatform.NotSet;
            m_media = MediaType.NotSet;
        }
        public ResultPlatform Platform
        {
            get { return m_platform; }
            set { m_platform = value; }
        }
        public MediaType Media
        {
            get { return m_media; }
            set { m_media = value; }
        }

        public override string ToString()
        {
            string strRec = base.ToString();
            strRec += "\r\nPlatform: " + m_platform.ToString() + " Media: " + m_media.ToString();
            return strRec;
        }
    }
}   // namespace
