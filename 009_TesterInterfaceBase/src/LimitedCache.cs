using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Bounded list with no duplicates that drops its oldest item once full.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")] // this class waa named LimitedCache to show the operation of a cache, basically you are "caching" the return value for faster retrieval next time
    public class LimitedCache<T> : IEnumerable<T> where T : class
    {
        private List<T> m_cache;
        private int m_size;

        public LimitedCache(int cacheSize)
        {
            //cache of at least 1 seems sensible
            m_size = (cacheSize >= 1) ? cacheSize : 1;
            m_cache = new List<T>(m_size);
        }

        /// <summary>
        /// Out-of-range indexes give null instead of throwing.
        /// </summary>
        public T this[int i] { get { return (i < 0 || i >= m_cache.Count) ? null : m_cache[i]; } }

        public int Count { get { return m_cache.Count; } }
        public int Size
        {
            get { return m_size; }
            set
            {
                // Cannot shrink below the current count; a smaller value is ignored without
                // notice.
                if (m_cache.Count <= value)
                    m_size = value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")] // Some other classes were written in C# and this was a common design choice by MS insiders
        public IEnumerator<T> GetEnumerator()
        {
            foreach (T item in m_cache)
            {
                yield return item;
            }
        }

        /// <returns>object removed if cache is filled already</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")] // other LwLib's use the same convention
        public T Add(T itemToAdd)
        {
            T removedItem = null;

            //only add unique items
            if (!this.Exists(itemToAdd))
            {
                //if cache is full, remove oldest item
                if (m_cache.Count == m_size)
                {
                    removedItem = m_cache[0];
                    m_cache.RemoveAt(0);
                }

                //add
                m_cache.Add(itemToAdd);
            }

            return removedItem;
        }
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")] // other LwLib's use the same convention 
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")] // Framework does not appear to require checks
        public bool Exists(T itemToFind)
        {
            return (-1 != m_cache.IndexOf(itemToFind));
        }
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")] // other LwLib's use the same convention
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")] // Framework does not appear to require checks
        public int IndexOf(T itemToFind)
        {
            return m_cache.IndexOf(itemToFind);
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")] // this class's use of this method was modeled after array's Find method
        public T RemoveAt(int i)
        {
            T removedItem = null;

            if (i >= 0 && i < m_cache.Count)
            {
                removedItem = m_cache[i];
                m_cache.RemoveAt(i);
            }

            return removedItem;
        }

        public bool Remove(T itemToRemove)
        {
            return m_cache.Remove(itemToRemove);

        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")] // this class's use of this method was modeled after array's Find method
        public T[] ToArray()
        {
            return m_cache.ToArray();
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")] // this class's use of this method was modeled after array's Find method
        public List<T> ToList()
        {
            List<T> returnList = new List<T>(m_cache.Count);
            foreach (T item in m_cache)
            {
                returnList.Add(item);
            }
            return returnList;
        }
    }
}
