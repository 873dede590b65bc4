/*
 * Holds the last communication status, its message and the attached tester in static fields, and
 * turns them into deferred error displays. Setters such as CmdErr, ReadErr and OpenErr record a
 * status and message. CreateErr later reads that status to choose the ErrorID, and its
 * one-argument overload also chooses the severity. Because all of this is static, a setter called
 * from any instance changes what every later CreateErr reports.
 */
using System.Linq;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
#pragma warning disable 1591 

namespace TesterZenbedor
{
    /// <summary>
    /// Process-wide last-error state shared by every ZenbedorCom. Each setter overwrites the
    /// previous status, so only the most recent failure is kept.
    /// </summary>
    public class ZenbedorComStat
    {
        /// <summary>
        /// OK means there is no pending error. OpenErr, SendCmdErr, WaitCmdErr and ConnectErr
        /// together form the connection group tested by IsConnectErr.
        /// </summary>
        public enum Stat
        {
            OK,
            CommandErr,
            ReadErr,
            WriteErr,
            OpenErr,
            SendCmdErr,
            WaitCmdErr,
            ConnectErr,
            InternalErr,
        }

        private static Stat m_lastComStat = Stat.OK;
        /// <summary>
        /// Used as the fallback text when CreateErr receives null or an empty string; InternalErr
        /// does not update it.
        /// </summary>
        private static string m_lastLogMsg = "";
        private static TesterConnectInfo m_connectedTester = null;
        
        /// <summary>
        /// Resets only the status; the message and tester are kept, so a later error without its
        /// own text still reuses the old message.
        /// </summary>
        public static void Clear()
        {
            m_lastComStat = Stat.OK;
        }

        /// <summary>
        /// Also resets the status to OK, so attaching or detaching a tester discards any pending
        /// error.
        /// </summary>
        public static void SetConnectedTester(TesterConnectInfo connectedTester)
        {
            m_lastComStat = Stat.OK;
            m_connectedTester = connectedTester;
        }

       
        /// <summary>
        /// The code is converted by GetMsgErr: CmdErr(3) stores "Failed tester command: Could not
        /// open file".
        /// </summary>
        public static void CmdErr(int msgErr)
        {
            m_lastComStat = Stat.CommandErr;
            m_lastLogMsg = string.Format("Failed tester command: {0}", GetMsgErr(msgErr));
        }

        public static void WriteErr(int msgErr)
        {
            m_lastComStat = Stat.WriteErr;
            m_lastLogMsg = string.Format("Failed writing to tester: {0}", GetMsgErr(msgErr));            
        }

        public static void ReadErr(int msgErr)
        {
            m_lastComStat = Stat.ReadErr;
            m_lastLogMsg = string.Format("Failed reading data from tester: {0}", GetMsgErr(msgErr));
        }       
       
        public static void OpenErr()
        {
            m_lastComStat = Stat.OpenErr;
            m_lastLogMsg = "Failed to open command";
        }

        public static void SendErr()
        {
            m_lastComStat = Stat.SendCmdErr;
            m_lastLogMsg = "Failed send command";
        }

        public static void WaitErr()
        {
            m_lastComStat = Stat.WaitCmdErr;
            m_lastLogMsg = "Failed wait command";
        }

        public static void ConnectErr()
        {
            m_lastComStat = Stat.ConnectErr;
            m_lastLogMsg = "Not connected to tester";
        }

        /// <summary>
        /// Logs the message at once through AddLogMsg but leaves m_lastLogMsg unchanged, so a later
        /// CreateErr with empty text shows the previous message.
        /// </summary>
        public static void InternalErr(string logMsg)
        {
            m_lastComStat = Stat.InternalErr;
            AddLogMsg(logMsg);
        }

