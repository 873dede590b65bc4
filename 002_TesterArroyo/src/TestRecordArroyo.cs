/*
 * Builds a cable test result for a uuid, either from the locally stored serialized result when no
 * link object is set, or by sending "resultUploaded" over the link and parsing resultGet; every
 * failure path returns null.
 */
using Newtonsoft.Json;
using System;
using System.Text;
using TesterInterfaceBase;

namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord, ICableTestResult, ITelcoPassivePoe, ISwitchPoETestResult, IWifiConnectTestResult
    {
        public static string protocol;
        public RalriTixunication ralriTixunication;
        public CableTest GetCableTest(string uuid)
        {
            try
            {
                // With no link object, only the stored result is used; without one the method
                // returns null.
                if (ralriTixunication == null)
                {
                    if(HasSerializedResult())
                    {
                        dynamic dynObj = JsonConvert.DeserializeObject(Encoding.Default.GetString(GetSerializedResult()));
                        return GetCableTestfromJson(dynObj);
                    }
                    
                }
                else
                {
                    if (ralriTixunication.arroyoCom.CheckConnect() == false)
                        return null;

                    // The reply is read from resultGet after this call; a null or empty value
                    // gives null.
                    ralriTixunication.arroyoCom.ExecuteCommandQuick("resultUploaded " + uuid);
                    if (!String.IsNullOrEmpty(ralriTixunication.resultGet))
                    {
                        dynamic dynObj = JsonConvert.DeserializeObject(ralriTixunication.resultGet);
                        return GetCableTestfromJson(dynObj);
                    }
                }
            }
            catch(Exception e)
            {
                // Any exception, including malformed JSON, is logged by message only, and null is
                // returned.
                Log.ErrMsg(e.Message);
            }

            return null;
        }
    }
    
}
