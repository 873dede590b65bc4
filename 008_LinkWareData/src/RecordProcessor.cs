using System;
using System.Windows.Forms;

namespace LinkWareData
{
    public abstract class RecordProcessor
    {
        /// <summary>
        /// This is the lifecycle of one processing run. Only OK means work is still going on.
        /// </summary>
        public enum State
        {
            OK,          // still working
            NoRecs,      // Nothing to print
            Done,        // Everything has printed
            Canceled,    // processing was cancelled by user
            Error        // An Error occured
        };

        // Error Handler Delegate
        public delegate bool UIProcessErrHandler(ProcessedRecordData processedRecData);

        // Progress Update Handler Delegate
        public delegate void UIProgressUpdateHandler(ProcessedRecordData processedRecData);

        // Get the records from the Filter and Filter
        public abstract void FindRecordsToProcess(TesterInterfaceBase.TaskManager taskMgr = null);

        // Get the Number of Records Found
        public abstract int RecordCount { get; }

        // Get the Number of Selected Records
        public abstract int SelectedCount { get; }

        // Select All of the records in the current tree
        public abstract void SelectAll();

        // The calling UI dialog should update it's display setup so that
        // only the selected records are displayed before calling this method.
        // Percentage completion will be reported.
        public abstract void ProcessSelectedRecords(TesterInterfaceBase.TaskManager taskMgr);

        // Get a record Selector corresponding to this Record Processor
        public abstract IRecordSelector GetRecordSelector();

        /// <summary>
        /// Every processor starts in the OK state. Subclasses move it to NoRecs, Done, Canceled or
        /// Error.
        /// </summary>
        public RecordProcessor()
        {
            m_state = State.OK;
        }

        // The Error Handler and Progress Update Handler must be initialized
        public UIProcessErrHandler ErrorHandler {
            set { m_handleErrors = value; }
        }
        public UIProgressUpdateHandler ProgressUpdateHandler {
            set { m_handleProgressUpdate = value; }
        }

        public State ProcessState {
            get { return m_state; }
        }

        public bool Modified()
        {
            return m_modified;
        }

        /// <summary>
        /// Returns null when the input is null, when the table at its path fails to open, or when
        /// any step throws. The caller gets either a queried table or null, never a partly built
        /// one.
        /// </summary>
        public static RecTbl CreateSortedFilteredFiberRecTbl(RecTbl unsortedRecTbl)
        {
            // Create a RecTbl that contains all Cables within the filtered set
            // that match the Fiber Media Type.  Then sort the results
            if (unsortedRecTbl == null) return null;

            RecTbl fiberRecTbl = new RecTbl();  //  Not sorted yet, but sorted later.
            try
            {
                if (fiberRecTbl.Open(unsortedRecTbl.Path) == SQLiteSpace.SQLiteTbl.DbStat.DbGood)
                {
                    // The sort runs from the folder levels down through the location hierarchy to
                    // the cable ID, so records from the same place come out grouped together.
                    string sort  = "[Folder1] ASC, [Folder2] ASC, [Folder3] ASC, [Folder4] ASC, [Folder5] ASC, ";
                           sort += "[Project] ASC, [Site] ASC, [Building] ASC, [Floor] ASC, [Room] ASC, [Rack] ASC, [Patch] ASC, ";
                           sort += "[CableId] ASC";
                    // sort final list
                    fiberRecTbl.Sort = sort;
                    // create a filter to include only Fiber media entries
                    fiberRecTbl.Filter = unsortedRecTbl.Filter
                        + String.Format(" AND [MediaType] = '{0}'", 2);

                    // Sort and Filter must both be set before Query, because they only take effect
                    // when the query runs.
                    fiberRecTbl.Query();

                    return fiberRecTbl;
                }
            }
            catch (Exception) { }
            return null;
        }


        protected State                     m_state;
        protected UIProcessErrHandler       m_handleErrors;
        protected UIProgressUpdateHandler   m_handleProgressUpdate;
        protected bool                      m_modified;

        // These strings will be displayed in the UI, so there's no point in making these abstract
        public string TitleText;
        public string AllRecsText;
        public string SelectRecsText;
        public string FindingRecsText;
        public string NoRecsFoundText;
        public string RecCountText;
        public string SelectedCountText;
        public string FailedRecsText;
        public string ProgressText;
        public string ShowReportText;
        public string CreatePdfText;
        public string DoneText;
    }
}
