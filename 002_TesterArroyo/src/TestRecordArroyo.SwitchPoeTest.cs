/*
 * Builds a SwitchPoETest for a uuid, from the stored serialized result when ralriTixunication is
 * null, or over the live arroyoCom link otherwise. Both paths parse JSON dynamically into
 * GetSwitchPoETestfromJson, and any failure yields null.
 */
using Newtonsoft.Json;
using System;
using System.Text;
using TesterInterfaceBase;

namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord,ICableTestResult,ISwitchPoETestResult,IWifiConnectTestResult,ITelcoPassivePoe
    {
        public SwitchPoETest GetSwitchPoETest(string uuid)
        {
            try
            {
                if (ralriTixunication == null)
                {
                    if (HasSerializedResult())
                    {
                        // Encoding.Default decodes the stored bytes, so the stored result must
                        // match the platform's default encoding.
                        dynamic aaa = JsonConvert.DeserializeObject(Encoding.Default.GetString(GetSerializedResult()));
                        return GetSwitchPoETestfromJson(aaa);                  
                    }
                }
                else
                {
                    // With no connection, no command is sent.
                    if (!ralriTixunication.arroyoCom.CheckConnect())
                    {
                        return null;
                    }
                    ralriTixunication.arroyoCom.ExecuteCommandQuick("resultUploaded " + uuid);
                    // A null or empty resultGet after the command falls through to null.
                    if (!string.IsNullOrEmpty(ralriTixunication.resultGet))
                    {
                        dynamic aaa = JsonConvert.DeserializeObject(ralriTixunication.resultGet);
                        return GetSwitchPoETestfromJson(aaa);
                       
                    }
                }
            

            }
            catch (Exception e)
            {
                // Only the message is logged, and callers get null as when no result exists.
                Log.ErrMsg(e.Message);
            }
            return null;
        }
        
    }
}
