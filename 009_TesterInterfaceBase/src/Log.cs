/*
 * Writes log entries as indented JSON objects appended to one text file under the user's Personal
 * folder, separated by commas so the content becomes a JSON array once wrapped in brackets. Every
 * Info, Warn, Err, Debug and Exception call ends in LogMsg, which snapshots the calling thread's
 * context stack into a LogMessage and passes it to WriteLogMessage. Contexts are per thread, and
 * Purge rereads the file and drops entries beyond a count or age limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Newtonsoft.Json;

namespace TesterInterfaceBase
{
    public static class Log
    {
        private const string LogFileName = "LwLog.txt";
        private const int MAX_AGE = 30; // 30 days
        private const int MAX_ENTRIES = 100; // max number allowed in log

        private static Object m_lockObj = new Object();

        /// <summary>
        /// This dictionary is guarded by m_lockObj; the file is not, so writes from several
        /// threads are not serialised.
        /// </summary>
        private static Dictionary<Thread, ContextStack> m_threadContexts = new Dictionary<Thread, ContextStack>();

        public static string LinkWareVersion = "";
        public static string OperatingSystem = "";

        public static string GetLogFilePath()
        {
            try
            {
                // Builds the Personal folder plus a fixed subfolder and the file name, creating
                // the subfolder if needed; an exception or an empty folder path gives "", which
                // WriteLogMessage and Purge treat as having no log file.
                string logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (!String.IsNullOrEmpty(logFilePath))
                {
                    logFilePath += @"\Selmetra Networks LinkWare Files";
                    if (!Directory.Exists(logFilePath))
                    {
                        Directory.CreateDirectory(logFilePath);
                    }
                    logFilePath += @"\" + LogFileName;
                    return logFilePath;
                }
            }
            catch
            {
                /*ignore exceptions, return default */

            }
            return "";
        }


        static private ContextStack GetContextStackForCurrentThread()
        {
            // Creates a ContextStack on first use for each thread, so callers never get null;
            // entries are keyed by the Thread object and are not removed here.
            lock (m_lockObj)
            {
                if (!m_threadContexts.ContainsKey(Thread.CurrentThread))
                {
                    m_threadContexts.Add(Thread.CurrentThread, new ContextStack());
                }
                return m_threadContexts[Thread.CurrentThread];
            }
        }

        public static ContextStack StartContext(string context)
        {
            // A null or empty context becomes "<no context>". The stack is returned so using
            // (Log.StartContext(...)) pops on Dispose; Dispose pops whatever is on top, so nested
            // blocks must close in order.
            if (string.IsNullOrEmpty(context))
            {
                context = "<no context>";
            }

            ContextStack cont = GetContextStackForCurrentThread();
 
            cont.Push(context);

            return cont;
        }

        public static void EndContext()
        {
            ContextStack cont = GetContextStackForCurrentThread();

            if (cont != null)
            {
                cont.Pop();
            }
        }

        /// <summary>
        /// Extends the innermost context: with the default tag, context "Save" and detail "x.bin"
        /// become "Save|Detail=x.bin". Without a context, or with empty detail, nothing changes.
        /// </summary>
        public static void AddContextDetail(string detail, string tag = "Detail")
        {
            ContextStack cont = GetContextStackForCurrentThread();
            if (cont != null)
            {
                cont.AddContextDetail(detail, tag);
            }
        }

        public static void InfoMsg(string message)
        {
            InfoMsg(message,(string)null);
        }


        public static void WarnMsg(string message)
        {
            WarnMsg(message, (string)null);
        }

        public static void ErrMsg(string message)
        {
            ErrMsg(message, (string)null);
        }

        public static void ErrMsg(Error error, string detail)
        {
            if (error != null)
            {
                // Severity Warning is logged as "warn" and every other severity as "error", with
                // the ID turned into text by Err.ErrorText; a null error logs nothing.
                if (error.Severity == ErrSeverity.Warning)
                {
                    WarnMsg(Err.ErrorText(error.ID), detail);
                }
                else
                {
                    ErrMsg(Err.ErrorText(error.ID), detail);
                }
            }
        }
        public static void InfoMsg(string message, string detail)
        {
            LogMsg(message, detail, "info");
        }

        public static void WarnMsg(string message, string detail)
        {
            LogMsg(message, detail, "warn");
        }

        public static void ErrMsg(string message, string detail)
        {
            LogMsg(message, detail, "error");
        }

        public static void DebugMsg(string message, bool isDebug)
        {
            if (isDebug)
            {
                LogMsg(message, "", "debug");
            }
        }

        public static void ExceptionMsg(Exception e, String exceptionContext)
        {
            if (e == null)
            {
                return;
            }

            //if context was not supplied, then supply a generic one
            if (String.IsNullOrEmpty(exceptionContext))
            {
                exceptionContext = "Exception";
            }

            // The context is pushed for this one entry and popped by the using block, with the
            // exception's type name as detail.
            using (Log.StartContext(exceptionContext))
            {
                Log.ErrMsg(e.Message, e.GetType().ToString());
            }
        }

        static void LogMsg(string message, string detail, string messageType)
        {
            // Null or empty messages are dropped; the context is copied to an array now, so later
            // pushes and pops do not change this entry.
            if (String.IsNullOrEmpty(message))
            {
                return;
            }

            LogMessage log = new LogMessage(message, messageType, detail, GetContextStackForCurrentThread().Array, LinkWareVersion, OperatingSystem);

            WriteLogMessage(log);
        }

        public static void Purge()
        {
            string logFilePath = GetLogFilePath();
            if (String.IsNullOrEmpty(logFilePath) || !File.Exists(logFilePath))
            {
                return;
            }

            try
            {
                string json = File.ReadAllText(logFilePath);
                // this is done since the Json library throws on multiple root items. Since LwLog
                // is being built as such, when we read it we need to artificially create a single
                // root
                json = "[" + json + "]";

                LogMessage[] logs = JsonConvert.DeserializeObject<LogMessage[]>(json);

                // make copy of the count since we trim things down 
                int logCount = logs.Length;

                // trim to max entries
                int offset = 0;
                // Keeps only the newest MAX_ENTRIES: with 130 entries, offset becomes 30 and
                // entries 30 to 129 are copied.
                if (logs.Length > MAX_ENTRIES)
                {
                    LogMessage[] temp = new LogMessage[MAX_ENTRIES];
                    offset = logs.Length - MAX_ENTRIES;
                    Array.Copy(logs, offset, temp, 0, MAX_ENTRIES);

                    logs = temp;
                }

                // trim off old entries
                DateTime currentDateTime = DateTime.Now;
                int logsToKeep = logs.Length;
                // Walks from the oldest entry, dropping each one that is over age or has no
                // parsable time, and stops at the first recent one, so later entries stay whatever
                // their age; offset then indexes the trimmed array. Example: if entries 0 to 4 are
                // too old, logsToKeep falls by 5 and offset becomes 5.
                for (int i = 0; i < logs.Length; ++i)
                {
                    DateTime logTime;

                    if ((logs[i] != null) && (DateTime.TryParse(logs[i].dateTime, out logTime)))
                    {
                        // TimeSpan.Days counts whole days, so an entry 30 days and 23 hours old is
                        // still kept.
                        if (currentDateTime.Subtract(logTime).Days > MAX_AGE)
                        {
                            logsToKeep--;
                            offset = i + 1;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        logsToKeep--;
                        offset = i + 1;
                    }
                }

                // check if it the log needs to be resaved
                if (logsToKeep < logs.Length)
                {
                    // delete log
                    if (0 == logsToKeep)
                    {
                        // Every entry was removed, so the file is deleted and the next write
                        // starts a new file with no leading comma.
                        File.Delete(logFilePath);
                        return;
                    }
                    else
                    {
                        // there are some old logs that can be deleted

                        LogMessage[] tempLogs = new LogMessage[logsToKeep];
                        Array.Copy(logs, offset, tempLogs, 0, logsToKeep);
                        logs = tempLogs;
                    }
                }

                // rewrite the log file if changes were made
                if (logsToKeep < logCount)
                {
                    // Rewrites when either trimming step removed entries, joining objects with the
                    // same ",\r\n" separator WriteLogMessage uses, so appending can continue.
                    string str = JsonConvert.SerializeObject(logs[0], Formatting.Indented);
                    for (int i = 1; i < logsToKeep; ++i)
                    {
                        str += ",\r\n" + JsonConvert.SerializeObject(logs[i], Formatting.Indented);
                    }
                    File.WriteAllText(logFilePath, str);
                }
            }
            // if anything is wrong delete the log file and start over
            catch (Exception)
            {
                File.Delete(logFilePath);
            }

        }

        static void WriteLogMessage(LogMessage logMsg)
        {
            string logFilePath = GetLogFilePath();
            if (!String.IsNullOrEmpty(logFilePath))
            {
                try
                {
                    // A comma separator goes before every entry except the first in a new file;
                    // file and serialisation exceptions are swallowed so logging does not throw to
                    // the caller.
                    string str = File.Exists(logFilePath) ? ",\r\n" : "";
                    str += JsonConvert.SerializeObject(logMsg, Formatting.Indented);
                    File.AppendAllText(logFilePath, str);
                }
                catch { }
            }
        }
    }
}
