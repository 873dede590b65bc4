using System.Linq;
using TesterInterfaceBase;
using TextLib;
using DevComponents.DotNetBar;
namespace LinkWare
{
    /// <summary>
    /// Utility class used to used to process notificaitons from the event modification process.
    /// This class processes the notifications and either automatically lets the event modificaiton process happen or prompts the user with the appropriate message and gives him/her a chance to stop.
    /// </summary>
    public class EventModificationState
    {
        /// <summary>
        /// Returns true when the user confirms or ticks the check box; the caller uses that result
        /// to accept an auto action or suppress future messages.
        /// </summary>
        public delegate bool DisplayNotification(string title, string msg, string checkBoxText);

        private string m_fiberID;   // Display text that identifies an event along with the excthenge and wavelength
        private OtdrEventModificationApplication m_howToApply;  // A shortcut to the member of the OtdrEventModification used to determine whether or not to automatically take an action
        private DisplayNotification m_displayNotification;      // Used to push notifications out through the event modification process
        /// <summary>
        /// These two flags are per instance, so each event modification request prompts at most
        /// once for auto-add and once for auto-edit.
        /// </summary>
        private bool m_promptedToAutoAdd        = false;        // Used to prevent the PC app from prompting to auto-add more than once for the same event modification request
        private bool m_promptedToAutoEdit       = false;        // Used to prevent the PC app from prompting to auto-edit more than once for the same event modification request

        /// <summary>
        /// Once this flag is set to true the application no longer informs the user of an event modification that was denied because such a change is not allowed by the IEC standard (i.e. editing a fiber end).
        /// </summary>
        private static bool m_dontShowEventTypeNotAllowedMessage = false;
        /// <summary>
        /// Once this flag is set to true the application no longer informs the user of an event modification that was denied because the event marker is too far away.
        /// </summary>
        private static bool m_dontShowLossTooBigMessage = false;
        /// <summary>
        /// Once this flag is set to true the application no longer informs the user any time an internal error occurs during event modification.
        /// </summary>
        private static bool m_dontShowInternalErrorMessage = false;


        public string FiberID
        {
            set { m_fiberID = value; }
        }

        /// <summary>
        /// Used to specify the function that is to be called when a notification needs to be displayed.
        /// </summary>
        public DisplayNotification DisplayNotificationCallback
        {
            set { m_displayNotification = value; }
        }

        /// <summary>
        /// Used to specify the shortcut to the application settings for automatic event modification.
        /// </summary>
        public OtdrEventModificationApplication HowToApply
        {
            set { m_howToApply = value; }
        }

