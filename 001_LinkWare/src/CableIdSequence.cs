/*
 * Generates a run of cable IDs between a start and an end string of equal length, such as "A01" to
 * "A12". VerifyIDSet checks the pair and records in m_nameIdx which character positions change
 * between them. CalcTotalIDs then stores the start and end and counts the run by calling
 * CalcNextID repeatedly. CalcNextID steps the recorded positions like an odometer, rightmost
 * first, and uses IncrementDigit to carry digit positions through '9'. MaxSize must be set before
 * VerifyIDSet, and VerifyIDSet and CalcTotalIDs must both run before CalcNextID, which reads the
 * stored index, start and end.
 */
using System;
using System.Windows.Forms;

namespace LinkWare
{
    public class CableIdSequence
    {
        /// <summary>
        /// Upper limit on ID length. While it is 0, every pair fails ChkInputStrings, since an ID
        /// must be at least one character long.
        /// </summary>
        private int m_maxSize;        //idLength
        private string m_startID;
        private string m_endID; 
        private string m_nextID;
      
        /// <summary>
        /// Positions of the characters that step, in left-to-right order, filled by
        /// CheckIDandSetIndex; it holds at most 100 entries.
        /// </summary>
        private int[] m_nameIdx;
        /// <summary>
        /// Number of valid entries at the front of m_nameIdx.
        /// </summary>
        private int m_nameIdxCount;
        /// <summary>
        /// Count of IDs in the run including the start, set by CalcTotalIDs.
        /// </summary>
        private int m_totalIDs;
        
        public int MaxSize { get { return m_maxSize; } set { m_maxSize = value; } }
        public int TotalIds { get { return m_totalIDs; } }
        public CableIdSequence()
        {
           m_nameIdx = new int[100];
        }

       

        public bool VerifyIDSet(string start , string end)
        {
            string tmpSptr = start;
            string tmpEptr = end;

            if (!ChkInputStrings(start, end)) return false;                      
            if (!CheckIDandSetIndex(tmpSptr, tmpEptr)) return false;
            
            return true;
        }


        public bool ChkInputStrings(string start, string end)
        {
            if (string.IsNullOrEmpty(start) || string.IsNullOrEmpty(end)) return false;
            if (start.Length == 0 || end.Length == 0) return false;
            if (start.Length > m_maxSize || end.Length > m_maxSize) return false;
            if (start.Length != end.Length) return false;
            if (start == end) return false;
            return true;
        }

        /// <summary>
        /// Walks both strings position by position and collects the positions that step. Letters
        /// that differ are recorded, and the start letter must not be later than the end one.
        /// Digits are recorded when the start digit is lower, or when they are equal and the digit
        /// just left of them is already recorded, so "A09" to "A12" records positions 1 and 2. Any
        /// other pair of characters must match exactly. The result is copied to m_nameIdx only on
        /// success, so a failed check leaves the previous index in place.
        /// </summary>
        public bool CheckIDandSetIndex(string tmpSptr, string tmpEptr)
        {
            int i;
            int count = 0;
            int[] tmpNameIdx = new int[100];
            int j = tmpSptr.Length;

            //Set temp array values to zero
            for (i = 0; i < m_maxSize; i++)
                tmpNameIdx[i] = 0;

            for (i = 0; i < j; ++i)
            {
                // A NUL character ends the scan; later positions are not compared.
                if (tmpSptr[i] == 0 || tmpEptr[i] == 0) break;
                if (Char.IsLetter(tmpSptr[i]) && Char.IsLetter(tmpEptr[i]))
                {
                    if (tmpSptr[i] != tmpEptr[i])
                    {
                        if (tmpSptr[i] > tmpEptr[i]) return false;
                        tmpNameIdx[count] = i;
                        ++count;
                    }
                    continue;
                }
                if (Char.IsNumber(tmpSptr[i]) && Char.IsNumber(tmpEptr[i]))
                {
                    // A higher start digit is allowed only as a lower digit of a number whose
                    // higher digit positions were already recorded.
                    if (tmpSptr[i] > tmpEptr[i])
                    {
                        if (count == 0) return false;

                        // make sure end string after count is digits 
                        for (int pk = 1; pk <= count; pk++)
                        {
                            char s = tmpSptr[i - pk];
                            char e = tmpEptr[i - pk];
                            // For "A09" to "A12" at position 2, pk 1 looks at position 1, which
                            // holds '0' and '1' and was recorded; since '0' < '1', position 2 is
                            // recorded and the loop ends. The pair is rejected if the recorded
                            // entry pk steps back is not the adjacent position, or if a non-digit
                            // start is paired with an end digit.
                            if (!(Char.IsNumber(s)) && Char.IsNumber(e) || tmpNameIdx[count - pk] != i - pk) return false;
                                if (count >= pk && s < e || (s == '0' && e == '0'))
                                {
                                    tmpNameIdx[count] = i;
                                    count++;

                                    break;
                                }
                        }                
                        continue;
                    }
                    else
                    {
                        if (tmpSptr[i] == tmpEptr[i])
                        {
                            char prevC = i > 0 ? tmpSptr[i - 1] : '\0';
                            char prevD = i > 0 ? tmpEptr[i - 1] : '\0';
                            if (count > 0 && Char.IsDigit(prevC) && Char.IsDigit(prevD) && tmpNameIdx[count - 1] == i - 1)
                            {
                                tmpNameIdx[count] = i;
                                ++count;
                            }
                        }
                        else
                        {
                            tmpNameIdx[count] = i;
                            ++count;
                        }
                        continue;
                    }
                }
                if (tmpSptr[i] != tmpEptr[i]) return false;
            }

            if (count == 0) return false; // STATUS_NOZERO; No Increment Code was found

            // m_nameIdx is written only here, after every position has passed.
            for (int n = 0; n < count; n++)
                m_nameIdx[n] = tmpNameIdx[n];    // Transfer Index to Global Area
            m_nameIdxCount = count;

            return true;            
        }


