using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;
using TesterInterfaceBase;

namespace TesterArroyo
{
    /// <summary>
    /// The parsers that turn a result's JSON into the label/value lists that the reports and detail
    /// screens read through GetTesterInfomation. A result holds
    ///   metadata {type, uuid, testId, status, timestamp, project, operatorName},
    ///   sysinfo {model, serialNumber, swVersion, swBuild} and the test's values in result._variantValue:
    ///   overallStatus.status gives "OverallStatus" and the test's status;
    ///   a cable test: lengths.{overall|pair12|pair36|pair45|pair78}.{rawData, number, unit},
    ///     remote.{id, type}, speeds.{status, failureReason, std10BaseT ...}, wiremap.{status, svg}, settings;
    ///   a switch/PoE test: poe.{single|dualA|dualB}.{status, hw|sw.{classId, status,
    ///     voltsminimum|voltsUnderLoad|watsAtPd.{number, rawData, unit}}};
    ///   every other value under its own key as label, a list as key0, key1 ..., and a measured value
    ///   {number, rawData, unit} as key, key + "raw", key + "Unit". Keys are matched without regard to case.
    /// </summary>
    public partial class TestRecordArroyo
    {
        private CableTest GetCableTestfromJson(JToken json)
        {
            CableTest test = new CableTest();
            List<TesterDataInfo> items = test.lstTesterData;
            JToken v = json.SelectToken("result._variantValue");
            test.Status = AddCommonItems(items, json, v, CableTest.GetTestStatus);
            foreach (string pair in new[] { "overall", "pair12", "pair36", "pair45", "pair78" })
            {
                // The overall length is "Length"; a pair's length is "Pair12" ..., its unit "Unitless" when no end was found.
                string label = pair == "overall" ? "Length" : "Pair" + pair.Substring(4);
                JToken length = Get(v, "lengths", pair);
                if (length == null)
                    continue;
                AddItem(items, label, Get(length, "rawData"), true);
                AddItem(items, label + "Number", Get(length, "number"), true);
                AddItem(items, label + "Unit", Get(length, "unit"));
            }
            AddItem(items, "RemoteID", Get(v, "remote", "id"));
            AddItem(items, "RemoteType", Get(v, "remote", "type"));
            AddItem(items, "Data Rate", Get(v, "speeds", "status"));
            foreach (string label in new[] { "FailureReason", "Std10BaseT", "Std100BaseTX", "Std1000BaseT", "Std2p5GBaseT", "Std5GBaseT", "Std10GBaseT" })
                AddItem(items, label, Get(v, "speeds", label));
            AddItem(items, "Wire Map", Get(v, "wiremap", "status"));
            AddItem(items, "Svg", Get(v, "wiremap", "svg"));
            AddItems(items, Get(v, "settings"));
            test.Count = items.Count;
            return test;
        }

        private SwitchPoETest GetSwitchPoETestfromJson(JToken json)
        {
            SwitchPoETest test = new SwitchPoETest();
            List<TesterDataInfo> items = test.lstTesterData;
            JToken v = json.SelectToken("result._variantValue");
            test.Status = AddCommonItems(items, json, v, SwitchPoETest.GetTestStatus);
            AddItems(items, v, "overallStatus", "single", "dualA", "dualB");
            AddItem(items, "Switch", Get(v, "overallStatus", "status"));   // the summary's switch row
            foreach (string section in new[] { "Single", "DualA", "DualB" })
            {
                JToken poe = Get(v, "poe", section);
                if (poe == null)
                    continue;
                // Labels: statusDualA, hwClassIdDualA, SWStatusDualA, voltsminimumSwDualA, voltsminimumrawSwDualA,
                // voltsminimumUnitSwDualA, watsAtUnitDualA ...; the single section's measures have no suffix.
                string suffix = section == "Single" ? "" : section;
                AddItem(items, "status" + section, Get(poe, "status"));
                foreach (string side in new[] { "hw", "SW" })
                {
                    JToken part = Get(poe, side);
                    if (part == null)
                        continue;
                    string sw = side == "SW" ? "Sw" : "";
                    AddItem(items, side + "ClassId" + section, Get(part, "classId"));
                    AddItem(items, side + "Status" + section, Get(part, "status"));
                    foreach (string meas in new[] { "voltsminimum", "voltsUnderLoad", "watsAtPd" })
                    {
                        JToken m = Get(part, meas);
                        AddItem(items, meas + sw + suffix, Get(m, "number"));
                        AddItem(items, meas + "raw" + sw + suffix, Get(m, "rawData"));
                        AddItem(items, (meas == "watsAtPd" ? "watsAt" : meas) + "Unit" + sw + suffix, Get(m, "unit"));
                    }
                }
            }
            // The tester names link speeds "Speed1000Mbps"; the screens show the Mb/s number.
            foreach (TesterDataInfo item in items)
                if (item.Label == "connectedSpeed" || item.Label == "phyMaxSupportedSpeed")
                    item.Value = GetConnectionSpeed(item.Value);
            test.Count = items.Count;
            return test;
        }

