using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using System.Text;
using System.IO;

namespace LinkWare
{
    public static class UpdateMgr
    {
        /// <summary>
        /// Shared by CheckServer and RespCallback, which runs on a thread-pool thread; it is reset
        /// at the start of each check.
        /// </summary>
        private static bool m_serverGood;
        public static bool CheckServer(string url)
        {
            m_serverGood = false;
            if (string.IsNullOrEmpty(url) == false)
            {
                // sets the time out value of request
                WebRequest request = null;
                IAsyncResult result = null;

                try
                {
                    request = WebRequest.Create(url);
                    if (request != null)
                    {
                        result = request.BeginGetResponse(new AsyncCallback(RespCallback), request);

                        // Polls until the callback reports success or Elapsed.Seconds exceeds 1,
                        // which happens once two full seconds have passed. DoEvents keeps the UI
                        // responsive meanwhile.
                        Stopwatch timer = new Stopwatch();
                        timer.Start();
                        while (m_serverGood == false)
                        {
                            Application.DoEvents();
                            if (timer.Elapsed.Seconds > 1) break;
                        }
                        timer.Stop();
                        if (result != null && m_serverGood == true)
                        {
                            request.Abort();
                            request.EndGetResponse(result);
                        }
                    }
                }
                catch { }
            }

            return m_serverGood;
        }

        /// <summary>
        /// Any response that EndGetResponse returns without throwing counts as reachable. Error
        /// statuses and network failures throw and leave the flag false, and the response is
        /// disposed at once.
        /// </summary>
        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                WebRequest req = (WebRequest)asynchronousResult.AsyncState;
                using (WebResponse resp = req.EndGetResponse(asynchronousResult)) { }
                m_serverGood = true;
            }
            catch { }
        }
        //---------------------------------------------------------------------
        public static string DownloadJsonFileFromFileSystem(string jsonUrl, string filePath)
        {
            string src = jsonUrl.Replace("file:///", "");
            string dst = filePath;

            //copy to cache
            try
            { 
                // The copy overwrites any earlier cache file; if copying fails, the source is
                // still read below.
                File.Copy(src, dst, true);
            }
            catch { }


            try
            {
                string json = "";
                // Reads the source, not the copy, in one Read of its full length and decodes it as
                // ASCII. A missing or unreadable file gives an empty string.
                FileStream fileSave = new FileStream(src, FileMode.Open, FileAccess.Read);
                byte[] bufferSave = new Byte[fileSave.Length];
                fileSave.Read(bufferSave, 0, (int)fileSave.Length);
                fileSave.Close();
                fileSave.Dispose();
                json = System.Text.Encoding.ASCII.GetString(bufferSave, 0, bufferSave.Length);
                return json;
            }
            catch
            {
                return "";
            }
        }

        //---------------------------------------------------------------------
        public static string DownloadJsonFile(string jsonUrl, string filePath)
        {
            // An empty URL or cache path gives an empty string.
            if (string.IsNullOrEmpty(jsonUrl) || string.IsNullOrEmpty(filePath))
                return "";

            if (jsonUrl.IndexOf("file:///") == 0)
                return DownloadJsonFileFromFileSystem(jsonUrl, filePath);

            string json = "";
            if (UpdateMgr.CheckServer(jsonUrl))
            {
                byte[] rxBuffer = null;
                try
                {
                    System.Net.HttpWebRequest httpWebRequest;
                    // Sets TLS 1.2 for every later connection in the process, since
                    // ServicePointManager is global.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(jsonUrl);


                    httpWebRequest.Method = "GET";
                    // Timeouts are in milliseconds: three seconds to get the response and three
                    // seconds per read.
                    httpWebRequest.Timeout = 3000;
                    httpWebRequest.ReadWriteTimeout = 3000;
                    using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)httpWebRequest.GetResponse())
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            using (Stream ns = response.GetResponseStream())
                            {
                                if (ns.CanRead)
                                {
                                    // Starts at 50000 bytes and doubles whenever full. A
                                    // 120000-byte body grows the buffer to 100000 and then 200000,
                                    // and the final resize trims it to 120000.
                                    rxBuffer = new byte[50000];
                                    int nbytes;
                                    int totalRead = 0;
                                    while ((nbytes = ns.Read(rxBuffer, totalRead, rxBuffer.Length - totalRead)) > 0)
                                    {
                                        totalRead += nbytes;
                                        if (totalRead == rxBuffer.Length)
                                            Array.Resize(ref rxBuffer, rxBuffer.Length * 2);
                                    }
                                    Array.Resize(ref rxBuffer, totalRead);
                                    json = System.Text.Encoding.ASCII.GetString(rxBuffer, 0, totalRead);
                                }
                                ns.Close();
                                ns.Dispose();
                            }
                        }
                        response.Close();
                    }
                }
                catch
                {
                    // Any failure discards the bytes, so the cache file is left as it was.
                    rxBuffer = null;
                }

                // Only a non-empty body from an OK response replaces the cache file, which
                // ReadDownloadedJsonFile serves when a later download gives nothing.
                if (rxBuffer != null && rxBuffer.Length > 0)
                {
                    FileStream fileSave = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                    fileSave.Write(rxBuffer, 0, rxBuffer.Length);
                    fileSave.Close();
                    fileSave.Dispose();
                }
            }
            return json;
        }
        //---------------------------------------------------------------------
        public static string ReadDownloadedJsonFile(string filePath)
        {
            try
            {
                string json = "";
                // Reads the whole cached file as ASCII; a missing file or read error gives an
                // empty string.
                FileStream fileSave = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                Byte[] bufferSave = new Byte[fileSave.Length];
                fileSave.Read(bufferSave, 0, (int)fileSave.Length);
                fileSave.Close();
                fileSave.Dispose();
                json = System.Text.Encoding.ASCII.GetString(bufferSave, 0, bufferSave.Length);
                return json;
            }
            catch
            {
                return "";
            }
        }
    }
    
}
