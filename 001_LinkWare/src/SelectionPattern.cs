using System;
using System.Collections.Generic;

namespace LinkWare
{
    public class SelectionPattern
    {
        private List<int> m_selectedIndexes;
        private int     m_patternSize;

        public SelectionPattern()
        {
            m_selectedIndexes = new List<int>();
        }

        public void Clear()
        {
            m_selectedIndexes = new List<int>();
            m_patternSize = 0;
        }

        /// <summary>
        /// Sorts the caller's list in place. It is valid only when the run at the start and the run
        /// at the end have equal length. For 1,2,5,6 the stride is 4, 5 and 6 are kept, and the
        /// next rows are 9 and 10.
        /// </summary>
        public List<int> SelectionIndexes
        {
            set
            {
                Clear();
                List<int> indexes = value;
                int numIndexes = (indexes != null) ? indexes.Count : 0;

                if (indexes == null || numIndexes <= 1)
                    return;                             // empty, or has 1 item: no pattern possible. Clear() already called.

                // Sort the indexes, then ensure they are sequential (cannot assume the list was presented in correct order).
                indexes.Sort();

                // First ensure the first indexes in the list are sequential. Count the number of sequential indexes.
                int numInitialIndex = 1;
                int initA = indexes[0];
                // Duplicate indexes survive the sort and end a run, because the next value is not
                // one higher.
                for (int i = 1; i < numIndexes; i++ )
                {
                    if (indexes[i] != initA + i)
                        break;
                    numInitialIndex++;
                }
                    
                if (numInitialIndex == numIndexes)                  // Entire list is sequential. Pattern is no more than this set of selected numbers. Done.
                    return;

                // Second ensure the final indexes in the list are sequential & equal to the initial indexes. Count the number of sequential indexes at the end.
                int numFinalIndex = 1;
                int nextInd = indexes[numIndexes - 1] - 1;
                for (int i = numIndexes - 2; i >= 0; i--)
                {
                    if (indexes[i] != nextInd--)
                        break;
                    numFinalIndex++;
                }
                // Runs of different length, such as 1,2,5, leave the pattern size at zero, so
                // Valid is false.
                if (numFinalIndex != numInitialIndex)                      // All selected items are part of a sequence, but pattern doesn't repeat.
                    return;                                                // Pattern is no more than this set of selected numbers. Done.

                int firstIndex = indexes[0];
                int lastIndex = indexes[numIndexes - 1];
                m_patternSize = lastIndex - firstIndex + 1;         // calculate the total number of objects in the pattern.
                    // e.g.  if firstIndex is 9 and lastIndex is 11, then pattern size is 3.
                m_patternSize -= numInitialIndex;                   // exclude the initial indexes. These will not be needed for selecting (and can never be deselected).

                // Collect the rest of the index numbers. The set of selected numbers equal matches 'the rest of the pattern'.
                // e.g. if the pattern is 3 pieces, selected numbers are 10, 11; ignore the common value of numInitialIndexes and save the remaining values 11. This pattern was selected.
                for (int i = numInitialIndex; i < numIndexes; i++)
                    m_selectedIndexes.Add(indexes[i]);
            }
        }

        public bool Valid { get { return (m_patternSize > 0); } }

        public List<int> GetNextSelectedIndexes()
        {
            List<int> nextIndexes = new List<int>();

            // Each call shifts the stored indexes by one stride and keeps the result, so repeated
            // calls walk forward block by block. An invalid pattern returns an empty list.
            if (Valid)
            {
                for (int i = 0; i < m_selectedIndexes.Count; i++)
                    nextIndexes.Add(m_selectedIndexes[i] + m_patternSize);

                m_selectedIndexes = nextIndexes;
            }

            return nextIndexes;
        }

    }
}
