/*
 * Decides what an autotest report contains and lays out its fixed parts. TestRecordSetup reads the
 * test record's metadata and result interfaces, picks the report type, and appends integer section
 * codes to the shared m_sections queue in the order they are to be taken. HasMorePages and
 * Landscape read that queue: the first keeps printing while codes remain, and the second turns
 * fiber pages with codes from 500 upward. PageSizeAndMargins sizes the page for the chosen type,
 * and GraphicalPageHeader and PageFooter draw the status icon, logo, project, 606 and file or page
 * lines. AddWifiInfoDetails builds a label/value access-point table for WifiConnect records. All
 * drawing goes through m_page strips and tables, so a strip must be started before content is
 * added and finished afterwards.
 */
using System;

using System.Drawing;
using System.Drawing.Printing;

using TesterInterfaceBase;
using LinkWare.Properties;
using TextLib;
using LinkWareData;
using ZedGraph;
using System.Linq;

namespace LinkWare
{
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// Generate 802.11 WiFi AP Information "GUI" Report 
        /// </summary>
        private ReportGenerator.RptGenResult AddWifiInfoDetails()
        {
            // Everything below is logged under this context, and the using block closes it on
            // every return path, including the early PartFailed exit.
            using (TesterInterfaceBase.Log.StartContext("Generating LinkIQDuo text report"))
            {
                ReportGenerator.RptGenResult result = ReportGenerator.RptGenResult.OK;
                // Only the first test brief of the record is used, and a missing brief list is
                // handled the same way as a null first entry.
                TesterInterfaceBase.ResultBrief resultBrief = this.m_testRec.GetMetaData().Brief;
                TesterInterfaceBase.TestBrief test = resultBrief != null ? resultBrief[0] : null;

                if (test == null)
                {
                    TesterInterfaceBase.Log.ErrMsg("missing brief result");
                    return ReportGenerator.RptGenResult.PartFailed;
                }
                // The access-point table is built only when the metadata type equals the
                // WifiConnect test name. Any other type returns the status in result without
                // adding a strip.
                if (this.m_testRec.GetMetaData().Type == TestID.WifiConnect.ToString())
                {
                    this.LoadWifiAccessInfoDetails(test, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Load 802.11 WiFi AP Information "GUI" Report  Details
        /// </summary>
        private ReportGenerator.RptGenResult LoadWifiAccessInfoDetails(TesterInterfaceBase.TestBrief testBrief, ReportGenerator.RptGenResult result)
        {
            // result2 holds the status of this strip only. It is merged into the caller's result
            // through Update at the end.
            ReportGenerator.RptGenResult result2 = ReportGenerator.RptGenResult.OK;
            // A brief without WiFi connect data cannot fill the table, so the section is reported
            // as PartFailed before any layout starts.
            if (testBrief != null && testBrief.wifiConnectTest == null)
            {
                TesterInterfaceBase.Log.ErrMsg("missing wifi result");
                return ReportGenerator.RptGenResult.PartFailed;
            }
            // Height of the horizontal strip in inches, passed to StartHorzStrip.
            float lineHeightInch = 0.3f;
            this.m_page.NewHorizontalContainer(ReportPageStrip.Corner.TopLeft, true);
            // StartHorzStrip may fail and report through result2. In that case no table is
            // created, the strip is not finished, and the merged status is still returned.
            if (this.StartHorzStrip(lineHeightInch, ReportUnits.Inches, ref result2))
            {
                ReportTable reportTable = this.m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                this.AddWifiAccessInfoDetails(reportTable, testBrief);
                // Text is fitted after all rows are in, because the table must be complete before
                // FinishTopHorzStrip closes the strip.
                reportTable.AutoTextFit();
                this.FinishTopHorzStrip(true);
            }
            return result.Update(result2);
        }

        /// <summary>
        /// Fills tblInfo with a heading row, one label/value pair for each access-point field, and
        /// a final blank cell. Each label is written by a call with true into column 0, and its
        /// value by a call with false into column 1. Labels are indented with spaces made by
        /// padding an empty string.
        /// </summary>
        private void AddWifiAccessInfoDetails( ReportTable tblInfo, TesterInterfaceBase.TestBrief testBrief)
        {

            // Border, font and cell-margin defaults are set before any column exists, so the new
            // columns and cells pick them up.
            tblInfo.DefaultBorders(this.m_borderPen, true, false, false);
            tblInfo.DefaultTextFont = this.m_arialSmall;
            tblInfo.DefaultCellMargins(0f, 0.025f, ReportUnits.Inches);
            // Creates six columns: indices 0 to 4 are 1.24 inches wide and index 5 is 1 inch, 6.2
            // inches in total. Only columns 0 and 1 receive text below.
            for (int i = 0; i <= 5; i++)
            {
                if (i == 5)
                {
                    tblInfo.NewColumn(1f, ReportUnits.Inches);
                    tblInfo.Column[i].DefaultTextFont = this.m_arialSmall;
                }
                else
                {
                    tblInfo.NewColumn(1.24f, ReportUnits.Inches);
                    tblInfo.Column[i].DefaultTextFont = this.m_arialSmall;
                }
            }

            // PadLeft on an empty string yields that many spaces, so the heading is indented by 2
            // spaces and each item label below by 5.
            AddDataToTable(tblInfo, string.Empty.PadLeft(2) + TextLib.Txt.ELROY_APINFO, true, 0);
            AddDataToTable(tblInfo, string.Empty, true, 0);
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_ITEM_VAL, true, 0);
            AddDataToTable(tblInfo, TextLib.Txt.VALUE, false, 1);
            // At this point this.row is the heading row just filled, so the line border separates
            // the heading from the data rows beneath it.
            tblInfo.Row[this.row].SetLineBorder(this.m_borderPen, false, true);

            // Each tester field follows the same rule: an empty string from GetTesterInfomation is
            // shown as "-", and any other text is shown as returned.
            string strBSSID = testBrief.wifiConnectTest.GetTesterInfomation("bssid");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_BSSID, true, 0);
            AddDataToTable(tblInfo, strBSSID != string.Empty ? strBSSID : "-", false, 1);

            string strName = testBrief.wifiConnectTest.GetTesterInfomation("Name");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.NAME, true, 0);
            AddDataToTable(tblInfo, strName != string.Empty ? strName : "-", false, 1);

            string strNetworks = testBrief.wifiConnectTest.GetTesterInfomation("Networks");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_NETWORKS, true, 0);
            AddDataToTable(tblInfo, strNetworks != string.Empty ? strNetworks : "-", false, 1);

            string strCountryCode = testBrief.wifiConnectTest.GetTesterInfomation("Country Code");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_COUNTRY_CODE, true, 0);
            AddDataToTable(tblInfo, strCountryCode != string.Empty ? strCountryCode : "-", false, 1);

