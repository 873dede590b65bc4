/*
 * Translates between the host's test, status and pair identifiers and the numbers used by the
 * signal processor. Each translation table is an array of small structs scanned in order until a
 * sentinel entry whose enumVal is -1, so the first matching entry wins and the sentinel must stay
 * last. Status maps a processor status code and a star warning flag to a ResultStatus. DspTestType
 * and DspTestVec map a TestID to a processor test number and its selection bit, using a separate
 * table for far-end tests. DspPairIndex maps a pair to a processor slot by a fixed switch. Lookups
 * that find nothing return Invalid or 0 rather than failing.
 */
using System.Resources;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;


namespace TesterDsp
{
    public class EnumsDsp
    {
        /// <summary>
        /// Links a ResultStatus value to a processor status code; star selects which of two results
        /// a shared code yields.
        /// </summary>
        private struct EnumStatusPair
        {
            public int      enumVal;
            public int      DspEnumVal;
            public bool     star;
        }

        private struct EnumValuePair
        {
            public int      enumVal;
            public int      DspEnumVal;
        };

        /// <summary>
        /// Adds DspEnumVec, a single-bit mask for the test, to the value pair.
        /// </summary>
        private struct EnumValuePair3
        {
            public int      enumVal;
            public int      DspEnumVal;
            public int      DspEnumVec;
        };

   
        /// <summary>
        /// Processor codes 0 and 2 each appear twice, once per star setting: code 2 gives 4 without
        /// the flag and 3 with it, and code 0 gives 0 or 1. Codes 1 and 3 have only an unstarred
        /// entry.
        /// </summary>
        static private EnumStatusPair[] m_statusTbl = new EnumStatusPair[] 
        {
			new EnumStatusPair() { enumVal=0, DspEnumVal=0, star=false },
            new EnumStatusPair() { enumVal=2, DspEnumVal=1, star=false },
            new EnumStatusPair() { enumVal=4, DspEnumVal=2, star=false },
            new EnumStatusPair() { enumVal=1, DspEnumVal=0, star=true },
            new EnumStatusPair() { enumVal=3, DspEnumVal=2, star=true },
            new EnumStatusPair() { enumVal=5, DspEnumVal=3, star=false },
			
			new EnumStatusPair() { enumVal=-1, DspEnumVal=-1, star=false }
		};


        /// <summary>
        /// Maps near-end TestIDs to processor test numbers and masks. Every mask is a single bit,
        /// mostly bit DspEnumVal, for example type 9 with 512. TestIDs 1, 2, 3, 5, 6 and 16 all
        /// share mask 8 although their types differ. Several TestIDs also share a type: 5 and 6
        /// give 5, 20 and 21 give 18, and 19, 22 and 23 give 19.
        /// </summary>
        static private EnumValuePair3[] m_testTypeTbl = new EnumValuePair3[] 
        {
			new EnumValuePair3() { enumVal=15, DspEnumVal=1, DspEnumVec=2 },
            new EnumValuePair3() { enumVal=4, DspEnumVal=2, DspEnumVec=4 },
            new EnumValuePair3() { enumVal=5, DspEnumVal=5, DspEnumVec=8 },
            new EnumValuePair3() { enumVal=6, DspEnumVal=5, DspEnumVec=8 },
            new EnumValuePair3() { enumVal=1, DspEnumVal=4, DspEnumVec=8 },
            new EnumValuePair3() { enumVal=2, DspEnumVal=21, DspEnumVec=8 },
            new EnumValuePair3() { enumVal=3, DspEnumVal=20, DspEnumVec=8 },
            new EnumValuePair3() { enumVal=16, DspEnumVal=3, DspEnumVec=8 },
            new EnumValuePair3() { enumVal=17, DspEnumVal=9, DspEnumVec=512 },
            new EnumValuePair3() { enumVal=7, DspEnumVal=7, DspEnumVec=128 },
            new EnumValuePair3() { enumVal=8, DspEnumVal=6, DspEnumVec=64 },
            new EnumValuePair3() { enumVal=9, DspEnumVal=16, DspEnumVec=65536 },
            new EnumValuePair3() { enumVal=10, DspEnumVal=10, DspEnumVec=1024 },
            new EnumValuePair3() { enumVal=11, DspEnumVal=22, DspEnumVec=4194304 },
            new EnumValuePair3() { enumVal=12, DspEnumVal=25, DspEnumVec=33554432 },
            new EnumValuePair3() { enumVal=13, DspEnumVal=27, DspEnumVec=134217728 },
            new EnumValuePair3() { enumVal=14, DspEnumVal=8, DspEnumVec=256 },
            new EnumValuePair3() { enumVal=20, DspEnumVal=18, DspEnumVec=262144 },
            new EnumValuePair3() { enumVal=21, DspEnumVal=18, DspEnumVec=262144 },
            new EnumValuePair3() { enumVal=22, DspEnumVal=19, DspEnumVec=524288 },
            new EnumValuePair3() { enumVal=23, DspEnumVal=19, DspEnumVec=524288 },
            new EnumValuePair3() { enumVal=19, DspEnumVal=19, DspEnumVec=524288 },
            new EnumValuePair3() { enumVal=-1, DspEnumVal=-1, DspEnumVec=-1 }
		};