        private WifiConnectTest GetWifiConnectTestfromJson(JToken json)
        {
            WifiConnectTest test = new WifiConnectTest();
            List<TesterDataInfo> items = test.lstTesterData;
            JToken v = json.SelectToken("result._variantValue");
            test.Status = AddCommonItems(items, json, v, WifiConnectTest.GetTestStatus);
            AddItems(items, v, "overallStatus");
            // The tester names bands "Ghz5"; the screens show "5 GHz".
            foreach (TesterDataInfo item in items)
                if (item.Label == "Band")
                    item.Value = GetFrequencyBand(item.Value);
                else if (item.Label == "OverallStatus")
                    item.IsSummary = true;
            test.Count = items.Count;
            return test;
        }

        private TelcoPassivePoeTest GetTelcoPassivePoeTestfromJson(JToken json)
        {
            TelcoPassivePoeTest test = new TelcoPassivePoeTest();
            List<TesterDataInfo> items = test.lstTesterData;
            JToken v = json.SelectToken("result._variantValue");
            test.Status = AddCommonItems(items, json, v, CableTest.GetTestStatus);
            AddItems(items, v, "overallStatus");
            test.Count = items.Count;
            return test;
        }

        /// <summary>
        /// Adds the tester's serial number and software version and the overall status; returns that
        /// status read by getStatus, or NotSet when the result has none.
        /// </summary>
        private static ResultStatus AddCommonItems(List<TesterDataInfo> items, JToken json, JToken values, Func<string, ResultStatus> getStatus)
        {
            AddItem(items, "Serial Number", json.SelectToken("sysinfo.serialNumber"));
            AddItem(items, "sw_version", json.SelectToken("sysinfo.swVersion"));
            JToken status = Get(values, "overallStatus", "status");
            AddItem(items, "OverallStatus", status);
            return status == null ? ResultStatus.NotSet : getStatus((string)status);
        }

        /// <summary>
        /// Adds every value under token by its own key (see the layout above), leaving out the keys in skip.
        /// </summary>
        private static void AddItems(List<TesterDataInfo> items, JToken token, params string[] skip)
        {
            JObject obj = token as JObject;
            if (obj == null)
                return;
            foreach (JProperty p in obj.Properties())
            {
                if (Array.Exists(skip, s => string.Equals(s, p.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;
                if (p.Value is JObject && Get(p.Value, "number") != null)
                {
                    AddItem(items, p.Name, Get(p.Value, "number"), true);
                    AddItem(items, p.Name + "raw", Get(p.Value, "rawData"));
                    AddItem(items, p.Name + "Unit", Get(p.Value, "unit"));
                }
                else if (p.Value is JObject)
                    AddItems(items, p.Value, skip);
                else if (p.Value is JArray)
                    for (int i = 0; i < ((JArray)p.Value).Count; ++i)
                        AddItem(items, p.Name + i, p.Value[i]);
                else
                    AddItem(items, p.Name, p.Value);
            }
        }

        /// <summary>
        /// The items the summary pane and the reports list (DocForm.LoadTestPanelSummary); a Wi-Fi test's is its OverallStatus.
        /// </summary>
        private static readonly string[] SummaryLabels = { "Length", "Data Rate", "Wire Map", "Switch", "Telco", "Passive PoE", "Unexpected Voltage" };

        private static void AddItem(List<TesterDataInfo> items, string label, JToken value, bool isUnit = false)
        {
            if (value == null || value.Type == JTokenType.Null)
                return;
            string text = value is JValue ? Convert.ToString(((JValue)value).Value, CultureInfo.InvariantCulture) : value.ToString();
            items.Add(new TesterDataInfo { Label = label, Value = text, IsUnit = isUnit,
                                           IsSummary = Array.Exists(SummaryLabels, s => string.Equals(s, label, StringComparison.OrdinalIgnoreCase)),
                                           DataType = value.Type == JTokenType.Float ? "Float" : value.Type.ToString() });
        }

        /// <summary>
        /// Follows the keys from token, ignoring case; null when one is missing.
        /// </summary>
        private static JToken Get(JToken token, params string[] keys)
        {
            foreach (string key in keys)
            {
                JObject obj = token as JObject;
                token = obj == null ? null : obj.GetValue(key, StringComparison.OrdinalIgnoreCase);
            }
            return token;
        }
    }
}
