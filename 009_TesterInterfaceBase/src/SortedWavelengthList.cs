using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace TesterInterfaceBase
{
    /// <summary>
    /// This is a variant of a wavelength list that internally is maintained in a sorted order,
    /// and access is provided by wavelength, not index.  I don't much like the name Sorted Wavelength
    /// List, but I have not been successful getting anything better...
    /// </summary>
    public class SortedWavelengthList
    {
        private List<float> m_wavelengths = null;

        public SortedWavelengthList()
        {
            m_wavelengths = new List<float>(2);
        }

        public void PackUnpack(BinaryWriter writer, BinaryReader reader)
        {
            int count = m_wavelengths.Count;
            // On read, the stored count drives the loop, and values are appended without sorting.
            OtdrSerializer.PackUnpack(ref count, writer, reader);
            float wl = 0;
            for (int i = 0; i < count; i++)
            {
                if (writer != null)
                {
                    wl = m_wavelengths[i];
                    OtdrSerializer.PackUnpack(ref wl, writer, null);
                }
                else if (reader != null)
                {
                    OtdrSerializer.PackUnpack(ref wl, null, reader);
                    m_wavelengths.Add(wl);
                }
            }
        }

        // Number of wavelengths in this list
        public int Count
        {
            get
            {
                return m_wavelengths.Count;
            }
        }

        // A floating point list of wavelength values in the test.  Only Wavelength Values in the Collection.
        public List<float> WavelengthList
        {
            get
            {
                return m_wavelengths;
            }
        }

        // A signed Integer list of wavelength values in the test.  Only Wavelength Values in the Collection
        public List<Int32> WavelengthListInt
        {
            get
            {
                List<Int32> retList = new List<int>();
                foreach (float wl in m_wavelengths)
                {
                    // Each value is cut to a whole number, so 1310.6 becomes 1310.
                    retList.Add((Int32)wl);
                }
                return retList;
            }
        }

        // Returns true if the first wavelength is 850nm or 1300nm
        public bool IsMultiMode
        {
            get
            {
                // Only the first (lowest) wavelength is checked; an empty list counts as neither
                // mode.
                int firstWavelength = m_wavelengths.Count > 0 ? (int)m_wavelengths[0] : 0;
                switch (firstWavelength)
                {
                    case 850:
                    case 1300:
                        return true;
                }
                return false;
            }
        }

        // Returns true if the first wavelength is 1310nm, 1490nm, 1550nm, or 1625nm
        public bool IsSingleMode
        {
            get
            {
                int firstWavelength = m_wavelengths.Count > 0 ? (int)m_wavelengths[0] : 0;
                switch (firstWavelength)
                {
                    case 1310:
                    case 1490:
                    case 1550:
                    case 1625:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Add a wavelength to this collection.  If the wavelength is already defined, this
        /// method will return the index of the first instance of that wavelength within the list.
        /// No attempt is made to check for multiple instances of the same wavelength in this
        /// collection.  If the wavelength is not already present in the collection, it will be added
        /// in sorted order (by wavelength).  Note that when we add measurements for the same wavelength,
        /// this index is used to determine which test list entry corresponds to this wavelength.
        /// A wavelength of 0 is not added and returns -1.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public int AddWavelength(float wavelength)
        {
            // 0 is reserved as the "no wavelength" value that GetWavelength returns.
            if (wavelength == 0.0f)
            {
                return -1;
            }
            if (m_wavelengths.Count == 0)
            {
                m_wavelengths.Add(wavelength);
                return 0;
            }
            int index = 0;
            // The linear scan keeps the list in ascending order: adding 1310 to [850, 1550]
            // inserts it at index 1 and returns 1.
            for (; index < m_wavelengths.Count; index++)
            {
                if (wavelength == m_wavelengths[index])
                {
                    return index;
                }
                if (wavelength < m_wavelengths[index])
                {
                    m_wavelengths.Insert(index, wavelength);
                    return index;
                }
            }
            m_wavelengths.Add(wavelength);    // Add it to the end
            // The index equals the old Count, which is the new last position.
            return index;
        }

        /// <summary>
        /// Add a list of wavelengths to this collection.  AddWavelength will determine which wavelengths
        /// are already present in this collection (duplicate wavelengths will be ignored).
        /// </summary>
        /// <param name="wavelengths"></param>
        public void AddWavelengths(SortedWavelengthList wavelengths)
        {
            if (wavelengths != null)
            {
                for (int n = 0; n < wavelengths.Count; n++)
                {
                    AddWavelength(wavelengths.GetWavelength(n));
                }
            }
        }

        // Returns wavelength from the array by integer index (not the wavelength)
        public float GetWavelength(int wlIdx)
        {
            if (wlIdx >= 0 && wlIdx < m_wavelengths.Count)
            {
                return m_wavelengths[wlIdx];
            }
            return 0;
        }

        /// <summary>
        /// Returns the index of the wavelength within this collection, or -1 if the
        /// specified wavelength is not defined.
        /// </summary>
        /// <param name="wavelength"></param>
        /// <returns></returns>
        public int GetWavelengthIndex(float wavelength)
        {
            // Uses exact float equality; returns -1 when the wavelength is not found.
            return m_wavelengths.IndexOf(wavelength);
        }
    }
}
