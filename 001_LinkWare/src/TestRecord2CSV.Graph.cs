/*
 * Builds a short separator-delimited text block for one WiFi connection test record. It holds
 * label/value pairs for the cable ID, overall result, location fields and tester details, plus the
 * last signal strength, transmit rate and receive rate values. Save returns null when there is no
 * record and otherwise returns the text from Header. Every value passes through OutputString,
 * which blanks empty or "NOT-SET" values and appends the separator, so each field ends with one.
 * The separator is fixed at construction from MySettings.NumberFormat: ',' for 0 and ';' for any
 * other value.
 */
using System;
using TesterInterfaceBase;
using TextLib;


namespace LinkWare
{
    public class TestRecordGraphCSV
    {
        /// <summary>
        /// Record being exported; Save checks it for null before Header reads from it.
        /// </summary>
        private TestRecord m_rec;
        /// <summary>
        /// Holds the result of the last Save and is reset to null at the start of each call.
        /// </summary>
        private string m_output;
        private char m_sep;

        public TestRecordGraphCSV(TestRecord rec)
        {
            m_rec = rec;
            m_sep = (MySettings.NumberFormat == 0) ? ',' : ';';
        }

        public string Save()
        {
            // Cleared first so that a call without a record returns null instead of an earlier
            // result.
            m_output = null;
            if (m_rec != null)
            {
                m_output = Header();
            }

            return m_output;
        }

        private string Header()
        {
            string oneLine = "";
            string[] record;
            RecordMetaData md = m_rec.GetMetaData();
            if (md == null)
            {
                md = new RecordMetaData();
            }

            oneLine = OutputString(Txt.ELROY_CABLEID);
            oneLine = oneLine + OutputString(md.GetCableID()) + "\r\n";
            oneLine += OutputString(Txt.ELROY_OVERALLRESULT);
            // The result is collapsed to a plain set: Invalid and NotSet are written as Fail,
            // PassStar as Pass, and other states as they are.
            ResultStatus status = md.Status; 
            if (status == ResultStatus.Invalid
                || status == ResultStatus.NotSet) status = ResultStatus.Fail;
            if (status == ResultStatus.PassStar) status = ResultStatus.Pass;
            oneLine = oneLine + OutputString(EnumString.Text(status)) + "\r\n";

            oneLine += OutputString(Txt.HEADROOM);


            ResultBrief brief = (m_rec != null) ? m_rec.GetBrief() : null;
            TestBrief testbrief = (brief != null) ? brief[0] : null;
            // The signal strength graph is stored as one comma-joined string under this label, and
            // only the first matching entry in the tester data list is used.
            TesterDataInfo testerDataInfo = testbrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "signalStrengthGraph");
            if (testerDataInfo != null)
            {
                // The split is on ',' whatever m_sep is, and the last element is the value shown.
                // For example "-62,-60,-57" gives "-57" followed by the unit text.
                record = testerDataInfo.Value.Split(',');
                oneLine += OutputString(record[record.Length - 1] + " " + Txt.ELROY_SIGNAL_STRENGTH_UNIT);
                oneLine += "\r\n";
            }

