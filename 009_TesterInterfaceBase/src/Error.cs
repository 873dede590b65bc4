/*
 * Holds one error's ID, severity, display detail and display state, plus whether it was logged,
 * the user's response and a list of retry errors; both constructors start it as not displayed and
 * not logged, with an empty retry list.
 */
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class Error
    {
        public Error(ErrorID errID, ErrSeverity severity, string errorDetail)
        {
            m_errorID = errID;
            m_severity = severity;
            // A null detail is stored as an empty string, so Detail is non-null right after
            // construction.
            m_errorDetail = (errorDetail != null) ? errorDetail : "";
            m_state = ErrState.NotDisplayed;
            m_logged = false;
            m_retries = new List<Error>();
        }

        /// <summary>
        /// With only an ID the error is FatalNoRetry, so IsFatal returns true for it.
        /// </summary>
        public Error(ErrorID errID)
        {
            m_errorID = errID;
            m_severity = ErrSeverity.FatalNoRetry;
            m_errorDetail = "";
            m_state = ErrState.NotDisplayed;
            m_logged = false;
            m_retries = new List<Error>();
        }

        /// <summary>
        /// Both factories use the static ContactUrl field as detail; it is public and writable, so
        /// a changed value appears in later internal errors.
        /// </summary>
        static public Error InternalError()
        {
            return new Error(ErrorID.InternalErr, ErrSeverity.FatalNoRetry, ContactUrl);
        }
        static public Error InternalError(ErrSeverity severity)
        {
            return new Error(ErrorID.InternalErr, severity, ContactUrl);
        }
        
        public ErrorID ID { get { return m_errorID; } }

        public bool IsInternal() { return (m_errorID == ErrorID.InternalErr); }
        /// <summary>
        /// Only the two Fatal severities count as fatal; NonFatal and Warning do not.
        /// </summary>
        public bool IsFatal() { return ((m_severity == ErrSeverity.FatalNoRetry) || (m_severity == ErrSeverity.FatalRetry)); }

        public string Detail { get { return m_errorDetail; } set { m_errorDetail = value; } }
        public ErrSeverity Severity { get { return m_severity; } set { m_severity = value; } }

        public bool Displayed { get { return m_state == ErrState.Dislayed; } }
        public bool Ignored { get { return m_state == ErrState.Ignored; } }
        public bool NotDisplayed { get { return m_state == ErrState.NotDisplayed; } }
        public bool Logged { get { return m_logged; } set { m_logged = value; } }

        public ErrState State { get { return m_state; } set { m_state = value; } }
        public ErrResponse UserResponse { get { return m_userResponse; } set { m_userResponse = value; } }

        public List<Error> Retries { get { return m_retries; } }

        private ErrorID m_errorID;
        private ErrSeverity m_severity;
        private string m_errorDetail;
        private ErrState m_state;
        private bool m_logged;
        private List<Error> m_retries;
        /// <summary>
        /// Holds the enum's default value until a display step sets it.
        /// </summary>
        private ErrResponse m_userResponse;

        public static string ContactUrl = "www.vendor.example/contact";
    }
}
