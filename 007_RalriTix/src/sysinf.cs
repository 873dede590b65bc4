/*
 * Simulates tester discovery by sending a sysinfo command through ExecuteCommand and parsing the
 * reply. GetSysinfo trims the reply to its outer JSON brackets or braces and deserializes it into
 * sysinf, whose fields are filled from the JSON by name. FindAttachedTesters then copies the
 * serial number and software version into one tester entry. Dispose does nothing beyond
 * suppressing finalization.
 */
using System;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;

using Newtonsoft.Json;

using TesterInterfaceBase;
using TesterInterfaceBase.Communication;


/// <summary>
/// Target shape for the deserialized sysinfo reply; any field absent from the JSON keeps its
/// default (null or 0).
/// </summary>
class sysinf
{
    public string boot_version;
    public string cal_date;
    public string cpu_id;
    public string cpu_type;
    public string ethernet_mac;
    public string fpga_version;
    public int hw_version;
    public string m4_version;
    public string mfg_date;
    public string mfg_number;
    public string model;
    public string picA_version;
    public string picB_version;
    public int reg_domain;
    public int region_code;
    public string serial_number;
    public string sw_info;
    public string sw_version;
    public string testlimit_version;
    public string touchcontroller_version;
    public string wifi_mac;
}


    public partial class ArroyoComSimulator : IDisposable
    {
        public ArroyoComSimulator()
        {

        }

        void ln()
        {

        }
        
        void lo()
        {
        }


        //*
        // * Method    : FindAttachedTesters
        // * Class     : ArroyoComSimulator
        // *
        // * Description :
        // * Function find the all available Arroyo Testers connected to the PC.
        // * 
        public TesterConnectInfo[] FindAttachedTesters()
        {
            // Five slots are allocated, but only index 0 is ever filled, and only when parsing
            // succeeds. Callers must skip null entries, and a failed parse returns all five as
            // null.
            TesterConnectInfo[] testerList = new TesterConnectInfo[5];
            
            {
                string sysInfoArrStr = "";
                sysinf mysys = null;

                sysInfoArrStr = this.ExecuteCommand("sysinfo");
                mysys = GetSysinfo(sysInfoArrStr);
                if (mysys != null)
                {
                    testerList[0] = new TesterConnectInfo();

                    testerList[0].Port = "169.254.222.2";
                    testerList[0].Parameter = "";
                    testerList[0].SerialNumber = mysys.serial_number;
                    testerList[0].Platform = ResultPlatform.atArroyo;
                    testerList[0].Context = "v1";
                    testerList[0].Model = TesterModel.ARROYOTESTER;
                    testerList[0].Main = true;
                    testerList[0].SoftwareVersion = mysys.sw_version;
                }
            }

            return testerList;
        }

        /// <summary>
        /// Returns null for null or empty input, for text that fails to deserialize, or when
        /// deserialization yields null.
        /// </summary>
        sysinf GetSysinfo(string sInfo)
        {
            if (!string.IsNullOrEmpty(sInfo))
            {
                string jsonstr = sInfo;

                // For a reply starting with '[', the first bracket is at index 0, so only the text
                // after the last ']' is cut.
                if (jsonstr.StartsWith("["))
                {
                    int firstTag = jsonstr.IndexOf('[');
                    if (firstTag > 0)
                    {
                        jsonstr = jsonstr.Substring(firstTag);
                    }

                    int lastTag = jsonstr.LastIndexOf(']');
                    if (lastTag > 0)
                    {
                        jsonstr = jsonstr.Substring(0, lastTag + 1);
                    }
                }
                else 
                {
                    // Otherwise the text is cut to span from the first '{' to the last '}', e.g.
                    // 'ok {"model":"x"} done' becomes '{"model":"x"}'. If either brace is absent,
                    // that side is left as is.
                    int firstTag = jsonstr.IndexOf('{');
                    if (firstTag > 0)
                    {
                        jsonstr = jsonstr.Substring(firstTag);
                    }

                    int lastTag = jsonstr.LastIndexOf('}');
                    if (lastTag > 0)
                    {
                        jsonstr = jsonstr.Substring(0, lastTag + 1);
                    }
                }
                Type type = typeof(sysinf);
                sysinf data = null;

                try
                {
                    // Any exception from deserialization is swallowed, which leaves data null.
                    data = (sysinf)Newtonsoft.Json.JsonConvert.DeserializeObject(jsonstr, type);
                }
                catch (Exception)
                {
                }

                if (data != null)
                {
                    return data;
                }
            }

            return null;
        }

       
        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Calls the virtual overload with true and then suppresses finalization, following the
        /// standard dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
