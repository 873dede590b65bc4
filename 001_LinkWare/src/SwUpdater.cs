/*
 * Finds the entry for one piece of software in a version list and decides whether it is newer than
 * what is installed. GetSwPackage fetches the list through UpdateMgr, from the configured or
 * built-in address or, when that yields nothing, from the copy left in the temp folder. It parses
 * the list with Json.NET into SwUpdateFile and caches the result in a static field for the rest of
 * the process. The matching SwPackage is given the caller's current version and build, which
 * NeedsUpdate and GetVerString then compare against or format. StartAppUpdate runs a downloaded
 * installer path, and Reset removes stored update data from the current user's registry.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare
{
    public static class SwUpdater
    {
        #region classes
        //---------------------------------------------------------------------
        public class SwPackage
        {
            /// <summary>
            /// One entry of the version list. Json.NET fills the properties from matching names in
            /// the list, while GetSwPackage sets CurrentVersion and CurrentBuild from the caller.
            /// </summary>
            private string m_title;
            public string Title
            {
                get { return m_title; }
                set { m_title = value; }
            }
            private string m_version;
            public string Version
            {
                get { return m_version; }
                set { m_version = value; }
            }
            private string m_description;
            public string Description
            {
                get { return m_description; }
                set { m_description = value; }
            }
            private string m_build;
            public string Build
            {
                get { return m_build; }
                set { m_build = value; }
            }
            private string m_autoUpdate;
            public string AutoUpdate
            {
                get { return m_autoUpdate; }
                set { m_autoUpdate = value; }
            }
            private string m_autoUpdateNew;
            public string AutoUpdateNew
            {
                get { return m_autoUpdateNew; }
                set { m_autoUpdateNew = value; }
            }
            private int m_length;
            public int Length
            {
                get { return m_length; }
                set { m_length = value; }
            }
            private string m_fileName;
            public string FileName
            {
                get { return m_fileName; }
                set { m_fileName = value; }
            }
            private string m_filePath;
            public string FilePath
            {
                get { return m_filePath; }
                set { m_filePath = value; }
            }
            private string m_tempUpdatePath;
            public string TempUpdatePath
            {
                get { return m_tempUpdatePath; }
                set { m_tempUpdatePath = value; }
            }
            private string m_currentVersion;
            public string CurrentVersion
            {
                get { return m_currentVersion; }
                set { m_currentVersion = value; }
            }
            private string m_currentBuild;
            public string CurrentBuild
            {
                get { return m_currentBuild; }
                set { m_currentBuild = value; }
            }
            /// <summary>
            /// Appends the list's build in parentheses only when the installed build text contains
            /// "dev". For example, Version "2.6", build "125" and current build "Build 123 dev"
            /// give "2.6 (125)"; otherwise the bare version is returned. m_currentBuild must be set
            /// first, which GetSwPackage does, to "" through the two-argument overload.
            /// </summary>
            public string GetVerString()
            {
                string ver = Version;
                if ((m_currentBuild.Contains("dev") == true) && (string.IsNullOrEmpty(m_build) == false))
                {
                    ver = ver + " (" + m_build + ")";
                }
                return ver;
            }
            /// <summary>
            /// Returns false when either version is missing. Versions are compared as numbers
            /// scaled by ten and truncated, so only one decimal digit counts: current "V2.5" and
            /// list "2.6" give 25 and 26, so compare is -1 and the result is true; "2.55" would
            /// also give 25.
            /// </summary>
            public bool NeedsUpdate()
            {
                if (string.IsNullOrEmpty(m_currentVersion) == false && string.IsNullOrEmpty(m_version) == false)
                {
                    string currVersionStr = m_currentVersion.Replace("V", "");
                    
                    // Left-pads the current version with zeros to the list version's length, e.g.
                    // "2.5" against "10.1" becomes "02.5", which still parses as 2.5.
                    while (m_version.Length > currVersionStr.Length)
                    {
                        currVersionStr = "0" + currVersionStr;
                    }

                    // Starts at 1 so that an unparsable version gives false and skips the build
                    // check.
                    int compare = 1;
                    float currVersion;
                    float newVersion;
                    if (float.TryParse(currVersionStr, out currVersion) && 
                        float.TryParse(m_version, out newVersion))
                    {
                        currVersion *= 10;
                        newVersion *= 10;
                    
                        compare = ((int) currVersion) - ((int) newVersion);
                    }
                    // Equal versions are decided by build: "Build 123 dev" is stripped to "123",
                    // and against list build "125" the result is true. If either build is not an
                    // integer, a culture-sensitive string comparison of the two decides instead.
                    if ((compare == 0) && 
                        (string.IsNullOrEmpty(m_currentBuild) == false) && 
                        (string.IsNullOrEmpty(m_build) == false))
                    {
                        string currBuildStr = m_currentBuild.Replace(" dev", "");
                        currBuildStr = currBuildStr.Replace("Build ", "");
                        currBuildStr = currBuildStr.Replace(" PV", "");
 
                        int currBuildInt = 0;
                        int newBuildInt = 0;
                        if (Int32.TryParse(currBuildStr, out currBuildInt) && Int32.TryParse(m_build, out newBuildInt))
                        {
                            return (currBuildInt < newBuildInt);
                        }
                        else
                        {
                            compare = String.Compare(currBuildStr, m_build);
                        }
                    }
                    // A negative compare means the list entry is ahead of the installed software.
                    return (compare < 0);
                }
                return false;
            }
            /// <summary>
            /// Hands TempUpdatePath to Process.Start. Returns false when the path is empty or the
            /// start throws; otherwise it returns true.
            /// </summary>
            public bool StartAppUpdate()
            {
                if (string.IsNullOrEmpty(m_tempUpdatePath) == false)
                {
                    try
                    {
                        Process.Start(m_tempUpdatePath);
                        return true;
                    }
                    catch { }
                }

                return false;
            }
            /// <summary>
            /// Reports connectivity by opening a read stream to a fixed web address. Any exception,
            /// such as a DNS or HTTP error, gives false; on success both the client and the stream
            /// are disposed.
            /// </summary>
            public bool IsConnectedToInternet()
            {
                try
                {
                    using (var client = new WebClient())
                    using (client.OpenRead("http://google.com/"))
                        return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        //---------------------------------------------------------------------
        public class SwUpdateFile
        {
            /// <summary>
            /// Root of the version list document: header fields plus the SwPackages array, which
            /// Json.NET fills as a public field and which stays null when the JSON has no such
            /// member.
            /// </summary>
            private string m_createdBy;
            public string CreatedBy
            {
                get { return m_createdBy; }
                set { m_createdBy = value; }
            }
            private string m_createdByCompany;
            public string CreatedByCompany
            {
                get { return m_createdByCompany; }
                set { m_createdByCompany = value; }
            }
            private string m_createdOn;
            public string CreatedOn
            {
                get { return m_createdOn; }
                set { m_createdOn = value; }
            }
            private string m_version;
            public string Version
            {
                get { return m_version; }
                set { m_version = value; }
            }
            public SwPackage[] SwPackages;
        }

        //---------------------------------------------------------------------
        public class RequestState
        {
            // This class stores the State of the request.
            const int BUFFER_SIZE = 1024;
            /// <summary>
            /// Per-request state for an asynchronous read. The constructor allocates the 1024-byte
            /// read buffer and an empty builder and leaves the request and stream null.
            /// </summary>
            public StringBuilder requestData;
            public byte[] bufferRead;
            public WebRequest request;
            public WebResponse response;
            public Stream responseStream;

            public RequestState()
            {
                bufferRead = new byte[BUFFER_SIZE];
                requestData = new StringBuilder("");
                request = null;
                responseStream = null;
            }
        }
        #endregion
        #region local data
        /// <summary>
        /// Process-wide cache of the parsed list. Once it is non-null, GetSwPackage never downloads
        /// again, so a later change to the list is not seen until the process restarts.
        /// </summary>
        private static SwUpdateFile m_updateFile;
        #endregion
        #region public static methods
        //---------------------------------------------------------------------
        public static SwPackage GetSwPackageTester(ResultPlatform tester, string currentVersion, string context)
        {
            // Maps the tester platform to a list title. Mantis picks "Versiv2" when context is
            // "v2" and "Versiv" otherwise, LinkIQ and LinkIQDuo share one entry, and any other
            // platform gets null without touching the list.
            switch (tester)
            {
                case ResultPlatform.Dtx:  return GetSwPackage("DTX",      currentVersion);
                case ResultPlatform.OptiFiber:return GetSwPackage("OptiFiber",currentVersion);
                case ResultPlatform.Mantis:return GetSwPackage(context=="v2"? "Versiv2" : "Versiv", currentVersion);
                case ResultPlatform.LinkIQ:
                case ResultPlatform.LinkIQDuo:return GetSwPackage("LinkIQ",   currentVersion);
                default:
                    break;
            }
            return null;
        }
        //---------------------------------------------------------------------
        public static SwPackage GetSwPackage(string swName, string currentVersion)
        {
            // Passes an empty build, so NeedsUpdate skips the build tiebreak and GetVerString
            // never appends a build.
            return GetSwPackage(swName, currentVersion, "");
        }
        public static SwPackage GetSwPackage(string swName, string currentVersion, string currentBuild)
        {
            // This settings switch turns the lookup off entirely.
            if (MySettings.SwListNoCheck)
                return null;

            // An alternate address from settings takes precedence over the built-in one.
            string jsonUrl = MySettings.SwListAltUrl;
            if (string.IsNullOrEmpty(jsonUrl))
                jsonUrl = UrlMgr.LopezSwVersionsList;

            // Fixed cache file in the user's temp folder. DownloadJsonFile writes it on success,
            // and ReadDownloadedJsonFile reads it back when the download gives nothing.
            string filePath = Path.GetTempPath() + "CD92WM95BJ97VC00.nosj";

            try
            {
                if (m_updateFile == null)
                {
                    string jsonFileConts = UpdateMgr.DownloadJsonFile(jsonUrl, filePath);
                    if (string.IsNullOrEmpty(jsonFileConts) == false)
                    {
                        m_updateFile = JsonConvert.DeserializeObject<SwUpdateFile>(jsonFileConts);
                    }
                    // Falls back to the last saved copy when the download returned nothing or
                    // deserialized to null, so a list saved by an earlier download still works
                    // when the server is unreachable.
                    if (m_updateFile == null)
                    {
                        jsonFileConts = UpdateMgr.ReadDownloadedJsonFile(filePath);
                        if (string.IsNullOrEmpty(jsonFileConts) == false)
                        {
                            m_updateFile = JsonConvert.DeserializeObject<SwUpdateFile>(jsonFileConts);
                        }
                    }
                }

                if (m_updateFile != null && (m_updateFile.SwPackages != null) && (m_updateFile.SwPackages.Length > 0))
                {
                    // The first package whose Title matches exactly and whose Version is non-empty
                    // is returned. It is the same cached instance each time, so the next call for
                    // that title overwrites its CurrentVersion and CurrentBuild.
                    foreach (SwPackage p in m_updateFile.SwPackages)
                    {
                        if ((swName == p.Title) && (string.IsNullOrEmpty(p.Version) == false))
                        {
                            p.CurrentVersion = currentVersion;
                            p.CurrentBuild = currentBuild;
                            return p;
                        }
                    }
                }
            }
            catch { }

            // No match, and any exception including malformed JSON, both end in null.
            return null;
        }
        //---------------------------------------------------------------------
        // Clears the stored update info from the registry
        public static void Reset()
        {
            string registryPath = @"Software\Example Vendor\Example Vendor LinkWare\UpdateInfo";
            try
            {
                // Removes the key and all its subkeys under the current user; a missing key
                // throws, and the exception is ignored.
                Registry.CurrentUser.DeleteSubKeyTree(registryPath);
            }
            catch { }
        }
        #endregion
    }
}
