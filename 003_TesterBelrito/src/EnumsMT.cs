/*
 * Translates between this program's enum codes and MT codes using static lookup tables that the
 * static constructor builds once. Each table ends in a row whose fields are all -1, and every
 * lookup loop stops there. Status maps an MT status code plus a star flag to a ResultStatus.
 * MTTestType maps a TestID to its MT test-type code, returning -1 when none exists. MTPairIndex
 * maps a PairID to an MT pair index with a switch rather than a table, and the elfext flag shifts
 * some results.
 */
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterBelrito
{
    public class EnumsMT
    {
        /// <summary>
        /// One row of the status table. star lets one MT code yield two statuses: MT 0 gives 0
        /// without the star and 1 with it.
        /// </summary>
        private struct EnumStatusPair
        {
            internal int enumVal;

            internal int MTEnumVal;

            internal bool star;
        }

        /// <summary>
        /// One row of the test-type table, pairing a TestID value with its MT code.
        /// </summary>
        private struct EnumValuePair
        {
            internal int enumVal;

            internal int MTEnumVal;
        }

        /// <summary>
        /// Seven rows: six (MT code, star) pairs, all distinct, plus the -1 terminator. Because no
        /// pair repeats, the row order does not change what Status returns.
        /// </summary>
        private static EnumsMT.EnumStatusPair[] m_statusTbl;

        /// <summary>
        /// Twenty-one mappings plus the terminator. MT codes 16 and 17 each appear for two enum
        /// values, 20 and 21 and then 22 and 23, so a reverse lookup returns only the first of each
        /// pair.
        /// </summary>
        private static EnumsMT.EnumValuePair[] m_testTypeTbl;

        /// <summary>
        /// Linear scan from row 0, returning the MT code of the first row whose enumVal matches, or
        /// -1. The table must end in a -1 row, or the scan runs past the end of the array. Example:
        /// enumVal 15 matches row 0 and gives 14, while 6 matches no row and gives -1.
        /// </summary>
        private static int FindMTItem(int enumVal, EnumsMT.EnumValuePair[] m_tbl)
        {
            int num = 0;
            while (m_tbl[num].enumVal != -1)
            {
                if (m_tbl[num].MTEnumVal == -1)
                {
                    return -1;
                }
                if (m_tbl[num].enumVal == enumVal)
                {
                    return m_tbl[num].MTEnumVal;
                }
                num++;
            }
            return -1;
        }

        /// <summary>
        /// Scans the table the same way as FindMTItem, stopping at a -1 row. MTTestType goes
        /// through this method.
        /// </summary>
        private static int FindMTItemEnum(int enumVal, EnumsMT.EnumValuePair[] m_tbl)
        {
            int num = 0;
            while (m_tbl[num].enumVal != -1)
            {
                if (m_tbl[num].MTEnumVal == -1)
                {
                    return -1;
                }
                if (m_tbl[num].enumVal == enumVal)
                {
                    return m_tbl[num].MTEnumVal;
                }
                num++;
            }
            return -1;
        }

        /// <summary>
        /// Reverse lookup from an MT code to the enum value, where the first matching row wins.
        /// Example: MT 16 reaches row 16 before row 17 and gives 20, never 21.
        /// </summary>
        private static int FindItem(int MTEnumVal, EnumsMT.EnumValuePair[] m_tbl)
        {
            int num = 0;
            while (m_tbl[num].enumVal != -1)
            {
                int mTEnumVal = m_tbl[num].MTEnumVal;
                if (mTEnumVal == -1)
                {
                    return -1;
                }
                if (mTEnumVal == MTEnumVal)
                {
                    return m_tbl[num].enumVal;
                }
                num++;
            }
            return -1;
        }

        /// <summary>
        /// Both the code and the star flag must match. For example, (0, false) gives 0 and (0,
        /// true) gives 1. A pair missing from the table, such as (1, true), gives NotSet.
        /// </summary>
        public static ResultStatus Status(int MTStatus, [MarshalAs(UnmanagedType.U1)] bool starWarn)
        {
            // A table whose first row is already the terminator has nothing to match, so the
            // result is NotSet.
            if (EnumsMT.m_statusTbl[0].enumVal != -1)
            {
                int num = 0;
                // The -1 row is never compared; reaching it returns NotSet.
                while (!(EnumsMT.m_statusTbl[num].MTEnumVal == MTStatus && EnumsMT.m_statusTbl[num].star == starWarn))
                {
                    num++;
                    // The index is tested after it is incremented, so a pair that matches no row
                    // stops at the terminator rather than reading past it.
                    if (EnumsMT.m_statusTbl[num].enumVal == -1)
                    {
                        return ResultStatus.NotSet;
                    }
                }
                // The row's enumVal is cast straight to ResultStatus. Example: (2, true) matches
                // row 4 and gives 3, and (3, false) matches row 5 and gives 5.
                return (ResultStatus)EnumsMT.m_statusTbl[num].enumVal;
            }
            return ResultStatus.NotSet;
        }

        /// <summary>
        /// Returns -1 for any TestID that has no row. Example: TestID 16 gives 19, and TestID 18 is
        /// absent and gives -1.
        /// </summary>
        public static int MTTestType(TestID testId)
        {
            int num = EnumsMT.FindMTItemEnum((int)testId, EnumsMT.m_testTypeTbl);
            int result;
            if (num == -1)
            {
                result = -1;
            }
            else
            {
                result = num;
            }
            return result;
        }

        /// <summary>
        /// PairIDs 4, 10, 11 and 14 depend on elfext. Example: 4 gives 3 without it and 4 with it,
        /// and 14 gives 5 or 8. Any value not listed, such as 0 or 5, falls through to 0, which is
        /// the same index that 1 and 6 give.
        /// </summary>
        public static int MTPairIndex(PairID pairID, [MarshalAs(UnmanagedType.U1)] bool elfext)
        {
            switch ((int)pairID)
            {
                case 1:
                case 6:
                    return 0;
                case 2:
                case 7:
                    return 1;
                case 3:
                case 8:
                    return 2;
                case 4:
                case 10:
                    return elfext ? 4 : 3;
                case 9:
                    return 3;
                case 11:
                    return elfext ? 5 : 4;
                case 12:
                    return 6;
                case 13:
                    return 7;
                case 14:
                    return elfext ? 8 : 5;
                case 15:
                    return 9;
                case 16:
                    return 10;
                case 17:
                    return 11;
            }
            return 0;
        }

        /// <summary>
        /// Runs before the first use of any static member, so both tables exist before Status,
        /// MTTestType or the Find methods read them.
        /// </summary>
        static EnumsMT()
        {
            EnumsMT.EnumStatusPair[] array = new EnumsMT.EnumStatusPair[7];
            array[0].enumVal = 0;
            array[0].MTEnumVal = 0;
            array[0].star = false;
            array[1].enumVal = 2;
            array[1].MTEnumVal = 1;
            array[1].star = false;
            array[2].enumVal = 4;
            array[2].MTEnumVal = 2;
            array[2].star = false;
            array[3].enumVal = 1;
            array[3].MTEnumVal = 0;
            array[3].star = true;
            array[4].enumVal = 3;
            array[4].MTEnumVal = 2;
            array[4].star = true;
            array[5].enumVal = 5;
            array[5].MTEnumVal = 3;
            array[5].star = false;
            // Terminator row. Status, FindMTItem, FindMTItemEnum and FindItem rely on it to stop
            // scanning.
            array[6].enumVal = -1;
            array[6].MTEnumVal = -1;
            array[6].star = false;
            EnumsMT.m_statusTbl = array;
            EnumsMT.EnumValuePair[] array2 = new EnumsMT.EnumValuePair[22];
            array2[0].enumVal = 15;
            array2[0].MTEnumVal = 14;
            array2[1].enumVal = 4;
            array2[1].MTEnumVal = 3;
            array2[2].enumVal = 5;
            array2[2].MTEnumVal = 4;
            array2[3].enumVal = 1;
            array2[3].MTEnumVal = 0;
            array2[4].enumVal = 2;
            array2[4].MTEnumVal = 1;
            array2[5].enumVal = 3;
            array2[5].MTEnumVal = 2;
            array2[6].enumVal = 16;
            array2[6].MTEnumVal = 19;
            array2[7].enumVal = 17;
            array2[7].MTEnumVal = 20;
            array2[8].enumVal = 7;
            array2[8].MTEnumVal = 6;
            array2[9].enumVal = 8;
            array2[9].MTEnumVal = 7;
            array2[10].enumVal = 9;
            array2[10].MTEnumVal = 8;
            array2[11].enumVal = 10;
            array2[11].MTEnumVal = 9;
            array2[12].enumVal = 11;
            array2[12].MTEnumVal = 10;
            array2[13].enumVal = 12;
            array2[13].MTEnumVal = 11;
            array2[14].enumVal = 13;
            array2[14].MTEnumVal = 12;
            array2[15].enumVal = 14;
            array2[15].MTEnumVal = 13;
            array2[16].enumVal = 20;
            array2[16].MTEnumVal = 16;
            array2[17].enumVal = 21;
            array2[17].MTEnumVal = 16;
            array2[18].enumVal = 22;
            array2[18].MTEnumVal = 17;
            array2[19].enumVal = 23;
            array2[19].MTEnumVal = 17;
            array2[20].enumVal = 19;
            array2[20].MTEnumVal = 15;
            // Terminator row for the test-type table. Without it the scans would index past
            // element 21.
            array2[21].enumVal = -1;
            array2[21].MTEnumVal = -1;
            EnumsMT.m_testTypeTbl = array2;
        }
    }
}