        /* ***************************************************************************
         * CalcNextID:
         *     Starts with a terminal string that has been verified in the dialog box
         *     and returns the next ID in the sequence each time the method is called.
         *     The end string is used to determine whether a number is to be
         *     incremented or to wrap around back to 0.
         * ***************************************************************************/
        public string CalcNextID(string start)
        {
            // Empty input gives null, and so does reaching the end ID, which stops the loop in
            // CalcTotalIDs.
            if (string.IsNullOrEmpty(start)) return null;      // STATUS_OVER
            if (start == m_endID)
                return null;

            m_nextID = start;

            char[] tmpc = m_nextID.ToCharArray();

            // Positions are visited from the rightmost, so the rightmost position that can still
            // step is the one that changes, and every position to its right has already been reset
            // or wrapped.
            for (int i = m_nameIdxCount - 1; i >= 0; i--)
            {
                char eptr = m_endID[m_nameIdx[i]];
                char sptr = tmpc[m_nameIdx[i]];

                // While this position is below its end character, stepping it gives the next ID:
                // "A01" towards "A12" becomes "A02".
                if (eptr > sptr)
                {
                    tmpc[m_nameIdx[i]]++;
                    m_nextID = new string(tmpc);
                    return m_nextID;
                }

                // An end digit of '0' gives no upper bound, so this digit counts from 0 to 9; on a
                // wrap the loop carries to the next position on the left.
                if (eptr == '0' && sptr != '0')
                {
                    if (IncrementDigit(i))
                        return m_nextID;

                    // IncrementDigit writes to m_nextID, not to tmpc, so the array is reloaded
                    // before the next position is handled.
                    tmpc = m_nextID.ToCharArray();
                    continue;
                }
               
                // This position has reached its end character. The code either resets it or lets
                // it count past the end digit, because a higher digit has not yet reached its own
                // end.
                bool zeroDigits = false;
                for (int pk = 1; pk <= i; pk++)
                {
                    // If the neighbour is not the adjacent recorded position, or either character
                    // is not a digit, the position resets to its start character and the carry
                    // moves left. For "AA" to "CC", "AC" becomes "AA" here and then "BA".
                    if (m_nameIdx[i] -pk != m_nameIdx[i- pk] || !Char.IsNumber(tmpc[m_nameIdx[i - pk]]) || !Char.IsNumber(tmpc[m_nameIdx[i]]))
                    {
                        tmpc[m_nameIdx[i]] = m_startID[m_nameIdx[i]];
                        m_nextID = new string(tmpc);
                        zeroDigits = true;
                        break;
                    }

                    // For "A09" to "A12", position 2 holds '9' while position 1 holds '0', short
                    // of its end '1'. IncrementDigit wraps position 2 to '0', and the loop then
                    // steps position 1, giving "A10".
                    if (tmpc[m_nameIdx[i - pk]] != m_endID[m_nameIdx[i - pk]])  
                    {
                        if (!(tmpc[m_nameIdx[i - pk]] == '0' && m_endID[m_nameIdx[i - pk]] == '0'))  
                        {
                            if (IncrementDigit(i))
                                return m_nextID;
                            tmpc = m_nextID.ToCharArray();
                            zeroDigits = true;
                            break;
                        }
                    }
                }

                // No higher digit needed this one to keep counting, so it resets to its start
                // character and the carry moves left.
                if (!zeroDigits)
                {
                    tmpc[m_nameIdx[i]] = m_startID[m_nameIdx[i]];
                    m_nextID = new string(tmpc);
                }
            }
            // Reached only when every position carried; the fully reset string is returned.
            m_nextID = new string(tmpc);
            return m_nextID;
        }


        /// <summary>
        /// Steps the digit at the index-th recorded position of m_nextID and stores the result back
        /// in m_nextID. It returns true when the digit stepped, and false when '9' wrapped to '0'
        /// and the caller must carry.
        /// </summary>
        public bool IncrementDigit(int index)
        {
            bool retVal = false;

            char[] tmpnext = m_nextID.ToCharArray();
            if (tmpnext[m_nameIdx[index]] != '9')
            {
                tmpnext[m_nameIdx[index]]++;
                retVal = true;
            }
            else
                tmpnext[m_nameIdx[index]] = '0';
            m_nextID = new string(tmpnext);

            return retVal;
        }


        // Calculates the total number of unique cable IDs to be generated in the
        // specified range. If greater than 10,000 then return false.
        //
        public bool CalcTotalIDs(string start, string end)
        {
            // These fields must be set before the loop because CalcNextID reads the start and end
            // from them. m_nextID is passed in as the current ID and replaced by each call.
            m_nextID = start;
            m_endID = end;
            m_startID = start;
            m_totalIDs = 1;

            while (CalcNextID(m_nextID) != null)
            {
                // The count starts at 1 for the start ID and is tested before it grows. A run of
                // exactly 10000 IDs returns true; a run of 10001 returns false.
                if (m_totalIDs++ >= 10000)
                    return false;
            }

            return true;
        }
    } // END class CableIdSequence
}
