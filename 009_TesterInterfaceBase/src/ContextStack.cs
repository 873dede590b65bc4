/*
 * Keeps an ordered list of context strings used as a stack: Push appends, Pop removes the last
 * entry and ignores an empty stack, and Dispose pops, so a using block undoes one push.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TesterInterfaceBase
{
    public class ContextStack : IDisposable
    {
        public List<String> m_contextList;

        public ContextStack()
        {
            m_contextList = new List<string>();
        }

        public void Push(String context)
        {
            m_contextList.Add(context);
        }

        public void Pop()
        {
            if (m_contextList.Count > 0)
            {
                m_contextList.RemoveAt(m_contextList.Count - 1);
            }
        }

        /// <summary>
        /// Appends "|tag=detail", or "|detail" when tag is empty, to the top entry; an empty stack
        /// or empty detail changes nothing. Example: top "Load", tag "File", detail "a.txt" gives
        /// "Load|File=a.txt".
        /// </summary>
        public void AddContextDetail(String detail, String tag)
        {
            if ((m_contextList.Count > 0) && !String.IsNullOrEmpty(detail))
            {
                String context = m_contextList[m_contextList.Count - 1];
                context += "|";
                if (!String.IsNullOrEmpty(tag))
                {
                    context += tag + "=";
                }
                context += detail;
                m_contextList[m_contextList.Count - 1] = context;
            }
        }

        public string[] Array
        {
            get 
            {
                return m_contextList.ToArray();
            }
        }

        public void Dispose()
        {
            this.Pop();
        }
    }
}
