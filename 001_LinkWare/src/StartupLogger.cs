/*
 * Writes timestamped startup progress lines to two text files in a subfolder of the user's
 * Personal folder: one file for main-thread steps, the other for background-thread steps. Enable
 * must be called first; it resolves both paths, deletes files left from an earlier start and turns
 * logging on, and until it succeeds each Log call returns at once. Each Log overload looks the
 * step up in its fixed table and opens its file in append mode for that one line, ignoring any
 * write error. Steps are numbered from one against the enum's Count member, so lines read like
 * "Mainstep 3 of 17".
 */
using System;
using System.IO;


namespace LinkWare
{
    /// <summary>
    /// This class logs the steps user goes through when running LW.exe. It is normally not
    /// used (enabled with the Enable method argument), but can be enabled when needed.
    /// Main Steps and Background Thread Steps are logged in separate files
    /// </summary>
    public static class StartupLogger
    {
        /// <summary>
        /// Count equals the number of real steps and is the total in each logged line; the values
        /// must stay 0 to Count-1 in order for the numbering to hold.
        /// </summary>
        public enum MainStep { Started = 0, AppSettings, CheckedIfArleadyRunning, CheckedLaunchMode, SplashDisplayed, ConstructedMainForm, 
                                StartedBackgroundTasks, InitializedMsgBox, ReadSettings, SetupLwDocumentDir, SetupMenuAndToolbar, ErrMgrInitialized, LoadedSort, UpdatedMRUList,
                                CheckedCRS, ShowLwLive, OpenedNewDoc, Count};
        public enum BackgroundStep { EnteredWorkerThread = 0, InitializedRecertMgr, RegisteredFlwType, InitalizedCopyPasteDb, CheckedForSwUpdates, LeavingWorkerThread, Count};

        /// <summary>
        /// Pairs a step with its log text; the tables below hold one entry per enum value.
        /// </summary>
        public class MainStepObj
        {
            public MainStep step;
            public string text;
            public MainStepObj(MainStep _step, string _text)
            {
                step = _step;
                text = _text;
            }
        }

        public class BackStepObj
        {
            public BackgroundStep step;
            public string text;
            public BackStepObj(BackgroundStep _step, string _text)
            {
                step = _step;
                text = _text;
            }
        }

        /// <summary>
        /// An empty path makes each write throw, which Log swallows, so nothing is recorded.
        /// </summary>
        private static string m_logFilePath;
        private static string m_logFileBackgroundPath;
        private static bool m_loggingEnabled;

        /// <summary>
        /// Searched linearly by step, so order does not affect lookup; a step with no entry writes
        /// nothing.
        /// </summary>
        private static MainStepObj[] m_mainSteps = {new MainStepObj(MainStep.Started, "Entered into entry method Main()"), 
                                                    new MainStepObj(MainStep.AppSettings, "App settings were set" ),
                                                    new MainStepObj(MainStep.CheckedIfArleadyRunning, "Checked if LinkWare already running"), 
                                                    new MainStepObj(MainStep.CheckedLaunchMode, "Checked launch mode"), 
                                                    new MainStepObj(MainStep.SplashDisplayed, "Displayed Splash screen"), 
                                                    new MainStepObj(MainStep.ConstructedMainForm, "Main form constructed"), 
                                                    new MainStepObj(MainStep.StartedBackgroundTasks, "Started background startup tasks"),
                                                    new MainStepObj(MainStep.InitializedMsgBox, "Custom message box initialized"),
                                                    new MainStepObj(MainStep.ReadSettings, "Settings read"),
                                                    new MainStepObj(MainStep.SetupLwDocumentDir, "LW document folder setup"),
                                                    new MainStepObj(MainStep.SetupMenuAndToolbar, "Menus and Toolbar setup"),
                                                    new MainStepObj(MainStep.ErrMgrInitialized, "Error manager intialized"),
                                                    new MainStepObj(MainStep.LoadedSort, "Loaded sort"),
                                                    new MainStepObj(MainStep.UpdatedMRUList, "Updated MRU list"),
                                                    new MainStepObj(MainStep.CheckedCRS, "Checked CRS"),
                                                    new MainStepObj(MainStep.ShowLwLive, "Checked Show Lw Live"),
                                                    new MainStepObj(MainStep.OpenedNewDoc, "New doc opened"),
                                                    new MainStepObj(MainStep.Count, "") };

        private static BackStepObj[] m_backSteps = {new BackStepObj(BackgroundStep.EnteredWorkerThread, "Entered startup worker thread"), 
                                                    new BackStepObj(BackgroundStep.InitializedRecertMgr, "Initialized recert mgr"), 
                                                    new BackStepObj(BackgroundStep.RegisteredFlwType, "Registered FLW file type"), 
                                                    new BackStepObj(BackgroundStep.InitalizedCopyPasteDb, "Initialized copy/paste db"), 
                                                    new BackStepObj(BackgroundStep.CheckedForSwUpdates, "Checked for software updates"), 
                                                    new BackStepObj(BackgroundStep.LeavingWorkerThread, "Exiting startup worker thread"), 
                                                    new BackStepObj(BackgroundStep.Count, "")};

