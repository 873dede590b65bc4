/*
 * Holds the fields of one cloud result summary, plus an array wrapper for a list of them.
 * Read-only properties turn null strings into empty strings and map the status code text to a
 * ResultStatus.
 */
using System;
using TesterInterfaceBase;

namespace LinkWareData
{
    /// <summary>
    /// Array of summaries used by our client processor
    /// </summary>
    public class CloudResultSummaryList
    {
        public CloudResultSummary[] items;
    }

	/// <summary>
	/// Single result summary.  we have one declared of these for each result
	/// in our LinkWare Cloud account.
	/// </summary>
	public class CloudResultSummary
	{
		public string tst_id;
        public string name;
        public DateTime date;
        public string status;
        public double length_m;
        public double length_f;
        public bool deleted;
        public string id;
		public DateTime updated_at;
        /// <summary>
        /// These three fields are not set here; the importer fills them on each summary after
        /// fetching a project's list, splitting a project name containing » into project and site.
        /// </summary>
        public string ProjectName;
        public string SiteName;
        public string ProjectID;

        public string TstFileID
        {
            get { if (tst_id == null) return ""; return tst_id; }
        }
         
        public string ResultID
        {
            get { if (id == null) return ""; return id; }
        }

        public string Name
        {
            get { if (name == null) return ""; return name; }
        }
        public DateTime Date
        {
            get { return date; }
        }

		public DateTime ModifiedDate
		{
			get { return updated_at; }
		}

        public ResultStatus Status
        {
            get
            {
                // A null or empty status gives NotSet; other text goes through the switch, so "2"
                // gives Pass, "4" gives Fail, and unlisted text such as "7" gives Invalid.
                if (!string.IsNullOrEmpty(status))
                {
                    switch (status.ToLower())
                    {
                        case "5":
                            return ResultStatus.Invalid;

                        case "1":
                        case "2":
                            return ResultStatus.Pass;

                        case "3":
                            return ResultStatus.Fail;

                        case "4":
                            return ResultStatus.Fail;

                        default:
                            return ResultStatus.Invalid;
                    }
                }
                else
                {
                    return ResultStatus.NotSet;
                }
            }
        }

        public ResultPlatform PlatformID
        {
            // Every summary reports LinkIQ whatever its fields; the importer passes this platform
            // to the factory that creates the test record.
            get { return ResultPlatform.LinkIQ; }
        }
	}
}
