/*
 * Adds per-pair masks to a series, where each mask holds one flag per point and true marks the
 * point invalid, and splits the series into a leading invalid part and a trailing valid part.
 * GetInvalidArray merges the masks of the requested pairs: a point is invalid only if no matching
 * mask marks it valid. GetValidData and GetInvalidData run ParseData on first use and cache the
 * result. At least one part is always set afterwards, so masks added later never change those
 * parts; add every mask before the first call.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    public class SeriesMeasurementLimit : SeriesMeasurement
    {
        private List<FreqLimitInvalid> m_invList;

        private SeriesMeasurement m_validData;

        private SeriesMeasurement m_invalidData;

        public SeriesMeasurementLimit(TestID testType, double[] yPts, double[] xPts, List<PairID> appliesToPairs = null)
            : base(testType, yPts, xPts)
        {
            m_invList = new List<FreqLimitInvalid>();
        }

        /// <summary>
        /// A mask longer than Count is cut to Count; a shorter mask is kept as is.
        /// </summary>
        public void AddInvalid(FreqLimitInvalid freqInv)
        {
            // Safeguard:
            if (freqInv.Invalid.Length > Count)
                freqInv.ReSize(Count);

            m_invList.Add(freqInv);
        }

        /// <summary>
        /// With no pairs or no masks every point reads valid. Otherwise every point starts invalid
        /// and is cleared wherever any matching mask no longer than Count marks it valid. Masks A
        /// [T,T,F,F] and B [T,F,F,F] merge to [T,F,F,F].
        /// </summary>
        public bool[] GetInvalidArray(List<PairID> pairIds)
        {
            int yLength = Count;

            bool[] tarray = new bool[yLength];
            if (pairIds != null && null != m_invList && m_invList.Count > 0)
            {
                // Set all invalid initially
                for (int i = 0; i < tarray.Length; i++)
                    tarray[i] = true;
                foreach (PairID id in pairIds)
                {
                    foreach (FreqLimitInvalid fli in m_invList)
                    {
                        // look for a match
                        if (fli.Pair == id // good pair
                            && fli.Invalid != null
                            && fli.Invalid.Length <= yLength)
                        {
                            // we'll "break it donw" and set the invalid flags
                            for (int i = 0; i < fli.Invalid.Length; i++)
                            {
                                if (!fli.Invalid[i])
                                    tarray[i] = false;
                            }
                        }
                    }
                }
            }
            return tarray;
        }

        public SeriesMeasurement GetValidData()
        {
            if (null == m_validData && null == m_invalidData)
                ParseData();
            return m_validData;
        }

        public SeriesMeasurement GetInvalidData()
        {
            if (null == m_validData && null == m_invalidData)
                ParseData();
            return m_invalidData;
        }

        /// <summary>
        /// If any mask is invalid at its last point, the whole series is invalid. Otherwise the
        /// scan advances over true flags, and each mask continues from where the previous mask
        /// stopped, so the masks together push the first valid index forward.
        /// </summary>
        private void ParseData()
        {
            int firstValidIndex = 0; // Initialize for loop
            foreach (FreqLimitInvalid inv in m_invList)
            {
                bool[] invArray = inv.Invalid;
                if (invArray[invArray.Length - 1])
                {
                    // Then one "invArray" has the last freq is the data is invalid
                    // ... and we don't care to go through more
                    m_invalidData = this;
                    m_validData = null;
                    return;
                }

                // Else move up to the first valid index
                while (firstValidIndex < invArray.Length && invArray[firstValidIndex])
                {
                    firstValidIndex++;
                }
            }
            // No leading invalid points at all, so this instance itself serves as the valid data.
            if (firstValidIndex == 0)
            {
                // Then it's all valid
                m_validData = this;
                m_invalidData = null;
                return;
            }

            // Else we have something... "one up" the index
            int length = firstValidIndex + 1;
            if (length > Count)
                length = Count;

            double[] xPts = new double[length];
            double[] yPts = new double[length];
            Array.Copy(XValues, xPts, length);
            Array.Copy(YValues, yPts, length);

            // The invalid is set up differently on all platforms...
            m_invalidData = new SeriesMeasurement(TestType, yPts, xPts);

            // Reached when the first valid index is at or past Count - 1; no valid part is built
            // in that case.
            if (length == Count)
            {
                // Then there is nothing valid!
                m_validData = null;
                return;
            }

            length = Count - firstValidIndex;

            double[] xPtsV = new double[length];
            double[] yPtsV = new double[length];
            Array.Copy(XValues, firstValidIndex, xPtsV, 0, length);
            Array.Copy(YValues, firstValidIndex, yPtsV, 0, length);

            // The valid Data is set up the "standard" way
            m_validData = new SeriesMeasurement(TestType, yPtsV, xPtsV);
        }
    }

    /// <summary>
    /// Pairs a PairID with a flag per point, where true means the point is invalid for that pair.
    /// </summary>
    public class FreqLimitInvalid
    {
        private PairID m_pair;

        private bool[] m_invalid;

        public FreqLimitInvalid(PairID pair, bool[] inv)
        {
            m_pair = pair;
            m_invalid = inv;
        }

        public void ReSize(int count)
        {
            // Resizes only when the length differs. Array.Resize drops extra flags, and any new
            // slots default to false, which means valid.
            if(null != m_invalid && m_invalid.Length != count)
                Array.Resize(ref m_invalid, count);
        }

        public PairID Pair
        {
            get { return m_pair; }
            set { m_pair = value; }
        }

        public bool[] Invalid
        {
            get { return m_invalid; }
            set { m_invalid = value; }
        }
    }
}
