/*
 * Reads device information from a tester, sends the unregistered devices to a registration web
 * service on a worker thread, writes the returned registration data back to the tester and shows a
 * dialog with the outcome. RegistrationMgr drives the sequence: StartBackgroundRegistration reads
 * the tester and, when credentials are cached and devices need registering, runs RegisterDevices
 * on a thread. FinishBackgroundRegistration then waits on the UI thread, writes the results and
 * shows the dialog. Every step shares one RegistrationState, which the worker fills through
 * IRegService and the UI thread reads once the worker has stopped. The web service class
 * serializes devices to JSON, posts them with TLS 1.2 selected and maps HTTP and exception
 * failures to request status codes, while static members keep the chosen environment and the
 * reminder time in settings.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using TextLib;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LinkWare
{
    //================================================================================
    // public class RegistrationMgr
    //  Handles Device Registration:
    //  1. Reading device info from tester and passing off to service that sends it to Selmetra.
    //  2. Displaying UI regarding regsitration status and optionally starts new tester registration
    //      in background while UI is dispayed.
    //  3. Writing Guid to tester and sending the information to Selmetra service.
    // The Readdevice and WriteDevice can be called without LaunchUI if user ignoring registration
    //================================================================================
    //////////////////////////////////////////////////////////////////////////
    public class RegistrationMgr
    {
        /// <summary>
        /// NotSet is the default value of the static field, so the first read of Environment parses
        /// the saved setting.
        /// </summary>
        public enum ENV { NotSet, Production, Staging, Test, Development }
        public enum StatusType { Info, Warn, Fail }
        public delegate void ChangeEnvironmentHandler();
        /// <summary>
        /// Raised by the Environment setter after the new value has been saved to settings, on
        /// whatever thread made the assignment.
        /// </summary>
        public static event ChangeEnvironmentHandler EnvironmentChanged;
        
        /// <summary>
        /// Capacity given to each RegistrationState the manager creates, including the unstored
        /// fallback returned by State.
        /// </summary>
        private const int MAX_DEVICE_REGISTER_COUNT = 25;
        private ITesterRegInfo m_tester = null;
        private IRegService m_regService = null;
        private RegistrationState m_regState = null;
        private Thread m_syncThread = null;
        /// <summary>
        /// Set by CancelRegistration and read only by the wait loop in
        /// FinishBackgroundRegistration; RegisterDevices does not read it, so the request itself
        /// keeps running.
        /// </summary>
        private bool m_cancelSyncThread = false;
        /// <summary>
        /// True from the moment the wait loop sees a cancel request until
        /// FinishBackgroundRegistration ends; while true, Busy stays true even after the worker has
        /// stopped.
        /// </summary>
        private bool m_cancelingSync = false;
        /// <summary>
        /// Location for the dialog when it opens while the worker is still alive; Point.Empty
        /// leaves the dialog's own placement.
        /// </summary>
        private Point m_syncThreadUILoc = Point.Empty;
        private PopupMessageBox m_popupBox = null;
        private static ENV m_env;

        public static ENV Environment   
        {
            get
            {
                // The setting is parsed once and cached until the setter changes it. Matching is a
                // lower-case substring test in the order prod, test, dev, stag, so "devtest" gives
                // Test because "test" is checked before "dev", and text matching none of them
                // falls back to Production.
                if (m_env == ENV.NotSet)
                {
                    string strEnv = MySettings.RegistrationEnvironment;
                    strEnv = strEnv.ToLower();
                    if (strEnv.IndexOf("prod") != -1)
                    {
                        m_env = ENV.Production;
                    }
                    else if (strEnv.IndexOf("test") != -1)
                    {
                        m_env = ENV.Test;
                    }
                    else if (strEnv.IndexOf("dev") != -1)
                    {
                        m_env = ENV.Development;
                    }
                    else if (strEnv.IndexOf("stag") != -1)
                    {
                        m_env = ENV.Staging;
                    }
                    else
                    {
                        m_env = ENV.Production;                        
                    }

                }

                return m_env;
            } 

            set 
            { 
                m_env = value;
                // Each stored word maps back to the same value in the getter. Assigning NotSet
                // stores "prod" while m_env stays NotSet, so the next read reparses the setting
                // and returns Production.
                switch(m_env)
                {
                    case ENV.Development:
                        MySettings.RegistrationEnvironment = "dev";
                        break;
                    case ENV.Test:
                        MySettings.RegistrationEnvironment = "test";
                        break;
                    case ENV.Staging:
                        MySettings.RegistrationEnvironment = "staging";
                        break;
                    default:
                        MySettings.RegistrationEnvironment = "prod";
                        break;
                }

                if (EnvironmentChanged != null)
                {
                    EnvironmentChanged();
                }
           } 
        }

        //////////////////////////////////////////////////////////////////////////
        public RegistrationMgr(ITesterRegInfo testerRegInfo, IRegService regService)
        {
            m_tester = testerRegInfo;
            m_regService = regService;
            // The state is created once and kept for the manager's lifetime, so results of earlier
            // reads, requests and writes stay in it across calls.
            m_regState = new RegistrationState(MAX_DEVICE_REGISTER_COUNT);
        }

        
        //////////////////////////////////////////////////////////////////////////
        public bool Busy
        {
            get
            {
                // WaitTilDone polls this, so it reports busy both while the worker runs and while
                // a cancel is being finished.
                return (m_syncThread != null && m_syncThread.IsAlive) || m_cancelingSync;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void CancelRegistration()
        {
            // Only raises the flag; FinishBackgroundRegistration turns it into m_cancelingSync,
            // which suppresses the result dialog.
            m_cancelSyncThread = true;
        }

        //////////////////////////////////////////////////////////////////////////
        public RegistrationState State
        {
            get
            {
                // m_regState is set in the constructor; if it is ever null, callers get a fresh
                // empty state that is not stored.
                if (m_regState == null)
                {
                    return new RegistrationState(MAX_DEVICE_REGISTER_COUNT);
                }
                return m_regState;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void WaitTilDone(bool showBusyMessage = true)
        {
            // Returns at once when nothing is running; otherwise it blocks the caller in 50 ms
            // sleeps, and the popup is shown and closed only in that case.
            if (Busy)
            {
                if (showBusyMessage)
                {
                    LinkWareApp.MF.PopupMessage(Txt.UPDATING_REG_INFO, false);
                }
                while (Busy)
                {
                    Thread.Sleep(50);
                }
                if (showBusyMessage)
                {
                    LinkWareApp.MF.PopupClose();
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void StartBackgroundRegistration(bool notifyRegistering = true)
        {
            // Both the read and the worker need these; a missing one is logged and nothing starts.
            if (m_tester == null || m_regService == null || m_regState == null)
            {
                Log.ErrMsg("Registration Mgr not configured");
                return;
            }

            // A second call while the worker runs is ignored, so only one request is in flight at
            // a time.
            if (m_syncThread != null && m_syncThread.IsAlive)
            {
                Log.DebugMsg("background sync already running", LinkWareApp.Debug);
                return;
            }

            // Clears any earlier cancel request and the finished thread, so this run starts from a
            // clean flag.
            m_cancelSyncThread = false;
            m_syncThread = null;

            // Marks the shared state as silent; LaunchUI neither sets nor clears this flag.
            m_regState.SilentRegistration = true;

            // Runs on the caller's thread, so the tester read is finished before any worker is
            // created.
            ReadDeviceInfoFromTester();

            // The worker starts only when all three conditions hold; otherwise m_syncThread stays
            // null and the wait in FinishBackgroundRegistration depends only on LinkWareApp.Busy.
            if (MyAccountCredentials.AreCached && m_regState.ReadDeviceInfoSuccess && m_regState.DevicesToRegister)
            {
                // start thread to process registration in the background. 
                m_syncThread = new Thread(RegisterDevices);
                // RegisterDevices fills m_regState on this thread; FinishBackgroundRegistration
                // reads the request results only after this thread has stopped.
                m_syncThread.Start();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void FinishBackgroundRegistration()
        {
            // Nothing is shown or written when the state reports no devices to register.
            if (m_tester == null || m_regState == null || !m_regState.DevicesToRegister)
            {
                return;
            }

            // An auth error means the cached Selmetra login was rejected, so the cached credentials
            // are dropped.
            if (m_regState.RegisterRequestAuthError)
            {   // Selmetra Login Failure possible.
                // Keeping for now...user didn't decide to save it, so they probably don't want anyone 
                // else using the noted Selmetra account login on the machine.
                MyAccountCredentials.ClearCache();
            }

            // The popup stays up for a fixed 2 seconds on the UI thread before progress moves to
            // the ProgWorker text.
            LinkWareApp.MF.PopupMessage(Txt.UPDATING_REG_INFO, true);
            Thread.Sleep(2000);

            LinkWareApp.MF.PopupClose();
            LinkWareApp.MF.ProgWorker.Text = Txt.UPDATING_REG_INFO;
            string dotText = "";
            int dotCount = 0;
            // Loops while either the worker or the application is busy, pumping messages in each
            // 100 ms pass so the window stays responsive. The dots grow every 5 passes and reset
            // once the count passes 30: a dot is added at counts 5, 10, 15, 20, 25 and 30, giving
            // at most six, and count 31 clears them.
            while ( ((m_syncThread != null && m_syncThread.IsAlive) || LinkWareApp.Busy ))
            { 
                // The text is rewritten only when it is empty or longer than two characters, so a
                // short text set by other code during the wait is left in place.
                if (string.IsNullOrEmpty(LinkWareApp.MF.ProgWorker.Text) ||
                    LinkWareApp.MF.ProgWorker.Text.Length > 2)
                {
                    LinkWareApp.MF.ProgWorker.TextAlignment = StringAlignment.Near;
                    dotCount++;
                    if (dotCount % 5 == 0)
                    {
                        dotText += " .";
                    }
                    if (dotCount > 30)
                    {
                        dotCount = 0;
                        dotText = "";
                    }
                    string keepText = Txt.UPDATING_REG_INFO + dotText;
                    LinkWareApp.MF.ProgWorker.Text = keepText;
                }
                Application.DoEvents();

                // Cancelling does not end the loop; the loop still waits for the worker, and
                // m_cancelingSync only suppresses the final dialog.
                if (m_cancelSyncThread)
                {   // Stop periodically checking message and just wait for text to be read.
                    m_cancelingSync = true;
                }

                Thread.Sleep(100);
            }
            // Restores the alignment and clears the text set before the loop.
            LinkWareApp.MF.ProgWorker.TextAlignment = StringAlignment.Far;
            LinkWareApp.MF.ProgWorker.Text = "";

            // Runs after the worker has stopped, so the registration info returned by the service
            // is already in the state.
            if (m_regState.RegisterRequestSuccess && m_regState.AnyDevicesRegistered)
            {
                WriteRegistrationInfoToTester();
            }

            if (m_cancelingSync)
            {   // The UI must already be gone and user doesn't want to write anything to the tester.
                m_cancelingSync = false;
            }
            else if (m_regState.RegisterRequestSuccess)
            {   // display report to user
                DisplayUI();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // Display UI immediately without starting any registration in the background.
        public bool LaunchUI()
        {
            if (m_tester == null || m_regService == null || m_regState == null)
            {
                return false;
            }

            // A background run that is still alive makes this return true without reading or
            // showing anything; a finished thread is released.
            if (m_syncThread != null)
            {
                if (m_syncThread.IsAlive)
                {
                    return true;
                }
                m_syncThread = null;
            }

            // The tester is read again on every launch; a failed read returns false and shows no
            // dialog.
            ReadDeviceInfoFromTester();

            if (!m_regState.ReadDeviceInfoSuccess)
            {
                return false;
            }

            DisplayUI();

            return true;
        }

        //////////////////////////////////////////////////////////////////////////
        private void ReadDeviceInfoFromTester()
        {
            using (Log.StartContext("Reading device info from tester"))
            {
                try
                {
                    // Starts as Success; the tester call may replace it through the ref parameter,
                    // and the state stores both the devices and that status.
                    RegistrationState.DeviceInfoReadStatus devInfoReadResult = RegistrationState.DeviceInfoReadStatus.Success;
                    DeviceInfo[] devInfo = m_tester.ReadRegInfo(ref devInfoReadResult);
                    m_regState.UpdateDeviceInfoFromTester(devInfo, devInfoReadResult);
                }
                catch (Exception ex)
                {
                    Log.ExceptionMsg(ex, "RegistrationMgr.ReadDeviceInfoFromTester");
                    // After an exception the state is marked as a read error only when no earlier
                    // read result is stored, so an earlier result is kept.
                    if (m_regState.ReadDeviceInfoNotAttempted)
                    {
                        m_regState.UpdateDeviceInfoFromTester(null, RegistrationState.DeviceInfoReadStatus.ReadError);
                    }
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void WriteRegistrationInfoToTester()
        {
            using (Log.StartContext("Writing Registration Info To Tester"))
            {
                try
                {
                    // Writes only after a successful request that registered at least one device;
                    // in any other case the write status is left as it was.
                    if (m_tester != null && m_regState != null && m_regState.RegisterRequestSuccess && m_regState.AnyDevicesRegistered)
                    {
                        RegistrationState.RegInfoWriteStatus status = RegistrationState.RegInfoWriteStatus.Success;
                        // Propigate new device register status to tester
                        status = m_tester.WriteRegInfo(m_regState.RegistrationInfo) ? RegistrationState.RegInfoWriteStatus.Success : RegistrationState.RegInfoWriteStatus.WriteError;

                        // A success that follows a recorded write failure is stored as
                        // RetrySuccess instead of Success.
                        if (m_regState.WriteRegInfoFailed && status == RegistrationState.RegInfoWriteStatus.Success)
                        {   // Write is considered partial if there was information and now it was successfully written
                            status = RegistrationState.RegInfoWriteStatus.RetrySuccess;
                        }
                        m_regState.WroteRegInfoToTester(status);
                    }
                }
                catch (Exception ex)
                {
                    Log.ExceptionMsg(ex, "RegistrationMgr.WriteRegistrationInfoToTester");
                    // An exception sets WriteError only when no write has been recorded yet,
                    // keeping any earlier status.
                    if (m_regState.WriteRegInfoStatus == RegistrationState.RegInfoWriteStatus.NotAttempted)
                    {
                        m_regState.WriteRegInfoStatus = RegistrationState.RegInfoWriteStatus.WriteError;
                    }
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public static bool IsTimeToRemindToRegister()
        {
            // An empty setting means the reminder is due at once; otherwise the stored text is
            // parsed back into a local time.
            if (MySettings.NextRegistrationReminder == "")
            {
                // this is the case if "remind me later" or "remind me next week" was not selected.
                return true;   
            }

            // Also remind if app has started after the reminder time.
            DateTime remindDate = DateTime.Parse(MySettings.NextRegistrationReminder);
            // For example, a reminder set with SetRegisterRemindTimeNextCycle at noon on day 1 is
            // due from noon on day 8.
            return DateTime.Now >= remindDate;
        }

        //////////////////////////////////////////////////////////////////////////        
        public static void SetRegisterRemindTimeNow()
        {
            // Clearing the setting makes the next IsTimeToRemindToRegister call return true.
            MySettings.NextRegistrationReminder = "";
        }

        //////////////////////////////////////////////////////////////////////////
        public static void SetRegisterRemindTimeNever()
        {
            // A fixed far-future time that the reminder check compares like any other, so the
            // reminder is not due before then.
            DateTime next = new DateTime(2100, 1, 1);
            MySettings.NextRegistrationReminder = next.ToString();
        }

        //////////////////////////////////////////////////////////////////////////
        public static void SetRegisterRemindTimeNextCycle()
        {
            DateTime next = DateTime.Now;
            // Seven days from the current local time.
            next = next.Add(new TimeSpan(7, 0, 0, 0));
            MySettings.NextRegistrationReminder = next.ToString();
        }

        //////////////////////////////////////////////////////////////////////////
        public void DisplayUI()
        {
            RegistrationDialog regUI = new RegistrationDialog(this);
            // The stored location is applied only while a worker is still running.
            if (m_syncThread != null && m_syncThread.IsAlive && m_syncThreadUILoc != Point.Empty)
            {
                regUI.SpecialCenterLocation = m_syncThreadUILoc;
            }

            regUI.ShowDialog();
            // ShowDialog returns when the dialog closes, and a form shown modally is not disposed
            // on close, so it is disposed here.
            regUI.Dispose();
        }


        //////////////////////////////////////////////////////////////////////////
        public void PopupMessage(string msg, Form ui, bool waitCursor = false)
        {
            // Uses the shared PopupMessageBox instance; a box that is already visible only gets
            // its text replaced, and DoEvents processes pending messages before the caller
            // continues.
            m_popupBox = PopupMessageBox.Instance;
            m_popupBox.Message = msg;
            if (!m_popupBox.Visible)
            {
                m_popupBox.Show(ui);
            }

            Application.DoEvents();
            if (waitCursor && ui != null)
            {
                ui.Cursor = Cursors.WaitCursor;
            }
        }
        
        //////////////////////////////////////////////////////////////////////////
        public void PopupClose(Form ui)
        {
            // Hides the box last shown through PopupMessage; if PopupMessage was never called,
            // only the cursor is reset.
            if (m_popupBox != null)
            {
                m_popupBox.Hide();
            }

            if (ui != null)
            {
                ui.Cursor = Cursors.Default;
            }
        }


        //////////////////////////////////////////////////////////////////////////
        public void RegisterDevices()
        {
            // Runs on the worker thread started by StartBackgroundRegistration, or directly on the
            // caller's thread; the service writes its results into the shared state.
            if (m_regState != null && m_regService != null)
            {
                m_regService.RegisterDevices(m_regState);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public static void ResetWarnings()
        {
            // Clearing the reminder time here makes the next reminder check return true.
            MySettings.LastVerAcceptedRegTos = "";
            MySettings.LastGoldExpireWarning = "";
            MySettings.NextRegistrationReminder = "";            
        }

        //////////////////////////////////////////////////////////////////////////
        public bool AcceptTermsOfService()
        {
            return true;
        }
    }

    //////////////////////////////////////////////////////////////////////////
    public class DevInfoForService
    {
        /// <summary>
        /// The fields sent to the service; Json.NET uses these public field names as written for
        /// the JSON property names.
        /// </summary>
        public string Machine_ID;
        public string Product_Name;
        public string Product_ExternalSerialNumber;
        public DateTime Product_First_UseDate;
        public DateTime Product_Last_CalDate;
        public string Product_SW_Version;
        public string Product_ManufacturingNumber;

        //////////////////////////////////////////////////////////////////////////
        public DevInfoForService(DeviceInfo toCopy)
        {
            // A null device leaves every field at its default: null strings and DateTime.MinValue
            // dates, which are still serialized.
            if (toCopy != null)
            {
                Machine_ID = toCopy.Machine_ID;
                Product_Name = toCopy.Product_Name;
                Product_ExternalSerialNumber = toCopy.Product_ExternalSerialNumber;
                Product_First_UseDate = toCopy.Product_First_UseDate;
                Product_Last_CalDate = toCopy.Product_Last_CalDate;
                Product_SW_Version = toCopy.Product_SW_Version;
                Product_ManufacturingNumber = toCopy.Product_ManufacturingNumber;
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////
    public class ValteVikRegistrationWebService : IRegService
    {
        /// <summary>
        /// Applied as the timeout of each post; 45000 ms unless overridden.
        /// </summary>
        private int m_timeOutInMilliseconds;
        private const int DEFAULT_TIMEOUT = 45000;

        //////////////////////////////////////////////////////////////////////////
        public ValteVikRegistrationWebService()
        {
            m_timeOutInMilliseconds = DEFAULT_TIMEOUT;
        }

        //////////////////////////////////////////////////////////////////////////
        public void OverrideDefaultTimeOut(int timeOutInMs)
        {
            // Negative values are ignored and the previous timeout is kept; zero is accepted.
            if (timeOutInMs >= 0)
            {
                m_timeOutInMilliseconds = timeOutInMs;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        public void RegisterDevices(RegistrationState regState)
        {
            // Without a successful read there is nothing to send, and the state is left unchanged.
            if (regState == null || !regState.ReadDeviceInfoSuccess)
            {
                return;
            }

            try
            {
                // Only devices the state lists as unregistered are sent; an empty list still posts
                // a JSON array.
                DeviceInfo[] unregistered = regState.DeviceInfoUnregistered;
                DevInfoForService[] serviceInfo = new DevInfoForService[unregistered.Length];
                for (int i = 0; i < unregistered.Length; i++)
                {
                    serviceInfo[i] = new DevInfoForService(unregistered[i]);
                }

                string json = "";
                // IsoDateTimeConverter writes the two date fields in ISO 8601 form.
                IsoDateTimeConverter dateConverter = new IsoDateTimeConverter();
                json = JsonConvert.SerializeObject(serviceInfo, Formatting.Indented, new JsonConverter[] { dateConverter });
                if (string.IsNullOrEmpty(json))
                {
                    regState.RegistrationRequestError = RegistrationState.RegisterRequestStatus.BadRequestData;
                    return;
                }

                string serviceUrl = UrlMgr.RegistrationService;
                // This sets the process-wide protocol, so it also applies to every later
                // ServicePointManager connection in the application.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serviceUrl);
                // The encoded credentials travel in a custom header, not the standard
                // Authorization header.
                request.Headers.Add("AuthorizationToken", MyAccountCredentials.EncodedForRegService);
                request.ContentType = "application/json; charset=utf-8";
                request.Method = "POST";
                request.Timeout = m_timeOutInMilliseconds;

                byte[] body = Encoding.UTF8.GetBytes(json);
                // The length is the UTF-8 byte count, not the string length, so text with
                // multi-byte characters is sized correctly.
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    if (requestStream.CanWrite)
                    {
                        requestStream.Write(body, 0, body.Length);
                    }
                }

                // GetResponse throws WebException for most error statuses, so those failures
                // usually reach the catch block and MapExecptionText rather than the else branch
                // below.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        using (Stream responseStream = response.GetResponseStream())
                        {
                            if (responseStream.CanRead)
                            {
                                string reply = new StreamReader(responseStream).ReadToEnd();
                                // The raw reply text is handed to the state to parse.
                                regState.UpdateRegInfoFromService(reply, RegistrationState.RegisterRequestStatus.Success);
                            }
                        }
                    }
                    else
                    {
                        // Statuses that do not throw but are not 200 are mapped here; for example,
                        // 201 falls to the default branch and, being below 500, becomes
                        // BadRequestData.
                        regState.RegistrationRequestError = MapHttpErrorCode(response.StatusCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // The result depends on the message wording; for example, a message containing
                // "(401)" matches code 401 and gives AuthError.
                regState.RegistrationRequestError = MapExecptionText(ex.Message);
                Log.ExceptionMsg(ex, "ValteVikRegistrationWebService.RegisterDevices");
            }
        }

        //////////////////////////////////////////////////////////////////////////
        private RegistrationState.RegisterRequestStatus MapHttpErrorCode(HttpStatusCode errorCode)
        {
            // Example: 503 reaches the default branch and, being at least 500, maps to
            // ServiceError; 409 falls back to BadRequestData.
            switch (errorCode)
            {
                case HttpStatusCode.Unauthorized:
                    return RegistrationState.RegisterRequestStatus.AuthError;
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.MethodNotAllowed:
                    return RegistrationState.RegisterRequestStatus.BadRequestData;
                case HttpStatusCode.NotFound:
                    return RegistrationState.RegisterRequestStatus.UserNotFound;
                case HttpStatusCode.GatewayTimeout:
                    return RegistrationState.RegisterRequestStatus.TimedOut;
                default:
                    if ((int)errorCode >= 500)
                    {
                        return RegistrationState.RegisterRequestStatus.ServiceError;
                    }
                    return RegistrationState.RegisterRequestStatus.BadRequestData;
            }
        }

        //////////////////////////////////////////////////////////////////////////
        private RegistrationState.RegisterRequestStatus MapExecptionText(string msg)
        {
            // Timeout wording is checked first, ignoring case, before any status code is searched
            // for.
            if (msg.ToLower().IndexOf("timed out") != -1)
            {
                return RegistrationState.RegisterRequestStatus.TimedOut;
            }

            // Codes are tried in ascending numeric order, and the first one of 400 or above whose
            // digits appear anywhere in the message wins; a message with none of them maps to
            // ServiceError.
            foreach (int code in Enum.GetValues(typeof(HttpStatusCode)))
            {
                if (code >= 400 && msg.IndexOf(code.ToString()) != -1)
                {
                    return MapHttpErrorCode((HttpStatusCode)code);
                }
            }

            return RegistrationState.RegisterRequestStatus.ServiceError;
        }
    }
}
