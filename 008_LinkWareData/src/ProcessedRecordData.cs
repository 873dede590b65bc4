/*
 * Holds the processing state of one record: a pair of error IDs, the record's metadata, and the
 * selected, processed and failed flags. Each concrete record type supplies the fiber ID, location
 * and warnings through the abstract members. Setting Error also drives Failed.
 */
using TesterInterfaceBase;

namespace LinkWareData
{
    public class ProcessedRecErr
    {
        public ErrorID Primary;
        public ErrorID Secondary;

        public ProcessedRecErr()
        {
            Primary   = ErrorID.NotSet;
            Secondary = ErrorID.NotSet;
        }
        public ProcessedRecErr(ErrorID errID)
        {
            Primary   = errID;
            Secondary = ErrorID.NotSet;
        }
        public ProcessedRecErr(ErrorID primary, ErrorID secondary)
        {
            Primary   = primary;
            Secondary = secondary;
        }

        /// <summary>
        /// Picks the more specific error. With Primary A and Secondary NotSet it yields A; with
        /// Secondary B set it yields B, whatever Primary holds.
        /// </summary>
        public ErrorID DetailErrorID
        {
            get
            {
                return ((Secondary == ErrorID.NotSet)? Primary : Secondary);
            }
        }
    }

    // Records the state of the ProcessedRecordData.  Specifies the TUID,
    // (or other record specific ID and a specific error.

    public abstract class ProcessedRecordData
    {
        private ProcessedRecErr m_error;
        protected bool m_selected;
        protected RecordMetaData m_metaData;
        protected bool m_processed;
        protected bool m_failed;

        public abstract string FiberID { get; }
        public abstract string FiberIDAugmented { get; }
        public abstract Node606APath Location606 { get; }
        public abstract System.Collections.IEnumerable WarningIterator();
        public abstract bool HasWarnings();
        public ProcessedRecordData()
        {
            m_error = null;
            m_selected = false;
            m_processed = false;
            m_metaData = null;
        }

        public RecordMetaData MetaData
        {
            get { return m_metaData; }
            set { m_metaData = value; }
        }
        public ResultBrief Briefs
        {
            // Reads and writes pass through to the metadata. With no metadata the getter gives
            // null and the setter drops the value.
            get { return (m_metaData == null)? null : m_metaData.Brief; }
            set { if(m_metaData != null) { m_metaData.Brief = value; } }
        }

        public ProcessedRecErr Error {
            get { return m_error; }
            // Any non-null error sets Failed, even one whose Primary is NotSet, so Failed can be
            // true while ErrorIsSet is false. Assigning null clears Failed.
            set { m_error = value; m_failed = (m_error == null)? false : true; }
        }
        public bool ErrorIsSet {
            get { return m_error == null ? false : ( (ErrorID)m_error.Primary == ErrorID.NotSet ? false : true) ; }
        }

        public bool Failed
        {
            get { return m_failed; }
            set { m_failed = value; }
        }

        public bool Processed
        {
            get { return m_processed; }
            set { m_processed = value; }
        }

        public bool Selected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }
    }
}
