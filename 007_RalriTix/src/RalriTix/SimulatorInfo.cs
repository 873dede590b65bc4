/*
 * Defines plain data holders for a device's system information and a numeric status, plus a group
 * that tracks a set of file copies. FileCopyGroup creates its list on the first AddFile call.
 * GroupFinished reports completion by scanning each entry's m_done flag.
 */
using System.Collections.Generic;

namespace RalriTix
{
    public class sysinfo
    {
        public string bootVersion;
        public string calDate;
        public string cpuId;
        public string cpuType;
        public string ethernetMac;
        public string fpgaVersion;
        public int hwVersion;
        public string m4Version;
        public string mfgDate;
        public string mfgNumber;

        public string model;
        public string picAbootVersion;
        public string picAversion;
        public string picBbootVersion;
        public string picBversion;
        public string region;
        public string serialNumber;
        public string swBuild;
        public string swBuildType;
        public string swInfo;
        public string swVersion;
        public string testlimitVersion;
        public string touchcontrollerVersion;
        public string wifiMac;
        public string wifiRegDomain;
    }

    public class statusinfo
    {
        public int status;
    }

    public class FileCopyGroup
    {
        /// <summary>
        /// Stays null until the first AddFile, so readers must treat null as an empty group.
        /// </summary>
        public List<FileCopyInfo> m_fileList = null;

        public void AddFile(string path)
        {
            if (m_fileList == null)
                m_fileList = new List<FileCopyInfo>();

            FileCopyInfo f_info = new FileCopyInfo(path);
            m_fileList.Add(f_info);
        }

        public bool GroupFinished()
        {
            List<FileCopyInfo> fileList = m_fileList;
            // A group that never had a file added counts as finished, so it reports true.
            if (fileList == null)
                return true;

            // Returns false at the first entry not yet done, and true only when every entry has
            // m_done set.
            foreach (FileCopyInfo info in fileList)
            {
                if (info.m_done == false)
                    return false;
            }

            return true;
        }
    }
}
