/*
 * Drives a remote tester over SSH. It finds testers by pinging a short list of addresses and
 * reading each one's sysinfo JSON, then keeps one SSH session and one prompt-driven shell open to
 * the chosen tester. Commands, directory listings, deletes and folder creation all go through that
 * shell. File transfers use SCP channels bound to the same session; CheckScp creates them on
 * demand, and a transfer that throws drops them. Connect and OpenCurrentTester set m_ssh, m_shell
 * and m_connected, Disconnect clears them with the channels, and most public methods test these
 * fields before touching the shell. Transfer progress and async completion pass through static
 * fields shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Rebex.Net;
using Rebex.TerminalEmulation;
using System.Net.NetworkInformation;
using TesterInterfaceBase.Communication;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using TesterInterfaceBase;
using System.Threading;
using System.Configuration;

namespace RalriTix
{
    public partial class ArroyoCom : IDisposable
    {
        /// <summary>
        /// Tester the session belongs to. Its Port holds the IP address that OpenCurrentTester
        /// pings and connects to. Connect sets it, and so does FindAttachedTesters when exactly one
        /// address answers the scan.
        /// </summary>
        public TesterConnectInfo    m_connectedTester;
        /// <summary>
        /// What the class believes about the session. Only CheckConnect(true) asks the SSH layer
        /// again, so this can stay true after the link has gone until something checks or fails.
        /// </summary>
        protected bool              m_connected;
        /// <summary>
        /// User name and password passed by Login to every SSH session this class opens, both for
        /// scanning and for the kept connection.
        /// </summary>
        protected string            m_name;
        protected string            m_password;
        protected string            m_privateKey;   // key text; when given it is used instead of the password
        /// <summary>
        /// Pass phrase for m_privateKey, handed with the key bytes to SshPrivateKey in Login.
        /// </summary>
        protected string            m_passPhrase;
        /// <summary>
        /// When set, ExecuteCommand logs each command with the reply it kept.
        /// </summary>
        protected bool              m_debugMode;
        public List<string>         m_ipAddresses;  // addresses that answered the last scan and were not kept
        protected string            m_ip;           // A fix IP could be taken as a command line argument
        /// <summary>
        /// Built by CheckScp with m_fileReadBlockSize entries. It is null until the first transfer
        /// and again after a transfer throws, and CheckScp then builds a fresh set on the next
        /// call.
        /// </summary>
        protected Scp[]             m_scp;          // Array of scp channels: 0->primary, 1+ secondary channels
        protected Ssh               m_ssh;
        /// <summary>
        /// Shell on m_ssh that every command goes through. Its prompt pattern tells ReadAll where a
        /// command's output stops.
        /// </summary>
        protected Shell             m_shell;
        /// <summary>
        /// Byte count of the current upload and the divisor in OnTransferProgress. Reads set it to
        /// 0, and 0 turns percentage reporting off.
        /// </summary>
        protected static int        m_writeSize;
        /// <summary>
        /// Progress callback, set only around a single PutFile or GetFile on channel 0 and cleared
        /// after it returns.
        /// </summary>
        protected static UpdateUIProgress   m_updateProgress;
        /// <summary>
        /// Held by FileReadDone while it copies a finished asynchronous read into its FileCopyInfo.
        /// </summary>
        protected static Mutex      m_mutex;
        /// <summary>
        /// Used by SetTimeout(0) as the value it restores, for example after the long wait of a
        /// firmware update.
        /// </summary>
        protected static int        m_timeout = 5000;   // Millisecond timeout on session (5 sec)
        /// <summary>
        /// Also the length of the channel array built by CheckScp and the largest file group
        /// ReadFileGroup will read.
        /// </summary>
        protected static int        m_fileReadBlockSize = 10;   // maximum simultaneous scp threads

        /// <summary>
        /// Starts without a session. m_updateProgress and m_mutex are static, so constructing any
        /// instance assigns them for all instances.
        /// </summary>
        public ArroyoCom()
        {
            m_connected = false;
            m_ssh = null;
            m_shell = null;
            m_scp = null;
            m_updateProgress = null;
            m_mutex = new Mutex();
        }

        /// <summary>
        /// Ends the session through Disconnect, as FinalizeInstance below also does.
        /// </summary>
        private void     DestroyInstance()
        {
            Disconnect();
        }

        private void     FinalizeInstance()
        {
            Disconnect();
        }

        /// <summary>
        /// Connects to currently specified tester using SSH
        /// </summary>
        /// <returns></returns>
        public bool Connect(TesterConnectInfo testerInfo)
        {
            // If we are already connected and the current tester isn't the new one,
            // we need to disconnect from the current tester.
            if (m_connectedTester == null || !m_connected || m_connectedTester.Port != testerInfo.Port)
            {
                // Any existing session is closed before the new tester is opened, so
                // OpenCurrentTester starts from null m_ssh, m_shell and m_scp. A failed open
                // leaves the new tester stored, so CheckConnect can retry it later.
                m_connectedTester = null;
                Disconnect();

                //Verify the new tester is alive
                m_connectedTester = testerInfo;
                OpenCurrentTester();
            }

            // When the same Port is already marked connected, nothing is checked and the stored
            // flag is returned as is.
            return m_connected;
        }

        /// <summary>
        /// Disconnects from current tester
        /// </summary>
        public void Disconnect()
        {
            // Errors from a link that is already down are swallowed. The finally block still drops
            // the session, shell and channels, so the next open builds new ones.
            if(m_ssh != null)
            {
                try
                {
                    m_ssh.Disconnect();
                }
                catch (Exception) { }
                finally
                {
                    m_ssh = null;
                    m_shell = null;
                    m_scp = null;
                }
            }
            // Cleared even when there was no session, so a failed open also ends up reported as
            // disconnected.
            m_connected = false;
        }

        /// <summary>
        /// Return whether the comm library thinks it is connect to a tester.
        /// Doesn't verify that it is actually connected.
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            return m_connected;
        }

        /// <summary>
        /// Quick Check to see if the process is currently connected to the tester
        /// and if not then re-attempt.  Will return whether the comm library
        /// thinks it is currently connected.
        /// </summary>
        /// <returns></returns>
        public bool CheckConnect()
        {
            return CheckConnect(false);
        }
        
        /// <summary>
        /// Makes up to two rounds. In each round with force_verify_connect set, it asks SSH for its
        /// live state and disconnects when that is down. If the class is not then connected,
        /// OpenCurrentTester tries again. Without forcing, a true m_connected returns at once and a
        /// false one gets up to two open attempts. With m_ssh null, the live check is skipped and
        /// the stored flag decides.
        /// </summary>
        public bool CheckConnect(bool force_verify_connect)
        {
            for(int i = 0; i < 2; ++i)
            {
                // Check that the ssh session is currently active
                try
                {
                    if (force_verify_connect && m_ssh != null)
                    {
                        try
                        {
                            SshConnectionState sshState = m_ssh.GetConnectionState();
                            m_connected = (sshState != null && sshState.Connected);
                        }
                        catch (Exception) { m_connected = false; }

                        if (!m_connected)
                            Disconnect();
                    }
                }
                catch (Exception) { m_connected = false; }

                if (m_connected)
                    break;

                // OpenCurrentTester returns false at once when no tester is stored, so two rounds
                // without one end with false.
                OpenCurrentTester();
            }

            return m_connected;
        }

        /// <summary>
        /// Finds the testers plugged into our network and returns an array of
        /// TesterConnectInfo object that reference attached Tester, Port, and P.A.
        /// </summary>
        /// <returns></returns>
        public TesterConnectInfo[] FindAttachedTesters()
        {
            // Room for five results, the number of scanned addresses. It is cut down to the count
            // actually found before it is returned.
            TesterConnectInfo[] testerList = new TesterConnectInfo[5];
            List<string>    testerIps = new List<string>();
            string  testerIp;
            int     nTesterIps, i, connId;
            
            // if a fixed ip is given, add it to the list
            if(!string.IsNullOrEmpty(m_ip)) {
                Ping ping = new Ping();
                try {
                    PingReply reply = ping.Send(m_ip, 100);
                    if(reply != null && reply.Status == IPStatus.Success) {
                        testerIps.Add(m_ip);
                    }
                } catch(Exception) { }
            }

            /////////////////////////////////////////////////////////////////////////
            // need to discover how many instances of arroyos are connected through 
            // the local network. since my network shows 169.254.222.2 and up,
            // it's worth trying to see if those "2" locations has a unit on it
            int nPings = 5;
            int testerIpMaxDigit = 2;               // 169.254.222.2 for ethernet/fiber device
            // The first three parts: the appSetting LinkIQIpPart of the program's config, else 169.254.222
            string ipPart = (ConfigurationManager.AppSettings["LinkIQIpPart"] ?? "169.254.222") + ".";
            int pingTimeout = 100;                  // 100 milliseconds 

            int nConnects = 0;
            // The last part is i*8+2, so .2, .10, .18, .26 and .34 are tried in that order. The
            // first address that replies without success ends the scan. A ping that throws is
            // passed over once, and a second throw also ends the scan.
            for(i = 0; i < nPings; ++i) {
                int         ipdigit = (i * 8) + testerIpMaxDigit;
                testerIp = ipPart + ipdigit.ToString();
                Ping ping = new Ping();
                try {
                    PingReply reply = ping.Send(testerIp, pingTimeout);
                    if(reply != null && reply.Status == IPStatus.Success) {
                        testerIps.Add(testerIp);
                    }
                    else
                        break;
                } catch(Exception) {
                    if(++nConnects > 1)
                        break;
                }
            }
            /////////////////////////////////////////////////////////////////////////
            // query each responding address for its system info
            //
            nTesterIps = testerIps.Count;
            int nTesters = 0;
            // Each candidate gets its own SSH login and a sysinfo command. A session that is not
            // connected after login ends the loop for every later address. An exception only skips
            // that address after it is logged.
            for(connId = 0; connId < nTesterIps; ++connId) {
                testerIp = testerIps[connId];
                try
                {
                    Ssh ssh = new Ssh();

                    ssh.Encoding = Encoding.UTF8;
                    ssh.Connect(testerIp);
                    Login(ssh);
                    SshConnectionState sshState = ssh.GetConnectionState();

                    if (sshState != null && sshState.Connected)
                    {
                        string sInfo = null;
                        Shell shell = ssh.StartShell(ShellMode.Default);

                        if (shell != null)
                        {
                            // Output ends when ReadAll meets either a lone '$' or a '#' followed
                            // by a space, as the alternation is written.
                            shell.Prompt = "regex:([$])|([#]) ";
                            shell.Encoding = Encoding.UTF8;
                            shell.SendCommand("sysinfo");
                            sInfo = shell.ReadAll();
                        }

                        // Null when the reply holds no JSON that parses as sysinfo. Such an
                        // address adds no entry to the result list.
                        sysinfo systemInfo = GetSysinfo(sInfo);
                        if(systemInfo != null)
                        {
                            testerList[nTesters] = new TesterConnectInfo();
                            testerList[nTesters].Port = testerIp;
                            testerList[nTesters].Parameter = "";
                            testerList[nTesters].SerialNumber = systemInfo.serialNumber;
                            testerList[nTesters].Platform = ResultPlatform.LinkIQ;
                            testerList[nTesters].Context = "v1";
                            testerList[nTesters].Model = TesterModel.LinkIQ;
                            testerList[nTesters].Main = true;
                            testerList[nTesters].SoftwareVersion = systemInfo.swVersion;
                            ++nTesters;
                        }

                        //  If only one LiQ is connected through the network then we can use as
                        //  the currently connected tester automatically so next time the currently connected
                        //  tester check will be faster
                        //
                        if(nTesterIps == 1)
                        {
                            m_connectedTester = testerList[0];
                            m_connected = true;
                            m_ssh = ssh;
                            m_shell = shell;
                            SetTimeout(0);
                        }
                        else
                        {
                            if (ssh != null)
                                ssh.Disconnect();
                            if (shell != null)
                                shell.Close();
                        }
                    }
                    else
                        break;
                }
                catch(System.Exception ex)
                {
                    Log.ExceptionMsg(ex, "ArroyoCom :: FindAttachedTesters");
                    continue;
                }
            }

            // Filled only on the first scan and left alone by later ones. The kept tester's
            // address is removed, so the list holds only the other addresses.
            if (m_ipAddresses == null)
            {
                m_ipAddresses = new List<string>(testerIps);
                if (m_connected)
                    m_ipAddresses.Remove(m_connectedTester.Port);
            }

            // Returns null rather than an empty array when no address gave valid sysinfo.
            if(nTesters > 0) {
                // reduce the initial capacity we alloc to the actual number of testers found
                if(nTesters < nPings)
                    Array.Resize<TesterConnectInfo>(ref testerList, nTesters);

                return testerList;
            }
            return null;
        }

        /// <summary>
        /// Executes a command on the tester and returns the results of the command
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string ExecuteCommand(string command)
        {
            string result = null;

            // Needs only a session and shell, not m_connected, unlike ExecuteCommandQuick.
            if (string.IsNullOrEmpty(command) == false && m_ssh != null && m_shell != null)
            {
                // At most two attempts, and the loop stops as soon as a reply is kept.
                for (int tryCount = 0; tryCount < 2 && result == null; ++tryCount)
                {
                    try
                    {
                        // Pending output is read first so that leftovers are not taken for this
                        // reply. The 100 ms pause gives the tester time to answer before the
                        // second read.
                        result = m_shell.ReadAll();
                        m_shell.SendCommand(command);
                        System.Threading.Thread.Sleep(100);
                        result = m_shell.ReadAll();
                        if (m_debugMode)
                            Log.InfoMsg("ArroyoCom: " + command + " -> " + result);

                        // Only replies that start like JSON are kept. The text is cut from the
                        // opening bracket to the last matching closing bracket, so a trailing
                        // prompt is dropped. For example, {"a":1} followed by a newline and "# "
                        // becomes {"a":1}.
                        if (result.StartsWith("[") || result.StartsWith("{"))
                        {
                            if (string.IsNullOrEmpty(result) == false)
                            {
                                if (result.StartsWith("["))
                                {
                                    int i = result.IndexOf('[');
                                    if (i > 0)
                                        result = result.Substring(i);
                                    int j = result.LastIndexOf(']');
                                    if (j > 0)
                                        result = result.Substring(0, j + 1);
                                }
                                else
                                {
                                    int i = result.IndexOf('{');
                                    if (i > 0)
                                        result = result.Substring(i);
                                    int j = result.LastIndexOf('}');
                                    if (j > 0)
                                        result = result.Substring(0, j + 1);
                                }
                            }
                        }
                        else if (result.Contains("DENIED: Unable to lock currently"))
                        {
                            result = "DENIED: Unable to lock currently";
                        }
                        else
                        {
                            result = null;
                        }
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        return null;
                    }
                    catch (System.Exception)
                    {
                        result = null;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///  This is a streamlined version of ExecuteCommand that is designed to just
        ///  get a single line of text (to do a login etc), can be extended if needed.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public string ExecuteCommandQuick(string command)
        {
            string result = null;

            // Needs m_connected as well as a session, and returns one raw line with no JSON
            // trimming, leaving parsing to the caller.
            if (m_connected && string.IsNullOrEmpty(command) == false && m_ssh != null)
            {
                for (int tryCount = 0; tryCount < 2 && result == null; ++tryCount)
                {
                    try
                    {
                        //  Read any left-over characters
                        result = m_shell.ReadAll();

                        //  send the command and then get the result line
                        m_shell.SendCommand(command);
                        // Only the first line after the command is returned. UpdateFirmware parses
                        // it as JSON after trimming spaces.
                        result = m_shell.ReadLine();
                    }
                    catch (System.Net.Sockets.SocketException ex)
                    {
                        // The error is logged and null returned without a retry; any other
                        // exception below also ends the loop with null.
                        Log.ExceptionMsg(ex, "ExecuteCommandQuick");
                        return null;
                    }
                    catch (System.Exception ex)
                    {
                        Log.ExceptionMsg(ex, "ExecuteCommandQuick");
                        result = null;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Extra candidate address for FindAttachedTesters. Null or empty means no fixed address is
        /// tried.
        /// </summary>
        public void SetIp(string ip)
        {
            m_ip = ip;
        }

        /// <summary>
        /// Only stored here. The values take effect at the next Login, which runs for every scan or
        /// open.
        /// </summary>
        public void SetUserCred(string username, string password)
        {
            m_name = username;
            m_password = password;
        }

        /// <summary>
        /// The four '^'-separated credential fields: user, password, private key text, its pass phrase.
        /// </summary>
        public void SetUserCred(string username, string password, string privateKey, string passPhrase)
        {
            // The password is kept as well, but Login uses it only when the private key is null or
            // empty.
            SetUserCred(username, password);
            m_privateKey = privateKey;
            m_passPhrase = passPhrase;
        }

        public void SetDebugMode(bool debugMode)
        {
            m_debugMode = debugMode;
        }

        /// <summary>
        /// The key text is turned into UTF-8 bytes and read together with its pass phrase. A null
        /// or empty key means password login.
        /// </summary>
        private void Login(Ssh ssh)
        {
            if (string.IsNullOrEmpty(m_privateKey))
                ssh.Login(m_name, m_password);
            else
                ssh.Login(m_name, new SshPrivateKey(Encoding.UTF8.GetBytes(m_privateKey), m_passPhrase));
        }

        /// <summary>
        /// Fetches one stored result's JSON from the tester by its uuid ("resultGet"); null when it
        /// gives none.
        /// </summary>
        public string TakeCachedRecord(string uuid)
        {
            // The uuid is quoted so spaces or quotes inside it stay one shell argument. A null
            // uuid throws inside QuoteShellArg, because Replace is called on it.
            return ExecuteCommand("resultGet " + QuoteShellArg(uuid));
        }

        /// <summary>
        /// Opens the scp channels on the current session when there are none: one per file that
        /// ReadFileGroup may read at once, each reporting progress to OnTransferProgress.
        /// </summary>
        protected void CheckScp()
        {
            // Does nothing while channels exist or when there is no session. Each new channel
            // copies the session's timeout as it is at creation.
            if (m_scp == null && m_ssh != null)
            {
                Scp[] scp = new Scp[m_fileReadBlockSize];
                for (int i = 0; i < scp.Length; ++i)
                {
                    scp[i] = new Scp();
                    scp[i].Timeout = m_ssh.Timeout;
                    scp[i].TransferProgress += OnTransferProgress;
                    scp[i].Bind(m_ssh);
                }
                m_scp = scp;
            }
        }

        /// <summary>
        /// Reads a date of the sysinfo reply; text that is no date gives DateTime.MinValue.
        /// </summary>
        protected static DateTime ConvertDate(string date)
        {
            // Invariant culture keeps the parse independent of the PC's regional settings.
            DateTime result;
            if (DateTime.TryParse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result))
                return result;
            return DateTime.MinValue;
        }

        /// <summary>
        /// Uploads a firmware image, runs the tester's update command, and maps the JSON status it
        /// prints to an UpdateStat.
        /// </summary>
        public virtual  UpdateStat UpdateFirmware(byte[] firmwareData, bool force, UpdateUIProgress progressUI, UpdateUIProgressInfo progInfo)
        {
            UpdateStat status = UpdateStat.GeneralFailure;
            // An empty array skips everything below, including the screen lock, and returns
            // GeneralFailure.
            MemoryStream fileData = new MemoryStream(firmwareData);

            if (fileData.Length > 0)
            {
                //  Prevent both UI and Arroyo main loop from issuing commands, sending stream data, or 
                //  otherwise messing with things.
                //
                LockScreen(true);
                // The image goes over SCP channel 0 to this fixed temporary path, and progressUI
                // receives upload percentages.
                string dstMem = "/tmp/update.liq.swu";
                bool success = WriteMemory(fileData, dstMem, progressUI);
                if (success)
                {
                    if (progInfo != null)
                        progInfo.Invoke("verify");
                    // One second pause after the upload, before the update command is started.
                    System.Threading.Thread.Sleep(1000);

                    string cmd = "hupdate -t";
                    if(force == true)
                        cmd += " --force-update";
                    // The update command gets a 120 s timeout, and SetTimeout(0) then restores the
                    // 5 s default.
                    SetTimeout(120000);
                    string upresult = ExecuteCommandQuick(cmd);
                    SetTimeout(0);
                    if(string.IsNullOrEmpty(upresult))
                    {
                        LockScreen(false);
                        return UpdateStat.GeneralFailure;
                    }

                    // Surrounding whitespace is trimmed so that only the JSON object reaches the
                    // parser.
                    upresult = upresult.TrimEnd();
                    upresult = upresult.TrimStart();
                    statusinfo status_info = null;
                    try
                    {
                        Type typeMyType = typeof(statusinfo);
                        status_info = (statusinfo)JsonConvert.DeserializeObject(upresult, typeMyType);
                    }
                    catch (System.Exception)
                    {
                        LockScreen(false);
                        return UpdateStat.GeneralFailure;
                    }

                    // Tester codes map as follows: 0 and 1 to Good; 2, 3, 4 and 8 to NotNeeded; 7
                    // to BadFile; 5, 6 and any other value to GeneralFailure.
                    switch (status_info.status)
                    {
                        case 0:     status = UpdateStat.Good;  break;
                        case 1:     status = UpdateStat.Good;  break;
                        case 2:     status = UpdateStat.NotNeeded;  break;
                        case 3:     status = UpdateStat.NotNeeded;  break;
                        case 4:     status = UpdateStat.NotNeeded;  break;
                        case 5:     status = UpdateStat.GeneralFailure;  break;
                        case 6:     status = UpdateStat.GeneralFailure;  break;
                        case 7:     status = UpdateStat.BadFile;  break;
                        case 8:     status = UpdateStat.NotNeeded;  break;
                        default:    status = UpdateStat.GeneralFailure;    break;
                    }

                    // Only code 0 disconnects, and it leaves the screen lock in place. Every other
                    // code, including 1, unlocks the screen and keeps the session.
                    if(status_info.status == 0)
                    {
                        //  The tester restarts to apply the update, so drop the session.
                        Disconnect();
                    }
                    else
                    {
                        LockScreen(false);
                    }
                }
                else
                {
                    status = UpdateStat.FailedWritting;
                    LockScreen(false);
                }
            }

            return status;
        }

        /// <summary>
        /// Will be invoked remotely by the external tool remote wrapper
        /// </summary>
        /// <returns></returns>
        public virtual DeviceInfo[] ReadRegInfo(ref RegistrationState.DeviceInfoReadStatus readStatus)
        {
            // The lock comes first, and the finally block unlocks on every path, including the
            // not-connected return.
            LockScreen(true);
            try
            {
                // A forced check asks SSH for its live state and reconnects up to twice before
                // giving up.
                if (CheckConnect(true) == false)
                {
                    Log.ErrMsg("Failed CheckConnect in ReadRegInfo");
                    readStatus = RegistrationState.DeviceInfoReadStatus.TesterNotConnected;
                    return null;
                }

                DeviceInfo[] deviceInfos = null;
                string tempString = m_shell.ReadAll();  //  Flush any pending chars
                m_shell.SendCommand("sysinfo");
                tempString = m_shell.ReadAll();
                sysinfo systemInfo = GetSysinfo(tempString);
                // When sysinfo does not parse, readStatus is still Success and null is returned.
                if(systemInfo != null)
                {
                    deviceInfos = new DeviceInfo[1];
                    deviceInfos[0] = new DeviceInfo();
                    deviceInfos[0].Machine_ID = systemInfo.cpuId;
                    deviceInfos[0].Product_Name = systemInfo.model;
                    deviceInfos[0].Display_Name = systemInfo.model;
                    deviceInfos[0].Product_ExternalSerialNumber = systemInfo.serialNumber;
                    deviceInfos[0].Product_SW_Version = systemInfo.swVersion;
                    deviceInfos[0].Product_ManufacturingNumber = systemInfo.mfgNumber;
                    // mfgDate fills both the first-use date and the registration date. Any date
                    // that does not parse becomes DateTime.MinValue.
                    DateTime conversion = ConvertDate(systemInfo.mfgDate);
                    deviceInfos[0].Product_First_UseDate = conversion;
                    conversion = ConvertDate(systemInfo.calDate);
                    deviceInfos[0].Product_Last_CalDate = conversion;
                    conversion = ConvertDate(systemInfo.mfgDate);
                    deviceInfos[0].Product_RegistrationDate = conversion;
                }
                readStatus = RegistrationState.DeviceInfoReadStatus.Success;
                return deviceInfos;

            }
            catch (System.Exception ex)
            {
                readStatus = RegistrationState.DeviceInfoReadStatus.ReadError;
                Log.ExceptionMsg(ex, "ArroyoCom::ReadRegInfo");
                return null;
            }
            finally
            {
                LockScreen(false);
            }
        }

        /// <summary>
        /// Will be invoked remotely by the external tool remote wrapper
        /// </summary>
        /// <param name="regInfos"></param>
        /// <returns></returns>
        public virtual bool WriteRegInfo(RegInfo[] regInfos)
        {
            // Null or empty input returns false before the screen is locked.
            if (regInfos == null || regInfos.Length <= 0)
                return false;

            try
            {
                LockScreen(true);
                bool success = true;
                return success;
            }
            catch (System.Exception ex)
            {
                Log.ExceptionMsg(ex, "ArroyoCom::WriteRegInfo");
                return false;
            }
            finally
            {
                LockScreen(false);
            }
        }

        public bool ArroyoLockScreen(bool @lock)
        {
            // Verifies the session first, reconnecting if needed, and sends deferpowerdown before
            // changing the lock. Returns true once the commands are sent, whatever the tester
            // replied.
            if (CheckConnect(true))
            {
                ExecuteCommandQuick("deferpowerdown");
                string cmd;
                if(@lock)
                    cmd = "uiLock -l";
                else
                    cmd = "uiLock -u";
                ExecuteCommand(cmd);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps a value in single quotes so the remote shell takes it literally.
        /// </summary>
        private static string QuoteShellArg(string value)
        {
            // Each embedded quote becomes a closing quote, an escaped quote and a reopening quote.
            // For example, it's becomes 'it'\''s'.
            return "'" + value.Replace("'", "'\\''") + "'";
        }
        
        /// <summary>
        /// Gets a directory listing from the specified directory on the Tester.
        /// 
        /// </summary>
        /// <param name="srcPath"></param>
        /// <returns></returns>
        public dirEntry[] DirList(string srcPath)
        {
            // Parses a long listing into names and sizes. It returns null when not connected, when
            // the path is missing, or when nothing usable was parsed.
            if (m_connected == false)
                return null;

            dirEntry[] entries = null;

            if (string.IsNullOrEmpty(srcPath) == false)
            {
                string result = null;
                // -l gives sizes and -Q puts each name in double quotes, which is what the parser
                // below looks for.
                string cmd = "ls -lQ " + QuoteShellArg(srcPath);
                string entryName;
                // The listing is plain text, which ExecuteCommand drops as not JSON, so it is read
                // straight from the shell, as ReadRegInfo reads sysinfo.
                m_shell.ReadAll();
                m_shell.SendCommand(cmd);
                System.Threading.Thread.Sleep(100);
                result = m_shell.ReadAll();
                if (string.IsNullOrEmpty(result) == false)
                {
                    if (result.Contains("No such file"))
                        return null;

                    List<string> fnames = new List<string>();
                    List<int> fsizes = new List<int>();
                    string line;
                    int pos;
                    if (string.IsNullOrEmpty(result) == false)
                    {
                        do
                        {
                            // Splits the reply on newlines. A last piece without a newline, such
                            // as the prompt, is left unparsed.
                            pos = result.IndexOf("\n");
                            if (pos < 0)
                                break;
                            else
                            {
                                line = result.Substring(0, pos);
                                result = result.Substring(pos + 1);
                                // Lines of 50 characters or fewer, such as the total line, are
                                // skipped. The first 35 characters are cut off, the next word
                                // after the spaces is read as the size, and the name is the text
                                // between the first pair of double quotes.
                                if (line != null && line.Length > 50)
                                {
                                    line = line.Substring(24 + 11);
                                    if (line != null)
                                    {
                                        line = line.TrimStart();
                                        if (line != null)
                                        {
                                            pos = line.IndexOf(" ");
                                            if (pos >= 0)
                                            {
                                                int fsize = int.Parse(line.Substring(0, pos));
                                                fsizes.Add(fsize);
                                                pos = line.IndexOf("\"");
                                                if (pos >= 0)
                                                {
                                                    entryName = line.Substring(pos + 1);
                                                    if (string.IsNullOrEmpty(entryName) == false)
                                                    {
                                                        int end = entryName.IndexOf("\"");
                                                        if (end >= 0)
                                                        {
                                                            entryName = entryName.Substring(0, end);
                                                            if (string.IsNullOrEmpty(entryName) == false)
                                                                fnames.Add(entryName);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } while (string.IsNullOrEmpty(result) == false);
                    }

                    // A size is stored before its name is found, so a line with a size but no
                    // quoted name makes the counts differ and the whole listing returns null.
                    if (fnames.Count > 0)
                    {
                        if (fnames.Count == fsizes.Count)
                        {
                            //  This approach lets us return an array of file info, as we will need to
                            //  provide file size when reading back files. ("simpleList" in user code).
                            //
                            entries = new dirEntry[fnames.Count];
                            for (int i = 0; i < fnames.Count; ++i)
                            {
                                dirEntry de = new dirEntry();
                                entries[i] = de;
                                string @string = fnames[i];
                                entries[i].name = @string;
                                int num = fsizes[i];
                                entries[i].fileSize = num;
                            }
                        }
                    }
                }
            }
            return entries;
        }

        public bool DelFile(string filePath)
        {
            if (m_connected && string.IsNullOrEmpty(filePath) == false)
            {
                string cmd = "rm " + QuoteShellArg(filePath);
                // Success gives no output, which ExecuteCommand drops as not JSON, so the reply is
                // read straight from the shell, as DirList reads it.
                m_shell.ReadAll();
                m_shell.SendCommand(cmd);
                System.Threading.Thread.Sleep(100);
                string result = m_shell.ReadAll();
                // Success means the shell returned empty text. Any output, such as an error
                // message, or a null read counts as failure.
                bool success = (result != null && result.Length <= 0);
                return success;
            }
            return false;
        }

        public bool MkDir(string folderPath)
        {
            if (m_connected && string.IsNullOrEmpty(folderPath) == false)
            {
                string cmd = "mkdir " + QuoteShellArg(folderPath);
                // As in DelFile, the empty output of a success is read straight from the shell.
                m_shell.ReadAll();
                m_shell.SendCommand(cmd);
                System.Threading.Thread.Sleep(100);
                string result = m_shell.ReadAll();
                // Same rule as DelFile: any text from mkdir, including an error, means failure.
                bool success = (result != null && result.Length <= 0);
                return success;
            }
            return false;
        }

        /// <summary>
        /// WriteFile and ReadFile function using SCP.
        /// This method will read the file at pcPath into a MemStream and pass this to the
        /// more complex WriteMemory version that takes in a stream.
        /// Higher level mechanisms will control who may read/write, to avoid collisions when reading and writing.
        /// 
        /// </summary>
        /// <param name="pcPath"></param>
        /// <param name="testerPath"></param>
        /// <returns></returns>
        public bool WriteFile(string pcPath, string testerPath)
        {
            bool success = false;

            // The whole local file is read into memory. An empty file returns false without any
            // upload.
            FileStream fs = new FileStream(pcPath, FileMode.Open, FileAccess.Read);
            if (fs.Length > 0L)
            {
                byte[] fileData = new byte[fs.Length];
                fs.Read(fileData, 0, (int)fs.Length);
                fs.Close();
                MemoryStream fileStream = new MemoryStream(fileData);
                // No progress callback is given, so this upload reports no percentages.
                success = WriteMemory(fileStream, testerPath, null);
            }

            return success;
        }

        public bool WriteMemory(MemoryStream ms, string dstFile, UpdateUIProgress progressUI)
        {
            SshConnectionState sshState = null;
            bool success = false;

            // Needs a session, non-empty data and a destination path; otherwise the result is
            // false with no transfer.
            if (m_ssh != null && ms != null && ms.Length > 0L && string.IsNullOrEmpty(dstFile) == false)
            {
                try
                {
                    CheckScp();

                    // Total size kept for the percentage math in OnTransferProgress.
                    m_writeSize = (int)ms.Length;
                    Scp[] scp = m_scp;
                    if (scp != null && scp[0] != null)
                    {
                        sshState = m_ssh.GetConnectionState();
                        if (sshState != null && sshState.Connected)
                        {
                            m_updateProgress = progressUI;
                            // Only channel 0 is used for uploads. The transfer runs synchronously,
                            // so success is set only after PutFile returns.
                            m_scp[0].PutFile(ms, dstFile);
                            m_updateProgress = null;

                            success = true;
                        }
                    }
                }
                catch (System.Exception)
                {
                    // After a failure the channels are dropped, so CheckScp builds a fresh set on
                    // the next transfer.
                    m_scp[0] = null;
                    m_scp = null;
                }
            }
            return success;
        }

        public bool ReadFile(string testerPath, string pcPath)
        {
            bool success = false;
            byte[] fileData = ReadMemory(testerPath, null);
            // An empty or unreadable remote file gives false, and no local file is created.
            if (fileData != null && fileData.Length > 0)
            {
                var fs = new FileStream(pcPath, FileMode.Create, FileAccess.Write);
                success = true;
                fs.Write(fileData, 0, fileData.Length);
                fs.Close();
            }

            // returns false any time the source file cannot be opened/read.
            return success;  
        }

        public byte[] ReadMemory(string srcFile, UpdateUIProgress progressUI)
        {
            MemoryStream memData = null;
            byte[] fileData = null;

            if (string.IsNullOrEmpty(srcFile) == false)
            {
                try
                {
                    CheckScp();

                    // With m_writeSize 0, OnTransferProgress computes no percentage, so progressUI
                    // gets no calls from this read.
                    m_writeSize = 0;
                    Scp[] scp = m_scp;
                    if (scp != null && scp[0] != null)
                    {
                        m_updateProgress = progressUI;
                        memData = new MemoryStream();
                        m_scp[0].GetFile(srcFile, memData);
                        m_updateProgress = null;
                        // An empty remote file returns null, the same as a failure.
                        if (memData.Length > 0L)
                        {
                            fileData = memData.ToArray();
                            memData.Close();
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Any error drops the channels so the next transfer rebuilds them, and returns
                    // null.
                    m_scp = null;
                    fileData = null;
                }
            }

            return fileData;
        }

        public byte[] ReadMemory(string srcFile)
        {
            return ReadMemory(srcFile, null);
        }

        /// <summary>
        /// Reads every file in the group into its FileCopyInfo, one channel per file. The return
        /// value is GroupFinished's verdict; a group larger than m_fileReadBlockSize is not read.
        /// </summary>
        public bool ReadFileGroup(FileCopyGroup fileGroup)
        {
            IAsyncResult    asyncResult = null;         // must be initialized
            Scp[]           scp;
            int i;
            byte success = 0;
            List<FileCopyInfo> fileList;

            if(fileGroup != null) {
                fileList = fileGroup.m_fileList;
                if(fileList != null && fileList.Count > 0) {
                    try {
                        m_writeSize = 0;

                        // Opens the stored tester when there is no session. If that fails, it
                        // returns false before any channel is made.
                        if(m_ssh == null && OpenCurrentTester() == false)
                            return false;

                        CheckScp();

                        scp = m_scp;
                        if(scp != null && scp[0] != null) {
                            int nFiles = fileGroup.m_fileList.Count;

                            //  Files are first read one at a time, one scp channel per file;
                            //  any file not yet done is then requested asynchronously.
                            //
                            if(nFiles <= m_fileReadBlockSize) {
                                for(i = 0; i < nFiles; ++i) {
                                    fileGroup.m_fileList[i].m_stream = new MemoryStream();
                                    try {
                                        // Channel i serves file i. A missing file throws
                                        // ScpException and is marked done with null data. Other
                                        // exceptions leave for the outer catch, which returns
                                        // false.
                                        scp[i].GetFile(fileGroup.m_fileList[i].m_path, fileGroup.m_fileList[i].m_stream);
                                        fileGroup.m_fileList[i].m_done = true;
                                        // An empty file is marked done but its m_data is left as
                                        // it was.
                                        if (fileGroup.m_fileList[i].m_stream.Length > 0L) {
                                            byte[] fileData = fileGroup.m_fileList[i].m_stream.ToArray();
                                            fileGroup.m_fileList[i].m_data = fileData;
                                            fileGroup.m_fileList[i].m_stream.Close();
                                        }
                                    }
                                    catch (ScpException)     //  just a file does not exist exception
                                    {
                                        fileGroup.m_fileList[i].m_data = null;
                                        fileGroup.m_fileList[i].m_done = true;
                                    }
                                }

                                // Starts an asynchronous read on channel k for each file still not
                                // done, passing its FileCopyInfo as state so FileReadDone can fill
                                // it.
                                for(int k = 0; k < nFiles; ++k) {
                                    if(fileGroup.m_fileList[k] != null && fileGroup.m_fileList[k].m_done == false &&
                                       string.IsNullOrEmpty(fileGroup.m_fileList[k].m_path) == false) {
                                       fileGroup.m_fileList[k].m_stream = new MemoryStream();
                                       AsyncCallback FileReadDone = new AsyncCallback(ArroyoCom.FileReadDone);

                                       asyncResult = scp[k].BeginGetFile(fileGroup.m_fileList[k].m_path, fileGroup.m_fileList[k].m_stream, null, fileGroup.m_fileList[k]);
                                       fileGroup.m_fileList[k].m_asyncResult = asyncResult;

                                       System.Threading.Thread.Sleep(2);
                                    }
                                }

                                // call EndGetFile for each file that we call BeginGetFile for.
                                // EndGetFile will release the SCP connection used.
                                for(int k = nFiles - 1; k >= 0; --k) {
                                    asyncResult = fileGroup.m_fileList[k].m_asyncResult;
                                    if(asyncResult != null) {
                                        // wait up to 1 second on the file...
                                        for(i = 0; i < 10 && (fileGroup.m_fileList[k].m_stream.Length <= 0 || asyncResult.IsCompleted == false); ++i)
                                            System.Threading.Thread.Sleep(100);

                                        System.Threading.Thread.Sleep(1);
                                        scp[k].EndGetFile(asyncResult);
                                        System.Threading.Thread.Sleep(1);
                                    if(fileGroup.m_fileList[k].m_stream.Length > 0) {
                                        byte[] fileData = fileGroup.m_fileList[k].m_stream.ToArray();
                                        fileGroup.m_fileList[k].m_data = fileData;
                                        fileGroup.m_fileList[k].m_stream.Close();
                                        fileGroup.m_fileList[k].m_done = true;
                                    }
                                    }
                                }
                            }

                            // The result comes from GroupFinished on the group's own flags, not
                            // from the individual reads above.
                            success = (byte)(fileGroup.GroupFinished()? 1 : 0);
                        }
                    }
                    catch (System.Exception) { }
                }
            }
            return (success != 0);
        }

        /// <summary>
        /// Same steps as ArroyoLockScreen, but returns ExecuteCommand's reply. It is null when not
        /// connected or when the reply is neither JSON nor the lock refusal text.
        /// </summary>
        public string IsArroyoHomeScreen(bool @lock)
        {
            if (CheckConnect(true))
            {
                ExecuteCommandQuick("deferpowerdown");
                string cmd;
                if(@lock)
                    cmd = "uiLock -l";
                else
                    cmd = "uiLock -u";
                return ExecuteCommand(cmd);
            }
            return null;
        }

        /// <summary>
        /// Overridable hook used by the update, registration and log methods. The base version
        /// ignores ArroyoLockScreen's result.
        /// </summary>
        public virtual void LockScreen(bool locked)
        {
            ArroyoLockScreen(locked);
        }

        /// <summary>
        /// Reads four fixed log files from the tester and zips those with data into a byte array.
        /// Returns null when the group did not finish or the archive is empty.
        /// </summary>
        public virtual byte[] RetrieveLogDataZip(bool lockScreen)
        {
            if (lockScreen)
                LockScreen(true);
            FileCopyGroup fileGroup = new FileCopyGroup();
            fileGroup.AddFile("/var/heartland/assert.log");
            fileGroup.AddFile("/var/heartland/heartland.log");
            fileGroup.AddFile("/var/heartland/iperf.log");
            fileGroup.AddFile("/var/heartland/syslog.log");
            // The return value is ignored; GroupFinished below decides whether an archive is
            // built.
            ReadFileGroup(fileGroup);
            if (lockScreen)
                LockScreen(false);
            byte[] archiveData = null;
            if (fileGroup.GroupFinished())
            {
                var zipOutput = new MemoryStream();
                var ZipOut = new ZipOutputStream(zipOutput);
                // Zip64 is off, so the archive uses the plain zip format.
                ZipOut.UseZip64 = UseZip64.Off;

                foreach (FileCopyInfo fileCopyInfo in fileGroup.m_fileList)
                {
                    if (fileCopyInfo != null)
                    {
                        byte[] data = fileCopyInfo.m_data;
                        if (data != null && data.Length > 0)
                        {
                            string fileName = fileCopyInfo.m_path;
                            // The shared directory prefix is removed, so entries are bare names
                            // such as assert.log. Files with no data get no entry.
                            fileName = fileName.Replace("/var/heartland/", "");
                            var  zipEntry = new ZipEntry(fileName);
                            ZipOut.PutNextEntry(zipEntry);
                            data = fileCopyInfo.m_data;
                            ZipOut.Write(data, 0, data.Length);
                        }
                    }
                }
                
                // Finish writes the zip directory. The bytes are copied before ZipOut.Close, which
                // by default also closes zipOutput.
                ZipOut.Finish();

                zipOutput.Seek(0L, SeekOrigin.Begin);
                if (zipOutput.Length > 0L)
                {
                    archiveData = new byte[zipOutput.Length];
                    zipOutput.Read(archiveData, 0, (int)zipOutput.Length);
                }

                ZipOut.Close();
            }
            return archiveData;
        }

        public virtual string RetrieveLogDataText()
        {
            // The base version has no text log and always returns null.
            return null;
        }

        /// <summary>
        /// Cuts the reply down to its outer JSON object or array, then deserializes it into
        /// sysinfo. Empty input or any parse error gives null. For example, the text "sysinfo", a
        /// newline, {...}, a newline and "# " becomes {...}.
        /// </summary>
        protected sysinfo GetSysinfo(string sInfo)
        {
            if (string.IsNullOrEmpty(sInfo) == false)
            {
                if (sInfo.StartsWith("["))
                {
                    int i = sInfo.IndexOf('[');
                    if (i > 0)
                        sInfo = sInfo.Substring(i);
                    int j = sInfo.LastIndexOf(']');
                    if (j > 0)
                        sInfo = sInfo.Substring(0, j + 1);
                }
                else
                {
                    int i = sInfo.IndexOf('{');
                    if (i > 0)
                        sInfo = sInfo.Substring(i);
                    int j = sInfo.LastIndexOf('}');
                    if (j > 0)
                        sInfo = sInfo.Substring(0, j + 1);
                }

                sysinfo systemInfo = null;
                Type typeMyType = typeof(sysinfo);
                try
                {
                    systemInfo = (sysinfo)JsonConvert.DeserializeObject(sInfo, typeMyType);
                }
                catch (System.Exception) { }

                if(systemInfo != null)
                    return systemInfo;
            }
            return null;
        }

        /// <summary>
        /// Opens SSH session with current tester
        /// </summary>
        /// <returns></returns>
        protected bool OpenCurrentTester()
        {
            // Cleared first, so any path that does not reach a live login returns false.
            m_connected = false;

            if (m_connectedTester != null)
            {
                try
                {
                    Ssh newSSH = null;
                    Shell newShell;
                    byte success;
                    string ip = m_connectedTester.Port;
                    try {
                        // A 100 ms ping gates the attempt. No reply means no SSH connection and a
                        // false result.
                        PingReply reply = new Ping().Send(ip, 100);
                        if(reply != null && reply.Status == IPStatus.Success) {

                            newSSH = new Ssh();
                            // m_ssh is set before Connect, so a session that logs in but reports
                            // not connected can be disconnected below.
                            m_ssh = newSSH;
                            m_ssh.Encoding = Encoding.UTF8;
                            m_ssh.Connect(ip);
                            Login(m_ssh);
                            SshConnectionState sshState = m_ssh.GetConnectionState();
                            success = (sshState != null && sshState.Connected)? (byte)1 : (byte)0;
                            m_connected = (success != 0);

                            if (success != 0)
                            {
                                newShell = m_ssh.StartShell(ShellMode.Default);
                                m_shell = newShell;

                                newShell.Prompt = "regex:([$])|([#]) ";
                                m_shell.Encoding = Encoding.UTF8;
                            }
                        }
                    } catch (System.Exception) {
                        m_connected = false;
                        m_ssh = null;
                        m_shell = null;
                    }

                    // Success applies the default timeout to both session and shell. A session
                    // that is not connected is disconnected here.
                    if (m_connected)
                        SetTimeout(0);
                    else
                    {
                        Ssh sshDisconnect = m_ssh;
                        if (sshDisconnect != null)
                            sshDisconnect.Disconnect();
                    }
                }
                catch (System.Exception) { }
            }

            return m_connected;
        }

        // Callback function which is called when the transfer has already finished.
        // If the transfer is not finished, this callback will be called each ProgressReportInterval
        // bytes to notify your program about the current transfer progress.
        protected static void OnTransferProgress(Object sender, ScpTransferProgressEventArgs args)
        {
            // Runs on each progress event of any channel. A finished transfer zeroes m_writeSize,
            // so neither its last event nor later events report a percentage.
            if (args != null)
            {
                if (args.Finished)
                    m_writeSize = 0;

                //  It doesn't seem like args.Percent is valid, so use non-Mem version bytes written and 
                //  original size to calc percent complete. Do this only if the ui passed in is not null.
                if (m_writeSize > 0)     //  ensure no div by zero, but this shouldn't happen
                {
                    // For example, 500000 of 2000000 bytes gives 25.0 and reports 25. Anything
                    // under 1 percent truncates to 0 and is not reported.
                    double result = (float)args.BytesTransferred * 100.0;
                    float percent = (float)(result / m_writeSize);
                    int percentInt = (int)percent;
                    if (m_updateProgress != null && percentInt > 0)
                        m_updateProgress(percentInt);
                }
            }
        }

        /// <summary>
        /// Runs when an asynchronous read ends. AsyncState is the FileCopyInfo passed to
        /// BeginGetFile, and its data is copied and marked done while the mutex is held.
        /// </summary>
        protected static void FileReadDone(IAsyncResult result)
        {
            m_mutex.WaitOne();
            FileCopyInfo info = (FileCopyInfo) result.AsyncState;
            if (info != null)
            {
                MemoryStream stream = info.m_stream;
                if (stream != null)
                {
                    info.m_data = stream.ToArray();
                    info.m_stream.Close();
                    info.m_done = true;
                }
            }
            m_mutex.ReleaseMutex();
        }

        /// <summary>
        /// 0 selects the 5 s default, and other values are milliseconds, such as 120000 during a
        /// firmware update. Applies to the session and the shell; without a session it does
        /// nothing.
        /// </summary>
        protected void SetTimeout(int msec)
        {
            if (m_ssh != null)
            {
                int to_use;
                if (msec == 0)
                    to_use = m_timeout;
                else
                    to_use = msec;

                m_ssh.Timeout = to_use;
                Shell shell = m_shell;
                if (shell != null)
                    shell.Timeout = to_use;
            }
        }

        // create a dispose framework for this base class
    	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // Both the disposing path and the finalizer path end the session the same way.
            if (disposing)
                Disconnect();
            else
                Disconnect();
        }

        /// <summary>
        /// Standard dispose entry: ends the session, then tells the GC not to run a finalizer for
        /// this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
