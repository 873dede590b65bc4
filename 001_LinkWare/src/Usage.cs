/*
 * Records which features of the application are used and sends those usage events to a server or a
 * local log. Usage only holds constant event names, each built as an application prefix, an area
 * and an action. UsageTracker.Log turns a name into a UsageEvent and skips any name and
 * description pair already seen in the last hour. It adds the event to an in-memory queue capped
 * at 1000 entries. Callers drain the queue from the head by pairing LogNextEvent with
 * RemoveLoggedEventFromQueue. Initialize reloads the queue saved in a per-mode file,
 * WriteBufferedEvents saves it, and the LoggingMode setting picks the target.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using TesterInterfaceBase;

// track usage
// Usage events are buffered in local files (usage_buffered.txt and usage_buffered_dev.txt) and posted to the server
//    when possible, or written to a local log file (usage_local_log.txt) in local mode.
// The LogMode setting selects 0 (Prod) for prod logging, 1 for development logging, 2 for local logging and 3 to disable.


namespace LinkWare
{
    /// <summary>
    /// Holds only string constants, grouped by nested classes for each area of the program. Each
    /// constant is a dotted name that can be passed as the eventName argument of UsageTracker.Log.
    /// </summary>
    public class Usage
    {

    /// <summary>
    /// Prefix for every resource name below, so every event name starts with "lwpc".
    /// </summary>
    public const string APP_ID = "lwpc";
    /// <summary>
    /// Event names for the trace viewer. Each is ResourceName plus an action, so AddEvent becomes
    /// "lwpc.otdrTraceViewer.addEvent".
    /// </summary>
    public class OtdrTraceViewer
    {
        public const string ResourceName = APP_ID + ".otdrTraceViewer";
        public const string AddEvent = ResourceName + ".addEvent";
        public const string ChangeEventType = ResourceName + ".changeEventType";
        public const string DeleteEvent = ResourceName + ".deleteEvent";
        public const string UndoEventModification = ResourceName + ".undoEventModification";
        public const string SetTraceSegmentDialog = ResourceName + ".setSegmentDialog";
        public const string SetTraceSegmentGraph = ResourceName + ".setSegmentOnGraph";
        public const string RestoreVersivSegment = ResourceName + ".restoreVersivSegment";
        public const string ClearTraceSegmentDialog = ResourceName + ".clearSegmentDialog";
        public const string ClearTraceSegmentGraph = ResourceName + ".clearSegmentOnGraph";
        public const string TraceSegmentSaved = ResourceName + ".segmentSaved";
        public const string SetCursorMark = ResourceName + ".setCursorMark";
        public const string StackTraces = ResourceName + ".stackTraces";
        public const string AlignTraces = ResourceName + ".alignTraces";
        public const string ShiftTraceVert = ResourceName + ".shiftTraceVertical";
        public const string ShiftTraceHorz = ResourceName + ".shiftTraceHorizontal";
        public const string TraverseEvents = ResourceName + ".traverseEvents";
        public const string TraverseFibers = ResourceName + ".traverseFibers";
        public const string OverlayWavelengthTraces = ResourceName + ".overlayWavelengthTraces";
        public const string OverlayBidirTraces = ResourceName + ".overlayBidirTraces";
        public const string OverlayFixedTrace = ResourceName + ".overlayFixedTrace";
        public const string OverlaySelectedTraces = ResourceName + ".overlaySelectedTraces";
        public const string OverlayGroupedTraces = ResourceName + ".overlayGroupedTraces";
        public const string TurnOffTraceOverlay = ResourceName + ".turnOffTraceOverlay";
        public const string SaveAsEmfImage = ResourceName + ".saveAsEmfImage";
        public const string Print = ResourceName + ".print";
        public const string ChangeActiveFiber = ResourceName + ".changeActiveFiber";
        public const string ChangeActiveWavelength = ResourceName + ".changeActiveWavelength";
        public const string ZoomInButton = ResourceName + ".zoomInButton";
        public const string ZoomInGraph = ResourceName + ".zoomInGraph";
        public const string ZoomOutButton = ResourceName + ".zoomOutButton";
        public const string ZoomOutGraph = ResourceName + ".zoomOutGraph";
        public const string ZoomClearGraph = ResourceName + ".zoomClearGraph";
        public const string ZoomMenu = ResourceName + ".zoomMenu";
        public const string ZoomCustom = ResourceName + ".zoomCustom";
        public const string ZoomRectangle = ResourceName + ".zoomRectangle";
    }
    /// <summary>
    /// Event names for the recertify options, such as "lwpc.recertify.copperLimit".
    /// </summary>
    public class Recertify
    {
        public const string ResourceName = APP_ID + ".recertify";
        public const string CopperLimit = ResourceName + ".copperLimit";
        public const string CopperNVP = ResourceName + ".copperNVP";
        public const string FiberLimit = ResourceName + ".fiberLimit";
        public const string FiberCustomLimit = ResourceName + ".fiberCustomLimit";
        public const string FiberIOR = ResourceName + ".fiberIor";
    }
    /// <summary>
    /// Event names, one per kind of report that can be generated.
    /// </summary>
    public class ReportType
    {
        public const string ResourceName = APP_ID + ".reportType";
        public const string FullCert = ResourceName + ".fullCert";
        public const string Summary = ResourceName + ".summary";
        public const string ExpandedSummary = ResourceName + ".expandedSummary";
        public const string CopperMini = ResourceName + ".eopperMini";
        public const string BackboneCable = ResourceName + ".backboneCable";
        public const string BuildingRecord = ResourceName + ".buildingRecord";
        public const string DbNotes = ResourceName + ".dbNotes";
        public const string FirestopLocation = ResourceName + ".firestopLocation";
        public const string HorzontialLinks = ResourceName + ".horzontialLinks";
        public const string SiteRecord = ResourceName + ".siteRecord";
        public const string TelecomSpace = ResourceName + ".telecomSpace";
        public const string TGBRecord = ResourceName + ".tgbRecord";
        public const string TMGBRecord = ResourceName + ".tMGBRecord";
    }
    /// <summary>
    /// Event names for the report output target: PDF, printer or XML.
    /// </summary>
    public class ReportOutput
    {
        public const string ResourceName = APP_ID + ".reportOutput";
        public const string PDF = ResourceName + ".pdf";
        public const string Print = ResourceName + ".print";
        public const string XML = ResourceName + ".xml";
    }
    /// <summary>
    /// Event names for the layout chosen for full certification reports.
    /// </summary>
    public class ReportFullCertFormat
    {
        public const string ResourceName = APP_ID + ".reportFullCertFormat";
        public const string GraphicalCopper = ResourceName + ".graphicalCopper";
        public const string MiniCopper = ResourceName + ".miniCopper";
        public const string TextCopper = ResourceName + ".textCopper";
        public const string GraphicalFiber = ResourceName + ".graphicalFiber";
        public const string TextFiber = ResourceName + ".textFiber";
    }
    /// <summary>
    /// Event names for each export file format.
    /// </summary>
    public class ExportToFile
    {
        public const string ResourceName = APP_ID + ".exportToFile";
        public const string AutotestText = ResourceName + ".autotestText";
        public const string AutotestCSV = ResourceName + ".autotestCsv";
        public const string SummaryText = ResourceName + ".summaryText";
        public const string Bellcore = ResourceName + ".bellcore";
        public const string CopperGraphCSV = ResourceName + ".copperGraphCsv";
    }
    /// <summary>
    /// Event names for importing results, one per source of the results.
    /// </summary>
    public class ImportResults
    {
        public const string ResourceName = APP_ID + ".importResults";
        public const string Versiv = ResourceName + ".versiv";
        public const string Dtx = ResourceName + ".dtx";
        public const string Dsp = ResourceName + ".dsp";
        public const string SimplifiberPro = ResourceName + ".simplifiberPro";
        public const string MultifiberPro = ResourceName + ".multifiberPro";
        public const string OmniScanner = ResourceName + ".omniScanner";
        public const string OptiFiber = ResourceName + ".optiFiber";
        public const string TstFile = ResourceName + ".tstFile";
        public const string FlwFile = ResourceName + ".flwFile";
        public const string FlwDateFile = ResourceName + ".flwDataFile";
        public const string LwLive = ResourceName + ".lwLive";
        public const string LinkIQ = ResourceName + ".linkiq";
        public const string LinkIQDuo = ResourceName + ".linkiqDuo";
        public const string CertiFiberMax = ResourceName + ".CertiFiberMax";
    }
    /// <summary>
    /// Event names for tester utility actions.
    /// </summary>
    public class TesterUtility
    {
        public const string ResourceName = APP_ID + ".testerUtility";
        public const string Display = ResourceName + ".display";
        public const string SoftwareUpdate = ResourceName + ".softwareUpdate";
        public const string CreateIdList = ResourceName + ".createIdList";
        public const string TesterSetup = ResourceName + ".testerSetup";
        public const string ReadProjectSetup = ResourceName + ".readProjectSetup";
        public const string WriteProjectSetup = ResourceName + ".writeProjectSetup";
        public const string ImportProjectSetup = ResourceName + ".importProjectSetup";
        public const string ExportProjectSetup = ResourceName + ".exportProjectSetup";
        public const string DeleteAllResults = ResourceName + ".deleteAllResults";
        public const string PermLinkCal = ResourceName + ".permLinkCal";
        public const string CreateUpdateMMC = ResourceName + ".createUpdateMMC";
        public const string CreateSetupMMC = ResourceName + ".createSetupMMC";
        public const string ModifyTestLimits = ResourceName + ".modifyTestLimits";
        public const string PingTargetList = ResourceName + ".pingTargetList";
    }
    /// <summary>
    /// Event names for utility tools opened from the application.
    /// </summary>
    public class Utility
    {
        public const string ResourceName = APP_ID + ".utility";
        public const string FiberRecordMerge = ResourceName + ".fiberRecordMerge";
        public const string OtdrBidiAvg = ResourceName + ".otdrBidiAvg";
        public const string Recertify = ResourceName + ".recertify";
        public const string OtdrTraceViewer = ResourceName + ".otdrTraceViewer";
        public const string DeleteDuplicateRecords = ResourceName + ".deleteDuplicateRecords";
        public const string LinkwareStats = ResourceName + ".linkwareStats";
        public const string LinkWareVersionUpdate = ResourceName + "lwVersionUpdate";
    }
    /// <summary>
    /// Event names for editing actions on records and tree items.
    /// </summary>
    public class Edit
    {
        public const string ResourceName = APP_ID + ".edit";
        public const string FindReplace = ResourceName + ".findReplace";
        public const string RecordProperties = ResourceName + ".recordProperties";
        public const string MultiRecordProperties = ResourceName + ".multiRecordProperties";
        public const string TreeStructure = ResourceName + ".treeStructure" + "606c";
        public const string TreeItemProperties = ResourceName + ".treeItemProperties" + "606c";
        public const string DatabaseNotes = ResourceName + ".databaseNotes";
        public const string CopyRecords = ResourceName + ".copyRecords";
        public const string MoveRecords = ResourceName + ".moveRecords";
        public const string DragDropRecords = ResourceName + ".dragDropRecords";
        public const string DragDropRecordsOtherFile = ResourceName + ".dragDropRecordsOtherFile";
        public const string DragDropTreeItem = ResourceName + ".dragDropTreeItem";
        public const string DragDropTreeItemOtherFile = ResourceName + ".dragDropTreeItemOtherFile";
        public const string RenameCableIdSequence = ResourceName + ".renameCableIdSequence";
        public const string RenameCableIdIndividual = ResourceName + ".renameCableIdIndividual";
    }
    /// <summary>
    /// Event names for changes made to the options settings.
    /// </summary>
    public class Options
    {
        public const string ResourceName = APP_ID + ".options";
        public const string DateFormat = ResourceName + ".dateFormat";
        public const string TimeFormat = ResourceName + ".timeFormat";
        public const string LengthFormat = ResourceName + ".lengthFormat";
        public const string NumberFormat = ResourceName + ".numberFormat";
        public const string CopperHeadroomTest = ResourceName + ".copperHeadroomTest";
        public const string FiberHeadroomFormat = ResourceName + ".fiberHeadroomFormat";
        public const string PowerUnits = ResourceName + ".powerUnits";
        public const string Language = ResourceName + ".language";
        public const string ReportCustomBitmap = ResourceName + ".reportCustomBitmap";
        public const string ReportBackgroundColor = ResourceName + ".reportBackgroundColor";
    }
    /// <summary>
    /// Event names for actions in the copper graph view.
    /// </summary>
    public class CopperGraph
    {
        public const string ResourceName = APP_ID + "copperGraph";
        public const string ExportCsv = ResourceName + ".exportCsv";
        public const string Print = ResourceName + ".print";
        public const string SelectPairs = ResourceName + ".selectPairs";
        public const string LogFrequency = ResourceName + ".logFrequency";
        public const string NegativeDb = ResourceName + ".negativeDb";
    }
    /// <summary>
    /// Event name for a user's first run.
    /// </summary>
    public class User
    {
        public const string ResourceName = APP_ID + ".user";
        public const string FirstTime = ResourceName + ".firstTime";
    }

  }

    /// <summary>
    /// One usage event as sent to the server and stored in the buffer file. Newtonsoft serializes
    /// the public fields under their own names, so the JSON keys are user, name, description and
    /// occurred_at.
    /// </summary>
    public class UsageEvent
    {
        public UsageMetaData user;
        public string name;
        public string description;
        public string occurred_at;

        /// <summary>
        /// Fills every field, so no field is serialized as null. When the buffer file is read back,
        /// the values in the JSON overwrite these defaults, including the timestamp.
        /// </summary>
        public UsageEvent()
        {
            user = new UsageMetaData();
            name = "";
            description = "";
            // Uses UTC with the round-trip "o" format, so the timestamp carries its offset and
            // sorts the same way no matter which machine made it.
            occurred_at = DateTime.UtcNow.ToString(@"o");   // JSON-friendly format ISO 8601
        }
        /// <summary>
        /// Chains to the parameterless constructor so the user metadata and timestamp are set
        /// before the name is assigned.
        /// </summary>
        public UsageEvent(string eventName, string descript = "") : this()
        {
            name = eventName;
            // A null or empty description leaves "" in place, which keeps the description field in
            // the JSON a string.
            if (!string.IsNullOrEmpty(descript)) { description = descript; }
        }
    }

    /// <summary>
    /// Identifies the installation, the UI culture and the product version. The values are taken
    /// once, when each event is created, so an event keeps the values it had when it was logged.
    /// </summary>
    public class UsageMetaData
    {
        public string device_id;
        public string language;
        public string version;

        public UsageMetaData()
        {
            device_id = MySettings.InstallationGUID;
            language = TxtLang.Culture;
            version = Application.ProductVersion;
        }
    }

    /// <summary>
    /// Session-only record of when a name and description pair was last accepted, used by
    /// RecentlyLogged to drop repeats. It uses local time from DateTime.Now, not UTC.
    /// </summary>
    public class UsageOccurrence
    {
        public string name;
        public string description;
        public DateTime date;

        public UsageOccurrence(string _name, string _description, DateTime _date)
        {
            name = _name;
            description = _description;
            date = _date;
        }
    }

    /// <summary>
    /// Static queue and dispatcher for usage events. All of its state is shared by every caller in
    /// the process.
    /// </summary>
    public static class UsageTracker
    {
        /// <summary>
        /// Gets one entry per distinct name and description pair. Entries are replaced in place
        /// when they expire and are never written to disk.
        /// </summary>
        private static List<UsageOccurrence> m_eventsLogged = new List<UsageOccurrence>();   // events logged this session.
        // list is saved into a local json file that we load up after each run  (one for prod and one for dev)
        private static List<UsageEvent> m_bufferedEvents = new List<UsageEvent>();
        /// <summary>
        /// When the queue holds 1000 events, Log drops the oldest one before adding a new one, so
        /// the newest usage is kept.
        /// </summary>
        private const int MAX_BUFFERED_EVENTS = 1000;

        /// <summary>
        /// Call this before any Log call. ReadBufferedEvents replaces the whole queue when the file
        /// holds events, so events logged earlier would be lost.
        /// </summary>
        public static void Initialize()
        {
            // Keeps the logging mode in line with the environment the user signs in to.
            RegistrationMgr.EnvironmentChanged += new RegistrationMgr.ChangeEnvironmentHandler(OnSignedIn);
            ReadBufferedEvents();
        }
        /// <summary>
        /// Drains the queue synchronously. It stops at the first event that fails to post or write,
        /// and that event stays at the head. Each post can block for up to the 30 second request
        /// timeout.
        /// </summary>
        public static void PostLoggedEventsImmediately()    // for end of run
        {
            while (LogNextEvent())
            {
                RemoveLoggedEventFromQueue();
            }
        }

        // this is all we should need to call.    
        // avoid events being recorded multiple times - report printing, etc.
        public static void Log(string eventName, string description = "")
        {
            // A null or empty name is ignored and leaves no trace in the dedupe list.
            if (string.IsNullOrEmpty(eventName)) { return; }
            // Checked before RecentlyLogged, so events dropped while logging is disabled do not
            // update the dedupe timestamps.
            if (LoggingDisabled) { return; }
            // Example: "x" logged at 10:00 is queued, a repeat at 10:30 is skipped, and a repeat
            // at 11:00 is queued again, since the window is 0.04 day, about 57.6 minutes.
            if (RecentlyLogged(eventName, description)) { return; }
            UsageEvent evnt = new UsageEvent(eventName, description);
            // Drops the head, the oldest unsent event, to keep the 1000 cap.
            if (m_bufferedEvents.Count >= MAX_BUFFERED_EVENTS) { m_bufferedEvents.RemoveAt(0); }
            m_bufferedEvents.Add(evnt);
        }

        /// <summary>
        /// Also false when the head entry is null. This can happen after deserializing a JSON array
        /// that holds a null entry.
        /// </summary>
        public static bool HasBufferedEvents {
            get {
                return (m_bufferedEvents != null && m_bufferedEvents.Count > 0 && m_bufferedEvents[0] != null);
            }
        }

        // Return true if the next event in the queue was logged
        public static bool LogNextEvent()
        {
            // Returns false while disabled so that drain loops stop. Queued events stay in memory.
            if (LoggingDisabled) { return false; }
            if (!HasBufferedEvents) { return false; }

            // In local mode the event is appended to the local log file instead of being posted.
            // Both paths return false on failure so the caller keeps the event.
            if (LocalLogging) { return WriteEventToLocalLog(m_bufferedEvents[0]); }
            return PostEvent(m_bufferedEvents[0]);
        }
        // If post to server fails, we keep trying, otherwise after successful logging we remove the event from the queue
        public static void RemoveLoggedEventFromQueue()
        {
            // Removes only the head. Callers must call it after LogNextEvent returned true, or an
            // unsent event would be dropped.
            if (HasBufferedEvents) { m_bufferedEvents.RemoveAt(0); }
        }

  

        /// <summary>
        /// Text for the event at the head of the queue, with name and description joined by two
        /// spaces. Returns "" when the queue is empty.
        /// </summary>
        public static string CurrentEventName
        {
            get
            {
                if (!HasBufferedEvents) { return ""; }
                return string.Format("{0}  {1}", m_bufferedEvents[0].name, m_bufferedEvents[0].description);
            }
        }

        /// <summary>
        /// Number of events still waiting, including any reloaded from the buffer file.
        /// </summary>
        public static int QueueSize
        {
            get
            {
                if (m_bufferedEvents == null) { return 0; }
                return m_bufferedEvents.Count;
            }
        }

        // load cached events saved before the last shutdown so they can get posted now
        public static void ReadBufferedEvents()
        {
            // Any failure, such as unreadable or malformed JSON, is swallowed and leaves the
            // current queue as it was.
            try
            {
                string file = BufferedUsageFileName;
                // In local or disabled mode the file name is "", so nothing is loaded.
                if (string.IsNullOrEmpty(file)) { return; }
                string fullPath = file;
                if (!File.Exists(fullPath)) { return; }
                byte[] bytes = File.ReadAllBytes(fullPath);
                string json = Encoding.UTF8.GetString(bytes);
                if (string.IsNullOrEmpty(json)) { return; }
                var eventsList = Newtonsoft.Json.JsonConvert.DeserializeObject<UsageEvent[]>(json);
                // Replaces the in-memory queue instead of merging with it. An empty or null array
                // keeps the existing queue. The loaded list is not trimmed to the 1000 cap here.
                if (eventsList != null && eventsList.Length > 0)
                    m_bufferedEvents = new List<UsageEvent>(eventsList);        // successfully read events into this queue
            }
            catch (Exception)
            {
            }
        }

        // write anything in current complete list to be posted later
        public static void WriteBufferedEvents()
        {
            // Saves the whole queue of the current mode as an indented JSON array so it can be
            // posted on the next run. Errors are reported through the tester log and not thrown.
            try
            {
                string file = BufferedUsageFileName;
                // Local and disabled modes have no buffer file, so nothing is written.
                if (string.IsNullOrEmpty(file)) { return; }
                string fullPath = file;
                if (m_bufferedEvents != null && m_bufferedEvents.Count > 0)
                {        // stuff that needs to be posted to server, may have been saved from before
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(m_bufferedEvents.ToArray(), Newtonsoft.Json.Formatting.Indented);
                    byte[] bytes = Encoding.UTF8.GetBytes(json);
                    File.WriteAllBytes(fullPath, bytes);
                }
                else if (File.Exists(fullPath))
                {
                    // An empty queue removes the file, so events already sent are not reloaded and
                    // sent again on the next run.
                    File.Delete(fullPath);      // nothing to post, remove any saved events file.
                }
            }
            catch (Exception excp)
            {
                TesterInterfaceBase.Log.ErrMsg(string.Format("Error writing buffered usage events to file: {0}", excp.Message));
            }
        }

        /// <summary>
        /// Brings the mode in line with the environment. In production the Dev mode becomes Prod,
        /// and elsewhere Prod becomes Dev. Local and Disabled settings are left as they are.
        /// </summary>
        private static void OnSignedIn()
        {
            if (RegistrationMgr.Environment == RegistrationMgr.ENV.Production && DevLogging)
            {
                // The setting is changed before OnLogModeSettingChanged runs, so later posts go to
                // the production URL.
                MySettings.UsageLoggingMode = (int)LoggingMode.Prod;    // now in prod mode so update this
                OnLogModeSettingChanged();
            }
            if (RegistrationMgr.Environment != RegistrationMgr.ENV.Production && ProductionLogging)
            {
                MySettings.UsageLoggingMode = (int)LoggingMode.Dev;    // now in dev mode so update this
                OnLogModeSettingChanged();
            }
        }

        // clearing buffered logs events from both modes
        public static void OnLogModeSettingChanged()
        {
            // Deletes all three files whatever the new mode is, so events saved under another mode
            // are not sent to the wrong endpoint.
            if (File.Exists(ProdBufferedEventsFile)) { File.Delete(ProdBufferedEventsFile); }   // clear out buffered events for both prod and dev
            if (File.Exists(DevBufferedEventsFile)) { File.Delete(DevBufferedEventsFile);  }
            if (File.Exists(LocalEventsLogFile)) { File.Delete(LocalEventsLogFile); }            // clear out local logging file
            // In Prod or Dev mode the in-memory queue is kept and will be posted to the new
            // endpoint. In local or disabled mode it is emptied.
            if (LoggingDisabled || LocalLogging) { m_bufferedEvents = new List<UsageEvent>(); }          // clear any buffered events
        }

        /// <summary>
        /// Sends one event as a JSON POST. It returns true only when a response was received.
        /// HttpWebRequest.GetResponse throws on error status codes, so a server error, a timeout or
        /// a network failure gives false.
        /// </summary>
        public static bool PostEvent(UsageEvent usageEvent)
        {
            HttpWebRequest webRequest = null;
            try
            {
                string url = "";
                if (ProductionLogging) { url = UrlMgr.UsageLoggingProd; }
                else if (DevLogging) { url = UrlMgr.UsageLoggingDev; }
                // Local and disabled modes have no URL, so the call fails without a network
                // attempt.
                if (string.IsNullOrEmpty(url)) { return false; }
                // ServicePointManager.SecurityProtocol is process-wide, so this also sets TLS 1.2
                // for every other HttpWebRequest the process makes afterwards.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;  // must enforce by code
                webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.ContentType = "application/json; charset=utf-8";
                webRequest.Method = "POST";
                // Timeout is in milliseconds, so it is 30 seconds. It covers both getting the
                // request stream and getting the response.
                webRequest.Timeout = 30000;
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(usageEvent);
                byte[] bytes = null;
                webRequest.ContentLength = 0;
                bytes = Encoding.UTF8.GetBytes(json);
                // ContentLength must be set to the UTF-8 byte count, not the character count,
                // before GetRequestStream is called.
                webRequest.ContentLength = bytes.Length;
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    if (bytes != null && requestStream != null && requestStream.CanWrite)
                    {
                        requestStream.Write(bytes, 0, bytes.Length);
                    }
                }
                // Closing the response frees the connection for the next post in a drain loop.
                var response = (HttpWebResponse)webRequest.GetResponse();
                if (response != null) { response.Close(); }
                return true;
            }
            catch (Exception)
            {
                return false;       // error writing to server
            }
        }

        /// <summary>
        /// Returns the Usage subfolder and creates it on demand. Each file path property calls it
        /// on every access.
        /// </summary>
        private static string GetLocalLogDirectory()
        {
            string folder = LinkWareApp.GetLinkWareFilesPath() + "\\Usage";
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
            return folder;
        }

        /// <summary>
        /// Maps the stored integer to a mode. A value outside 0 to 3, such as 7, is treated as
        /// Prod.
        /// </summary>
        private static LoggingMode LogModeSetting
        {
            get
            {
                int setting = MySettings.UsageLoggingMode;
                if (!Enum.IsDefined(typeof(LoggingMode), setting)) { return LoggingMode.Prod; }
                return (LoggingMode)setting;
            }
        }

        private static bool LoggingDisabled
        {
            get { return LogModeSetting == LoggingMode.Disabled; }
        }
        private static bool LocalLogging
        {
            get { return LogModeSetting == LoggingMode.Local; }
        }

        private static bool ProductionLogging
        {
            get { return LogModeSetting == LoggingMode.Prod; }
        }

        private static bool DevLogging
        {
            get { return LogModeSetting == LoggingMode.Dev; }
        }

        // keep track of the last time events of a particular type were logged
        // only record event again after a period of about 1 hour has passed since previously logged
        private static bool RecentlyLogged(string usageName, string description)
        {
            for (int i = 0; i < m_eventsLogged.Count; i++)
            {
                if (m_eventsLogged[i].name == usageName && m_eventsLogged[i].description == description)
                {
                    // 0.04 of a day is 57.6 minutes, roughly the one-hour window.
                    if ((DateTime.Now - m_eventsLogged[i].date).TotalDays < 0.04f)
                    {
                        return true;    // event was logged recently so dont log again
                    }
                    else
                    {
                        // Resets the window from now, so the next repeat is suppressed for another
                        // 57.6 minutes.
                        m_eventsLogged[i] = new UsageOccurrence(usageName, description, DateTime.Now);
                        return false;   // a little bit old, go ahead and log again
                    }
                }
            }
            m_eventsLogged.Add(new UsageOccurrence(usageName, description, DateTime.Now));
            return false;   // first time logging this event in this session
        }

        /// <summary>
        /// Appends the event as indented JSON followed by CRLF. The file is a sequence of JSON
        /// objects, not one JSON array. An IO error returns false so the event stays queued.
        /// </summary>
        private static bool WriteEventToLocalLog(UsageEvent usageEvent)
        {
            try
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(usageEvent, Newtonsoft.Json.Formatting.Indented) + "\r\n";
                if (!File.Exists(LocalEventsLogFile))
                    File.WriteAllText(LocalEventsLogFile, json);        // start a new log file
                else
                {
                    FileInfo fInfo = new FileInfo(LocalEventsLogFile);
                    // When the file is over 100000 bytes it is restarted with only the current
                    // event, and all earlier entries are dropped.
                    if (fInfo.Length > 100000)      // over 100Kb, delete old one and start a new one
                    {
                        File.Delete(LocalEventsLogFile);
                        File.WriteAllText(LocalEventsLogFile, json);
                    }
                    else
                        File.AppendAllText(LocalEventsLogFile, json);   // add latest event record to the end of the log file
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        // prod or dev
        private static string BufferedUsageFileName
        {
            // Returns "" in local or disabled mode. ReadBufferedEvents and WriteBufferedEvents
            // treat "" as nothing to do.
            get
            {
                if (ProductionLogging) { return ProdBufferedEventsFile; }
                if (DevLogging) { return DevBufferedEventsFile; }
                return "";
            }
        }
        /// <summary>
        /// Each of these paths is rebuilt, and the folder created if needed, on every access.
        /// </summary>
        private static string ProdBufferedEventsFile { get { return GetLocalLogDirectory() + "\\usage_buffered.txt"; } }
        private static string DevBufferedEventsFile { get { return GetLocalLogDirectory() + "\\usage_buffered_dev.txt"; } }
        private static string LocalEventsLogFile { get { return GetLocalLogDirectory() + "\\usage_local_log.txt"; } }


        // 0 = Prod, 1 = Dev, 2 = Local, 3 = Disable  
        public enum LoggingMode { Prod = 0, Dev = 1, Local = 2, Disabled = 3 }
    }
}