        /// <summary>
        /// Used to handle notifications from the event modification process.
        /// Makes blind modifications that are expected or prompts the user for event modifictions that are not obvious.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="eventMod"></param>
        /// <returns>true if modification should take place (dialog result was OK, or modification was meant to be automatic), false if modification should not take place (dialog result was Cancel)</returns>
        public bool HandleEventModificationNotification(OtdrEventModification.Result result, OtdrEventModification eventMod, MeasParam eventLocation, OtdrEvent.EventType eventBeingProcessed = OtdrEvent.EventType.NotSet)
        {
             
            string title = "";
            // Any other ModType leaves the title empty.
            switch (eventMod.ModifyType)
            {
                case OtdrEventModification.ModType.Add:
                    title = Txt.ADD_0DB_EVENT;
                    break;
                case OtdrEventModification.ModType.ChangeType:
                    title = Txt.EDIT_EVENT;
                    break;
                case OtdrEventModification.ModType.Delete:
                    title = Txt.DELETE_EVENT;
                    break;
            }

            string msg = "";
            string checkBoxMsg = "";

            //----- AUTO APPLY EVENT MOD -----//
            if(result == OtdrEventModification.Result.Success)
            {
                  // A successful modification never shows a prompt.
                  return true;
            }

            //----- AUTO APPLY "AUTO EDIT" -----//
            if (result == OtdrEventModification.Result.EventAlreadyExists)
            {
                if (!m_promptedToAutoEdit)
                {
                    // The flag is set before the prompt, so if the user declines, later
                    // EventTypeErrorMakeEdit results for this request are refused without asking
                    // again.
                    m_promptedToAutoEdit = true;

                    msg = NotificationText(Txt.EVENT_MOD_EVENT_EXISTS, eventMod, eventLocation);
                    checkBoxMsg = string.Format(Txt.EVENT_MOD_CHANGE_EVENT, eventMod.EventTypeNew);
                    if (m_displayNotification != null && m_displayNotification(title, msg, checkBoxMsg))
                    {
                        // Setting AutoEdit on the shared settings object makes later edits apply
                        // without this prompt; m_howToApply must be set before this point or this
                        // line throws.
                        m_howToApply.AutoEdit = true;
                        return true;
                    }
                }

                // Returned both when the user declines and when this request was already prompted
                // once.
                return false;
            }
            
            //----- AUTO APPLY "AUTO ADD" -----//
            if (result == OtdrEventModification.Result.NoEventToEdit)
            {
                if (!m_promptedToAutoAdd)
                {
                    m_promptedToAutoAdd = true;
                    msg = NotificationText(Txt.EVENT_MOD_NO_EVENT, eventMod, eventLocation);
                    checkBoxMsg = string.Format(Txt.EVENT_MOD_AUTO_ADD, EnumString.Text(eventMod.EventTypeNew));

                    if (m_displayNotification != null && m_displayNotification(title, msg, checkBoxMsg))
                    {
                        // As with AutoEdit, m_howToApply must have been assigned before an add is
                        // accepted.
                        m_howToApply.AutoAdd = true;
                        return true;
                    }
                }

                return false;
            }

            //----- AUTO DELETE ERRORS -----//
            switch (result)
            {
                // These results only inform the user; whatever the user answers, the modification
                // is refused by the return false at the end.
                case OtdrEventModification.Result.LossTooHiToDeleteTest:
                    if (!m_dontShowLossTooBigMessage)
                    {
                        // The threshold is the float 0.35 widened to double, so the shown value can carry
                        // float rounding unless the format string limits the digits.
                        string msgTxt = string.Format(Txt.EVENT_MOD_LOSS_TO_BIG_TO_DELETE, OtdrEventModification.DELETABLE_LOSS_THRESHOLD);
                        msg = NotificationText(msgTxt, eventMod, eventLocation);
                        checkBoxMsg = Txt.EVENT_MOD_NOTIFY_DONT_SHOW_AGAIN;

                        if (m_displayNotification != null && m_displayNotification(title, msg, checkBoxMsg))
                        {
                            m_dontShowLossTooBigMessage = true;
                        }
                    }
                    break;

                case OtdrEventModification.Result.EventTypeNotAllowed:
                    if (!m_dontShowEventTypeNotAllowedMessage)
                    {
                        string msgTxt = string.Format(Txt.EVENT_MOD_CANT_EDIT_TYPE, EnumString.Text(eventBeingProcessed));
                        msg = NotificationText(msgTxt, eventMod, eventLocation);
                        checkBoxMsg = Txt.EVENT_MOD_NOTIFY_DONT_SHOW_AGAIN;

                        if (m_displayNotification != null && m_displayNotification(title, msg, checkBoxMsg))
                        {
                            m_dontShowEventTypeNotAllowedMessage = true;
                        }
                    }
                    break;

                case OtdrEventModification.Result.InternalError:
                    if (!m_dontShowInternalErrorMessage)
                    {
                        msg = NotificationText(Txt.EVENT_MOD_UNEXPECTED_ERROR, eventMod, eventLocation);
                        checkBoxMsg = Txt.EVENT_MOD_NOTIFY_DONT_SHOW_AGAIN;

                        if (m_displayNotification != null && m_displayNotification(title, msg, checkBoxMsg))
                        {
                            m_dontShowInternalErrorMessage = true;
                        }
                    }
                    break;
            }

            // Results not handled above, such as unhandled error codes, also refuse the
            // modification with no message.
            return false;
        }


        /// <summary>
        /// Returns a string describing the event("1550nm BC") and the location on the fiber at which it is located.
        /// For front panel tests the EventModificationState is sent a message with the fiber ID set for each trace that is being
        /// processed.  The fiber ID contains either  T1 or T2 depending upon the port at which the trace applies.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string NotificationText(string msg, OtdrEventModification eventMod, MeasParam eventLocation)
        {
            // Merged events are not tied to one wavelength, so only the fiber end is shown, for
            // example "End" rather than "1550nm End".
            string where = eventMod.IsMergedEvent ? EnumString.Text(eventMod.End) : string.Format("{0}nm {1}", eventMod.Wavelength, EnumString.Text(eventMod.End));
            // An invalid or null location leaves the text after the "Location:" label empty rather
            // than omitting the line.
            MeasParam location = (eventLocation != null && eventLocation.IsValid ? UnitMgr.LengthParam(eventLocation) : null);
            string locationText = location != null ? DataString.Text(location, true) : "";

            string locationMessage = string.Format("{0}: {1}", Txt.LOCATION, locationText);

            // m_fiberID must be set by the caller before this runs, or the first line starts with
            // an empty ID.
            return string.Format("{0} ({1})\r\n{2}\r\n\r\n{3}", m_fiberID, where, locationMessage, msg);
        }
        public EventModificationState()
        {
        }
    } // End of "EventModificationState" class
}
