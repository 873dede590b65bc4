/*
 * Defines the ReturnCode outcomes a web service call can report, from NotSet and Success through
 * connection, timeout, service, login, account, cancel and partial import failures; the class
 * holds nothing else.
 */
using System.Web;
using System.Net.Security;
using System.Runtime.Serialization.Json;

namespace TesterInterfaceBase.Communication
{
    public class WebService
    {
        public enum ReturnCode { 
            NotSet,
            Success,
            NoInternetConnection,
            TimedOut,
            ProblemWithService,
            ServiceNotFound,
            ServiceNotAvailable,
            InvalidUserPassword,
            UnauthorizedAcct,
            Canceled,
            DisabledOrLockedOut,
            ResultImportPartialFailure
        }
    }
}
