/*
 * Builds a TelcoPassivePoeTest for a uuid from JSON, taken either from a locally stored serialized
 * result or from resultGet after sending a "resultUploaded" command over arroyoCom. Small helpers
 * turn raw enum-style strings into display text and count ping entries. Errors are logged and
 * yield null, empty text or 0 rather than throwing.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TesterInterfaceBase;
namespace TesterArroyo
{
    public partial class TestRecordArroyo : TestRecord, ICableTestResult, ISwitchPoETestResult, ITelcoPassivePoe, IWifiConnectTestResult
    {
        /// <summary>
        /// Maps a band name to display text, e.g. "Ghz5" gives "5 GHz"; a null or unknown name
        /// falls to default and gives an empty string.
        /// </summary>
        private static string GetFrequencyBand(string band)
        {
            string str = string.Empty;
            switch (band)
            {
                case "Ghz2_4":
                    str = "2.4 GHz";
                    break;
                case "Ghz5":
                    str = "5 GHz";
                    break;
                case "Ghz6":
                    str = "6 GHz";
                    break;
                default:
                    str = string.Empty;
                    break;
            }
            return str;
        }
        private static string GetConnectionSpeed(string speedString)
        {
            // Null or empty input returns early; unknown names such as "Speed2500Mbps" also give
            // an empty string via default.
            if (string.IsNullOrEmpty(speedString))
            {
                return string.Empty;
            }

            string str = string.Empty;
            switch (speedString)
            {
                case "Speed1000Mbps":
                    str = "1000";
                    break;
                case "Speed100Mbps":
                    str = "100";
                    break;
                case "Speed10Mbps":
                    str = "10";
                    break;
                default:
                    str = string.Empty;
                    break;
            }

            return str;
        }

        private int PingsCount(JArray pinggateway)
        {
            // Count() on a null array throws; the catch logs it and reports 0 pings.
            try
            {
                return pinggateway.Count();
            }
            catch (Exception exception1)
            {
                Exception exception = exception1;
                Log.ErrMsg(exception.Message);
                return 0;
            }
        }

        public TelcoPassivePoeTest GetTelcoPassivePoeTest(string uuid)
        {
            try
            {
                TelcoPassivePoeTest test1 = new TelcoPassivePoeTest();
                if (this.ralriTixunication == null)
                {
                    // With no ralriTixunication link, only a stored serialized result can be used;
                    // its bytes are decoded with Encoding.Default before parsing.
                    if (this.HasSerializedResult())
                    {
                        // The dynamic cast defers the choice of GetTelcoPassivePoeTestfromJson
                        // overload to run time.
                        return this.GetTelcoPassivePoeTestfromJson((dynamic)JsonConvert.DeserializeObject(Encoding.Default.GetString(this.GetSerializedResult())));
                    }
                }
                else
                {
                    // Without a connection nothing is sent and null is returned.
                    if (!this.ralriTixunication.arroyoCom.CheckConnect())
                        return null;
                    this.ralriTixunication.arroyoCom.ExecuteCommandQuick("resultUploaded " + uuid);
                    if (!string.IsNullOrEmpty(this.ralriTixunication.resultGet))
                        return this.GetTelcoPassivePoeTestfromJson((dynamic)JsonConvert.DeserializeObject(this.ralriTixunication.resultGet));
                }
            }
            catch (Exception exception1)
            {
                Exception exception = exception1;
                Log.ErrMsg(exception.Message);
            }
            // Reached when no source yields JSON or anything above throws.
            return null;
        }

    }
}
