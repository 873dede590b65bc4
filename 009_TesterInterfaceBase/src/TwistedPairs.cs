/*
 * Supplies the pair tables and pair labels that copper tests and plots use to size and order their
 * per-pair storage. GetPairIDTable maps a test type, and for some types a coax flag, to one of
 * five shared static arrays. The iterator and the label map both draw on it, and PairIdText gives
 * each pair's default label.
 */
using System.Collections;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Pair tables and pair labels for twisted-pair tests
    /// </summary>
    public static class TwistedPairs
    {
        /// <summary>
        /// Returns text label for passed pair
        /// </summary>
        public static string PairIdText(PairID pairID)
        {
            // Any pair not listed, including NotSet, gives an empty string.
            switch (pairID)
            {
                case PairID.Pair12 : return "1,2";
                case PairID.Pair36 : return "3,6";
                case PairID.Pair45 : return "4,5";
                case PairID.Pair78 : return "7,8";
                case PairID.PairAvg: return "Avg";
                case PairID.Pair12_36: return "1,2-3,6";
                case PairID.Pair12_45 : return "1,2-4,5";
                case PairID.Pair12_78 : return "1,2-7,8";
                case PairID.Pair36_12 : return "3,6-1,2";
                case PairID.Pair36_45 : return "3,6-4,5";
                case PairID.Pair36_78 : return "3,6-7,8";
                case PairID.Pair45_12 : return "4,5-1,2";
                case PairID.Pair45_36 : return "4,5-3,6";
                case PairID.Pair45_78 : return "4,5-7,8";
                case PairID.Pair78_12 : return "7,8-1,2";
                case PairID.Pair78_36 : return "7,8-3,6";
                case PairID.Pair78_45 : return "7,8-4,5";
                case PairID.COAX: return "coax";
                default : return "";
            }
        }

        /// <summary>
        /// Collection of TwistPairIDs
        /// </summary>
        static PairID[] m_pairIDTable1 = {PairID.Pair12, PairID.Pair36, PairID.Pair45, PairID.Pair78};
        /// <summary>
        /// All five tables are shared static arrays handed out by reference, so a caller that
        /// writes into a returned array changes it for every later caller.
        /// </summary>
        static PairID[] m_pairIDTable2 = {PairID.Pair12, PairID.Pair36, PairID.Pair45, PairID.Pair78, PairID.PairAvg};
        /// <summary>
        /// Holds each unordered combination of two pairs once: six entries for four pairs.
        /// </summary>
        static PairID[] m_pairIDTable3 = 
        {
            PairID.Pair12_36, PairID.Pair12_45, PairID.Pair12_78,
            PairID.Pair36_45, PairID.Pair36_78, PairID.Pair45_78
        };
        /// <summary>
        /// Holds every ordered combination of two different pairs: twelve entries, covering both
        /// directions of each combination.
        /// </summary>
        static PairID[] m_pairIDTable4 =
        {
            PairID.Pair12_36, PairID.Pair12_45, PairID.Pair12_78,
            PairID.Pair36_12, PairID.Pair36_45, PairID.Pair36_78,
            PairID.Pair45_12, PairID.Pair45_36, PairID.Pair45_78,
            PairID.Pair78_12, PairID.Pair78_36, PairID.Pair78_45 
        };

        static PairID[] m_pairIDTableCoax = { PairID.COAX };

        /// <summary>
        /// Returns collection of pairIds
        /// </summary>
        /// <param name="coax">coax length for tdr/tdx</param>
        public static PairID[] GetPairIDTable(TestID testType, bool coax)
        {
            // The coax flag matters only for the first two groups, where it swaps in the one-entry
            // coax table. The crosstalk groups return the same table either way, and unlisted
            // types give null.
            switch (testType)
            {
                case TestID.PropDelay :
                case TestID.DelaySkew :
                case TestID.Resistance :
                case TestID.Impedance:
                case TestID.ImpedanceAnomalyM:
                case TestID.InsertionLoss :
                case TestID.PsNext :
                case TestID.PsAcrN :
                case TestID.PsAcrF :
                case TestID.ReturnLoss :
                case TestID.Tdr :
                case TestID.Tcl :
                case TestID.Tctl :
                case TestID.CmRl :
                case TestID.ElTctl:
                case TestID.UnbalancedRes:
                    // standard PairId table
                    return coax ? m_pairIDTableCoax : m_pairIDTable1;
                
                case TestID.LengthCopper:
                    // use scalar pair table
                    return coax ? m_pairIDTableCoax : m_pairIDTable2;

                case TestID.Next:
                case TestID.AcrN:
                case TestID.Tdx:
                case TestID.UnbalP2PRes:
                    // use back-to-back pair table
                    return m_pairIDTable3;

                case TestID.AcrF :
                case TestID.CdNext :
                case TestID.CdFext :
                    // use bi-directional pair table
                    return m_pairIDTable4;

                default :
                   return null;
            }
        }

        /// <summary>
        /// Gets count of pairs for the passed test type
        /// </summary>
        public static int GetPairCount(TestID testType, bool coax)
        {
            // For example, LengthCopper gives 5 without coax and 1 with coax; a type with no table
            // gives 0.
            PairID[] pairIDs = TwistedPairs.GetPairIDTable(testType, coax);
            if (pairIDs == null)
            {
                return 0;
            }
            return pairIDs.Length;
        }

        /// <summary>
        /// Returns table of pair ids for scalar tests
        /// </summary>
        public static PairID[] ScalarTestPairs()
        {
            return m_pairIDTable2;
        }

        /// <summary>
        /// Gets table with matching count
        /// </summary>
        public static PairID[] GetPairIDTable(int pairCount)
        {
            // Reverses the table lookup by size alone: 6 gives the one-direction combination table
            // and 12 the bi-directional one. A count of 1 is not mapped, so the coax table cannot
            // be recovered this way and gives null.
            switch (pairCount)
            {
                case 4 :
                    return m_pairIDTable1;
                case 5 :
                    return m_pairIDTable2;
                case 6 :
                    return m_pairIDTable3;
                case 12 :
                    return m_pairIDTable4;
                default :
                    return null;
            }
        }
    }

    /// <summary>
    /// Iteration tool for all twisted pairs
    /// </summary>
    public class TwistedPairIterator : IEnumerable
    {
        private TestID m_testType;
        private bool m_coax;

        /// <summary>
        /// Only the test type and coax flag are stored; the table is looked up again on every call.
        /// </summary>
        public TwistedPairIterator(TestID testType, bool coax)
        {
            m_testType = testType;
            m_coax = coax;
        }

        /// <summary>
        /// Returns count of pairs insised this test
        /// </summary>
        public int PairCount()
        {
            PairID[] pairIDs = TwistedPairs.GetPairIDTable(m_testType, m_coax);
            if (pairIDs != null)
            {
                return pairIDs.Length;
            }
            return 0;
        }

        /// <summary>
        /// IEnumerable interface method
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // The non-generic IEnumerable yields each PairID boxed as object, so a foreach over
            // this iterator needs an explicit PairID loop variable to unbox it. A type with no
            // table yields nothing.
            PairID[] pairIDs = TwistedPairs.GetPairIDTable(m_testType, m_coax);
            if (pairIDs != null)
            {
                foreach (PairID pairID in pairIDs)
                {
                    yield return pairID;
                }
            }
        }
    }

    /// <summary>
    /// For a specific test, contains addressable collection of pair names
    /// </summary>
    public class TwistedPairLabels
    {
        private TestID m_testType;
        private Dictionary<PairID, string> m_pairTextMap;

        public TwistedPairLabels(TestID testType)
        {
            m_testType = testType;
            m_pairTextMap = new Dictionary<PairID, string>();
            // The map is always built from the non-coax table, so the COAX key is never in it; the
            // indexer returns "coax" for that pair directly.
            PairID[] pairIDs = TwistedPairs.GetPairIDTable(testType, false);
            if (pairIDs != null)
            {
                foreach (PairID pairID in pairIDs)
                {
                    m_pairTextMap.Add(pairID, TwistedPairs.PairIdText(pairID));
                }
            }
        }

        public void ModifyPair(PairID pair, string pairText)
        {
            // Only pairs already in the map can be relabelled. Other pairs are ignored rather than
            // added, so the key set stays that of the test's table.
            if (m_pairTextMap != null && m_pairTextMap.ContainsKey(pair))
            {
                m_pairTextMap[pair] = pairText;
            }
        }

        /// <summary>
        /// Addressable by PairId
        /// </summary>
        public string this[PairID pair]
        {
            get
            {
                if (pair == PairID.COAX)
                {
                    return "coax";
                }
                // Pairs outside the test's table read as an empty string: in a Next label map,
                // Pair12 gives "" while Pair12_36 gives "1,2-3,6".
                if (m_pairTextMap == null || !m_pairTextMap.ContainsKey(pair))
                {
                    return "";
                }
                return m_pairTextMap[pair];
            }
        }
    }
}
