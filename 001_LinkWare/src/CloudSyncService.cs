/*
 * Sends authenticated HTTP requests to a cloud web service and turns each outcome into a
 * WebService.ReturnCode plus a log message. GetBinary, GetText, PostText and Delete all go through
 * SendRequest, which builds the request, sends it, and returns either the open response or null.
 * The text and binary readers then drain that response and close it on success. Failures are
 * classified in two ways: thrown exceptions by scanning their message text, and returned non-2xx
 * responses by status code and an optional JSON error body. rc and logMessage are passed by ref
 * through every step, so the last step that runs decides what the caller sees.
 */
using System;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using static TesterInterfaceBase.Communication.WebService;

namespace LinkWare
{

    /// <summary>
    /// Implements ICloudService over HttpWebRequest; it has no fields, so every call builds its own
    /// request from its arguments.
    /// </summary>
    public class CloudSyncService : ICloudService
    {
        // GET call.  use for downloading binary files
        public TesterInterfaceBase.Communication.WebService.ReturnCode GetBinary(string url, string user, string pwd, ref byte[] buffer, ref string logMessage)
        {
            ReturnCode rc = ReturnCode.ProblemWithService;
            // rc starts as ProblemWithService and is overwritten by SendRequest, so a null response returns
            // whatever failure SendRequest classified.
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "GET", "");
            if (response == null)
            {
                return rc;
            }

            // A non-null response means SendRequest already set Success; the binary read now
            // decides the final code and, on success, closes the response.
            return GetBinaryResponse(response, ref buffer, ref logMessage);
        }

        // GET call.  use for downloading web service results not handled by JSON
        public TesterInterfaceBase.Communication.WebService.ReturnCode GetText(string url, string user, string pwd, ref string jsonFromSvc, ref string logMessage)
        {
            ReturnCode rc = ReturnCode.ProblemWithService;
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "GET", "");
            if (response == null)
            {
                // Callers get an empty string rather than a leftover value whenever the request
                // fails.
                jsonFromSvc = "";
                return rc;
            }

