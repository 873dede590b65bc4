/*
 * Represents one info, warning or error entry in a LogContext, which may carry an Error object
 * whose user response and retries are written out later. While that Error is held with a Retry
 * response, later failures with the same tag and text are counted as retries of this entry rather
 * than logged anew. Write turns the Error into a Displayed or Not Displayed child with its
 * attributes, then drops it, so that expansion happens only once.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class LogMsg : LogFileElement
    {
        //Items will be saved as follows:
        //Info(<info message>)
        //{
        //   {Detail: <detail>}
        //}
        //Error(<error message>)
        //{
        //   Displayed or Not Displayed(<Error description>)
        //   {
        //      Detail: {detail}
        //      Severity: {severity}
        //      User Response: {response}
        //      Number Retries: {count}
        //      User Response: Abort <if applicable>
        //   }
        //}

        public const string INFO_TAG = "Info";
        public const string ERROR_TAG = "Error";
        public const string WARN_TAG = "Warning";

        public List<string> Detail;

        Error m_error = null;

        //******************************************************************
        // Constructors
        //******************************************************************
        public LogMsg(string msg) : base(INFO_TAG, msg)
        {
            Detail = new List<string>();
        }
        public LogMsg(string errText, Error displayedError) : base(ERROR_TAG, errText)
        {
            // A null Error leaves the tag at Error. A Warning severity switches the tag to
            // Warning, which AddAsRetry then compares.
            if (displayedError != null)
            {
                m_error = displayedError;
                if (displayedError.Severity == ErrSeverity.Warning)
                    m_tag = WARN_TAG;
            }
        }
        public LogMsg(string errText, bool isWarning) : base(isWarning ? WARN_TAG: ERROR_TAG, errText)
        {
        }
        //***************************************************************
        // Properties
        //***************************************************************
        public Error MsgError
        {
            get { return m_error; }
        }
        public bool UserRetried
        {
            get { return m_error != null && m_error.UserResponse == ErrResponse.Retry; }
        }

        /// <summary>
        /// Succeeds only while this message holds an Error whose response is Retry and the next
        /// message has the same tag and text; the next message's Error is then appended to the
        /// retry list.
        /// </summary>
        public bool AddAsRetry(LogMsg nextMsg)
        {
            if (nextMsg != null && 
                m_error != null && m_error.UserResponse == ErrResponse.Retry && 
                nextMsg.Tag == m_tag && nextMsg.Text == m_text)
            {
                m_error.Retries.Add(nextMsg.MsgError);
                return true;
            }
            return false;
        }

        //***************************************************************
        // Methods
        //***************************************************************

        public override bool Write(StreamWriter writer, string currentIndent)
        {
            if (m_error != null)
            {
                bool bDisplayed = m_error.State == ErrState.Dislayed;
                string msgTag = bDisplayed ? "Displayed" : "Not Displayed";

                LogFileElement msgDetailElement = AddChildElement(msgTag, Err.ErrorText(m_error.ID));
                if (msgDetailElement != null)
                {
                    if (!String.IsNullOrEmpty(m_error.Detail))
                        msgDetailElement.AddAttribute(DETAIL_TAG, m_error.Detail);
                    msgDetailElement.AddAttribute("Severity", m_error.Severity.ToString());
                    // Response and retry details are written only for displayed errors. If the
                    // last retry was answered with Abort, a second User Response attribute reading
                    // Abort follows the first.
                    if (bDisplayed)
                    {
                        msgDetailElement.AddAttribute("User Response", m_error.UserResponse.ToString());
                        if (m_error.Retries.Count > 0)
                        {
                            msgDetailElement.AddAttribute("Number Retries", m_error.Retries.Count.ToString());
                            if (m_error.Retries[m_error.Retries.Count - 1].UserResponse == ErrResponse.Abort)
                                msgDetailElement.AddAttribute("User Response", "Abort");
                        }
                    }
                }
                //once was written - do not need to again
                m_error = null;
            }

            // The child added above stays in the child list, so it is written here and on any
            // later Write. Clearing m_error also makes UserRetried false, so no later message is
            // folded into this one.
            return base.Write(writer, currentIndent);
        }
    }
}
