/*
 * Sends GET, POST and DELETE requests with Basic authentication through HttpWebRequest, and turns
 * each outcome into a WebService.ReturnCode plus a logMessage. The public methods all go through
 * SendRequest, which either returns an open response or returns null after setting rc and
 * logMessage. When a response comes back, the public method reads its body as text or bytes and
 * closes it, or just closes it for DELETE. HTTP errors are reported in two ways. Statuses thrown
 * as WebException are classified by matching text in the exception message. Statuses that come
 * back as a response are classified by status code, and any CloudError JSON in the body is added
 * to the log.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using LinkwareCloud;
using Newtonsoft.Json;
using TesterInterfaceBase.Communication;

namespace Linkware
{
    /// <summary>
    /// Implements ICloudService. Each public method starts rc at ConnectError, so a request that is
    /// rejected before it is sent reports that code.
    /// </summary>
    public class CloudSyncService : ICloudService
    {
        /// <summary>
        /// Copies the response body into buffer. When SendRequest gives no response, buffer is left
        /// unchanged and the code set by SendRequest is returned.
        /// </summary>
        public WebService.ReturnCode GetBinary(string url, string user, string pwd, ref byte[] buffer, ref string logMessage)
        {
            WebService.ReturnCode rc = WebService.ReturnCode.ConnectError;
            // Only a 2xx status counts as success; any other status sets rc through HandleError, but the
            // response is still returned.
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "GET");

            if (response == null)
                return rc;
            else
                return GetBinaryResponse(response, ref buffer, ref logMessage);
        }

        /// <summary>
        /// Returns the body in jsonFromSvc. If no response arrives, jsonFromSvc is set to "" so it
        /// does not keep a value from an earlier call.
        /// </summary>
        public WebService.ReturnCode GetText(string url, string user, string pwd, ref string jsonFromSvc, ref string logMessage)
        {
            WebService.ReturnCode rc = WebService.ReturnCode.ConnectError;
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "GET");

            if (response == null)
            {
                jsonFromSvc = "";
                return rc;
            }
            else
            {
                // GetTextResponse sets rc to Success, which overwrites any non-2xx code set by
                // SendRequest.
                jsonFromSvc = GetTextResponse(response, ref rc, ref logMessage);
                return rc;
            }
        }

        /// <summary>
        /// Works like GetText, but sends textToPost as a UTF-8 body. When a response exists,
        /// GetTextResponse decides the final rc.
        /// </summary>
        public WebService.ReturnCode PostText(string url, string user, string pwd, string textToPost, ref string textFromSvc, ref string logMessage)
        {
            WebService.ReturnCode rc = WebService.ReturnCode.ConnectError;
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "POST", textToPost);

            if (response == null)
            {
                textFromSvc = "";
                return rc;
            }
            else
            {
                textFromSvc = GetTextResponse(response, ref rc, ref logMessage);
                return rc;
            }
        }

        /// <summary>
        /// Only the status matters here, so the response is closed unread to release the
        /// connection, and the rc set by SendRequest is returned as it is.
        /// </summary>
        public WebService.ReturnCode Delete(string url, string user, string pwd, ref string logMessage)
        {
            WebService.ReturnCode rc = WebService.ReturnCode.ConnectError;
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "DELETE");
            if (response != null)
                response.Close();

            return rc;
        }

        /// <summary>
        /// The caller must close the returned response. On an empty url, an unsupported verb or any
        /// exception, the method returns null with rc and logMessage explaining why.
        /// </summary>
        private HttpWebResponse SendRequest(string url, string user, string pwd, ref WebService.ReturnCode rc, ref string logMessage, string method, string input = "")
        {
            rc = WebService.ReturnCode.ConnectError;

            if (string.IsNullOrEmpty(url))
            {
                logMessage = "internal error: cloud service url not specified";
                return null;
            }

            // Any other verb, such as "PUT", is rejected before a connection is opened.
            if (method != "GET" && method != "POST" && method != "DELETE")
            {
                logMessage = "Invalid method: " + method;
                return null;
            }

            // Declared outside the try so that finally can close the request stream whether the
            // write succeeded or threw.
            Stream inputStream = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

                // Encode credentials into Authorization header
                string authInfo = user + ":" + pwd;
                // Example: user "a" and pwd "b" give "a:b", which encodes as "YTpi", so the header
                // becomes "Basic YTpi".
                authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(authInfo));
                string authInfoFull = "Basic" + " " + authInfo;
                req.Headers[HttpRequestHeader.Authorization] = authInfoFull;

                // The JSON content type is set for every verb, including GET and DELETE, which
                // send no body.
                req.ContentType = "application/json; charset=utf-8";  
                req.Method = method;
                // Timeout is in milliseconds, so GetResponse waits up to 100 seconds. A timeout
                // message containing "timed out" maps to TimeOutError.
                req.Timeout = 100000;

                // Write post body to request writable stream
                byte[] postBytes = null;
                // A length of 0 means GET, DELETE and a POST with empty input send no body.
                req.ContentLength = 0;
                if (method == "POST" && !string.IsNullOrEmpty(input))
                {
                    postBytes = Encoding.UTF8.GetBytes(input);
                    // The length counts UTF-8 bytes, not characters, and must be set before
                    // GetRequestStream. For example, "é" is one character but two bytes.
                    req.ContentLength = postBytes.Length;
                    inputStream = req.GetRequestStream();
                    if (postBytes != null && inputStream != null && inputStream.CanWrite)
                    {
                        inputStream.Write(postBytes, 0, postBytes.Length);
                    }
                }

                // HttpWebRequest usually throws a WebException for 4xx and 5xx statuses instead of
                // returning. Those statuses therefore arrive in the catch block and are classified
                // by message text rather than by StatusCode.
                HttpWebResponse response = (HttpWebResponse)req.GetResponse();

                // Statuses 200 through 299 inclusive count as Success. For example, 204 with an
                // empty body still succeeds.
                if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 300)
                    rc = WebService.ReturnCode.Success;
                else
                    rc = HandleError(response, ref logMessage);

                return response;
            }
            catch (Exception e)
            {
                rc = HandleError(e, ref logMessage);
                // A protocol-error WebException carries the error response. It is closed here
                // because null is returned and no caller gets the chance to close it.
                WebException we = e as WebException;
                if (we != null && we.Response != null)
                    we.Response.Close();
                return null;
            }
            finally
            {
                if (inputStream != null)
                    inputStream.Close();
            }
        }

        /// <summary>
        /// Reads the whole body with StreamReader, which decodes UTF-8 unless a byte order mark
        /// says otherwise. It then closes the response and sets rc to Success. A read failure gives
        /// "", ConnectError and a log message.
        /// </summary>
        private string GetTextResponse(HttpWebResponse response, ref WebService.ReturnCode rc, ref string logMessage)
        {
            try
            {
                string responseText = "";

                using (Stream stream = response.GetResponseStream())
                {
                    // An unreadable stream yields "" but still reports Success.
                    if (stream.CanRead == true)
                    {
                        StreamReader reader = new StreamReader(stream);
                        responseText += reader.ReadToEnd();
                    }
                }

                rc = WebService.ReturnCode.Success;
                response.Close();
                return responseText;
            }
            catch (Exception e)
            {
                logMessage = "Error reading return text from cloud service: " + e.Message;
                rc = WebService.ReturnCode.ConnectError;
                return "";
            }
        }

        /// <summary>
        /// Sizes buffer from the declared Content-Length and copies chunks into it until that many
        /// bytes have arrived. Any exception sets buffer to null and returns ConnectError.
        /// </summary>
        private WebService.ReturnCode GetBinaryResponse(HttpWebResponse response, ref byte[] buffer, ref string logMessage)
        {
            WebService.ReturnCode rc = WebService.ReturnCode.ConnectError;
            try
            {
                using (Stream stream = response.GetResponseStream())
                {
                    if (stream.CanRead == true)
                    {
                        int countLoaded = 0;        // Total byte size loaded
                        int ct = 0;                 // Number of bytes loaded in read

                        // Response.ContentLength - exact number of bytes transferred
                        buffer = new byte[response.ContentLength];

                        // Scratch array for each Read. If Content-Length is missing (-1),
                        // allocating it throws, and the catch reports ConnectError.
                        byte[] streamBytes = new Byte[response.ContentLength];
                        do
                        {
                            // Read can return fewer bytes than requested. Example with
                            // ContentLength 10000: reads of 4096, 4096 and 1808 bytes are copied
                            // to offsets 0, 4096 and 8192, after which countLoaded equals 10000.
                            ct = stream.Read(streamBytes, 0, (int)response.ContentLength);
                            // If the stream ends early, the read is reported as an error.
                            if (ct == 0)
                                break;
                            Array.Copy(streamBytes, 0, buffer, countLoaded, ct);
                            countLoaded += ct;
                        } while (countLoaded < response.ContentLength);
                        if (countLoaded < response.ContentLength)
                            throw new IOException("Response ended before the declared length was read");
                    }
                }


                rc = WebService.ReturnCode.Success;
                response.Close();
                return rc;
            }
            catch (Exception e)
            {
                logMessage = "Error reading return text from cloud service: " + e.Message;
                buffer = null;
                rc = WebService.ReturnCode.ConnectError;
                return rc;
            }
        }

        /// <summary>
        /// Searches the exception text in order and returns on the first match. For example, "(401)
        /// Unauthorized" gives NotLicensed and "(404) Not Found" gives NotFound. Unmatched text
        /// gives InternalError, and logMessage is set to the raw exception message.
        /// </summary>
        private WebService.ReturnCode HandleError(Exception e, ref string logMessage)
        {
            logMessage = e.Message;
            if (e.Message.IndexOf("400") != -1 || e.Message.IndexOf("401") != -1)
                return WebService.ReturnCode.NotLicensed;
            if (e.Message.IndexOf("403") != -1)
                return WebService.ReturnCode.Agreement;
            if (e.Message.IndexOf("503") != -1 || e.Message.IndexOf("Unable to connect to the remote server") != -1)
                return WebService.ReturnCode.ServiceUnavailable;
            if (e.Message.IndexOf("404") != -1)
                return WebService.ReturnCode.NotFound;
            if (e.Message.IndexOf("remote name could not be resolved") != -1)
                return WebService.ReturnCode.NoInternetConnection;
            if (e.Message.IndexOf("timed out") != -1)
                return WebService.ReturnCode.TimeOutError;

            return WebService.ReturnCode.InternalError;
        }

        /// <summary>
        /// Handles a non-2xx response that was returned rather than thrown. It consumes the body to
        /// look for a CloudError, writes the status description and any error details to
        /// logMessage, then maps the status code.
        /// </summary>
        private WebService.ReturnCode HandleError(HttpWebResponse response, ref string logMessage)
        {
            CloudError jsonError = null;

            // Try to parse the return as a JSON error
            using (Stream stream = response.GetResponseStream())
            {
                if (stream.CanRead == true)
                {
                    StreamReader reader = new StreamReader(stream);
                    string responseText = reader.ReadToEnd();

                    try
                    {
                        // Newtonsoft returns null for an empty body, so jsonError stays null and
                        // only the status description is logged.
                        jsonError = JsonConvert.DeserializeObject<CloudError>(responseText);
                    }
                    catch (Exception)
                    {
                        // no worries, it just wasn't a json error
                    }
                }
            }

            // API returned a specific error report
            logMessage = "Http response: " + response.StatusDescription;
            if (jsonError != null)
            {
                // Example: code 12, message "Locked" and messageDev "retry later" add
                // "\r\nApplication error 12. Locked.  retry later" to the log.
                logMessage += String.Format("\r\nApplication error {0}. ", jsonError.code);
                if (!string.IsNullOrEmpty(jsonError.message))
                {
                    logMessage += jsonError.message;
                    if (!string.IsNullOrEmpty(jsonError.messageDev))
                        logMessage += ".  " + jsonError.messageDev;
                }
                else if (!string.IsNullOrEmpty(jsonError.messageDev))
                    logMessage += jsonError.messageDev;     // no "regular" message available
            }

            // Aggregate all these to the few error types we care
            // about on the other end
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return WebService.ReturnCode.NotLicensed;
                case HttpStatusCode.BadRequest:
                    return WebService.ReturnCode.BadLogin;
                case HttpStatusCode.NotFound:
                    return WebService.ReturnCode.NotFound;
                // Reached for any other status, which is reported as InternalError.
                default:
                    return WebService.ReturnCode.InternalError;
            }
        }
    }
}