            // GetTextResponse overwrites rc, so a successful read reports Success and a read
            // failure reports ProblemWithService.
            jsonFromSvc = GetTextResponse(response, ref rc, ref logMessage);
            return rc;
        }

        // POST call.  requires json to create new web service item
        public TesterInterfaceBase.Communication.WebService.ReturnCode PostText(string url, string user, string pwd, string textToPost, ref string textFromSvc, ref string logMessage)
        {
            ReturnCode rc = ReturnCode.ProblemWithService;
            // textToPost becomes the UTF-8 request body; an empty string sends no body and a zero
            // length.
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "POST", textToPost);
            if (response == null)
            {
                textFromSvc = "";
                return rc;
            }

            textFromSvc = GetTextResponse(response, ref rc, ref logMessage);
            return rc;
        }

        // DELETE call
        public TesterInterfaceBase.Communication.WebService.ReturnCode Delete(string url, string user, string pwd, ref string logMessage)
        {
            ReturnCode rc = ReturnCode.ProblemWithService;
            // The response is closed unread here; only rc and logMessage are kept.
            HttpWebResponse response = SendRequest(url, user, pwd, ref rc, ref logMessage, "DELETE");
            if (response != null)
            {
                response.Close();
            }
            return rc;
        }

        // returns null on error and passes back error info in rc and logMessage
        HttpWebResponse SendRequest(string url, string user, string pwd, ref ReturnCode rc, ref string logMessage, string method, string input = "")
        {
            // Reset before validation so every early return reports ProblemWithService, whatever
            // the caller passed in.
            rc = ReturnCode.ProblemWithService;
            if (string.IsNullOrEmpty(url))
            {
                logMessage = "internal error: cloud service url not specified";
                return null;
            }

            // Only these three verbs are sent; any other is rejected before any network work.
            if (method != "GET" && method != "POST" && method != "DELETE")
            {
                logMessage = "Invalid method: " + method;
                return null;
            }

            Stream stream = null;
            try
            {
                //security protocol changes to TLS 1.2 is the default - this will be extra so even if the tester is
                //backwards compatible to .Net 2 then it will still work with the cloud service
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                //setup web request
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                // Basic authentication joins user and pwd with a colon, encodes the result as
                // UTF-8 and then Base64; for example, user "a" and pwd "b" give "a:b" and the
                // header "Basic YTpi".
                string authHeaderValue = String.Format("{0}:{1}", user, pwd);
                string encodedHeaderValue = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(authHeaderValue));
                string headerVal = String.Format("{0} {1}", "Basic", encodedHeaderValue);

                request.Headers[HttpRequestHeader.Authorization] = headerVal;

                // Every request declares a JSON body type, GET and DELETE included.
                request.ContentType = "application/json; charset=utf-8";

                //ref https://restfulapi.net/http-methods/
                request.Method = method;

                //modified due to long calls to web service
                request.Timeout = 100000;              //time-out for long uploads

                byte[] inputBuffer = null;
                request.ContentLength = 0;             //necessary for GET calls

                // Only a POST with non-empty input writes a body; ContentLength has to be set
                // before GetRequestStream, because HttpWebRequest fixes the length once the stream
                // is opened.
                if (method == "POST" && !string.IsNullOrEmpty(input))
                {
                    inputBuffer = System.Text.Encoding.UTF8.GetBytes(input);
                    request.ContentLength = inputBuffer.Length;
                    // The stream is held in the outer variable so the finally block can close it
                    // on both the success path and the exception path.
                    stream = request.GetRequestStream();
                    if (inputBuffer != null && stream != null && stream.CanWrite)
                    {
                        stream.Write(inputBuffer, 0, inputBuffer.Length);
                    }
                }

                // For HTTP error statuses HttpWebRequest usually throws a WebException here
                // instead of returning, so most failures reach the catch block; the else branch
                // below handles non-2xx codes that it does return.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // Any 2xx code, for example 200 or 204, counts as Success; the response is
                // returned open in both branches and the caller must close it.
                if ((int)response.StatusCode >= 200 && (int)response.StatusCode < 300)
                {
                    rc = ReturnCode.Success;
                }
                else
                {
                    rc = HandleError(response, ref logMessage);
                }

                return response;
            }
            catch (Exception e)
            {
                // Only the exception's message text is available here to pick a code.
                rc = HandleError(e, ref logMessage);
                WebException we = e as WebException;
                // A WebException can carry the server's error response; it is closed here because
                // null is returned and no caller will ever see it.
                if (we != null && we.Response != null)
                {
                    we.Response.Close();
                }
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Reads the whole response body as one string and closes the response; on any exception it
        /// returns an empty string, sets ProblemWithService and fills logMessage.
        /// </summary>
        string GetTextResponse(HttpWebResponse response, ref ReturnCode rc, ref string logMessage)
        {
            try
            {
                string retVal = "";
                using (Stream s = response.GetResponseStream())
                {
                    // If the stream cannot be read, the result is an empty string and rc is still
                    // Success.
                    if (s.CanRead)
                    {
                        retVal = new System.IO.StreamReader(s).ReadToEnd();
                    }
                }
                rc = ReturnCode.Success;
                response.Close();
                return retVal;
            }
            catch (Exception e)
            {
                logMessage = "Error reading return text from cloud service: " + e.Message;
                rc = ReturnCode.ProblemWithService;
            }

            return "";
        }

        /// <summary>
        /// Copies exactly ContentLength bytes into a newly allocated buffer; any shortfall or
        /// exception sets buffer to null and returns ProblemWithService.
        /// </summary>
        ReturnCode GetBinaryResponse(HttpWebResponse response, ref byte[] buffer, ref string logMessage)
        {
            ReturnCode rc = ReturnCode.ProblemWithService;
            try
            {
                using (Stream s = response.GetResponseStream())
                {
                    if (s.CanRead)
                    {
                        int totalBytesRead = 0;
                        int bytesRead = 0;
                        // buffer is sized from the declared Content-Length, so a body can only be
                        // read in full when the response carries that header.
                        buffer = new byte[response.ContentLength];
                        byte[] tmpBuffer = new byte[response.ContentLength];
                        do
                        {
                            // Each read fills tmpBuffer from offset 0 and is then appended at
                            // totalBytesRead; for example, a 10-byte body read as 6 bytes then 4
                            // lands at offsets 0 and 6, and the loop ends at 10.
                            bytesRead = s.Read(tmpBuffer, 0, (int)response.ContentLength);
                            if (bytesRead == 0)
                            {
                                // If the stream ends early, the read is reported as an error.
                                break;
                            }
                            Array.Copy(tmpBuffer, 0, buffer, totalBytesRead, bytesRead);
                            totalBytesRead += bytesRead;

                        }
                        while (totalBytesRead < response.ContentLength);
                        if (totalBytesRead < response.ContentLength)
                        {
                            throw new IOException("Response ended before the declared length was read");
                        }
                    }
                }
                // Also reached when the stream cannot be read, in which case buffer keeps whatever
                // the caller passed in.
                rc = ReturnCode.Success;
                response.Close();
            }
            catch (Exception e)
            {
                logMessage = "Error reading return text from cloud service: " + e.Message;
                buffer = null;
                rc = ReturnCode.ProblemWithService;
            }
            return rc;
        }

        // handle errors that don't have a response object
        ReturnCode HandleError(Exception e, ref string logMessage)
        {
            // The raw message is logged unchanged; the checks below only pick the return code and
            // run in order, so a message containing "(401)" yields InvalidUserPassword and one
            // containing "(404) Not Found" yields ServiceNotFound.
            logMessage = e.Message;
            // 400 and 401 are both treated as a credentials problem.
            if(e.Message.IndexOf("400") != -1 || e.Message.IndexOf("401") != -1)
            {
                return ReturnCode.InvalidUserPassword;
            }
            else if (e.Message.IndexOf("403") != -1)
            {
                return ReturnCode.UnauthorizedAcct;
            }
            else if (e.Message.IndexOf("503") != -1 || e.Message.IndexOf("Unable to connect to the remote server") != -1)
            {
                return ReturnCode.ServiceNotAvailable;
            }
            else if (e.Message.IndexOf("404") != -1)
            {
                return ReturnCode.ServiceNotFound;
            }
            else if (e.Message.IndexOf("remote name could not be resolved") != -1)
            {
                return ReturnCode.NoInternetConnection;
            }
            else if (e.Message.IndexOf("timed out") != -1)
            {
                return ReturnCode.TimedOut;
            }
            // Any unmatched message, such as one for a 500 error, falls back to
            // ProblemWithService.
            return ReturnCode.ProblemWithService;
        }

        // retrieve more information from the exception/response info
        ReturnCode HandleError(HttpWebResponse response, ref string logMessage)
        {
            // err stays null when the body is unreadable or is not valid CloudError JSON; the
            // parse exception is swallowed so that the status code still decides the result.
            CloudError err = null;
            using (Stream s = response.GetResponseStream())
            {
                if (s.CanRead)
                {
                    string jsonError = new System.IO.StreamReader(s).ReadToEnd();
                    try
                    {
                        err = JsonConvert.DeserializeObject<CloudError>(jsonError); ;
                    }
                    catch (Exception) { }
                }
            }

            // The log text starts with the status description and then appends the application
            // error; for example, code 7, message "Bad id" and messageDev "id missing" add a new
            // line "Application error 7. Bad id.  id missing".
            logMessage = "Http response: " + response.StatusDescription;
            if (err != null)
            {
                logMessage += string.Format("\r\nApplication error {0}. ", err.code);
                if (!string.IsNullOrEmpty(err.message))
                {
                    logMessage += err.message;
                    if (!string.IsNullOrEmpty(err.messageDev))
                    {
                        logMessage += ".  " + err.messageDev;
                    }
                }
                else if (!string.IsNullOrEmpty(err.messageDev))
                {
                    logMessage += err.messageDev;
                }
            }

            // Only 401 and 404 map to specific codes; 400 and every other status report
            // ProblemWithService.
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return ReturnCode.InvalidUserPassword;
                case HttpStatusCode.BadRequest:
                    return ReturnCode.ProblemWithService;
                case HttpStatusCode.NotFound:
                    return ReturnCode.ServiceNotFound;
                default:
                    return ReturnCode.ProblemWithService;
            }
        }
    }
}
