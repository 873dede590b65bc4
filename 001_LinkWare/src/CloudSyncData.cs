using TesterInterfaceBase.Communication;

namespace LinkWare
{
    // Container for all data needed by a Cloud service call (upload/download/get list)
    // Determines error message text from webservice error code (err.message from the cloud are not localizable)
    public class CloudSyncData
    {
        public ICloudService Service;                               // webservice used in operation
        public string        JsonFromService;                       // the returned data:  json, text or blob 
        public WebService.ReturnCode ServiceCode;                   // the returned status code from the webservice call

        public string LogMessage;                                   // a message intente for the sync log (detla information, mainly)

        /// <summary>
        /// Maps the service status to localized text, because messages from the service itself are
        /// not localizable.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                switch (ServiceCode)
                {
                    case WebService.ReturnCode.InvalidUserPassword:       return TextLib.Txt.LOGIN_FAILED;
                    case WebService.ReturnCode.DisabledOrLockedOut:   return TextLib.Txt.DISABLED_LOCKEDOUT;
                    case WebService.ReturnCode.UnauthorizedAcct:       return TextLib.Txt.UNAUTHORIZED_ACCOUNT;
                    case WebService.ReturnCode.NoInternetConnection:        return TextLib.Txt.NO_INTERNET_OR_WEB_SERVICE;
                    case WebService.ReturnCode.TimedOut:   return TextLib.Txt.SERVICE_NOT_RESPONDING;
                    // Both failure codes share one message.
                    case WebService.ReturnCode.ProblemWithService:
                    case WebService.ReturnCode.ServiceNotFound:       return TextLib.Txt.SERVICE_REQUEST_FAIL;
                    case WebService.ReturnCode.ServiceNotAvailable:       return TextLib.Txt.SERVICE_NOT_AVAILABLE;
                    // An undefined status still yields a generic sync error, so it is never
                    // silent.
                    case WebService.ReturnCode.NotSet:          return TextLib.Txt.CLOUD_SYNC_ERROR;
                    // Other codes, including success, give an empty string, which callers can test
                    // for emptiness.
                    default:                                       return "";
                }
            }
        }
    }
}