            oneLine += OutputString(Txt.CUSTOM_HEADER);
            oneLine += "\r\n";
            oneLine += OutputString(Txt.ELROY_DATETIME);
            // Each row is a label cell, its value cell and a CRLF, so with the comma separator a
            // row reads "label,value,".
            oneLine = oneLine + ((brief != null) ? OutputString(LWDate.DateTimeString(brief.TestDateTime)) : "") + "\r\n";
            oneLine += OutputString(Txt.OPERATOR);
            oneLine = oneLine + ((brief != null) ? OutputString(brief.Operator) : "") + "\r\n";
            oneLine += OutputString(Txt.ELROY_TESTSTANDARD);
            oneLine = oneLine + OutputString(md.TestLimit) + "\r\n";
            oneLine += OutputString(Txt.CABLE_TYPE);
            oneLine = oneLine + OutputString(md.CableType) + "\r\n";
            oneLine += OutputString(Txt.VERSION_T);
            // The software version and main serial number come from the WiFi test's tester
            // information by key, not from the brief's own fields.
            oneLine = oneLine + ((brief != null) ? OutputString(testbrief.wifiConnectTest.GetTesterInfomation("sw_version")) : "") + "\r\n";
            oneLine += OutputString(Txt.ELROY_STVERSION);
            oneLine = oneLine + OutputString(md.LimitDbVersion) + "\r\n";
            oneLine += OutputString(Txt.TESTER_TYPE);
            oneLine = oneLine + ((brief != null) ? OutputString(EnumString.Text(brief.ModelMain)) : "") + "\r\n";
            oneLine += OutputString(Txt.MAIN_SN);
            oneLine = oneLine + ((brief != null) ? OutputString(testbrief.wifiConnectTest.GetTesterInfomation("Serial Number")) : "") + "\r\n";
            oneLine += OutputString(Txt.REMOTE_SN);
            oneLine = oneLine + ((brief != null) ? OutputString(brief.SerialNumberRemote) : "") + "\r\n";
            oneLine += OutputString(Txt.MAIN_ADPT);
            oneLine = oneLine + ((brief != null) ? OutputString(brief.ModuleNameMain) : "") + "\r\n";
            oneLine += OutputString(Txt.REMOTE_ADPT);
            oneLine = oneLine + ((brief != null) ? OutputString(brief.ModuleNameRemote) : "") + "\r\n";
            oneLine += OutputString(Txt.PROJECT);
            oneLine = oneLine + OutputString(md.Project) + "\r\n";
            oneLine += OutputString(Txt.SITE);
            oneLine = oneLine + OutputString(md.Site) + "\r\n";
            oneLine += OutputString(Txt.BUILDING);
            oneLine = oneLine + OutputString(md.Building) + "\r\n";
            oneLine += OutputString(Txt.FLOOR);
            oneLine = oneLine + OutputString(md.Floor) + "\r\n";
            oneLine += OutputString(Txt.ELROY_CLOSET);
            oneLine = oneLine + OutputString(md.Room) + "\r\n";
            oneLine += OutputString(Txt.RACK);
            oneLine = oneLine + OutputString(md.Rack) + "\r\n";
            oneLine += OutputString(Txt.ELROY_PATCH);
            oneLine = oneLine + OutputString(md.Patch) + "\r\n";

            // The signal strength value from above is repeated here on its own labelled row. The
            // row is closed with CRLF even when there is no graph data, which leaves the value
            // empty.
            oneLine += OutputString(Txt.ELROY_SIGNALSTRENGTH);
            if (testerDataInfo != null)
            {
                record = testerDataInfo.Value.Split(',');
                oneLine += OutputString(record[record.Length - 1] + " " + Txt.ELROY_SIGNAL_STRENGTH_UNIT);
            }
            oneLine += "\r\n";

            oneLine += OutputString(Txt.ELROY_TX);
            // Transmit and receive rates follow the same last-element rule as signal strength,
            // with the rate unit appended.
            TesterDataInfo txTestDataInfo = testbrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "txRate");
            if (txTestDataInfo != null)
            {
                record = txTestDataInfo.Value.Split(',');
                oneLine += OutputString(record[record.Length - 1] + " " + Txt.ELROY_TXRX_UNIT);
            }
            oneLine += "\r\n";
            oneLine += OutputString(Txt.ELROY_RX);
            TesterDataInfo rxTestDataInfo = testbrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "rxRate");
            if (rxTestDataInfo != null)
            {
                record = rxTestDataInfo.Value.Split(',');
                oneLine += OutputString(record[record.Length - 1] + " " + Txt.ELROY_TXRX_UNIT);
            }

            // No CRLF follows the receive rate row, so the text ends on that row's trailing
            // separator.
            return oneLine;
        }

        private string OutputString(string item)
        {
            // Null, empty and the "NOT-SET" placeholder all become an empty cell. The separator is
            // appended in every case, so an empty value still produces one delimiter.
            string res = (!string.IsNullOrEmpty(item) && item != "NOT-SET") ? item : "";
            res += m_sep.ToString();
            return res;
        }

    }
}
