/*
 * A plain record whose public fields JsonConvert writes and reads by name; the constructor stamps
 * dateTime with DateTime.Now.ToString() in the current culture's format, which Purge later parses
 * back.
 */
using System;

namespace TesterInterfaceBase
{
    public class LogMessage
    {
        public string message;
        public string detail;
        public string messageType;
        public string dateTime;
        public string[] context;
        public string version;

        public LogMessage(string msg, string type, string msgDetail, string[] logContext, string lwVer, string operSystem)
        {
            message = msg;
            detail = msgDetail;
            messageType = type;
            context = logContext;
            version = lwVer;
            dateTime = DateTime.Now.ToString();
        }
    }
}