            string strWiFiType = testBrief.wifiConnectTest.GetTesterInfomation("Wi-Fi Type");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_WIFI_TYPE, true, 0);
            AddDataToTable(tblInfo, strWiFiType != string.Empty ? strWiFiType : "-", false, 1);

            string strSecurityType = testBrief.wifiConnectTest.GetTesterInfomation("Security Type");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_SECURITY_TYPE, true, 0);
            AddDataToTable(tblInfo, strSecurityType != string.Empty ? strSecurityType : "-", false, 1);

            string strBand = testBrief.wifiConnectTest.GetTesterInfomation("Band");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_BAND, true, 0);
            AddDataToTable(tblInfo, strBand != string.Empty ? strBand : "-", false, 1);

            string strPrimaryChannel = testBrief.wifiConnectTest.GetTesterInfomation("Primary Channel");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_PRIMARY_CHANNEL, true, 0);
            AddDataToTable(tblInfo, strPrimaryChannel != string.Empty ? strPrimaryChannel : "-", false, 1);

            string strChannelBandwidth = testBrief.wifiConnectTest.GetTesterInfomation("Channel Bandwidth");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_CHANNEL_BANDWIDTH, true, 0);
            AddDataToTable(tblInfo, strChannelBandwidth != string.Empty ? strChannelBandwidth : "-", false, 1);

            string strChannelRange = testBrief.wifiConnectTest.GetTesterInfomation("Channel Range");
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_CHANNEL_RANGE, true, 0);
            AddDataToTable(tblInfo, strChannelRange != string.Empty ? strChannelRange : "-", false, 1);

            string strNote = testBrief.wifiConnectTest.GetTesterInfomation("Note");
            // Maps the note code to display text. "WarnIllegalChannel" gives NOTE1,
            // "WarnChannelInterference" gives NOTE2, "WarnWeakSecurity" gives NOTE3, and any other
            // code also gives NOTE1. An empty note still shows "-", because the check on the next
            // call tests strNote, not noteDisplay.
            string noteDisplay = (strNote == "WarnIllegalChannel") ? TextLib.Txt.NOTE1 :(strNote == "WarnChannelInterference") ? TextLib.Txt.NOTE2 : (strNote == "WarnWeakSecurity") ? TextLib.Txt.NOTE3 : TextLib.Txt.NOTE1;
            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.NOTE, true, 0);
            AddDataToTable(tblInfo, strNote != string.Empty ? noteDisplay : "-", false, 1);

            // The three measurements are looked up by label in the tester data list. Find returns
            // null when no item has the label.
            TesterDataInfo signalStrengthGraph = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "signalStrengthGraph");
            TesterDataInfo txRate = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "txRate");
            TesterDataInfo rxRate = testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "rxRate");

            // Each array starts as a single "-" so that the last-element lookup below works
            // whether or not the data item was found.
            string[] strsignalStrengthGraph = new string[] { "-" };
            string[] strTxRate = new string[] { "-" };
            string[] strRxRate = new string[] { "-" };

            AddDataToTable(tblInfo, string.Empty.PadLeft(5) + TextLib.Txt.ELROY_SIGNALSTRENGTH, true, 0);
            if (signalStrengthGraph != null)
            {
                // The value is a comma-separated series, and only its last element is shown. For
                // example, "-61,-63,-58" splits into three parts, and the cell shows "-58", a
                // space and the signal unit.
                strsignalStrengthGraph = signalStrengthGraph.Value.Split(',');
            }
            AddDataToTable(tblInfo, strsignalStrengthGraph[strsignalStrengthGraph.Length - 1] != ("-") ? strsignalStrengthGraph[strsignalStrengthGraph.Length - 1] + " " + Txt.ELROY_SIGNAL_STRENGTH_UNIT : "-", false, 1);

            AddDataToTable(tblInfo, string.Empty.PadLeft(5)+ TextLib.Txt.ELROY_TXRX, true, 0);
            // Both rates must be present for either to be split. If only one label exists, both
            // arrays stay "-" and the cell shows "-".
            if (txRate != null && rxRate != null)
            {
                strTxRate = txRate.Value.Split(',');
                strRxRate = rxRate.Value.Split(',');
            }

            // Joins the last Tx element and the last Rx element with "/ ". For example, Tx
            // "100,144" and Rx "72,130" give "144/ 130" followed by a space and the unit. If
            // either last element is "-", the cell shows "-".
            AddDataToTable(tblInfo, strTxRate[strTxRate.Length - 1] != ("-") && strRxRate[strRxRate.Length - 1] != ("-") ? strTxRate[strTxRate.Length - 1] + "/ " + strRxRate[strRxRate.Length - 1] + " " + Txt.ELROY_TXRX_UNIT : "-", false, 1);

            // The loop runs once and adds one blank cell in column 1 after the last data row.
            for (int index = 0; index < 1; index++)
            {
                AddDataToTable(tblInfo, string.Empty, true, 1);
            }

            // Fits the text once here, and LoadWifiAccessInfoDetails fits the same table again
            // after this method returns.
            tblInfo.AutoTextFit();
        }

        //// Override the default testing if more pages to print
        public override bool HasMorePages()
        {
            // More pages remain while the base generator reports more pages or section codes are
            // still queued. Printing stops only when both are exhausted.
            if ( !base.HasMorePages() && m_sections.Count == 0 )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Orientation depends on the section at the front of the queue, which is read with Peek
        /// and not removed.
        /// </summary>
        public override bool Landscape()
        {
            // Only fiber reports can turn landscape; all other media return false. An empty queue
            // also gives false.
            if (m_mediaType == MediaType.Fiber)
            {
                if (m_sections.Count > 0)
                {
                    int sections = m_sections.Peek();
                    // Codes of 500 or more print landscape, except 508, 509, 510, 515 and 516. For
                    // example, a front code of 500 gives true, 509 gives false, and 33 gives false
                    // because it is below 500.
                    if (sections >= 500 &&
                        sections != 516 && sections != 508 && 
                        sections != 509 && sections != 510 && sections != 515)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Chooses the report type from the record's media, platform and the configured formats,
        /// and appends the section codes for the record's results to m_sections. The queue is only
        /// appended to here, never cleared. Its order is the order Peek sees the codes in. NotSet
        /// is returned when no branch sets a type.
        /// </summary>
        private AutoTestReportType TestRecordSetup()
        {
            var autoTestType = AutoTestReportType.NotSet;

            var metadata = m_testRec.GetMetaData();
            // A null metadata gives MediaType.NotSet. The later branches still read metadata.Type
            // and metadata.Platform when media is None.
            m_mediaType  = metadata?.Media ?? MediaType.NotSet;

            // For copper media the format field picks one of three copper report types. A format
            // outside the switch leaves the type NotSet, but sections are still queued.
            if (EnumMapper.IsCopper(m_mediaType))
            {
                // Set graphical or text
                switch (m_copperFmt)
                {
                    case CopperFormat.Graphical:
                        autoTestType = AutoTestReportType.CopperGraphical;
                        break;
                    case CopperFormat.Text:
                        autoTestType = AutoTestReportType.CopperText;
                        break;
                    case CopperFormat.Mini:
                        autoTestType = AutoTestReportType.CopperMini;
                        break;
                }

				// Enqueue all the specific Copper Tests
				var copper = m_testRec.GetCopperInterface();
				// Media sections are queued only when the copper interface exists and reports
				// media tests.
				if (copper != null && copper.HasMediaTests())
				{
                    if (m_mediaType == MediaType.TwistedPair)
                    {
                        // Add the Top.
                        m_sections.Enqueue(0);

                        // Section 1 follows section 0 when the record has any of the four coupling
                        // or system setup loss frequency tests, in any format. In text format
                        // only, it also follows when the record has wide band noise or both
                        // minimum coupling loss scalars.
                        if ((m_copperFmt == CopperFormat.Text && (copper.HasScalarTest(TestIDScalar.WideBandNoise) || (copper.HasScalarTest(TestIDScalar.MinCouplingLossPct) && copper.HasScalarTest(TestIDScalar.MinCouplingLossTot)))) || 
                            copper.HasFrequencyTest(TestIDFrequency.CouplingLoss) ||  copper.HasFrequencyTest(TestIDFrequency.CouplingLossPct) || copper.HasFrequencyTest(TestIDFrequency.SystemSetupLoss) || copper.HasFrequencyTest(TestIDFrequency.SystemSetupLossPct))
                        {
                            m_sections.Enqueue(1);
                        }
                    }
                    else
                    {
                        // Copper media other than twisted pair queue section 2 alone.
                        m_sections.Enqueue(2);
                    }
                }

                // Copper network results are added only when the copper network test setting is on
                // and the record holds a network test.
                if (MySettings.CopperNetTest)
                {
                    var netInterface = m_testRec.GetNetworkTestInterface();
                    if (netInterface != null && netInterface.HasNetworkTest())
                    {
                        m_sections.Enqueue(3);
                    }
                }
            }

            // Set up for Fiber.
            else if (m_mediaType == MediaType.Fiber)
            {
                // Any fiber format other than Graphical yields the text fiber type.
                if (m_fiberFmt == FiberFormat.Graphical)
                {
                    autoTestType = AutoTestReportType.FiberGraphical;
                }
                else
                {
                    autoTestType = AutoTestReportType.FiberText;
                }

                // Enqueue all the possible Otdr Results
                var otdr = m_testRec.GetOtdrInterface();
                // OTDR sections are queued in a fixed order, each only when its result exists:
                // event map, bidirectional average table, bidirectional average test, End1, End2,
                // channel map and fault map.
                if (otdr != null)
                {
                    // Enqueue the Event Map First as it contains important information that could warrant  a pre-sizing of the test records.
                    // Note:  only real-time occurs with multiple sets of data.
                    if (otdr.HasEventMapTest())
                    {
                        m_sections.Enqueue(33);
                    }
                    if( otdr.HasOtdrBidirAvgTable() )
                    {
                        m_sections.Enqueue(26);
                    }
                    if( otdr.HasOtdrTest(FiberEnd.BidirAvg))
                    {
                        m_sections.Enqueue(42);
                    }
                    if (otdr.HasOtdrTest(FiberEnd.End1))
                    {
                        m_sections.Enqueue(24);         // Otdr End1
                    }
                    if (otdr.HasOtdrTest(FiberEnd.End2))
                    {
                        m_sections.Enqueue(25);         // Otdr End2
                    }
                    if (otdr.HasChannelMapTest())
                    {
                        m_sections.Enqueue(27);         // ChannelMap
                    }
                    if (otdr.HasFaultMapTest())
                    {
                        m_sections.Enqueue(32);         // FaultMap
                    }
                }
                IMpoLossResult mpoLossInterface = m_testRec.GetMpoLossInterface();
                IMpoImageResult imageResultInterface = m_testRec.GetMpoImageInterface();
                MpoLossTest test = null;
                // Computed once and reused for three decisions: the MPO sections, the choice
                // between the image grid page and the per-end image pages, and the MPO report type
                // at the end.
                bool HasMpoFiberImageResults = imageResultInterface != null && imageResultInterface.HasMpoFiberImage();
                if (mpoLossInterface != null)
                {
                    // For each end with an MPO loss test, the loss code and its details code are
                    // queued together: 61 and 509 for End1, 62 and 510 for End2. With image
                    // results, 516 follows each such end, so it can be queued twice.
                    foreach (FiberEnd fiber in new FiberEnd[] { FiberEnd.End1, FiberEnd.End2 })
                    {
                        test = mpoLossInterface.GetMpoLossTest(fiber);
                        if (test != null)
                        {
                            m_sections.Enqueue(fiber == FiberEnd.End1 ? 61 : 62);   // MPO LOSS PAGE
                            m_sections.Enqueue(fiber == FiberEnd.End1 ? 509 : 510);   // MPO DETAILS PAGE from MPO LOSS GRID
                        }

                        if (HasMpoFiberImageResults && test != null)
                        {
                            m_sections.Enqueue(516);   // FIBER DETAILS REPORT FROM MPO IMAGE GRID
                        }
                    }
                }

                // The image grid page 515 and the per-end image pages 28 and 29 exclude each
                // other. Per-end pages are queued only when there are no MPO fiber image results.
                if (HasMpoFiberImageResults)
                {
                    m_sections.Enqueue(515);   // FIBER IMAGE REPORT (GRID) FROM IMAGE GRID
                }
                else
                {
                    // Enqueue all the possible Fiber Image Results
                    IFiberImageResult imageInterface = m_testRec.GetFiberImageInterface();
                    if (imageInterface != null)
                    {
                        if (imageInterface.HasImageTest(FiberEnd.End1))
                        {
                            m_sections.Enqueue(28);   // ImageEnd1
                        }
                        if (imageInterface.HasImageTest(FiberEnd.End2))
                        {
                            m_sections.Enqueue(29);   // ImageEnd2
                        }
                    }
                }

                // Enqueue all the possible Fiber Power Results
                IFiberResult lossPowerInterface = m_testRec.GetFiberLossPowerInterface();
                if (lossPowerInterface != null)
                {
                    if (lossPowerInterface.HasLossTest(FiberEnd.End1))
                    {
                        m_sections.Enqueue(20);     // Loss End1
                    }
                    if (lossPowerInterface.HasLossTest(FiberEnd.End2))
                    {
                        m_sections.Enqueue(21);     // Loss End2
                    }

                    // Section 508 sits between the loss and power pages. It is queued whenever a
                    // compliance list is returned for the record, regardless of which loss ends
                    // exist.
                    if( ReCertMgr.GetFiComplianceList(m_testRec) != null )
                    {
                        m_sections.Enqueue( 508 );
                    }

                    if (lossPowerInterface.HasPowerTest(FiberEnd.End1))
                    {
                        m_sections.Enqueue(22);     // Power End1
                    }
                    if (lossPowerInterface.HasPowerTest(FiberEnd.End2))
                    {
                        m_sections.Enqueue(23);     // Power End2
                    }

                    // A multi-fiber test queues its own test type, cast to int, as the section
                    // code, once for each end that has one.
                    MultiFiberTest multi = lossPowerInterface.GetMultiTest(FiberEnd.End1);
                    if (multi != null)
                    {
                        m_sections.Enqueue((int)multi.TestType);
                    }
                    multi = lossPowerInterface.GetMultiTest(FiberEnd.End2);
                    if (multi != null)
                    {
                        m_sections.Enqueue((int)multi.TestType);
                    }
                }

                // Real-time OTDR event tables are queued after the loss, power and multi-fiber
                // sections, apart from the OTDR sections queued earlier.
                if (otdr != null)
                {
                    // Enqueue all the possible Real-Time Otdr Results
                    if (otdr.HasRealTimeOtdrTest(FiberEnd.End1))
                    {
                        m_sections.Enqueue(30);         // Real-Time Otdr Event Table End1
                    }
                    if (otdr.HasRealTimeOtdrTest(FiberEnd.End2))
                    {
                        m_sections.Enqueue(31);         // Real-Time Otdr Event Table End2
                    }
                }

                // Fiber network results depend on the fiber network test setting and use section
                // 18, not the copper section 3.
                if (MySettings.FiberNetTest)
                {
                    // Enqueue the Network Results
                    var netInterface = m_testRec.GetNetworkTestInterface();
                    if (netInterface != null && netInterface.HasNetworkTest())
                    {
                        m_sections.Enqueue(18);
                    }
                }

                // Add the traces next coz the other pages are useless if the traces aren't there
                if (m_fullPageOtdr && autoTestType == AutoTestReportType.FiberGraphical && otdr != null)
                {
                    // Full-page trace codes are queued last, and only for the graphical fiber type
                    // with m_fullPageOtdr set. End1 adds one code per wavelength up to four. For
                    // example, a 3-wavelength End1 test queues 500, 501 and 511. All these codes
                    // are 500 or more, so Landscape turns their pages.
                    if (otdr.HasOtdrTest(FiberEnd.End1))
                    {
                        OtdrTest test1 = otdr.GetOtdrTest(FiberEnd.End1);
                        m_sections.Enqueue(500);
                        if (test1.GetWavelengthCount() >= 2)
                        {
                            m_sections.Enqueue(501);
                        }
                        if (test1.GetWavelengthCount() >= 3)
                        {
                            m_sections.Enqueue(511);
                        }
                        if (test1.GetWavelengthCount() >= 4)
                        {
                            m_sections.Enqueue(512);
                        }
                    }
                    if (otdr.HasOtdrTest(FiberEnd.End2))
                    {
                        OtdrTest test2 = otdr.GetOtdrTest(FiberEnd.End2);
                        // End2 follows End1 with 502, 503, 513 and 514, but 514 is queued only
                        // when the wavelength count is exactly 4.
                        m_sections.Enqueue(502);
                        if (test2.GetWavelengthCount() >= 2)
                        {
                            m_sections.Enqueue(503);
                        }
                        if (test2.GetWavelengthCount() >= 3)
                        {
                            m_sections.Enqueue(513);
                        }
                        if (test2.GetWavelengthCount() == 4)
                        {
                            m_sections.Enqueue(514);
                        }
                    }
                    if (otdr.HasRealTimeOtdrTest(FiberEnd.End1))
                    {
                        OtdrTest rt1 = otdr.GetRealTimeOtdrTest(FiberEnd.End1);
                        // Each real-time end adds 504 or 506, plus 505 or 507 only when it has
                        // exactly 2 wavelengths.
                        m_sections.Enqueue(504);
                        if (rt1.GetWavelengthCount() == 2)
                        {
                            m_sections.Enqueue(505);
                        }
                    }
                    if (otdr.HasRealTimeOtdrTest(FiberEnd.End2))
                    {
                        OtdrTest rt2 = otdr.GetRealTimeOtdrTest(FiberEnd.End2);
                        m_sections.Enqueue(506);
                        if (rt2.GetWavelengthCount() == 2)
                        {
                            m_sections.Enqueue(507);
                        }
                    }
                }

                // The MPO report types apply only when the queue holds exactly one code. Since 515
                // is queued whenever image results exist, a count of one means no other section
                // was queued, for example no OTDR, loss or power pages.
                if (HasMpoFiberImageResults && m_sections.Count == 1)
                {
                    if (m_fiberFmt == FiberFormat.Graphical)
                    {
                        autoTestType = AutoTestReportType.FiberMPOGraphical;
                    }
                    else
                    {
                        autoTestType = AutoTestReportType.FiberMPOText;
                    }
                }

            }
            // For WifiTest and LinkIQ graph/text format will do, for now we just want the summary data
            else if (m_mediaType == MediaType.NotSet && metadata.Type != TestID.WifiConnect.ToString() &&
                (metadata.Platform == ResultPlatform.LinkIQDuo || metadata.Platform == ResultPlatform.LinkIQ))
            { 
                // Reached for media NotSet on the LinkIQDuo or LinkIQ platform when the record is
                // not a WifiConnect test. The export-text setting wins over the copper format, and
                // no sections are queued in this branch.
                if (MySettings.IsExportText)
                {
                    autoTestType = AutoTestReportType.ExportTxtReport;
                }
                else
                {
                    if (m_copperFmt == CopperFormat.Graphical)
                    {
                        autoTestType = AutoTestReportType.CopperGraphical;
                    }
                    else if (m_copperFmt == CopperFormat.Text)
                    {
                        autoTestType = AutoTestReportType.CopperText;
                    }
                    else if (m_copperFmt == CopperFormat.Mini)
                    {
                        autoTestType = AutoTestReportType.CopperMini;
                    }
                }
            }
            //LinkIQDuo(SFD)-URS_5.7.2.2.4: Wi-Fi traffic metrics test report type                 
            else if (m_mediaType == MediaType.NotSet && metadata.Platform == ResultPlatform.LinkIQ)
            {
                // Reached only by WifiConnect records on the LinkIQ platform, since every other
                // LinkIQ record with media NotSet matched the branch above. A LinkIQDuo
                // WifiConnect record keeps the NotSet type.
                autoTestType = AutoTestReportType.WifiTextSummary;
            }

            // Cleared on every call, whichever branch was taken.
            m_star = false;

            return autoTestType;
        }

        /// <summary>
        /// Sets the Page size, and Margins for the various types of report formats
        /// </summary>
        private void PageSizeAndMargins(AutoTestReportType autoTestType, ResultPlatform resultPlatform)
        {
            // Set Report, 6.5 inch width.
            if ((autoTestType == AutoTestReportType.CopperMini && resultPlatform != ResultPlatform.LinkIQ && resultPlatform != ResultPlatform.LinkIQDuo) ||
                (autoTestType == AutoTestReportType.CopperMini && resultPlatform != ResultPlatform.LinkIQ && resultPlatform != ResultPlatform.LinkIQDuo))
            {
                // The small page applies to the CopperMini type on platforms other than LinkIQ and
                // LinkIQDuo. It is 6.5 inches wide and 4.6 inches high by default.
                float pageHeight = 4.6f;
                ICopperResult copper = m_testRec.GetCopperInterface();

                if (copper != null)
                {
                    // Any of the four coupling or system setup loss frequency tests makes the page
                    // 0.7 inch taller, giving 5.3 inches. These are the same frequency tests that
                    // can queue section 1 in TestRecordSetup.
                    if (copper.HasFrequencyTest( TestIDFrequency.CouplingLoss) || copper.HasFrequencyTest(TestIDFrequency.CouplingLossPct) || copper.HasFrequencyTest(TestIDFrequency.SystemSetupLoss) || copper.HasFrequencyTest(TestIDFrequency.SystemSetupLossPct))
                    {
                        pageHeight = 5.3f;
                    }
                }

                m_page.SetPageSize(6.5f, pageHeight, ReportUnits.Inches);
                m_page.SetPageMargin(0.1f, 0.3f, 0.1f, 0.2f, ReportUnits.Inches);
            }
            // Mini Else.
            else if (m_autoTestRptType == AutoTestReportType.CopperText || m_autoTestRptType == AutoTestReportType.ExportTxtReport ||
            (resultPlatform == ResultPlatform.LinkIQDuo && m_autoTestRptType == AutoTestReportType.CopperMini) ||
             resultPlatform == ResultPlatform.LinkIQ && m_autoTestRptType == AutoTestReportType.CopperMini)

            {
                // From here the branches test the m_autoTestRptType field instead of the
                // autoTestType parameter. For text, export-text, and LinkIQ or LinkIQDuo mini
                // reports, only the bottom margin is set, to 0.1 inch.
                m_page.SetBottomMargin(0.1f, ReportUnits.Inches);
            }
            else
            {
                // All other types set margins of 0.4, 0.4, 0.1 and 0.4 inches, in SetPageMargin's
                // argument order, and the page size is not changed.
                m_page.SetPageMargin(0.4f, 0.4f, 0.1f, 0.4f, ReportUnits.Inches);
            }
        }
        
        // Format big PASS/FAIL icon at the top of page
        private void GraphicalPageHeader()
        {
            // A missing test record or metadata gives status NotSet, which matches none of the
            // cases below, so a null icon and an empty corner name are passed on.
            RecordMetaData metaData = this.m_testRec != null ? this.m_testRec.GetMetaData() : null;
            ResultStatus status = metaData != null ? metaData.Status : ResultStatus.NotSet;
            
            Image icon    = null;
            string cornerIconName = "";
            // Passing is tested first, then failing, then Warning, so the first matching test
            // decides the icon and its corner name.
            if (EnumMapper.IsPassing(status))
            {
                icon = Resources.pass_big;
                cornerIconName = "PassIcon";
            }
            else if (EnumMapper.IsFailing(status))
            {
                icon = Resources.fail_big;
                cornerIconName = "FailIcon";
            }
            else if (status == ResultStatus.Warning)
            {
                icon = Resources.warn_big;
                cornerIconName = "WarnIcon";
            }

            // LinkIQDuo reports never show the big status icon, but the corner icon name is still
            // passed on.
            if (metaData.Platform == ResultPlatform.LinkIQDuo)
            {
                icon = null;
            }

            // PageHeader receives the icon, which may be null, together with the corner name.
            this.PageHeader(icon, cornerIconName);
        }

        public string TruncateString(string value)
        {
            const int max = 20;
            // Keeps at most 20 characters and adds "..." when cut. A 22-character value keeps its
            // first 20 characters and becomes 23 long, while 20 or fewer come back unchanged.
            // value must not be null, since its Length is read.
            return value.Length <= max ? value : value.Substring(0, max) + "...";
        }

        /// <summary>
        /// Builds the footer strip. It starts a horizontal strip spanning the page and adds the
        /// logo at the top right when allowed. It then adds a two-column table of project, optional
        /// 606 location fields, file name and page number, and finishes the strip as a bottom
        /// strip. If the strip cannot start, the status from StartHorzStrip is returned and nothing
        /// is drawn.
        /// </summary>
        public override RptGenResult PageFooter()
        {
            using (Log.StartContext("Generating autotest report page footer"))
            {
                RecordMetaData meta = this.m_testRec != null ? this.m_testRec.GetMetaData() : null;

                RptGenResult result = RptGenResult.OK;

                if (!StartHorzStrip(ref result))
                {
                    return result;
                }

                // Acts on the strip just opened, so it must follow a successful StartHorzStrip.
                m_page.SetOpenStripToSpanPage();

                float availWidth = this.m_page.AvailableWidth();

                // The logo shows on graphical reports that have a logo, and on LinkIQDuo or
                // text-format LinkIQ reports. Because && binds tighter than ||, the text-format
                // test applies only to LinkIQ.
                if ((AutoTestReportExtension.IsGraphical(this.m_autoTestRptType)
                    && this.m_valtevikLogo != null)
                    ||
                    (meta.Platform == ResultPlatform.LinkIQDuo ||
                    meta.Platform == ResultPlatform.LinkIQ
                    && AutoTestReportExtension.IsText(this.m_autoTestRptType))
                )
                {
                    ReportImage image = this.m_page.NewImage(this.m_valtevikLogo, ReportPageStrip.Corner.TopRight, true);
                    // NewImage may return null, and then no height or name is set. Otherwise the
                    // logo is fixed at 0.52 inch high.
                    if (image != null)
                    {
                        image.SetHeight(0.52f, ReportUnits.Inches);
                        image.Name = "ValtevikLogo";
                    }
                }

                // Create Table for Session and file name

                ReportTable tblfile = this.m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tblfile != null)
                {
                    // Copper report types use this layout. All other types use the insert606
                    // layout below, which has a narrower second column.
                    if (m_autoTestRptType == AutoTestReportType.CopperMini || m_autoTestRptType == AutoTestReportType.CopperGraphical || m_autoTestRptType == AutoTestReportType.CopperText)
                    {
                        tblfile.DefaultTruncateTripleDot = true;
                      
                        // The first column takes half of the width left after 100 page units are
                        // set aside. For example, 700 available units give a 300-unit column. The
                        // second column is fixed at 197.2 units.
                        availWidth =(availWidth - 100)/2;
                        int colIdx = tblfile.NewColumn(availWidth, ReportUnits.ReportPageUnits);
                        tblfile.Column[colIdx].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                        tblfile.Column[colIdx].DefaultTextFont = this.m_arialSmallBold;
                        tblfile.Column[colIdx].SetLeftMargin(1, ReportUnits.Characters);

                        colIdx = tblfile.NewColumn(197.2f, ReportUnits.ReportPageUnits); //Column width increased by 20px to fit print within the page
                        tblfile.Column[colIdx].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                        tblfile.Column[colIdx].DefaultTextFont = this.m_arialSmallBold;

                        // String + binds tighter than ==, so both sides are whole strings, and the
                        // test is true exactly when meta.Project equals "NOT-SET". Then the
                        // Txt.NOT_SET text is shown; otherwise the project is shown cut to 20
                        // characters.
                        AddDataToTable(tblfile, Txt.PROJECT + ": " + (meta.Project) == Txt.PROJECT + ": " + "NOT-SET" ? Txt.PROJECT + ": " + Txt.NOT_SET :
                            Txt.PROJECT + ": " + TruncateString(meta.Project),
                            true, 0);

                        // Show 606 Info
                            if (MySettings.Show606Info)
                            {
                            // Arroyo Test Fields upon a test in LinkIQ mode
                            ReportElement.ISLINKIQ = true;
                            // When Show606Info is set, six location fields are written alternately
                            // into column 0 with true and column 1 with false, three pairs in all.
                            // Each uses the same "NOT-SET" test as the project. The static
                            // ReportElement.ISLINKIQ flag set just before is not reset in this
                            // method.
                            AddDataToTable(tblfile, Txt.ARROYO_BUILDING + meta.Building == Txt.ARROYO_BUILDING + "NOT-SET" ? Txt.ARROYO_BUILDING + Txt.NOT_SET :
                                    Txt.ARROYO_BUILDING + TruncateString(meta.Building), false, 1);
                                AddDataToTable(tblfile, Txt.ARROYO_SITE + meta.Site == Txt.ARROYO_SITE + "NOT-SET" ? Txt.ARROYO_SITE + Txt.NOT_SET :
                                    Txt.ARROYO_SITE + TruncateString(meta.Site), true, 0);
                                AddDataToTable(tblfile, Txt.ARROYO_ROOM + meta.Room == Txt.ARROYO_ROOM + "NOT-SET" ? Txt.ARROYO_ROOM + Txt.NOT_SET :
                                    Txt.ARROYO_ROOM + TruncateString(meta.Room), false, 1);
                                AddDataToTable(tblfile, Txt.ARROYO_FLOOR + meta.Floor == Txt.ARROYO_FLOOR + "NOT-SET" ? Txt.ARROYO_FLOOR + Txt.NOT_SET :
                                    Txt.ARROYO_FLOOR + TruncateString(meta.Floor), true, 0);
                                AddDataToTable(tblfile, Txt.ARROYO_PATCH + meta.Patch == Txt.ARROYO_PATCH + "NOT-SET" ? Txt.ARROYO_PATCH + Txt.NOT_SET :
                                    Txt.ARROYO_PATCH + TruncateString(meta.Patch), false, 1);
                                AddDataToTable(tblfile, Txt.ARROYO_RACK + meta.Rack == Txt.ARROYO_RACK + "NOT-SET" ? Txt.ARROYO_RACK + Txt.NOT_SET :
                                    Txt.ARROYO_RACK + TruncateString(meta.Rack), true, 0);
                            }
                        //filename is empty when click export report to PDF from Test Log
                        if (!string.IsNullOrEmpty(this.m_lwFileName))
                        {
                            // With a file name, the page number goes into column 1 after it, and
                            // column 1 of this.row is centered even when no page number was
                            // written.
                            AddDataToTable(tblfile, this.m_lwFileName, true, 0);
                            if (this.m_pageNumber > 0)
                            {
                                AddDataToTable(tblfile, Txt.PAGE + string.Empty.PadLeft(1) + this.m_pageNumber.ToString(), false, 1);
                            }
                            tblfile.Cell[this.row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                        }
                        else if(this.m_pageNumber > 0)
                        {
                            // Without a file name, the page number alone is written with true into
                            // column 1.
                            AddDataToTable(tblfile, Txt.PAGE + string.Empty.PadLeft(1) + this.m_pageNumber.ToString(), true, 1);
                        }
                    }
                    else
                    {
                        // Uses the same first-column rule as the copper layout, so 700 available
                        // units give 300. The second column is 20 units narrower, at 177.2.
                        availWidth = (availWidth - 100) / 2;
                        int colIdx = tblfile.NewColumn(availWidth, ReportUnits.ReportPageUnits);
                        tblfile.Column[colIdx].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                        tblfile.Column[colIdx].DefaultTextFont = this.m_arialSmallBold;
                        tblfile.Column[colIdx].SetLeftMargin(1, ReportUnits.Characters);

                        colIdx = tblfile.NewColumn(177.2f, ReportUnits.ReportPageUnits); //Column width increased by 20px to fit print within the page
                        tblfile.Column[colIdx].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                        tblfile.Column[colIdx].DefaultTextFont = this.m_arialSmallBold;

                        // Show 606 Info
                        this.insert606(ref tblfile, meta, 0, 0, 2);

                        if (!string.IsNullOrEmpty(this.m_lwFileName))
                        {
                            // The file name always gets a row of its own, in column 0.
                            int colRow = tblfile.NewRow();
                            tblfile.Cell[colRow, 0].SetText(this.m_lwFileName);
                        }
                        if (this.m_pageNumber > 0)
                        {
                            // The page number reuses the last row when that row's second-column
                            // cell is empty, such as the file-name row. If the table has no rows
                            // or that cell is already filled, a new row is added.
                            int colRow = tblfile.RowCount - 1;

                            if (colRow < 0 || !tblfile.Cell[colRow, colIdx].Empty)
                            {
                                colRow = tblfile.NewRow();
                            }
                            tblfile.Cell[colRow, colIdx].SetText(String.Format("{0} {1}", Txt.PAGE, m_pageNumber));
                        }
                    }
                    
                }

                // Closes the strip as a bottom strip, and its status becomes the footer result.
                return this.FinishBottomHorzStrip(true);
            }
        }
    }
}