        //================================================================================
        public static void Enable(bool enableLogging = false)
        {
            // Passing false, the default, turns logging off; calling again with true empties both
            // files.
            m_loggingEnabled = enableLogging;

            if (enableLogging)
            {
                try
                {
                    m_logFilePath = GetLogFilePath(true);
                    m_logFileBackgroundPath = GetLogFilePath(false);

                    // Deleting the old files gives each run a fresh log, because Log only appends.
                    if (File.Exists(m_logFilePath))
                    {
                        File.Delete(m_logFilePath);
                    }

                    if (File.Exists(m_logFileBackgroundPath))
                    {
                        File.Delete(m_logFileBackgroundPath);
                    }
                }
                catch (Exception ex)
                {   // Unsure of what failed... show exception.
                    // After the message is shown, logging stays off for the rest of the run.
                    MyMessageBox.Show(string.Format("{0}: {1}", "Failed Startup Logging", ex.Message));
                    m_loggingEnabled = false;
                }
            }
        }

        //================================================================================
        public static void Log(MainStep step, string additional = "")
        {
            if (!m_loggingEnabled)
            {
                return;
            }

            // At most one line is written per call; the return after the match ends the search.
            foreach (MainStepObj mainStep in m_mainSteps)
            {
                if (mainStep.step == step)
                {
                    try
                    {
                        // The file is opened and closed for every line, so each line is flushed
                        // before the next startup step runs.
                        using (StreamWriter writer = new StreamWriter(new FileStream(m_logFilePath, FileMode.Append, FileAccess.Write)))
                        {
                            string logstring = TimeStamp;
                            // Example: ReadSettings, value 8, gives "Mainstep 9 of 17: Settings
                            // read".
                            logstring += string.Format(" Mainstep {0} of {1}: {2}", (int)step + 1, (int)MainStep.Count, mainStep.text);

                            // Course Grained logging: Add collected informaiton
                            if (!string.IsNullOrEmpty(additional))
                            {
                                logstring += " - " + additional;
                            }

                            writer.WriteLine(logstring);
                        }
                    }
                    catch {}
                    return;
                }
            }
        }

        //================================================================================
        public static void Log(BackgroundStep step, string additional = "")
        {
            // Same flow as the main-step overload, but it uses the background table and file, so
            // the worker thread never writes to the main file.
            if (!m_loggingEnabled)
            {
                return;
            }

            foreach (BackStepObj backStep in m_backSteps)
            {
                if (backStep.step == step)
                {
                    try
                    {
                        using (StreamWriter writer = new StreamWriter(new FileStream(m_logFileBackgroundPath, FileMode.Append, FileAccess.Write)))
                        {
                            string logstring = TimeStamp;
                            // Example: CheckedForSwUpdates, value 4, gives "BackgroundStep 5 of 6:
                            // Checked for software updates".
                            logstring += string.Format(" BackgroundStep {0} of {1}: {2}", (int)step + 1, (int)BackgroundStep.Count, backStep.text);

                            // Course Grained logging: Add collected informaiton
                            if (!string.IsNullOrEmpty(additional))
                            {
                                logstring += " - " + additional;
                            }

                            writer.WriteLine(logstring);
                        }
                    }
                    catch { }
                    return;
                }
            }
        }

        //================================================================================
        private static string TimeStamp
        {
            get
            {
                DateTime dtCurrent = DateTime.Now;
                // Always month/day/year whatever the culture, with no zero padding, so 9:05:03 is
                // written as 9:5:3.
                return string.Format("{0}/{1}/{2} {3}:{4}:{5}", dtCurrent.Month, dtCurrent.Day, dtCurrent.Year,
                                        dtCurrent.Hour, dtCurrent.Minute, dtCurrent.Second);
            }
        }
        //================================================================================
        private static string GetLogFilePath(bool main)
        {
            try
            {
                // Retrieve Log File directory
                string fileName = (main) ? "LwStartLog.txt" : "LwBackgroundStartLog.txt";
                // Returns an empty path on any failure, including a missing Personal folder or a
                // subfolder that cannot be created.
                string strFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (!string.IsNullOrEmpty(strFilePath))
                {
                    // The subfolder is created on demand, so the first Enable that succeeds also
                    // creates it.
                    strFilePath += @"\" + "Selmetra Networks LinkWare Files";
                    if (!Directory.Exists(strFilePath))
                    {
                        Directory.CreateDirectory(strFilePath);
                    }

                    strFilePath = strFilePath + @"\" + fileName;
                    return strFilePath;
                }
            }
            catch
            { }

            return "";
        }

    }
}
