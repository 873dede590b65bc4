// Plain stand-in for the FNComm link functions of 004's missing native half (TesterZenbedorNative): the
// serial-port and USB link of the DTX, OptiFiber, SimpliFiber Pro and MultiFiber Pro testers. A device link
// with no tester attached: no port opens to a tester and no USB connection is listed. Only the functions
// ZenbedorCom reaches before it finds no tester (its search, open and port test, and the close after them).

namespace TesterLink
{
    public static unsafe class ZenbedorLink
    {
        /// <summary>
        /// Opens the link on a port ("COMn" with its baud, or "USB" with a connection name): no tester
        /// answers there, so the link stays closed (0) and err is -1, "Error" in ZenbedorComStat's table.
        /// </summary>
        public static int FNCommOpen(sbyte* port, sbyte* parameter, int* err)
        {
            *err = -1;
            return 0;
        }

        /// <summary>The buffer size the USB connection names need: none is connected, so 0 names in 0 bytes.</summary>
        public static uint FNCalcUSBConnectionMemNeeded(int* count)
        {
            *count = 0;
            return 0;
        }

        /// <summary>Nothing is pending on a link that never opened.</summary>
        public static void FNCommCancel() { }

        public static void FNCommClose() { }
    }
}
