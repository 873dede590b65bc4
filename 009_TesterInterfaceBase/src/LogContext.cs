/*
 * Builds a tree of logging contexts on top of LogFileElement. A LogContext collects info, error
 * and warning messages as child elements in the order they arrive, and nests further contexts.
 * TopLogContext is the same kind of node, written under the Function tag with a Date/Time
 * attribute. New messages go right after the one in m_currentMsg, so details and retry records
 * attach to the latest message. Reading mirrors writing: the base Read calls ReadChildElement for
 * each nested header, and the override rebuilds contexts and messages through the same Add
 * methods. ErrorContext is a separate, simpler tree whose messages sit in a plain list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class ErrorContext
    {
        protected string m_context;
        protected List<LogMsg> m_logMsgs;
        protected ErrorContext m_parent = null;
        protected List<ErrorContext> m_children;

        public ErrorContext(string context)
        {
            m_context = context;
            m_logMsgs = new List<LogMsg>();
            m_children = new List<ErrorContext>();
        }
        public string Text
        {
            get { return m_context; }
            set { m_context = value; }
        }
        public void AddDetail(string contextDetail)
        {
        }
        public List<LogMsg> LogMessages
        {
            get { return m_logMsgs; }
        }
        public List<ErrorContext> Children
        {
            get { return m_children; }
        }
        public virtual ErrorContext Parent
        {
            get { return m_parent; }
            set { m_parent = value; }
        }
        /// <summary>
        /// Searches depth first and returns true as soon as this context or any non-null descendant
        /// holds at least one message; a tree with no messages gives false.
        /// </summary>
        public bool HasLogMessages()
        {
            if (m_logMsgs.Count > 0)
                return true;
            foreach (ErrorContext child in m_children)
            {
                if (child != null)
                {
                    if (child.HasLogMessages())
                        return true;
                }
            }
            return false;
        }
    }

    public class LogContext : LogFileElement, IDisposable
    {
        protected const string CONTEXT_TAG = "Context";

        protected LogContext m_parentContext;
        /// <summary>
        /// The last message inserted here, or null before any has been added; new messages go right
        /// after it and details attach to it. A message folded in as a retry does not replace it.
        /// </summary>
        protected LogMsg m_currentMsg;

        //Item will be saved as follows:
        //Context({context})
        //{
        //   {Context({context}), child...}
        //}
        // ... sub contexts may exist as well
        //

        //*************************************************************
        // Constructors
        //*************************************************************
        public LogContext(string context, string parentTag = "") : 
            base(String.IsNullOrEmpty(parentTag) ? CONTEXT_TAG : parentTag, context)
        {
            m_currentMsg = null;
        }

        //*************************************************************
        // On delete - if curret thread context - remove it
        //*************************************************************
        public void Dispose()
        {
            // Acts only when this instance is the context Log reports as current; disposing any
            // other context leaves Log untouched.
            if (this == Log.CurrentContext)
                Log.EndContext();
        }
        //*************************************************************
        // Methods
        //*************************************************************
        public virtual bool IsValid()
        {
            // Compares the tag only, so a TopLogContext, tagged Function, answers false.
            return m_tag == CONTEXT_TAG;
        }
        public LogContext Parent
        {
            get { return m_parentContext; }
            set { m_parentContext = value; }
        }
        public LogContext AddChildContext(string context)
        {
            // An empty name adds nothing and returns null. The child gets the Context tag, which
            // is what HasMessages and ChildTypeIterator(CONTEXT_TAG) look for.
            if (!String.IsNullOrEmpty(context))
            {
                LogContext childContext = new LogContext(context);
                m_childElements.Add(childContext);
                return childContext;
            }
            return null;
        }
        public void RemoveChildContext(LogContext contextObj)
        {
            m_childElements.Remove(contextObj);
        }
        public void AddInfoMessage(string infoMsg)
        {
            LogMsg newMsg = new LogMsg(infoMsg);
            // With children [C1] and no message yet, info A goes to index 0, giving [A, C1]; B
            // then lands after A, giving [A, B, C1]. Messages therefore stay in arrival order
            // ahead of existing child contexts.
            if (m_currentMsg == null)
                InsertAsFirstChildElement(newMsg);
            else
                InsertAfterChildElement(newMsg, m_currentMsg);
            m_currentMsg = newMsg;
        }
        public void AddErrorMessage(string errMsg, Error errObj)
        {
            LogMsg newMsg = new LogMsg(errMsg, errObj);
            // If the latest message was answered with Retry and the new one has the same tag and
            // text, its Error is added to that message's retry list instead of being logged again,
            // and the current message stays the same.
            if (m_currentMsg != null && m_currentMsg.UserRetried)
            {
                if (m_currentMsg.AddAsRetry(newMsg))
                    return;
            }
            if (m_currentMsg == null)
                InsertAsFirstChildElement(newMsg);
            else
                InsertAfterChildElement(newMsg, m_currentMsg);
            m_currentMsg = newMsg;
        }
        public void AddErrorMessage(string errMsg, bool isWarning)
        {
            // ReadChildElement uses this overload; with no Error object there is no retry folding.
            LogMsg newMsg = new LogMsg(errMsg, isWarning);
            if (m_currentMsg == null)
                InsertAsFirstChildElement(newMsg);
            else
                InsertAfterChildElement(newMsg, m_currentMsg);
            m_currentMsg = newMsg;
        }
        public void AddMessageDetail(string detail, string tag = DETAIL_TAG)
        {
            // Ignored when detail is empty or no message has been added yet; otherwise it becomes
            // an attribute of the latest message, tagged Detail by default.
            if (!string.IsNullOrEmpty(detail) && m_currentMsg != null)
                m_currentMsg.AddAttribute(tag, detail);
        }
        public bool HasMessages()
        {
            // A set current message means this context holds at least one message; otherwise only
            // children tagged Context are searched, depth first.
            if (m_currentMsg != null)
                return true;

            foreach (LogFileElement element in ChildTypeIterator(CONTEXT_TAG))
            {
                LogContext childContext = element as LogContext;
                if (childContext != null)
                {
                    if (childContext.HasMessages())
                        return true;
                }
            }
            return false;
        }

        //*************************************************************
        // Read Methods
        //*************************************************************
        public override bool ReadChildElement(System.IO.StreamReader reader, string elementTag, string elementText)
        {
            // An empty tag returns true without reading anything from the stream.
            if (String.IsNullOrEmpty(elementTag))
                return true;
            if (elementTag == CONTEXT_TAG)
            {
                // AddChildContext returns null for empty text; the fallback context then reads the
                // block so the reader moves past it, but it is not kept as a child.
                LogContext childContext = AddChildContext(elementText) ?? new LogContext(elementText);
                if (!childContext.Read(reader))
                    return false;
            }
            else if ((elementTag == LogMsg.ERROR_TAG) || (elementTag == LogMsg.WARN_TAG))
            {
                bool isWarning = (elementTag == LogMsg.WARN_TAG);
                AddErrorMessage(elementText, isWarning);
                // The message reads its own bracketed block, such as Detail attributes or a
                // Displayed child, with the base Read.
                if (m_currentMsg != null)
                    if (!m_currentMsg.Read(reader))
                        return false;
            }
            else if (elementTag == LogMsg.INFO_TAG)
            {
                AddInfoMessage(elementText);
                if (m_currentMsg != null)
                    if (!m_currentMsg.Read(reader))
                        return false;
            }
            else
            {
                // Any other header has its block read by the base Read on this context itself, so
                // that block's attributes and children are merged into this context.
                if (!base.Read(reader))
                    return false;
            }

            return true;
        }
    }
    //***************************************************************
    // TOP LEVEL CONTEXT
    //***************************************************************

    public class TopLogContext : LogContext
    {
        public const string FUNCTION_TAG = "Function";
        public const string INVALID_TAG = "Invalid";
        public const string DATE_TIME_TAG = "Date/Time";
        
        private DateTime m_date;

        //Items will be saved as follows:
        //Function({context/function})
        //{
        //   Date/Time: {date-time}
        //   {Context({context}), child...}
        //}
        // ... sub contexts may exist as well
        //


        //*************************************************************
        // constructors
        //*************************************************************
        public TopLogContext(string text, bool isFromLogFile = false) : base(text, FUNCTION_TAG)
        {
            // When loading from a file, Read sets the time from the Date/Time attribute. A new
            // context records the current time both in m_date and as an attribute, so that it gets
            // written out.
            if (isFromLogFile)
                m_date = LwDataDate.DateTimeNotSet;
            else
            {
                m_date = DateTime.Now;
                AddAttribute(DATE_TIME_TAG, m_date.ToString());
            }
        }

        //*************************************************************
        // Properties
        //*************************************************************
        public DateTime FunctionDateTime
        {
            get { return m_date; }
        }

        public override bool Read(StreamReader reader)
        {
            if (!base.Read(reader))
                return false;
            Attribute attr = FindAttribute(DATE_TIME_TAG);
            if (attr != null)
            {
                // The attribute was written with DateTime.ToString in the current culture, so
                // parsing depends on the same culture; a failed parse leaves m_date at
                // DateTime.MinValue.
                DateTime.TryParse(attr.Value, out m_date);
            }
            else
            {
                m_date = LwDataDate.DateTimeNotSet;
            }

            return true;
        }
    }
}