        /// <summary>
        /// Far-end table covering only TestIDs 8 to 14; each mask is bit DspEnumVal, for example
        /// type 17 with 131072. Any other TestID finds no entry here, even when the near-end table
        /// has one.
        /// </summary>
        static private EnumValuePair3[] m_testTypeTblFar = new EnumValuePair3[] 
		{  
            new EnumValuePair3() { enumVal=8, DspEnumVal=11, DspEnumVec=2048 },
            new EnumValuePair3() { enumVal=9, DspEnumVal=17, DspEnumVec=131072 },
            new EnumValuePair3() { enumVal=10, DspEnumVal=12, DspEnumVec=4096 },
            new EnumValuePair3() { enumVal=11, DspEnumVal=23, DspEnumVec=8388608 },
            new EnumValuePair3() { enumVal=12, DspEnumVal=26, DspEnumVec=67108864 },
            new EnumValuePair3() { enumVal=13, DspEnumVal=28, DspEnumVec=268435456 },
            new EnumValuePair3() { enumVal=14, DspEnumVal=15, DspEnumVec=32768 },
			new EnumValuePair3() { enumVal=-1, DspEnumVal=-1, DspEnumVec=-1 }
		};



        /// <summary>
        /// Looks up the processor value for a host value. Entries whose DspEnumVal is -1 are
        /// skipped, and -1 is returned when the sentinel is reached first.
        /// </summary>
        static int FindDspItem(int enumVal, EnumValuePair[] m_tbl)
        {
            int i = 0;
            while (m_tbl[i].enumVal != -1)
            {
                if (m_tbl[i].DspEnumVal != -1)
                {
                    if (m_tbl[i].enumVal == enumVal)
                    {
                        return (m_tbl[i].DspEnumVal);
                    }
                }
                i++;
            }
            return (-1);
        }

        static int FindDspItemEnum(int enumVal, EnumValuePair3[] m_tbl)
        {
            int i = 0;
            while (m_tbl[i].enumVal != -1)
            {
                if (m_tbl[i].DspEnumVal != -1)
                {
                    if (m_tbl[i].enumVal == enumVal)
                    {
                        return (m_tbl[i].DspEnumVal);
                    }
                }
                i++;
            }
            return (-1);
        }

        /// <summary>
        /// Same scan as FindDspItemEnum but returns the mask column, still skipping entries by
        /// their DspEnumVal.
        /// </summary>
        static int FindDspItemVec(int enumVal, EnumValuePair3[] m_tbl)
        {
            int i = 0;
            while (m_tbl[i].enumVal != -1)
            {
                if (m_tbl[i].DspEnumVal != -1)
                {
                    if (m_tbl[i].enumVal == enumVal)
                    {
                        return (m_tbl[i].DspEnumVec);
                    }
                }
                i++;
            }
            return (-1);
        }

