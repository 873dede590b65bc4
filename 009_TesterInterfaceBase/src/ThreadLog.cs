/*
 * Defines the text log-file format shared by contexts and messages. A LogFileElement is a node
 * with a tag, a text, an ordered list of Tag: value attributes and a list of child elements. Write
 * prints it as a header line Tag(text), an opening brace, indented attributes, nested children and
 * a closing brace. Read consumes the lines after a header up to the matching brace and passes each
 * nested header to the virtual ReadChildElement, which subclasses override to build their own
 * types. ThreadLog pairs a top context with a current context.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class ThreadLog
    {
        //Derived context for this thread
        public TopLogContext TopContext = null;
        public LogContext CurrentContext = null;

        //***************************************************************
        // Constructors
        //***************************************************************
        public ThreadLog()
        {
        }
    }
    public class LogFileElement
    {
        public const string DETAIL_TAG = "Detail";

        //line types
        public enum LogFileLine
        {
            /// <summary>
            /// Categories that IdentifyLogFileLine assigns to a single trimmed line.
            /// </summary>
            NotEvaluated = 0,
            Blank, 
            ElementHeader,
            OpeningBracket,
            Attribute,
            ClosingBracket,
            Invalid
        }
        //Members
        protected string m_tag;
        protected string m_text;
        protected List<Attribute> m_attributes;
        /// <summary>
        /// Write keeps this order, and LogContext inserts messages at chosen positions rather than
        /// always appending.
        /// </summary>
        protected List<LogFileElement> m_childElements;
       
        //***************************************************************
        // Local Class Def
        //***************************************************************
        public class Attribute
        {
            public string Tag;
            public string Value;
            
            public Attribute(string attrTag, string attrVal)
            {
                Tag = attrTag;
                Value = attrVal;
            }
        }

        //***************************************************************
        // Constructors
        //***************************************************************
        public LogFileElement(String elementTag, String elementText)
        {
            // Null and empty both become an empty string, so Tag and Text are never null.
            m_tag  = !String.IsNullOrEmpty(elementTag) ? elementTag : "";
            m_text = !String.IsNullOrEmpty(elementText) ? elementText : "";
            
            m_attributes = new List<Attribute>();
            m_childElements = new List<LogFileElement>();
        }
        public LogFileElement(string logFileLine)
        {
            //Read the log file segment to extract the tag and text
            //Attributes will follow in successive lines
            //Child objects will follow in different segments
            if (IdentifyLogFileLine(logFileLine) == LogFileLine.ElementHeader)
            {
                m_tag = ExtractTag(logFileLine);
                m_text = ExtractText(logFileLine, m_tag);
            }
            if (m_tag == null)
                m_tag = "";
            if (m_text == null)
                m_text = "";

            m_attributes = new List<Attribute>();
            m_childElements = new List<LogFileElement>();
        }

        //***************************************************************
        // Properties
        //***************************************************************
        public String Tag
        {
            get { return m_tag; }
        }
        public String Text
        {
            get { return m_text; }
        }
        public int Lines
        {
            get
            {
                // Counts the lines Write emits for the header, the braces, the attributes and the
                // children, recursively. Example: two attributes plus one child with one attribute
                // give 3 + 2 + (3 + 1) = 9.
                int lines = 3;  //tag line, opening bracket line, closing bracket line
                lines += m_attributes.Count;
                foreach (LogFileElement element in m_childElements)
                {
                    if (element != null)
                        lines += element.Lines;
                }
                return lines;
            }
        }

        //***************************************************************
        // Methods
        //***************************************************************
        //Adding / Inserting items
        public Attribute AddAttribute(string attrTag, string attrVal)
        {
            // An empty tag adds nothing and returns null. Duplicate tags are allowed and kept in
            // order, as LogMsg does with its two User Response entries.
            if (!String.IsNullOrEmpty(attrTag))
            {
                Attribute attr = new Attribute(attrTag, attrVal);
                m_attributes.Add(attr);
                return attr;
            }
            return null;
        }
        public void AddDetail(string detail)
        {
            if (!String.IsNullOrEmpty(detail))
                AddAttribute(DETAIL_TAG, detail);
        }
        //
        //Locating items
        //
        public Attribute FindAttribute(string attrTag, int startIdx = 0)
        {
            int attrIdx = FindAttributeIndex(attrTag, startIdx);
            if (attrIdx == -1)
                return null;
            return m_attributes[attrIdx];
        }
        public int FindAttributeIndex(string attrTag, int startIdx = 0)
        {
            // Searches linearly from startIdx, clamped at zero, and returns the first matching
            // index; passing the previous hit plus one walks through duplicate tags. An empty tag
            // gives -1.
            if (!String.IsNullOrEmpty(attrTag))
            {
                if (startIdx < 0)
                    startIdx = 0;
                for (int idx = startIdx; idx < m_attributes.Count; idx++)
                {
                    if (m_attributes[idx] != null)
                    {
                        if (m_attributes[idx].Tag == attrTag)
                            return idx;
                    }
                }
            }
            return -1;
        }

        public LogFileElement AddChildElement(string elementTag, string elementText)
        {
            // An empty tag returns null without adding anything; otherwise the child is appended
            // at the end.
            if (!String.IsNullOrEmpty(elementTag))
            {
                LogFileElement childElement = new LogFileElement(elementTag, elementText);
                m_childElements.Add(childElement);
                return childElement;
            }
            return null;
        }
        public void InsertAfterChildElement(LogFileElement toInsert, LogFileElement insertAfter)
        {
            // Does nothing when either argument is null or insertAfter is not a direct child;
            // otherwise toInsert goes right after it.
            if (toInsert != null && insertAfter != null)
            {
                int insertAfterIdx = m_childElements.IndexOf(insertAfter);
                if (insertAfterIdx != -1)
                    m_childElements.Insert(insertAfterIdx + 1, toInsert);
            }
        }
        public void InsertAsFirstChildElement(LogFileElement element)
        {
            if (element != null)
                m_childElements.Insert(0, element);
        }
        public int FindChildElementIndex(string elementTag, int startIdx = 0)
        {
            if (!String.IsNullOrEmpty(elementTag))
            {
                if (startIdx < 0)
                    startIdx = 0;
                for (int idx = startIdx; idx < m_childElements.Count; idx++)
                {
                    if (m_childElements[idx] != null)
                    {
                        if (m_childElements[idx].Tag == elementTag)
                            return idx;
                    }
                }
            }
            return -1;
        }

        public System.Collections.IEnumerable ChildTypeIterator(string elementTag)
        {
            int idx = -1;
            int startIdx = 0;

            // Lazily yields each child with the given tag in list order, resuming the search one
            // past the last hit and stopping when none is left; an empty tag yields nothing.
            while (startIdx != -1)
            {
                idx = FindChildElementIndex(elementTag, startIdx);
                if (idx != -1)
                    yield return m_childElements[idx];
                startIdx = idx != -1 ? idx + 1 : -1; 
            }
        }

        // Parsing log file lines
        //
        public static string ExtractTag(string logFileLine)
        {
            if (!String.IsNullOrEmpty(logFileLine))
            {
                // Takes everything before the first '(' and strips leading spaces; for example, "
                // Not Displayed(x)" gives "Not Displayed". A line without '(' gives an empty
                // string.
                int endOfTagIdx = logFileLine.IndexOf('(');
                if (endOfTagIdx != -1)
                {
                    string tag = logFileLine.Substring(0, endOfTagIdx);
                    if (tag != null)
                        return tag.TrimStart();
                }
            }
            return "";
        }
        public static string ExtractText(string logFileLine, string elementTag)
        {
            if (!String.IsNullOrEmpty(logFileLine) && !String.IsNullOrEmpty(elementTag))
            {
                try
                {
                    string lineTrimmed = logFileLine.TrimStart();
                    // The trimmed line must start with the tag. The rest is trimmed, then leading
                    // '(' and trailing ')' characters are stripped; for example, "
                    // Context(Setup)" with tag Context gives "Setup". Any exception gives an empty
                    // string.
                    if (lineTrimmed.StartsWith(elementTag))
                    {
                        int trimIdx = elementTag.Length;
                        string text = lineTrimmed.Substring(trimIdx);
                        text = text.Trim();
                        char[] open = new char[] { '(' };
                        char[] close = new char[] { ')' };
                        text = text.TrimStart(open);
                        text = text.TrimEnd(close);
                        return text;
                    }
                }
                catch
                {
                }
            }
            return "";
        }
        public static Attribute ExtractAttribute(string logFileLine)
        {
            string trimmed = logFileLine != null ? logFileLine.Trim() : "";
            //confirm there is something to parse
            if (!String.IsNullOrEmpty(trimmed))
            {
                //attributes must have colons only
                int colonIdx = trimmed.IndexOf(":");
                // Splits at the first colon, so a value that itself holds colons, such as a time,
                // stays whole. A colon at position 0, or no colon, gives null. Example: "
                // Severity: Warning" gives tag Severity and value Warning.
                if (colonIdx > 0)
                {
                    string attrTag = trimmed.Substring(0, colonIdx);
                    string attrVal = "";
                    // A line that ends in the colon yields an empty value.
                    if (colonIdx < trimmed.Length - 1)
                        attrVal = trimmed.Substring(colonIdx + 1);
                    attrVal = attrVal.Trim();
                    return new Attribute(attrTag, attrVal);
                }
            }
            return null;
        }
        public static LogFileLine IdentifyLogFileLine(string logFileLine)
        {
            string trimmed = logFileLine != null ? logFileLine.Trim() : "";

            //confirm there is something to parse
            if (String.IsNullOrEmpty(trimmed))
                return LogFileLine.Blank;
            //line type determination
            if (trimmed == "{")
                return LogFileLine.OpeningBracket;
            if (trimmed == "}")
                return LogFileLine.ClosingBracket;
            // The colon test runs before the header test, so any line with a colon after its first
            // character counts as an attribute, even one shaped like Tag(text).
            if (trimmed.IndexOf(":") > 0)
                return LogFileLine.Attribute;
            // A header needs '(' after the first character and ')' as the last one.
            if ((trimmed.IndexOf("(") > 0) && (trimmed.Substring(trimmed.Length - 1) == ")"))
                return LogFileLine.ElementHeader;
            return LogFileLine.Invalid;
        }

        //
        // Log File I/O
        //
        public virtual bool Write(StreamWriter writer, string currentIndent = null)
        {
            if (writer == null)
                return false;
            try
            {
                // Elements without a tag, such as ones built from a non-header line, are skipped
                // but still count as success.
                if (String.IsNullOrEmpty(m_tag))
                    return true;
                // The root is written with null, so its header has no indent and its attributes
                // three spaces. It passes an empty string to its children, whose headers get three
                // spaces and attributes six, and each deeper level adds three more.
                string headerIndent = currentIndent == null ? "" : "   " + currentIndent;
                string attrIndent = "   " + headerIndent;

                writer.WriteLine("{0}{1}({2})", headerIndent, m_tag, m_text);
                writer.WriteLine(headerIndent + "{");
                foreach (Attribute attr in m_attributes)
                {
                    if (attr != null)
                    {
                        if (!String.IsNullOrEmpty(attr.Tag))
                            writer.WriteLine("{0}{1}: {2}", attrIndent, attr.Tag, attr.Value);
                    }
                }
                // A blank separator is written only when both attributes and children exist.
                if (m_attributes.Count > 0 && m_childElements.Count > 0)        
                    writer.WriteLine("");

                foreach (LogFileElement element in m_childElements)
                {
                    if (element != null)
                    {
                        if (!element.Write(writer, headerIndent))
                            return false;
                    }
                }
                writer.WriteLine(headerIndent + "}");

                return true;
            }
            catch
            {
                // Any exception from the writer ends the write with false; lines already written
                // stay in the stream.
                return false;
            }
        }
        public virtual bool Read(StreamReader reader)
        {
            if (reader == null)
                return false;
            try
            {
                // Runs after the element's own header line has been read. It expects an opening
                // brace first, then attributes and nested headers, and succeeds only at the
                // matching closing brace. A header or attribute before the brace, a second brace,
                // or the end of the stream reached first gives false.
                bool insideElement = false;
                do
                {
                    string nextLine = reader.ReadLine();
                    LogFileLine lineType = IdentifyLogFileLine(nextLine);
                    switch (lineType)
                    {
                        case LogFileLine.ElementHeader:
                            if (insideElement)
                            {
                                string childTag = ExtractTag(nextLine);
                                string childText = ExtractText(nextLine, childTag);
                                // The child consumes its own block up to its closing brace before
                                // this loop continues.
                                if (!ReadChildElement(reader, childTag, childText))
                                    return false;
                            }
                            else
                                return false;
                            break;
                        case LogFileLine.OpeningBracket:
                            if (insideElement)
                                return false;
                            insideElement = true;
                            break;
                        case LogFileLine.Attribute:
                            if (!insideElement)
                                return false;
                            m_attributes.Add(ExtractAttribute(nextLine));
                            break;
                        case LogFileLine.ClosingBracket:
                            return insideElement;
                        case LogFileLine.Blank:
                            // continue in a do-while jumps to the EndOfStream check, so blank and
                            // invalid lines are skipped. A null from ReadLine at the end of the
                            // stream also counts as Blank.
                            continue;

                        // invalid lines are skipped
                        case LogFileLine.Invalid:
                            continue;
                    }
                } while (!reader.EndOfStream);
                return false;
            }
            catch
            {
                return false;
            }
        }
        public virtual bool ReadChildElement(StreamReader reader, string elementTag, string elementText)
        {
            // Builds a generic child from the header parts and adds it only after its block reads
            // successfully. LogContext overrides this method and LogMsg does not, so a message's
            // Displayed or Not Displayed block comes back as a plain element.
            LogFileElement childElement = new LogFileElement(elementTag, elementText);
            if (!childElement.Read(reader))
                return false;
            m_childElements.Add(childElement);
            return true;
        }


    }
}
