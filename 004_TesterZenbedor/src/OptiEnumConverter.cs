namespace TesterZenbedor
{
    /// <summary>
    /// This class takes care of conversion between LabWorks and OptifiberCom(SignalMaster, OtdrSwitch etc.) enums. 
    /// </summary>
    public class OptiEnumConverter
    {
        #region class variables

        /// <summary>
        /// Stores mapping of OptiFiber enum TestType to LabWorks enum TestType
        /// </summary>
        static OptiLwEnumPair[] m_testTypeTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum Status to LabWorks enum Status
        /// </summary>
        static OptiLwEnumPair[] m_statusTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum LossMode to LabWorks enum LossMode
        /// </summary>
        static OptiLwEnumPair[] m_lossModeTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum LossMehod to LabWorks enum lossMethod
        /// </summary>
        static OptiLwEnumPair[] m_lossMethodTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum LightSource to LabWorks enum LightSourceType
        /// </summary>
        static OptiLwEnumPair[] m_lightSrcTypeTbl;
        
        /// <summary>
        /// Stores mapping of OptiFiber enum OtdrMode to LabWorks enum otdrMode
        /// </summary>
        static OptiLwEnumPair[] m_otdrModeTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum Qualification to LabWorks enum TestQualification
        /// </summary>
        static OptiLwEnumPair[] m_qualifyTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum EventType to LabWorks enum EventType
        /// </summary>
        static OptiLwEnumPair[] m_eventTypeTbl;

        /// <summary>
        /// Stores mapping of OptiFiber enum OtdrWarning to LabWorks enum OtdrWarning
        /// </summary>
        static OptiLwEnumPair[] m_otdrWarning;
        #endregion


        #region class functions

        /// <summary>
        /// This structure is used to store mapping between Optifiber enums to LabWorks enums. 
        /// </summary>
        private struct OptiLwEnumPair
        {
            public int lwEnumVal;
            public int optiEnumVal;
        }

        /// <summary>
        /// Builds the mapping tables. Each table ends with a -1/-1 entry.
        /// </summary>
        static OptiEnumConverter()
        {
            // Lookups match on optiEnumVal and return the first pair that matches, so an OptiFiber
            // value listed twice always resolves to the earlier entry. Any new pair must go above
            // the -1/-1 sentinel, which has to stay last in every table.
            m_testTypeTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 20, optiEnumVal = 260 },
                new OptiLwEnumPair { lwEnumVal = 21, optiEnumVal = 516 },
                new OptiLwEnumPair { lwEnumVal = 24, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 25, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 27, optiEnumVal = 3072 },
                new OptiLwEnumPair { lwEnumVal = 22, optiEnumVal = 64 },
                new OptiLwEnumPair { lwEnumVal = 23, optiEnumVal = 128 },
                new OptiLwEnumPair { lwEnumVal = 28, optiEnumVal = 16 },
                new OptiLwEnumPair { lwEnumVal = 29, optiEnumVal = 32 },
                new OptiLwEnumPair { lwEnumVal = 30, optiEnumVal = 4096 },
                new OptiLwEnumPair { lwEnumVal = 31, optiEnumVal = 8192 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            // This is not an identity mapping. For example, OptiFiber status 1 becomes LabWorks 2,
            // and OptiFiber 3 becomes LabWorks 5.
            m_statusTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 4, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 5, optiEnumVal = 3 },
                new OptiLwEnumPair { lwEnumVal = 6, optiEnumVal = 6 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            m_lossModeTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 3, optiEnumVal = 3 },
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            // OptiFiber loss method values map to the same LabWorks numbers.
            m_lossMethodTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 3, optiEnumVal = 3 },
                new OptiLwEnumPair { lwEnumVal = 4, optiEnumVal = 4 },
                new OptiLwEnumPair { lwEnumVal = 5, optiEnumVal = 5 },
                new OptiLwEnumPair { lwEnumVal = 6, optiEnumVal = 6 },
                new OptiLwEnumPair { lwEnumVal = 7, optiEnumVal = 7 },
                new OptiLwEnumPair { lwEnumVal = 8, optiEnumVal = 8 },
                new OptiLwEnumPair { lwEnumVal = 9, optiEnumVal = 9 },
                new OptiLwEnumPair { lwEnumVal = 10, optiEnumVal = 10 },
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            // Codes 1 and 3 swap between the enums and 2 stays the same. OptiFiber 3 becomes
            // LabWorks 1.
            m_lightSrcTypeTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 3 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 3, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            // The order is shifted. OptiFiber 2 maps to LabWorks 0, and OptiFiber 0 and 1 map to
            // LabWorks 1 and 2.
            m_otdrModeTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            m_qualifyTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 6 },
                new OptiLwEnumPair { lwEnumVal = 5, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 8, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 3, optiEnumVal = 3 },
                new OptiLwEnumPair { lwEnumVal = 7, optiEnumVal = 4 },
                new OptiLwEnumPair { lwEnumVal = 6, optiEnumVal = 5 },
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            // OptiFiber 15 maps to LabWorks 0, so a LabWorks 0 result here does not mean OptiFiber
            // 0.
            m_eventTypeTbl = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 0 },
                new OptiLwEnumPair { lwEnumVal = 5, optiEnumVal = 4 },
                new OptiLwEnumPair { lwEnumVal = 10, optiEnumVal = 5 },
                new OptiLwEnumPair { lwEnumVal = 4, optiEnumVal = 3 },
                new OptiLwEnumPair { lwEnumVal = 3, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 9, optiEnumVal = 8 },
                new OptiLwEnumPair { lwEnumVal = 11, optiEnumVal = 9 },
                new OptiLwEnumPair { lwEnumVal = 6, optiEnumVal = 6 },
                new OptiLwEnumPair { lwEnumVal = 7, optiEnumVal = 7 },
                new OptiLwEnumPair { lwEnumVal = 8, optiEnumVal = 10 },
                new OptiLwEnumPair { lwEnumVal = 12, optiEnumVal = 11 },
                new OptiLwEnumPair { lwEnumVal = 13, optiEnumVal = 12 },
                new OptiLwEnumPair { lwEnumVal = 14, optiEnumVal = 13 },
                new OptiLwEnumPair { lwEnumVal = 15, optiEnumVal = 14 },
                new OptiLwEnumPair { lwEnumVal = 0, optiEnumVal = 15 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };

            // Each OptiFiber value here is a single power of two. A lookup matches exactly one
            // value, so a value with several bits set, such as 3, finds no entry and gives -1.
            m_otdrWarning = new OptiLwEnumPair[]
            {
                new OptiLwEnumPair { lwEnumVal = 10, optiEnumVal = 1024 },
                new OptiLwEnumPair { lwEnumVal = 9, optiEnumVal = 256 },
                new OptiLwEnumPair { lwEnumVal = 11, optiEnumVal = 2048 },
                new OptiLwEnumPair { lwEnumVal = 5, optiEnumVal = 16 },
                new OptiLwEnumPair { lwEnumVal = 8, optiEnumVal = 128 },
                new OptiLwEnumPair { lwEnumVal = 1, optiEnumVal = 1 },
                new OptiLwEnumPair { lwEnumVal = 6, optiEnumVal = 32 },
                new OptiLwEnumPair { lwEnumVal = 7, optiEnumVal = 64 },
                new OptiLwEnumPair { lwEnumVal = 2, optiEnumVal = 2 },
                new OptiLwEnumPair { lwEnumVal = 4, optiEnumVal = 8 },
                new OptiLwEnumPair { lwEnumVal = 3, optiEnumVal = 4 },
                new OptiLwEnumPair { lwEnumVal = -1, optiEnumVal = -1 }
            };
        }

         /// <summary>
         /// looks in to the enum table to search for the val and return matching enum value
         /// </summary>
         /// <param name="optiEnumVal">value to look for</param>
         /// <param name="tbl">table to look in</param>
         /// <returns>matching enum</returns>
         private static int FindLwItem(int optiEnumVal, OptiLwEnumPair[] tbl)
        {
            // The loop has no bound and stops only at the -1/-1 sentinel. A table without one
            // would read past its end and throw IndexOutOfRangeException.
            for (int i = 0; ; i++)
            {
                // The sentinel is tested before the match, so asking for -1 ends the search and
                // returns -1 rather than matching the sentinel.
                if (tbl[i].lwEnumVal == -1 && tbl[i].optiEnumVal == -1)
                    break;
                else if (tbl[i].optiEnumVal == optiEnumVal)
                    return (tbl[i].lwEnumVal);
            }

            // -1 means "not in the table". Callers must tell this apart from a real LabWorks
            // value, and 0 is a real value in several tables.
            return -1;
        }

        #endregion

        /// <summary>
        /// The OTDR event type of an OptiFiber event type; NotSet for one without an entry.
        /// </summary>
        public static TesterInterfaceBase.OtdrEvent.EventType OtdrEventType(EventEnums optiEventType)
        {
            int result = FindLwItem((int)optiEventType, m_eventTypeTbl);
            return (result == -1) ? TesterInterfaceBase.OtdrEvent.EventType.NotSet : (TesterInterfaceBase.OtdrEvent.EventType)result;
        }
    }
}
