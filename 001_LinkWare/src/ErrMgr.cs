/*
 * Wraps the static Err and Log facilities in a per-operation error context. Creating an ErrMgr
 * clears errors, opens a log context and registers dialog callbacks with Err. Dispose, through
 * EndCurrentFunction, shows deferred errors, closes the log context and clears errors again.
 * Initialize should run first: it sets the process-wide display switch and installs the lookup
 * that turns error IDs into English text.
 */
using System;
using System.Collections.Generic;
using TesterInterfaceBase;
using TextLib;
using System.Windows.Forms;

namespace LinkWare
{
    public class ErrMgr : IDisposable
    {
        /// <summary>
        /// Static, so it affects every ErrMgr created after Initialize.
        /// </summary>
        static bool m_displayingEnabled = true;

        public static void Initialize(bool enableDisplay)
        {
            m_displayingEnabled = enableDisplay;
            Err.ErrorIDTextDlgate = GetErrorText;    
        }

        static void ClearErrors()
        {
            Err.ClearErrors();
        }

	    public ErrMgr(string currentFunction, ErrDisplayOptions options)
        {
            ClearErrors();

            Log.StartContext(currentFunction);

            if (!m_displayingEnabled)
            {
                // With display globally off, a null options is replaced by a new one so
                // DisableDisplaying can be called. A caller-supplied options object is itself
                // changed.
                if (options == null)
                {
                    options = new ErrDisplayOptions();
                }
                options.DisableDisplaying();
            }

            if (options != null && options.IsDisplayingDisabled)
            {
                // Passing null callbacks leaves Err with no way to show dialogs for this context.
                Err.StartNewFunction(null, null, options);
            }
            else
            {
                Err.StartNewFunction(DisplayError, DisplayErrors, options);
            }

        }

        public static ErrMgr StartFunction(string functionDesc, ErrDisplayOptions options = null)
        {
            return new ErrMgr(functionDesc, options);
        }

        public static void EndCurrentFunction()
        {
            Err.DisplayAllDeferredErrors();
            Log.EndContext();
            ClearErrors();
        }

        //To make the code fit within a 'using' clause and autmatically end the err context once out of that clause scope
        public void Dispose()
        {
            EndCurrentFunction();
        }

        static ErrResponse DisplayError(Error error, bool allowIgnoring)
		{
            // A null error returns Continue without showing a dialog.
            if (error == null)
            {
                return ErrResponse.Continue;
            }
			
			ErrorDialog errDlg = new ErrorDialog(error, allowIgnoring);
			DialogResult result = errDlg.ShowDialog();
			
			// Any close other than OK is reported as Continue, whatever the user chose.
			if(result != DialogResult.OK)
				return ErrResponse.Continue;
			
			return errDlg.UserResponse;
		}

        static string GetErrorText(ErrorID id)
        {
            TxtLang.Lang original = TxtLang.Language;
            // After each language switch, EnumString.Update refreshes the enum texts, so the
            // lookup returns English and the UI language is then put back.
            TxtLang.Language = TxtLang.Lang.English;  //english logs
            EnumString.Update();

            string errString = EnumString.Text(id);

            TxtLang.Language = original;
            EnumString.Update();

            return errString;
        }

        static void DisplayErrors(List<Error> errorList, bool askFirst)
        {
            if (errorList == null || errorList.Count == 0)
            {
                return;
            }

            if (askFirst)
            {
                // The prompt shows the error count; answering No skips the list dialog.
                if (MyMessageBox.Show(string.Format("{0}: {1}", Txt.ERRORS_UNVIEWED, errorList.Count) + "\r\n" + Txt.VIEW_ERRORS_Q, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            ErrorDialog errDlg = new ErrorDialog(errorList);
            errDlg.ShowDialog();
            errDlg.Dispose();
        }


	}
}
