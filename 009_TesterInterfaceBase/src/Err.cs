using System.Collections.Generic;
using System.Threading;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Static front end that sends each call to the ThreadErrorSys of the calling thread; without
    /// StartNewFunction on that thread, calls do nothing or return NoResponse.
    /// </summary>
    public static class Err
    {
        //***************************************************************************
        //Thread level delegates since implementations vary by function and app type
        //***************************************************************************

        //------------------
        //DisplayDelegate
        //Description:
        //Delegates handle the actual display of the error data.
        //------------------
        //Parameters:
        //error -- The error object to display
        //
        //Return:
        //The user's response
        //------------------
        public delegate ErrResponse DisplayDelegate(Error error);


        //------------------
        //DisplayAllDelegate
        //Description:
        //After a function that defers errors is done, this delegates displayes
        //them. 
        //------------------
        //Parameters:
        //errors -- List of deferred errors.
        //askFirst -- if there is one error and this is true then the display
        //  code should ask the user before showing the list of errors.
        //------------------
        public delegate void DisplayAllDelegate(List<Error> errors, bool askFirst);

        //------------------
        //ErrorIDTextDelegate
        //Description:
        //Delegates translate an Error ID enum into a displayable string
        //in a specific language.  This is useful for logging.
        //------------------
        //Parameters:
        //id -- The error ID for which to get text
        //
        //Return:
        //The string to display
        //------------------
        public delegate string ErrorIDTextDelegate(ErrorID id);

        /// <summary>
        /// Calls made through this class use the per-thread delegates given to StartNewFunction,
        /// not these.
        /// </summary>
        public static DisplayDelegate DisplayDlgate;
        public static DisplayAllDelegate DisplayAllDlgate;

        //error lists
        static List<Error> m_errors = new List<Error>();

        //Display locking
        static Thread m_displayingThread;

        //-------------------------------------------
        //In multi-threaded apps the error systems are per-thread, so we keep a dictionary
        //of them keyed by thread. Starting a new function on a thread that is already
        //in the dictionary replaces its entry.
        //-----------------------------------------------------
        //

        private static Dictionary<Thread, ThreadErrorSys> m_threadErrSystems = new Dictionary<Thread, ThreadErrorSys>();

        //***************************************************************************
        //Set up and Teardown
        //***************************************************************************
        public static void StartNewFunction(
                    ThreadErrorSys.DisplayDelegate displayDelegate, 
                    ThreadErrorSys.DisplayAllDelegate dispAllDelegate,
                    ErrDisplayOptions options)
        {
            // All callers lock the shared dictionary, so changes to it are serialised.
            lock (m_threadErrSystems) // for the case it is being used to clear multiple threads from several threads
            {
                if (m_threadErrSystems.ContainsKey(Thread.CurrentThread))
                {
                    m_threadErrSystems.Remove(Thread.CurrentThread);
                }

                // Any errors queued earlier on this thread are dropped with the old entry.
                ThreadErrorSys threadSys = new ThreadErrorSys(displayDelegate, dispAllDelegate, options);
                m_threadErrSystems.Add(Thread.CurrentThread, threadSys);
            }
        }

        // Locking based on thread. Only one thread at a time may display errors;
        // other threads wait, optionally with a time-out, until the displaying
        // thread removes its lock. The lock is reentrant for the owning thread.

        public static bool LockForDisplaying(int timeOutMilliseconds = -1)
        {
            // Locking the thread object only blocks callers on the same thread; the wait for
            // another thread's display happens in the polling loop.
            lock (Thread.CurrentThread)
            {
                // Returns at once if no one is displaying or this thread already is, which gives
                // re-entry.
                while (m_displayingThread != null && Thread.CurrentThread != m_displayingThread)
                {
                    // Polls every 100 ms; a timeout of 250 gives up after the third wait, when the
                    // count goes to -50.
                    Thread.Sleep(100);
                    // A negative timeout waits with no limit.
                    if (timeOutMilliseconds >= 0)
                    {
                        timeOutMilliseconds -= 100;
                        if (timeOutMilliseconds < 0)
                        {
                            return false;
                        }
                    }
                }
                m_displayingThread = Thread.CurrentThread;
                return true;
            }
        }

        /// <summary>
        /// Only the owning thread can release; a nested Display on that thread releases it early,
        /// before the outer call ends.
        /// </summary>
        public static void RemoveDisplayLock()
        {
            if (m_displayingThread != null && Thread.CurrentThread == m_displayingThread)
            {
                m_displayingThread = null;
            }
        }

        //***************************************************************************
        //Helper: GetThreadErrSys -- Put in one place in case we want to cache...
        //***************************************************************************
        private static ThreadErrorSys GetThreadErrSys()
        {
            if (m_threadErrSystems.ContainsKey(Thread.CurrentThread))
            {
                return m_threadErrSystems[Thread.CurrentThread];
            }
            return null;
        }

        //***************************************************************************
        //ClearErrors
        //***************************************************************************
        public static void ClearErrors()
        {
            // As in StartNewFunction, the shared dictionary is the lock, which serialises callers.
            lock (m_threadErrSystems) // for the case it is being used to clear multiple threads from several threads
            {
                m_threadErrSystems.Remove(Thread.CurrentThread);
            }
        }

        /// <summary>
        /// Returns null when the thread has no error system or the newest error has already been
        /// shown.
        /// </summary>
        public static Error GetLastError()
        {
            ThreadErrorSys tErr = GetThreadErrSys();
            if (tErr == null)
            {
                return null;
            }
            return tErr.GetLastError();
        }


        //***************************************************************************
        //DisplayLater
        //---------------------------------------------------------------------------
        ///addis a displayable error using its current severity.  Can be displayed
        // later by calling DisplayLastError.
        //***************************************************************************

        public static void DisplayLater(Error error, string logMsg)
        {
            ThreadErrorSys tSys = GetThreadErrSys();
            if (tSys != null)
            {
                tSys.DisplayLater(error, logMsg);
            }
        }

        public static void DisplayLater(ErrorID id, ErrSeverity severity, string displayDetail, string logMsg)
        {
            ThreadErrorSys tSys = GetThreadErrSys();
            if (tSys != null)
            {
                tSys.DisplayLater(id, severity, displayDetail, logMsg);
            }
        }

        public static void DisplayLater(ErrorID id, ErrSeverity severity, string logMsg)
        {
            ThreadErrorSys tSys = GetThreadErrSys();
            if (tSys != null)
            {
                tSys.DisplayLater(id, severity, logMsg);
            }
        }


        public static void DisplayInternalErrorLater(string logMsg)
        {
            ThreadErrorSys tSys = GetThreadErrSys();
            if (tSys != null)
            {
                tSys.DisplayInternalErrorLater(logMsg);
            }
        }

        public static void DisplayInternalErrorLater(ErrSeverity severity, string logMsg)
        {
            ThreadErrorSys tSys = GetThreadErrSys();
            if (tSys != null)
            {
                tSys.DisplayInternalErrorLater(severity, logMsg);
            }
        }

        /// <summary>
        /// Every Display overload takes the display lock first, so only one thread shows errors at
        /// a time; the result is NoResponse when the thread has no error system.
        /// </summary>
        public static ErrResponse Display(ErrorID id, ErrSeverity severity, string displayDetail, string logMsg)
        {
            // the locking should be reentrant
            LockForDisplaying();
            try
            {
                ThreadErrorSys tSys = GetThreadErrSys();
                int response = (tSys != null) ? (int)tSys.Display(id, severity, displayDetail, logMsg) : (int)ErrResponse.NoResponse;
                return (ErrResponse)response;
            }
            finally
            {
                RemoveDisplayLock();
            }
        }

        public static ErrResponse Display(ErrorID id, ErrSeverity severity, string logMsg)
        {
            // the locking should be reentrant
            LockForDisplaying();
            try
            {
                ThreadErrorSys tSys = GetThreadErrSys();
                int response = (tSys != null) ? (int)tSys.Display(id, severity, "", logMsg) : (int)ErrResponse.NoResponse;
                return (ErrResponse)response;
            }
            finally
            {
                RemoveDisplayLock();
            }
        }

        public static ErrResponse Display(ErrorID errID)
        {
            // the locking should be reentrant
            LockForDisplaying();
            try
            {
                ThreadErrorSys tSys = GetThreadErrSys();
                int response = (tSys != null) ? (int)tSys.Display(errID) : (int)ErrResponse.NoResponse;
                return (ErrResponse)response;
            }
            finally
            {
                RemoveDisplayLock();
            }
        }

        public static ErrResponse Display(Error error, string logMsg)
        {
            // the locking should be reentrant
            LockForDisplaying();
            try
            {
                ThreadErrorSys tSys = GetThreadErrSys();
                int response = (tSys != null) ? (int)tSys.Display(error, logMsg) : (int)ErrResponse.NoResponse;
                return (ErrResponse)response;
            }
            finally
            {
                RemoveDisplayLock();
            }
        }

        //***************************************************************************
        //DisplayLastError
        //---------------------------------------------------------------------------
        // Displays the last error on queue in a user interface.  This will not display
        // error if that error has already been displayed the error that was displayed
        // most recently.
        ///Returns the user's response uf they were asked to make one.
        //***************************************************************************
        public static ErrResponse DisplayLastError()
        {
            // the locking should be reentrant
            LockForDisplaying();
            try
            {
                ThreadErrorSys tSys = GetThreadErrSys();
                int response = (tSys != null) ? (int)tSys.DisplayLastError() : (int)ErrResponse.NoResponse;
                return (ErrResponse)response;
            }
            finally
            {
                RemoveDisplayLock();
            }
        }


        //***************************************************************************
        //DisplayAllDefferedErrors
        //---------------------------------------------------------------------------
        ///Call this after a significant function that defers errors to let errors be
        // displayed. This should be called before the last function returns so the
        // data model this function will stay active while the errors are displayed.
        //***************************************************************************
        public static void DisplayAllDeferredErrors()
        {
            // the locking should be reentrant
            LockForDisplaying();
            try
            {
                ThreadErrorSys tSys = GetThreadErrSys();
                if (tSys != null)
                {
                    tSys.DisplayAllDeferedErrors();
                }
            }
            finally
            {
                RemoveDisplayLock();
            }
        }

        //***************************************************************************
        //ErrorText:
        //---------------------------------------------------------------------------
        //Machine code error id into a string.  We need to delegateize this in
        //the case of being able to display error codes from another node...
        //***************************************************************************
        public static ErrorIDTextDelegate ErrorIDTextDlgate;
        /// <summary>
        /// Falls back to the enum name when no text delegate is set.
        /// </summary>
        public static string ErrorText(ErrorID id)
        {
            if (ErrorIDTextDlgate != null)
            {
                return ErrorIDTextDlgate(id);
            }

            return id.ToString();
        }
    }
}
