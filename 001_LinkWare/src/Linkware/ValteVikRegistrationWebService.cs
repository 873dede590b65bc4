/*
 * Sends a tester's JSON registration data to a registration web service as an HTTP POST and turns
 * the outcome into a WebService.ReturnCode. UpdateRegInfo takes the URL from RegServiceInfo and
 * the Authorization header from RegServiceCredentials, and writes the body as UTF-8. On a 200
 * reply it reads the body into jsonFromSvc and may save a copy to the local-copy folder. Other
 * statuses and exceptions become return codes, with text in logMessage. Every request uses
 * m_timeOutInMilliseconds, so OverrideDefaultTimeOut only affects calls made after it.
 */
using System;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using System.Net;
using System.IO;
using System.Text;

namespace LinkWare
{  
    public class ValteVikRegistrationWebService : IRegService
    {
        const int DEFAULT_TIMEOUT = 90000;    // 90 seconds
        /// <summary>
        /// Applied as the request timeout in UpdateRegInfo; holds DEFAULT_TIMEOUT until
        /// OverrideDefaultTimeOut stores another value.
        /// </summary>
        int m_timeOutInMilliseconds;

        public ValteVikRegistrationWebService()
        {
            m_timeOutInMilliseconds = DEFAULT_TIMEOUT;    // default if not overridden
        }

        /// <summary>
        /// Leaves logMessage untouched, so connection problems show up only through the codes
        /// UpdateRegInfo returns.
        /// </summary>
        public bool HasInternetConnection(ref string logMessage)
        {
            //It does not seem to work well with the proxy or some other network configuration. Rather than populate false message, disable it.
            return true;
        }

        private void RespCallback(IAsyncResult asynchronousResult)
        {
        }

        public void OverrideDefaultTimeOut(int timeOutInMs)
        {
            // Negative values are ignored and the previous timeout stays, so -1 keeps 90000; zero
            // is accepted as given.
            if (timeOutInMs >= 0)
                m_timeOutInMilliseconds = timeOutInMs;
        }

        public WebService.ReturnCode UpdateRegInfo(string jsonFromTester, ref string jsonFromSvc, ref string logMessage)
        {

            // Stays Unknown if the reply is 200 but its stream cannot be read.
            WebService.ReturnCode wsrc = WebService.ReturnCode.Unknown;
            string fSvcUrl; 
            HttpWebRequest req;

            try
            {
                fSvcUrl = RegServiceInfo.Url();
                req = (HttpWebRequest)WebRequest.Create(fSvcUrl);
                req.Headers.Add("Authorization", RegServiceCredentials.BasicAuthValue());
                req.ContentType = "application/json; charset=utf-8";
                req.Method = "POST";
                req.Timeout = m_timeOutInMilliseconds;

                byte[] pdata;

                // ContentLength must count UTF-8 bytes, not characters: "é" is one character but
                // two bytes. It must also be set before GetRequestStream is called.
                pdata = Encoding.UTF8.GetBytes(jsonFromTester);
                req.ContentLength = pdata.Length;

                using (Stream myStream = req.GetRequestStream())
                {
                    if (myStream.CanWrite) myStream.Write(pdata, 0, pdata.Length);

                    using (HttpWebResponse httpResponse = (HttpWebResponse)req.GetResponse())
                    {
                        // HttpWebRequest.GetResponse normally throws a WebException for error
                        // statuses such as 401 or 404, so those cases usually reach the catch
                        // block rather than this else branch.
                        if (httpResponse.StatusCode == HttpStatusCode.OK)
                        {
                            using (Stream dataStream = httpResponse.GetResponseStream())
                            {
                                if (dataStream.CanRead)
                                {
                                    StreamReader reader = new StreamReader(dataStream);
                                    jsonFromSvc = reader.ReadToEnd();
                                    wsrc = WebService.ReturnCode.Success;

                                    // The copy is written only when local-copy saving is enabled,
                                    // a folder is configured and the reply is non-empty. Each
                                    // success overwrites fromWebService.txt in that folder.
                                    if (LocalCopySettings.SaveFilesInLocCopy() && !string.IsNullOrEmpty(jsonFromSvc))
                                    {
                                        byte[] buff = Encoding.UTF8.GetBytes(jsonFromSvc);

                                        string saveLocation = LocalCopySettings.LocalCopyPath();
                                        if (!string.IsNullOrEmpty(saveLocation))
                                        {
                                            string file = string.Format("{0}\\fromWebService.txt", saveLocation);
                                            File.WriteAllBytes(file, buff);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            jsonFromTester = "";

                            int errNo = (int)httpResponse.StatusCode;
                            // For a 405 this builds "Http Request error 405. MethodNotAllowed - ",
                            // and the branch below appends its reason.
                            logMessage = string.Format("Http Request error {0}. {1} - ", errNo, httpResponse.StatusCode.ToString());

                            if (httpResponse.StatusCode == HttpStatusCode.Unauthorized) //Password
                            {
                                // An authorization failure clears the message, so the caller gets
                                // the code and no text.
                                wsrc = WebService.ReturnCode.NotAuthorized; logMessage = "";
                            }
                            else if (httpResponse.StatusCode == HttpStatusCode.MethodNotAllowed)
                            {
                                wsrc = WebService.ReturnCode.MethodNotFound; logMessage += "authentication service not functioning";
                            }
                            else if (httpResponse.StatusCode == HttpStatusCode.NotFound)
                            {
                                wsrc = WebService.ReturnCode.MethodNotFound; logMessage += "registration service is down";
                            }
                            else
                            {
                                wsrc = WebService.ReturnCode.MethodNotFound;
                                if (!string.IsNullOrEmpty(httpResponse.StatusDescription)) logMessage += httpResponse.StatusDescription;
                            }                                            
                        }
                        httpResponse.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is classified by substrings of its message, tested in order so the
                // first match wins; a message containing "(404) Not Found" gives RegServiceDown.
                // The earlier cases leave logMessage as it was.
                if (ex.Message.IndexOf("401") != -1)
                    wsrc = WebService.ReturnCode.NotAuthorized;
                else if (ex.Message.IndexOf("404") != -1)
                    wsrc = WebService.ReturnCode.RegServiceDown;
                else if (ex.Message.IndexOf("Unable to connect to the remote server") != -1 ||
                        (ex.Message.IndexOf("503") != -1))
                    wsrc = WebService.ReturnCode.ServerUnavailable;
                else if (ex.Message.IndexOf("remote name could not be resolved") != -1)
                    wsrc = WebService.ReturnCode.NoInterNet;
                else
                {
                    // Only this fallback records the exception text. A message containing "timed
                    // out" maps to TimeOut, and anything else maps to MethodNotFound.
                    wsrc = (ex.Message.IndexOf("timed out") != -1) ? WebService.ReturnCode.TimeOut : WebService.ReturnCode.MethodNotFound;
                    logMessage = String.Format("Http Request error: {0}", ex.Message);
                }
            }

            return wsrc;
        }

    } // class

} //namespace
