/*
 * Builds a WifiConnectTest for a uuid, either from this record's stored serialized result when
 * ralriTixunication is null, or by sending a query over its live connection. Both paths parse JSON
 * dynamically and pass it to GetWifiConnectTestfromJson.
 */
using System;
using System.Text;
using TesterInterfaceBase;
using Newtonsoft.Json;

namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord, ICableTestResult, ISwitchPoETestResult, ITelcoPassivePoe, IWifiConnectTestResult
    {
        public WifiConnectTest GetWifiConnectTest(string uuid)
        {
            try
            {
                if (ralriTixunication == null)
                {
                    if (this.HasSerializedResult())
                    {
                        // The stored bytes are decoded with the system's default encoding before
                        // JSON parsing.
                        dynamic json = JsonConvert.DeserializeObject(Encoding.Default.GetString(this.GetSerializedResult()));
                        return this.GetWifiConnectTestfromJson(json);
                    }
                }
                else
                {
                    if (!ralriTixunication.arroyoCom.CheckConnect())
                        return null;
                    ralriTixunication.arroyoCom.ExecuteCommandQuick("resultUploaded " + uuid);
                    // A null or empty response here falls through to return null.
                    if (!string.IsNullOrEmpty(ralriTixunication.resultGet))
                    {
                        dynamic jfo = JsonConvert.DeserializeObject(ralriTixunication.resultGet);
                        return this.GetWifiConnectTestfromJson(jfo);
                    }
                }
            }
            catch (Exception err)
            {
                // Only the message is logged, and the method then returns null.
                Log.ErrMsg(err.Message);
            }
            return null;
        }
    }
}