        public static bool IsOK
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_lastComStat == Stat.OK;
            }
        }

        public static bool IsInternalErr
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_lastComStat == Stat.InternalErr;
            }
        }

        public static bool IsConnectErr
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // CreateErr(string) reports these four statuses as FatalNoRetry and every other
                // status as NonFatal.
                return m_lastComStat == Stat.OpenErr || m_lastComStat == Stat.SendCmdErr ||
                        m_lastComStat == Stat.WaitCmdErr || m_lastComStat == Stat.ConnectErr;
            }
        }

        public static void CreateErr(string logMsg)
        {
            // Null and empty strings are both replaced by the stored last message.
            if (logMsg == null || logMsg == "")
                logMsg = m_lastLogMsg;

            if (IsConnectErr)
                CreateErr(ErrSeverity.FatalNoRetry, logMsg);
            else
                CreateErr(ErrSeverity.NonFatal, logMsg);
        }

        public static void CreateErr(ErrSeverity severity, string logMsg)
        {
            if (logMsg == null || logMsg == "")
                logMsg = m_lastLogMsg;

            // The status selects the ErrorID, and the tester's display name is passed when one is
            // attached. Status OK matches no case, so nothing is displayed.
            switch (m_lastComStat)
            {
                case Stat.CommandErr:
                    if (m_connectedTester != null)
                        Err.DisplayLater(ErrorID.TesterCommandErr, severity, m_connectedTester.DisplayName, logMsg);
                    else
                        Err.DisplayLater(ErrorID.TesterCommandErr, severity, logMsg);
                    break;

                case Stat.ReadErr:
                    if (m_connectedTester != null)
                        Err.DisplayLater(ErrorID.TesterReadErr, severity, m_connectedTester.DisplayName, logMsg);
                    else
                        Err.DisplayLater(ErrorID.TesterReadErr, severity, logMsg);
                    break;

                case Stat.WriteErr:
                    if (m_connectedTester != null)
                        Err.DisplayLater(ErrorID.TesterWriteErr, severity, m_connectedTester.DisplayName, logMsg);
                    else
                        Err.DisplayLater(ErrorID.TesterWriteErr, severity, logMsg);
                    break;

                case Stat.OpenErr:
                case Stat.SendCmdErr:
                case Stat.WaitCmdErr:
                case Stat.ConnectErr:
                    if (m_connectedTester != null)
                        Err.DisplayLater(ErrorID.TesterConnectErr, severity, m_connectedTester.DisplayName, logMsg);
                    else
                        Err.DisplayLater(ErrorID.TesterConnectErr, severity, logMsg);
                    break;

                case Stat.InternalErr:
                    // Internal errors take the severity but never a tester name.
                    Err.DisplayInternalErrorLater(severity, logMsg);
                    break;
            }
        }

        /// <summary>
        /// Null or empty messages are not logged, and the tester name falls back to "no attached
        /// tester".
        /// </summary>
        private static void AddLogMsg(string logMsg)
        {
            // Add useful info to the log
            if (!string.IsNullOrEmpty(logMsg))
            {
                string attTester;
                if (m_connectedTester != null)
                    attTester = m_connectedTester.DisplayName;
                else
                    attTester = "no attached tester";
                Log.ErrMsg(logMsg, attTester);
            }
        }

        /// <summary>
        /// Maps a native result code to text by adding one before the switch: -1 gives "Error", 0
        /// gives "OK", 11 gives "Could not read", and anything below -1 or above 11 gives "???".
        /// </summary>
        private static string GetMsgErr(int msgErrCode)
        {
            string retVal;
            switch (msgErrCode + 1)
            {
                case 0: retVal = "Error"; break;
                case 1: retVal = "OK"; break;
                case 2: retVal = "Done"; break;
                case 3: retVal = "Bad file name"; break;
                case 4: retVal = "Could not open file"; break;
                case 5: retVal = "Bad write offset"; break;
                case 6: retVal = "Not there yet"; break;
                case 7: retVal = "Unknown error"; break;
                case 8: retVal = "Module not connected"; break;
                case 9: retVal = "Can't remove folder"; break;
                case 10: retVal = "Can't do that now"; break;
                case 11: retVal = "MMC Removed"; break;
                case 12: retVal = "Could not read"; break;
                default: retVal = "???"; break;
            }
            return retVal;
        }
    }
}