        /// <summary>
        /// Reverse lookup: finds the first entry with the given processor value and returns its
        /// host value, or -1.
        /// </summary>
        static int FindItem(int dspEnumVal, EnumValuePair[] m_tbl)
        {
            int i = 0;
            while (m_tbl[i].enumVal != -1)
            {
                if (m_tbl[i].DspEnumVal != -1)
                {
                    if (m_tbl[i].DspEnumVal == dspEnumVal)
                    {
                        return (m_tbl[i].enumVal);
                    }
                }
                i++;
            }
            return (-1);
        }

        /// <summary>
        /// Returns Invalid when no entry matches both the code and the star flag. For example,
        /// code 1 with the star flag set matches nothing.
        /// </summary>
        static public ResultStatus
        Status(
            int DspStatus,
            bool starWarn)
        {
            // Matches on both code and flag and returns the first hit; for example code 3 without
            // the flag returns 5.
            int i = 0;
            while (m_statusTbl[i].enumVal != -1)
            {
                if (m_statusTbl[i].DspEnumVal == DspStatus)
                {
                    if (m_statusTbl[i].star == starWarn)
                    {
                        return (ResultStatus)(m_statusTbl[i].enumVal);
                    }
                }
                i++;
            }
            return (ResultStatus.Invalid); 
        }

        static public int
        DspTestType(
            TestID testId,
            bool farEnd)
        {
            // The farEnd flag selects the table and does not fall back to the near-end table, so
            // TestID 17 yields 0 with farEnd true and 9 with farEnd false.
            int dspType;
            if (farEnd)
            {
                dspType = FindDspItemEnum((int)testId, m_testTypeTblFar);
            }
            else
            {
                dspType = FindDspItemEnum((int)testId, m_testTypeTbl);
            }

            int testType;
		    if (dspType == -1) 
		    {
			    // A missing TestID becomes 0; no entry in either table holds type 0, so it never
			    // collides with a listed type.
			    testType = 0;
		    }
		    else
		    {
                testType = dspType;
		    }
            return testType;
        }

        static public int
        DspTestVec(
            TestID testId,
            bool farEnd)
        {
            // Uses the same table choice as DspTestType. For example, TestID 9 gives 65536
            // near-end and 131072 far-end, and an unlisted TestID gives 0, a mask with no bits
            // set.
            int vecIndex;

            if (farEnd)
            {
                vecIndex = FindDspItemVec((int)testId, m_testTypeTblFar);
            }
            else
            {
                vecIndex = FindDspItemVec((int)testId, m_testTypeTbl);
            }

            int testVec;
		    if (vecIndex == -1) 
		    {
			    testVec = 0;
		    }
		    else
		    {
                testVec = vecIndex;
		    }
            return testVec;
        }


        

        /// <summary>
        /// Maps a pair to its processor slot. The elfext flag shifts Pair78, Pair36_78, Pair36_45 and
        /// Pair45_78 to other slots. An unlisted pair returns 0, the same slot as Pair12.
        /// </summary>
        static public int DspPairIndex(PairID pairID, bool elfext) 
        {
            // Without elfext, Pair78, Pair36_12 and Pair36_45 all map to slot 3. With elfext,
            // Pair78 and Pair36_45 move to 4 and Pair36_78 moves to 5. Slots run from 0 to 11.
            switch (pairID)
            {
                case PairID.Pair12: return 0;
                case PairID.Pair36: return 1;
                case PairID.Pair45: return 2;
                case PairID.Pair78: return elfext?4:3;
                case PairID.Pair36_12: return 3;
                case PairID.Pair12_36: return 0;
                case PairID.Pair12_45: return 1;
                case PairID.Pair12_78: return 2;
                case PairID.Pair36_78: return elfext?5:4;
                case PairID.Pair36_45: return elfext?4:3;
                case PairID.Pair45_12: return 6;
                case PairID.Pair45_36: return 7;
                case PairID.Pair45_78: return elfext?8:5;
                case PairID.Pair78_12: return 9;
                case PairID.Pair78_36: return 10;
                case PairID.Pair78_45: return 11;
            }
            return 0;
        }
	}
}
