/*
 * Collects 64-bit keys for one folder in the order added, keeping duplicates. The folder string is
 * fixed when the object is built.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace TesterArroyo
{
    public class ImportKeyList
    {
        private string m_folder;
        private List<Int64> m_importKeys;
        public ImportKeyList(string folder)
        {
            m_folder = folder;
            m_importKeys = new List<Int64>();
        }

        public void Add(Int64 key)
        {
            if (m_importKeys != null)
            {
                m_importKeys.Add(key);
            }
        }

        public string Folder()
        {
            return m_folder;
        }
        /// <summary>
        /// Returns the list itself rather than a copy, so later Add calls show up in it.
        /// </summary>
        private List<Int64> GetKeys()
        {
            return m_importKeys;
        }
    }
}
