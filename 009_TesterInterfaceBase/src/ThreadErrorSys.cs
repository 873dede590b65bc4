using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Display settings for one thread's error system; once display is disabled, the other settings
    /// cannot be turned on.
    /// </summary>
    public class ErrDisplayOptions
    {
        private bool m_disableDisplay;
        private bool m_disableIgnoreOption;
        private bool m_ignoreNonViewedErrors;
        private bool m_askFirst;
        private bool m_allErrorSummary;


        //these should not be able to turn something off that is already turned off

        public void DisableDisplaying()
        {
            // Disabling display also disables the summary and clears every other option.
            m_disableDisplay = true;
            m_ignoreNonViewedErrors = true;
            m_disableIgnoreOption = false;
            m_askFirst = false;
            m_allErrorSummary = false;
        }

        public void DisableIgnoreOption()
        {
            // Ignored after DisableDisplaying, so the disabled state stays consistent.
            if(!m_disableDisplay)m_disableIgnoreOption = true;
        }

        public void DisableSummary()
        {
            if(!m_disableDisplay)
            {
                // Disabling the summary also clears its prompt and all-errors settings.
                m_ignoreNonViewedErrors = true;
                m_askFirst = false;
                m_allErrorSummary = false;
            }
        }

        public void AskFirstForSummary()
        {
            // Cannot be enabled after the summary is disabled.
            if(!m_ignoreNonViewedErrors)
                m_askFirst = true;
        }
        public void DisplayAllErrorsInSummary()
        {
            if (!m_ignoreNonViewedErrors)
                m_allErrorSummary = true;
        }


        public bool IsDisplayingDisabled { get { return m_disableDisplay; } }
        public bool IsIgnoreOptionDisabled { get { return m_disableIgnoreOption; } }
        public bool IsSummaryDisabled { get { return m_ignoreNonViewedErrors; } }
        public bool IsSummaryPrompted { get { return m_askFirst; } }
        public bool IsSummaryAllErrors { get { return m_allErrorSummary; } }
    }

    //this should not be public, but is now for test purposes sake
    public class ThreadErrorSys
    {

        //------------------
        //DisplayAllDelegate
        //Description:
        //Delegates hande a complete refresh of the screen after some action 
        //that may have deferred errors
        //------------------
        //Parameters:
        //errors -- List of Error objects to display
        //askFirst -- whether the user should be asked before the list is shown
        //------------------
        public delegate void DisplayAllDelegate(List<Error> errors, bool askFirst);

        //------------------
        //DisplayDelegate
        //Description:
        //Delegates handle the actual display of the error data.
        //------------------
        //Parameters:
        //error -- The error object to display
        //allowIgnoringNextErrors -- Whether the user can choose to ignore any
        //  more errors of this severity.
        //
        //Return:
        //The user's response
        //------------------
        public delegate ErrResponse DisplayDelegate(Error error, bool allowIgnoringNextErrors);

        /// <summary>
        /// Options may be null, and every option query then returns false.
        /// </summary>
        public ThreadErrorSys(DisplayDelegate displayDelegate, DisplayAllDelegate dispAllDelegate, ErrDisplayOptions options = null)
        {
            Errors = new List<Error>();
            DisplayDlgate = displayDelegate;
            DisplayAllDlgate = dispAllDelegate;
            m_options = options;
        }

        //***************************************************************************
        //This objects will have Delegates for display
        //***************************************************************************
        public DisplayDelegate DisplayDlgate;
        public DisplayAllDelegate DisplayAllDlgate;

        //error lists
        public List<Error> Errors;

        //state we use to generally ignore informationals and warnings after one of these
        //has ben displayed.
        private bool m_ignoreNonFatalErrors = false;
        private bool m_ignoreWarnings = false;

        ErrDisplayOptions m_options;
        private bool IsDisplayingDisabled()
        {
            return (m_options == null) ? false : m_options.IsDisplayingDisabled;
        }
        private bool IsIgnoreOptionDisabled()
        {
            return (m_options == null) ? false : m_options.IsIgnoreOptionDisabled;
        }
        private bool IsSummaryDisabled()
        {
            return (m_options == null) ? false : m_options.IsSummaryDisabled;
        }
        private bool IsSummaryPrompted()
        {
            return (m_options == null) ? false : m_options.IsSummaryPrompted;
        }
        private bool IsSummaryAllErrors()
        {
            return (m_options == null) ? false : m_options.IsSummaryAllErrors;
        }

        //***************************************************************************
        //DisplayLater
        //---------------------------------------------------------------------------
        ///addis a displayable error using its current severity.  Can be displayed
        // later by calling DisplayLastError.
        //***************************************************************************
        public void DisplayLater(Error error, string logDetail)
        {
            // A null error is skipped, while the overloads taking an ID always add a new error.
            if (error != null)
            {
                Errors.Add(error);
                Log.ErrMsg(error, logDetail);
            }
        }

        public void DisplayLater(ErrorID id, ErrSeverity severity, string displayDetail, string logDetail)
        {
            Error newErr = new Error(id, severity, displayDetail);
            Errors.Add(newErr);
            Log.ErrMsg(newErr, logDetail);
        }

        public void DisplayLater(ErrorID id, ErrSeverity severity, string logDetail)
        {
            Error newErr = new Error(id, severity, "");
            Errors.Add(newErr);
            Log.ErrMsg(newErr, logDetail);
        }


        public void DisplayInternalErrorLater(string logMsg)
        {
            Error err = Error.InternalError();
            Errors.Add(err);
            Log.ErrMsg(err, logMsg);
        }

        public void DisplayInternalErrorLater(ErrSeverity severity, string logDetail)
        {
            Error err = Error.InternalError(severity);
            Errors.Add(err);
            Log.ErrMsg(err, logDetail);
        }

        //***************************************************************************
        //DisplayLastError
        //---------------------------------------------------------------------------
        // Displays the last error on queue in a user interface.  This will not display
        // error if that error has already been displayed the error that was displayed
        // most recently.
        ///Returns the user's response uf they were asked to make one.
        //***************************************************************************
        public ErrResponse DisplayLastError()
        {
            //get last error
            Error error = GetLastError();

            // The Displayed check never fires, because GetLastError already returns only
            // NotDisplayed errors.
            if (error == null || error.Displayed) return ErrResponse.NoResponse;

            if (DisplayDlgate == null || IsDisplayingDisabled())
                return ErrResponse.NoResponse;

            // If the user has told us to ignore future NonFatal or Warning errors, just
            // do it without expressly asking of them beforehand.

            if (error.Severity == ErrSeverity.NonFatal && m_ignoreNonFatalErrors)
            {
                error.State = ErrState.Ignored;
                error.UserResponse = ErrResponse.Ignore;
                return ErrResponse.Ignore;
            }
            else if (error.Severity == ErrSeverity.Warning && m_ignoreWarnings)
            {
                error.State = ErrState.Ignored;
                error.UserResponse = ErrResponse.Ignore;
                return ErrResponse.Ignore;
            }

            // Display the error and get the user's response, if needed. Also, reflect state.

            error.UserResponse = DisplayDlgate(error, !IsIgnoreOptionDisabled());
            error.State = ErrState.Dislayed;
            if (error.UserResponse == ErrResponse.Ignore)
            {
                if (error.Severity == ErrSeverity.NonFatal)
                {
                    m_ignoreNonFatalErrors = true;
                }
                else if (error.Severity == ErrSeverity.Warning)
                {
                    m_ignoreWarnings = true;
                }
            }
            return error.UserResponse;
        }



        //***************************************************************************
        //Display
        //---------------------------------------------------------------------------
        ///Displays an error using its current severity.
        // Returns the user's response uf they were asked to make one.
        //***************************************************************************
        public ErrResponse Display(ErrorID errID)
        {
            Error error = new Error(errID);

            // This path writes no log entry, unlike Display(error, logDetail).
            return Display(error);
        }

        //***************************************************************************
        //Display
        //---------------------------------------------------------------------------
        ///Display with error.
        // Returns the user's response uf they were asked to make one.
        //***************************************************************************
        public ErrResponse Display(Error error)
        {
            if (error == null)
            {
                return ErrResponse.NoResponse;
            }

            // The error is queued before showing so that DisplayLastError picks it up as the
            // newest entry.
            Errors.Add(error);

            return DisplayLastError();
        }

        //***************************************************************************
        //Display
        //---------------------------------------------------------------------------
        ///Display with error - provide log detail.
        // Returns the user's response uf they were asked to make one.
        //***************************************************************************
        public ErrResponse Display(Error error, string logDetail)
        {
            if (error == null)
            {
                return ErrResponse.NoResponse;
            }

            Errors.Add(error);

            // Warnings go to the log as warn and every other severity as error.
            if (error.Severity == ErrSeverity.Warning)
            {
                Log.WarnMsg(Err.ErrorText(error.ID), logDetail);
            }
            else
            {
                Log.ErrMsg(Err.ErrorText(error.ID), logDetail);
            }

            return DisplayLastError();
        }

        //***************************************************************************
        //Display
        //---------------------------------------------------------------------------
        ///Creates and displays an error of a certain severity.
        // Returns the user's response uf they were asked to make one.
        //***************************************************************************
        public ErrResponse Display(ErrorID id, ErrSeverity severity, string displayDetail, string logDetail)
        {
            // ErrorID.NotSet is neither logged nor shown.
            if (id == ErrorID.NotSet)
            {
                return ErrResponse.NoResponse;
            }

            Error error = new Error(id, severity, displayDetail);

            return Display(error, logDetail);
        }

        public ErrResponse Display(ErrorID id, ErrSeverity severity, string logDetail)
        {
            return Display(id, severity, "", logDetail);
        }


        //***************************************************************************
        //DisplayAllDefferedErrors
        //---------------------------------------------------------------------------
        ///Call this after a significant function that defers errors to let errors be
        // displayed. This should be called before the last function returns so the
        // data model this function will stay active while the errors are displayed.
        //***************************************************************************
        public void DisplayAllDeferedErrors()
        {
            // A disabled summary takes priority over the all-errors option.
            if (IsSummaryDisabled())
            {
                return;
            }
            List<Error> errsToShow = new List<Error>();
            if (IsSummaryAllErrors())
            {
                // Shares the live list, so the delegate receives and may change Errors itself.
                errsToShow = Errors;
            }
            else
            {
                foreach (Error err in Errors)
                {
                    if (err != null)
                    {
                        // Without the all-errors option, only errors never shown or auto-ignored
                        // go into the summary.
                        if (err.State == ErrState.NotDisplayed || err.State == ErrState.Ignored)
                        {
                            errsToShow.Add(err);
                        }
                    }
                }
            }

            // The delegate is not called for an empty list.
            if (errsToShow.Count == 0)
            {
                return;
            }

            if (DisplayAllDlgate != null)
            {
                DisplayAllDlgate(errsToShow, IsSummaryPrompted());
            }
        }

        public Error GetLastError()
        {
            int index = Errors.Count - 1;
            if (index >= 0 && Errors[index] != null && Errors[index].NotDisplayed)
            {
                return Errors[index];
            }
            return null;
        }
    }
}
