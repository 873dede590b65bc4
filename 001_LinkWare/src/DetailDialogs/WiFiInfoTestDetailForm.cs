/*
 * Fills a read-only, two-column grid with the access point and connection details from one test
 * record's Wi-Fi connect test. The constructor keeps the record, and the form's Load handler takes
 * the first brief from it and passes it to AddAPInfo. AddAPInfo appends one row per tester field
 * in a fixed order, then signal strength and TX/RX rates, writing "-" wherever a value is empty.
 */
using System;
using System.Windows.Forms;

namespace LinkWare.DetailDialogs
{
    public partial class WiFiInfoTestDetailForm : Form
    {
        /// <summary>
        /// Set once by the constructor and read only when the form loads.
        /// </summary>
        private TesterInterfaceBase.TestRecord m_testRecord;

        public WiFiInfoTestDetailForm(TesterInterfaceBase.TestRecord testRecord)
        {
            this.m_testRecord = testRecord;
            InitializeComponent();
        }

        private void WiFiInfoTestDetail_Load(object sender, EventArgs e)
        {
            // With no record the handler returns early and the grid stays empty.
            if (m_testRecord == null)
                return;

            TesterInterfaceBase.ResultBrief brief = m_testRecord?.GetBrief();
            // Only the first brief is shown; the null-conditional operators make a missing brief
            // or Wi-Fi test skip the grid entirely.
            TesterInterfaceBase.TestBrief testBrief = brief?[0];
            if (testBrief?.wifiConnectTest != null)
            {
                // The number format from the settings is assigned before AddAPInfo reads any
                // field.
                testBrief.wifiConnectTest.NumberFormat = MySettings.NumberFormat;
                AddAPInfo(testBrief);
            }
        }

        private void AddAPInfo(TesterInterfaceBase.TestBrief testBrief)
        {
            // Each field is looked up by its string key, and an empty string is shown as "-".
            string strAP = testBrief.wifiConnectTest.GetTesterInfomation("bssid");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_BSSID}", strAP != string.Empty ? strAP : "-");

            string strName = testBrief.wifiConnectTest.GetTesterInfomation("Name");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.NAME}", strName != string.Empty ? strName : "-");

            string strSSID = testBrief.wifiConnectTest.GetTesterInfomation("Networks");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_NETWORKS}", strSSID != string.Empty ? strSSID : "-");

            string strCountryCode = testBrief.wifiConnectTest.GetTesterInfomation("Country Code");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_COUNTRY_CODE}", strCountryCode != string.Empty ? strCountryCode : "-");

            string strWifiType = testBrief.wifiConnectTest.GetTesterInfomation("Wi-Fi Type");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_WIFI_TYPE}", strWifiType != string.Empty ? strWifiType : "-");

            string strSecurityType = testBrief.wifiConnectTest.GetTesterInfomation("Security Type");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_SECURITY_TYPE}", strSecurityType != string.Empty ? strSecurityType : "-");

            string strBand = testBrief.wifiConnectTest.GetTesterInfomation("Band");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_BAND}", strBand != string.Empty ? strBand : "-");

            string strChannel = testBrief.wifiConnectTest.GetTesterInfomation("Primary Channel");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_PRIMARY_CHANNEL}", strChannel != string.Empty ? strChannel : "-");

            string strChannelBandwidth = testBrief.wifiConnectTest.GetTesterInfomation("Channel Bandwidth");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_CHANNEL_BANDWIDTH}", strChannelBandwidth != string.Empty ? strChannelBandwidth : "-");

            string strChannelRange = testBrief.wifiConnectTest.GetTesterInfomation("Channel Range");
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_CHANNEL_RANGE}", strChannelRange != string.Empty ? strChannelRange : "-");

            string strNote = testBrief.wifiConnectTest.GetTesterInfomation("Note");
            // The three known warning codes map to NOTE1, NOTE2 and NOTE3, and any other code
            // falls back to NOTE1; an empty note shows "-" and the mapped text is discarded.
            string strWifibadSecurityNote = (strNote == "WarnIllegalChannel") ? TextLib.Txt.NOTE1 : (strNote == "WarnChannelInterference") ? TextLib.Txt.NOTE2 : (strNote == "WarnWeakSecurity") ? TextLib.Txt.NOTE3 : TextLib.Txt.NOTE1;
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.NOTE}", strNote != string.Empty ? strWifibadSecurityNote : "-");

            // Find returns null when no entry has the label, which leaves the default one-element
            // "-" array in place.
            TesterInterfaceBase.TesterDataInfo rssiValue = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "signalStrengthGraph");
            TesterInterfaceBase.TesterDataInfo txValue = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "txRate");
            TesterInterfaceBase.TesterDataInfo rxValue = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "rxRate");

            string[] strRssiValue = new string[1] { "-" };
            string[] strTXValue = new string[1] { "-" };
            string[] strRXValue = new string[1] { "-" };

            if (rssiValue != null)
            {
                // The value is split on commas and only its last element is shown, so
                // "-60,-58,-55" gives "-55" followed by the unit.
                strRssiValue = rssiValue.Value.Split(',');
            }
            if (txValue != null)
            {
                strTXValue = txValue.Value.Split(',');
            }
            if (rxValue != null)
            {
                strRXValue = rxValue.Value.Split(',');
            }

            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_SIGNALSTRENGTH}", strRssiValue[strRssiValue.Length - 1] != "-" ? strRssiValue[strRssiValue.Length - 1] + " " + TextLib.Txt.ELROY_SIGNAL_STRENGTH_UNIT : "-");
            // Both rates must be present; if either is "-" the whole row shows "-", otherwise for
            // example "120" and "96" give "120/ 96" followed by the unit.
            dataGridViewXDevice.Rows.Add($"{TextLib.Txt.ELROY_TXRX}", strTXValue[strTXValue.Length - 1] != "-" && strRXValue[strRXValue.Length - 1] != "-" ? strTXValue[strTXValue.Length - 1] + "/ " + strRXValue[strRXValue.Length - 1] + " " + TextLib.Txt.ELROY_TXRX_UNIT : "-");
        }
    }
}
