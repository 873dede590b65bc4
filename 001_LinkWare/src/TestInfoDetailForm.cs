/*
 * Shows a read-only summary of one stored test result: limit, date, operator, cable and media
 * settings in a grid of labels, plus up to two tester panels with model, serial numbers, software
 * versions and calibration dates. On Load every label is blanked first. Results from the two
 * platform values tested in Load are then filled by UpdateLinkIQTesterInformation from the first
 * brief record's key lookups. Any other result is filled from TestMetaData, and each tester is
 * handed to SetTesterInfo. Rows are packed into label slots by a running index, so a skipped row
 * lets later rows move into earlier labels. UpdatedEndFaceType is a separate public call: it needs
 * the MPO loss test given to the third constructor, and it picks connector end-face images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TesterInterfaceBase;
using DevComponents.DotNetBar;
using TextLib;
using LinkWare.Properties;

namespace LinkWare
{
    /// <summary>
    /// Keeps the metadata passed at construction and fills its labels only in the Load handler, so
    /// the values must be supplied before the form is shown.
    /// </summary>
    public class TestInfoDetailForm : Form
    {
        /// <summary>
        /// Source of limit, time, cable and tester data for the general path; when it is null, Load
        /// leaves every label blank and returns.
        /// </summary>
        TestMetaData m_testMetaData;
        /// <summary>
        /// Supplies platform, result type, operator and the brief records;
        /// UpdateLinkIQTesterInformation reads only element 0 of its Brief.
        /// </summary>
        RecordMetaData m_recMetaData;
        /// <summary>
        /// Compared with each tester's End in SetTesterInfo to append a measuring or sourcing
        /// suffix to the model name; End.None here means no suffix is ever added.
        /// </summary>
        End m_measureEnd, m_sourceEnd;
        /// <summary>
        /// Set only by the third constructor, and UpdatedEndFaceType dereferences it, so that
        /// method needs the form built through that constructor.
        /// </summary>
        MpoLossTest m_mpolossTest;

        /// <summary>
        /// Both ends start as End.None, so they never match a tester's end unless the four-argument
        /// constructor overwrites them after this body runs.
        /// </summary>
        public TestInfoDetailForm(TestMetaData testMeta, RecordMetaData recMeta)
        {
            m_testMetaData = testMeta;
            m_recMetaData = recMeta;
            m_measureEnd = End.None;
            m_sourceEnd = End.None;

            // Creates the controls and wires the Load event, which is what later reads the fields
            // set above.
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the base constructor, which has already built the controls; storing the ends
        /// afterwards works because they are read only at Load.
        /// </summary>
        public TestInfoDetailForm(TestMetaData testMeta, RecordMetaData recMeta, End measuring, End sourcing)
            : this(testMeta, recMeta)
        {
            m_measureEnd = measuring;
            m_sourceEnd = sourcing;
        }

        /// <summary>
        /// Chains to the base constructor and keeps the MPO loss test for UpdatedEndFaceType; both
        /// ends stay End.None.
        /// </summary>
        public TestInfoDetailForm(TestMetaData testMeta, RecordMetaData recMeta, MpoLossTest mpoLossTest)
            : this(testMeta, recMeta)
        {
            m_mpolossTest = mpoLossTest;
        }

        /// <summary>
        /// Clears all labels, then branches by platform. Each written row advances an index, so the
        /// label a value lands in depends on which earlier rows were written.
        /// </summary>
        private void TestInfoDetailForm_Load(object sender, EventArgs e)
        {
            // Blanks the designer placeholder texts and hides both tester panels first, so any row
            // not filled below stays empty and every early return leaves a blank form.
            HideComponents();

            if (m_testMetaData == null)
            {
                return;
            }

            //  Updates the Test Info with LinkIQ information, if the file is LinkIQ
            int txtIndex = 0;

            // Either platform value counts; for both, everything after the return below is
            // skipped.
            bool isLinkIQ = (m_recMetaData.Platform == ResultPlatform.LinkIQ ||
                      m_recMetaData.Platform == ResultPlatform.LinkIQDuo) ? true : false;

            if (isLinkIQ)
            {
                // Result types are matched by comparing the record's Type string with enum member
                // names, so the stored type must be spelled exactly like the TestID member.
                var isCableResult = m_recMetaData.Type == TestID.Cable.ToString();
                var isSwitchResult = m_recMetaData.Type == TestID.SwitchAndPoe.ToString();
                var isTelcoResult = m_recMetaData.Type == TestID.TelcoPassivePoe.ToString();
                var isWifiResult = m_recMetaData.Type == TestID.WifiConnect.ToString();
                // At most one flag can be true, since all four compare the same string with
                // different names; when none is, the called method writes only the date row.
                UpdateLinkIQTesterInformation(isCableResult, isSwitchResult, isTelcoResult, isWifiResult);
                // Returning keeps the general rows and SetTesterInfo from overwriting what that
                // method filled.
                return;
            }

            // Left-column slots in fill order; lblTest[txtIndex] puts the next row into the next
            // free label whatever its name. Example: limit goes to slot 0 and version to slot 1;
            // with no test time and no operator, the adapter count lands in slot 2, lblDateTime.
            LabelX[] lblTest = { lblTestLimit, lblLimitVersion, lblDateTime, lblOperator,
                                 lblAdapters, lblSplices, lblBackscatter1, lblBackscatter2, lblBackScatter3,
                                 lblConnectionTypeIPv4, lblConnectionTypeIPv6, lblGatewayIPv4, lblIPAddressIPv4,
                                 lblNameserverAddressIPv4, lblNetMaskPrefixLengthIPv4, lblGatewayIPv6,
                                 lblIPAddressIPv6, lblNameserverAddressIPv6, lblNetMaskPrefixLengthIPv6
                               };

            // Right-column slots, filled through the same index after it restarts at 0 before the
            // media rows.
            LabelX[] lblMediaInfo = { lblCableType, lblMedia, lblCategory, lblNvpIr, lblIR2, lblIR3, lblMBW, lblMBW2, lblMBW3,
                                  lblEnd1Name, lblEnd2Name
                                };
            //-----------------------------------------------------------------------------------------------------------------
            if (!string.IsNullOrEmpty(m_testMetaData.LimitName))
            {
                // The limit row is always written to slot 0, with the not-applicable text when no
                // limit name exists.
                lblTest[txtIndex].Text = Txt.LIMIT_PNT + ": " + m_testMetaData.LimitName;
            }
            else
            {
                lblTest[txtIndex].Text = Txt.LIMIT_PNT + ": " + Txt.NOT_APPLICABLE_PNT;
            }
            txtIndex++;

            string limitVersion = m_testMetaData.LimitVersion;

            // A missing version or the literal "0.0" is replaced with the not-applicable text
            // before the row test below.
            if (string.IsNullOrEmpty(limitVersion) || limitVersion == "0.0")
            {
                limitVersion = Txt.NOT_APPLICABLE_PNT;
            }

            if (!string.IsNullOrEmpty(limitVersion) && limitVersion != "0.0")
            {
                lblTest[txtIndex].Text = Txt.TEST_LIMIT_VER + " " + limitVersion;
                txtIndex++;
            }
            //-----------------------------------------------------------------------------------------------------------------
            if (TesterInterfaceBase.LwDataDate.DateTimeNotSet != m_testMetaData.TestTime)
            {
                string testEvent;
                // SimplifiberPro results show the date without the time.
                if (m_recMetaData.Platform == ResultPlatform.SimplifiberPro)
                {
                    testEvent = LWDate.DateOnly(m_testMetaData.TestTime);
                }
                else
                {
                    testEvent = LWDate.DateTimeString(m_testMetaData.TestTime);
                }
                lblTest[txtIndex].Text = Txt.DATE_TIME_LABEL + " " + testEvent;
                txtIndex++;
            }
            //-----------------------------------------------------------------------------------------------------------------
            string op = "";
            // The record's operator wins; OperatorName from the test metadata is used only when
            // the record is null or its operator is empty, and the row is dropped when both are
            // empty.
            if (m_recMetaData != null && !string.IsNullOrEmpty(m_recMetaData.Operator))
            {
                op = m_recMetaData.Operator;
            }
            else if (!string.IsNullOrEmpty(m_testMetaData.OperatorName))
            {
                op = m_testMetaData.OperatorName;
            }

            if (!string.IsNullOrEmpty(op))
            {
                lblTest[txtIndex].Text = Txt.OPERATOR + ": " + op;
                txtIndex++;
            }
            //-----------------------------------------------------------------------------------------------------------------
            if (m_testMetaData.CableInfo.Adapters >= 0 && (m_testMetaData.LimitName == null || !m_testMetaData.LimitName.Contains("SYSTIMAX")))
            {
                lblTest[txtIndex].Text = Txt.NUMADAPT_PNT + m_testMetaData.CableInfo.Adapters.ToString();
                txtIndex++;
            }

            // A negative splice count hides the row; zero is shown as 0.
            if (m_testMetaData.CableInfo.Splices >= 0)
            {
                lblTest[txtIndex].Text = Txt.NUMSPLICES_PNT + m_testMetaData.CableInfo.Splices.ToString();
                txtIndex++;
            }

            // These strings start empty and are filled by FiberWavelengthParams; any that stay
            // empty produce no row below.
            string nvp = "", custNvp = "", ir = "", type = "", category = "", mbw = "", mainBw = "", remoteBw = "", eventMode = "";
            DataString.FiberWavelengthParams(m_testMetaData, ref nvp, ref custNvp, ref ir, ref type, ref category, ref mbw,
                                             ref mainBw, ref remoteBw, ref eventMode);

            // True when either tester is present and its ModelID prints as the model name compared
            // here; it selects the reduced row sets below.
            bool isCertiFiberMax = (m_testMetaData.Tester1 != null && m_testMetaData.Tester1.ModelID.ToString() == "CertiFiberMax") ||
                                   (m_testMetaData.Tester2 != null && m_testMetaData.Tester2.ModelID.ToString() == "CertiFiberMax");

            // For that model only main bandwidth and event mode are shown; otherwise remote
            // bandwidth is added between them. Each row takes the next left-column slot.
            if (!mainBw.Equals(null) && !remoteBw.Equals(null) && !eventMode.Equals(null) && isCertiFiberMax)
            {
                if (mainBw != "")
                    lblTest[txtIndex++].Text = mainBw;
                if (eventMode != "")
                    lblTest[txtIndex++].Text = eventMode;
            }
            else
            {
                if (mainBw != "")
                {
                    lblTest[txtIndex++].Text = mainBw;
                }
                if (remoteBw != "")
                {
                    lblTest[txtIndex++].Text = remoteBw;
                }
                if (eventMode != "")
                {
                    lblTest[txtIndex++].Text = eventMode;
                }
            }

            //-----------------------------------------------------------------------------------------------------------------
            txtIndex = 0;
            // Media rows restart at slot 0 of lblMediaInfo. MediaType.NotSet skips media, cable type
            // and NVP rows, but the end names below are still shown from slot 0.
            if (m_testMetaData.CableInfo.Media != MediaType.NotSet)
            {
                // Media is the first right-column row, shown as "label: value" through EnumString.
                lblMediaInfo[txtIndex].Text = string.Format("{0}: {1}", Txt.MEDIA_TYPE, EnumString.Text(m_testMetaData.CableInfo.Media));
                txtIndex++;

                if (!string.IsNullOrEmpty(m_testMetaData.CableInfo.CableType))
                {
                    lblMediaInfo[txtIndex].Text = Txt.CABLE_TYPE_LABEL_2_PNT + " " + m_testMetaData.CableInfo.CableType;
                    txtIndex++;
                }

                switch (m_testMetaData.CableInfo.Media)
                {
                    // Copper media show a single NVP row from the float; NaN marks it as absent
                    // and skips the row.
                    case MediaType.TwistedPair:
                    case MediaType.Coax:
                        float nvpAsFloat = m_testMetaData.CableInfo.NVP;
                        if (!float.IsNaN(nvpAsFloat))
                        {
                            // DataString.Text with 0 decimals formats the NVP, and a percent sign
                            // is appended.
                            lblMediaInfo[txtIndex].Text = Txt.CUSTOM_NVP_LABEL + " " + DataString.Text(nvpAsFloat, 0) + "%";
                            txtIndex++;
                        }
                        break;

                    // Fiber uses the strings from FiberWavelengthParams, so up to six rows can
                    // follow the media and cable type rows.
                    case MediaType.Fiber:
                        // For the same model as above, the custom NVP row is left out.
                        if (!nvp.Equals(null) && !custNvp.Equals(null) && !ir.Equals(null) && isCertiFiberMax)
                        {
                            if (nvp != "")
                                lblMediaInfo[txtIndex++].Text = nvp;
                            if (ir != "")
                                lblMediaInfo[txtIndex++].Text = ir;
                        }
                        else
                        {
                            if (nvp != "")
                            {
                                lblMediaInfo[txtIndex++].Text = nvp;
                            }
                            if (custNvp != "")
                            {
                                lblMediaInfo[txtIndex++].Text = custNvp;
                            }
                            if (ir != "")
                            {
                                lblMediaInfo[txtIndex++].Text = ir;
                            }
                        }

                        // Type and modal bandwidth are always candidates; the category row is
                        // added only outside that model.
                        if (!type.Equals(null) && !category.Equals(null) && !mbw.Equals(null) && isCertiFiberMax)
                        {
                            if (type != "")
                                lblMediaInfo[txtIndex++].Text = type;
                            if (mbw != "")
                                lblMediaInfo[txtIndex++].Text = mbw;
                        }
                        else
                        {
                            if (type != "")
                            {
                                lblMediaInfo[txtIndex++].Text = type;
                            }
                            if (category != "")
                            {
                                lblMediaInfo[txtIndex++].Text = category;
                            }
                            if (mbw != "")
                            {
                                lblMediaInfo[txtIndex++].Text = mbw;
                            }
                        }
                        break;
                }
            }
            //-----------------------------------------------------------------------------------------------------------------
            var end1Name = m_testMetaData.CableInfo.End1Name;

            // Null or empty end names are skipped, so End 2 can land in the slot End 1 would have
            // used.
            if (!string.IsNullOrEmpty(end1Name))
            {
                lblMediaInfo[txtIndex].Text = Txt.END1_NAME + ": " + end1Name;
                txtIndex++;
            }

            var end2Name = m_testMetaData.CableInfo.End2Name;

            if (!string.IsNullOrEmpty(end2Name))
            {
                lblMediaInfo[txtIndex].Text = Txt.END2_NAME + ": " + end2Name;
                txtIndex++;
            }

            //-----------------------------------------------------------------------------------------------------------------
            bool mainRemoteTest = (m_testMetaData.Tester1 != null) && (m_testMetaData.Tester2 != null);
            var testResultsType = m_testMetaData.CableInfo.Media;
            // Tester1 always fills the left panel and Tester2 the right; a null tester hides its
            // panel. Both calls share the media type, which decides where calibration dates go.
            SetTesterInfo(m_testMetaData.Tester1, true, testResultsType, mainRemoteTest);
            SetTesterInfo(m_testMetaData.Tester2, false, testResultsType, mainRemoteTest);
        }

        /// <summary>
        /// Clears every grid label's designer text, including IPv4, IPv6 and backscatter labels, so
        /// unused rows never show placeholders; grid label visibility is left as it is.
        /// </summary>
        private void HideComponents()
        {
            lblTestLimit.Text = "";
            lblCableType.Text = "";
            lblCategory.Text = "";
            lblOperator.Text = "";
            lblConnectionTypeIPv6.Text = "";
            lblConnectionTypeIPv4.Text = "";
            lblGatewayIPv4.Text = "";
            lblIPAddressIPv4.Text = "";
            lblNameserverAddressIPv4.Text = "";
            lblNetMaskPrefixLengthIPv4.Text = "";
            lblGatewayIPv6.Text = "";
            lblIPAddressIPv6.Text = "";
            lblNameserverAddressIPv6.Text = "";
            lblNetMaskPrefixLengthIPv6.Text = "";
            lblDateTime.Text = "";
            lblLimitVersion.Text = "";
            lblMedia.Text = "";
            lblNvpIr.Text = "";
            lblIR2.Text = "";
            lblIR3.Text = "";
            lblMBW.Text = "";
            lblMBW2.Text = "";
            lblMBW3.Text = "";
            lblAdapters.Text = "";
            lblSplices.Text = "";
            lblEnd1Name.Text = "";
            lblEnd2Name.Text = "";
            lblBackscatter1.Text = "";
            lblBackscatter2.Text = "";
            lblBackScatter3.Text = "";

            // Both tester panels start hidden; a panel becomes visible again only when
            // SetTesterInfo or UpdateLinkIQTesterInformation has data for it.
            HideTester1();
            HideTester2();
        }

        /// <summary>
        /// Hides the left panel and blanks its labels but leaves their Visible flags alone;
        /// UpdateLinkIQTesterInformation calls it and then shows the panel again, so there it only
        /// clears the panel.
        /// </summary>
        private void HideTester1()
        {
            groupPanel1.Visible = false;
            lblTesterName1.Text = "";
            lblTesterSN1.Text = "";
            lblTesterSwVer1.Text = "";
            lblAdapter1.Text = "";
            lblAdapterSN1.Text = "";
            lblAdapterSwVer1.Text = "";
            lblCalDate1.Text = "";
        }

        /// <summary>
        /// Same as HideTester1 for the right panel; SetTesterInfo calls it when Tester2 is null.
        /// </summary>
        private void HideTester2()
        {
            groupPanel2.Visible = false;
            lblTesterName2.Text = "";
            lblTesterSN2.Text = "";
            lblTesterSwVer2.Text = "";
            lblAdapter2.Text = "";
            lblAdapterSN2.Text = "";
            lblAdapterSwVer2.Text = "";
            lblCalDate2.Text = "";
        }

        /// <summary>
        /// Prepares the left panel for a Wi-Fi result. The panel stays visible, the adapter and
        /// adapter serial labels are hidden, and the country-code and region labels are shown in
        /// their place; in the designer layout these sit at the same heights, Y 53 and 70.
        /// </summary>
        private void HideTester3()
        {
            groupPanel1.Visible = true;
            lblTesterName1.Text = "";
            lblTesterSN1.Text = "";
            lblAdapter1.Visible = false;
            lblAdapterSN1.Visible = false;
            lblAdapterSwVer1.Text = "";
            lblCalDate1.Text = "";
            lblwificode1.Visible = true;
            lblregion1.Visible = true;
            lblTesterSwVer1.Visible = true;
        }

        /// <summary>
        /// Makes the end-face caption and both picture boxes visible; all three start hidden in the
        /// designer, so nothing shows until UpdatedEndFaceType calls this.
        /// </summary>
        private void HideEndFaceType()
        {            
            lblEndFace.Visible = true;
            EndFaceType_img_01.Visible = true;
            EndFaceType_img_02.Visible = true;
        }

        /// <summary>
        /// Fills one tester panel: title, model name with an optional measuring or sourcing suffix,
        /// serial and software version, adapter rows, and a calibration date whose label and
        /// position depend on media. isTester1 chooses which set of labels receives the values.
        /// </summary>
        private void SetTesterInfo(Tester tester, bool isTester1, MediaType media, bool mainRemoteTest)
        {
            // A missing tester hides and clears its panel, so a single-tester result shows only
            // one panel.
            if (tester == null)
            {
                if (isTester1)
                    HideTester1();
                else
                    HideTester2();
                return;
            }
            var group = (isTester1) ? groupPanel1 : groupPanel2;
            group.Visible = true;

            // In a two-tester result the title says main or remote from IsMain; otherwise it names
            // the equipment type, or stays empty for any other type.
            if (mainRemoteTest)
            {
                if (tester.IsMain)
                {
                    group.Text = Txt.COPPER_END_MAIN;
                }
                else
                {
                    group.Text = Txt.COPPER_END_REMOTE;
                }
            }
            else
            {
                // Title box - based on tester type
                if (tester.TesterEquipmentType == Tester.EquipmentType.Tester)
                {
                    group.Text = Txt.TESTER;
                }
                else if (tester.TesterEquipmentType == Tester.EquipmentType.MobileDevice)
                {
                    group.Text = Txt.MOBILE_DEVICE;
                }
                else
                {
                    group.Text = "";
                }
            }

            // Title box - add end name if this is an end of a multiple end test
            if (tester.End != End.None)
            {
                // GetEndName maps the tester's end to the cable's stored name; a null cable or an
                // empty name leaves the title unchanged.
                Cable cable = m_testMetaData.CableInfo;
                if (cable != null)
                {
                    string endName = cable.GetEndName(tester.End);
                    if (!string.IsNullOrEmpty(endName))
                    {
                        group.Text += " (" + endName + ")";
                    }

                }
            }
            
            LabelX name = (isTester1) ? lblTesterName1 : lblTesterName2;
            name.Text = EnumString.Text(tester.ModelID);
            // The suffix needs both an end and a two-tester result; the measuring end is checked
            // first, so if both stored ends equal the tester's end it is labelled measuring.
            if ((tester.End != End.None) && mainRemoteTest)
            {
                if (tester.End == m_measureEnd)
                {
                    name.Text += " (" + Txt.TESTER_MEASURING + ")";
                }
                else if (tester.End == m_sourceEnd)
                {
                    name.Text += " (" + Txt.TESTER_SOURCING + ")";
                }
            }

            (isTester1 ? lblTesterSN1 : lblTesterSN2).Text = Txt.SERIAL_NUMBER_LABEL + " " + tester.TesterSerialNumber;
            (isTester1 ? lblTesterSwVer1 : lblTesterSwVer2).Text =
                !string.IsNullOrEmpty(tester.TesterSoftwareVersion) ? Txt.VER_ROM_LABEL_PNT + " " + tester.TesterSoftwareVersion : "";

            // The adapter row is blank without a module name; otherwise it reads "<equipment type
            // text>: <module name>", where the type text depends on whether the media is copper.
            var adapter = (isTester1) ? lblAdapter1 : lblAdapter2;
            if (string.IsNullOrEmpty(tester.ModuleName))
            {
                adapter.Text = "";
            }
            else
            {
                adapter.Text = string.Format("{0}: ", DataString.TextModuleEquipmentType(tester.ModuleEquipmentType,
                                                                                         EnumMapper.IsCopper(media)));
                adapter.Text += tester.ModuleName;

                // Module serial and module software version are written only when present;
                // otherwise those labels keep the empty text HideComponents gave them.
                if (!string.IsNullOrEmpty(tester.ModuleSerialNumber))
                {
                    (isTester1 ? lblAdapterSN1 : lblAdapterSN2).Text = string.Format("{0} {1}", Txt.SERIAL_NUMBER_LABEL,
                                                                                     tester.ModuleSerialNumber);
                }

                if (!string.IsNullOrEmpty(tester.ModuleSoftwareVersion))
                {
                    // Module software version is suppressed for the two model names compared here,
                    // even when a version exists.
                    if (tester.ModelID.ToString() != "CertiFiberMax")
                    {
                        if (tester.ModelID.ToString() != "CertiFiberPro")
                        {
                            (isTester1 ? lblAdapterSwVer1 : lblAdapterSwVer2).Text = string.Format("{0} {1}", Txt.VER_ROM_LABEL_PNT,
                                                                                                   tester.ModuleSoftwareVersion);
                        }
                    }
                }                
            }

            // Fiber and copper place the calibration date differently; any other media leaves the
            // date label empty and the layout unchanged.
            var swVer = (isTester1) ? lblAdapterSwVer1 : lblAdapterSwVer2;
            var calDate = (isTester1) ? lblCalDate1 : lblCalDate2;
            if (media == MediaType.Fiber)
            {
                //if the adapter software version label is empty, show the calibration date in it,
                //otherwise use the default calibration date label
                calDate = (string.IsNullOrEmpty(swVer.Text)) ? swVer : calDate;
                // When both dates are set, the tester date is written second and wins; a date
                // equal to LwDataDate.Default1970 counts as unset. The label prefix says whether
                // the date starts a calibration cycle.
                bool calDateIsFromCycle = false;
                if (tester.ModuleCalDate != LwDataDate.Default1970)
                {
                    calDateIsFromCycle = tester.ModuleCalIsCylcleStartDate;
                    calDate.Text = DataString.CalDateLabelText(calDateIsFromCycle) + " " + LWDate.DateOnly(tester.ModuleCalDate);
                }
                if (tester.TesterCalDate != LwDataDate.Default1970)
                {
                    calDateIsFromCycle = tester.TesterCalIsCylcleStartDate;
                    calDate.Text = DataString.CalDateLabelText(calDateIsFromCycle) + " " + LWDate.DateOnly(tester.TesterCalDate);
                }

                // For the model whose numeric ID equals the value tested, with no adapter row, the
                // date label moves up to the adapter row's Y, 53 in the designer layout, so no gap
                // is left.
                if (((int)tester.ModelID == 6002) && string.IsNullOrEmpty(adapter.Text)) 
                {
                    calDate.Location = new Point(calDate.Location.X, adapter.Location.Y);
                }
            }
            else if (EnumMapper.IsCopper(media))
            {
                // Copper prefers the tester calibration date and falls back to the module date.
                bool coppperCalDateIsFromCycle = false;
                if (tester.TesterCalDate != LwDataDate.Default1970)
                {
                    coppperCalDateIsFromCycle = tester.TesterCalIsCylcleStartDate;
                    calDate.Text = DataString.CalDateLabelText(coppperCalDateIsFromCycle) + " " + LWDate.DateOnly(tester.TesterCalDate);
                }
                else if (tester.ModuleCalDate != LwDataDate.Default1970)
                {
                    coppperCalDateIsFromCycle = tester.ModuleCalIsCylcleStartDate;
                    calDate.Text = DataString.CalDateLabelText(coppperCalDateIsFromCycle) + " " + LWDate.DateOnly(tester.ModuleCalDate);
                }

                // Rotates four rows by swapping Y positions. With the designer values adapter 53,
                // serial 70, software 86 and date 104, the result is adapter 70, serial 86,
                // software 104 and date 53, so the date sits right under the tester software
                // version. The labels move from their current spots, so a second call for one
                // panel would rotate them again.
                LabelX sn = (isTester1) ? lblAdapterSN1 : lblAdapterSN2;
                Point adapterLockPoint = adapter.Location;
                adapter.Location = new Point(adapter.Location.X, sn.Location.Y);
                sn.Location = new Point(sn.Location.X, swVer.Location.Y);
                swVer.Location = new Point(swVer.Location.X, calDate.Location.Y);
                calDate.Location = new Point(calDate.Location.X, adapterLockPoint.Y);
                        
            }
        }

        /// <summary>
        /// Fills the labels for the platforms tested in Load from the first brief record, with one
        /// branch per result type. Each branch writes date and operator in the left column and
        /// media and settings in the right. It builds the tester panel from the test's key lookups
        /// rather than SetTesterInfo, so only the left tester panel is ever shown.
        /// </summary>
        private void UpdateLinkIQTesterInformation(bool isCable, bool isSwitch, bool isTelco, bool isWifi)
        {
            // A null record leaves the blanked form; m_testMetaData needs no check here because
            // Load has already returned when it was null.
            if (m_recMetaData == null)
            {
                return;
            }

            // Slot order differs from Load's arrays: 0 lblTestLimit, 1 lblLimitVersion, 2
            // lblDateTime, 3 lblOperator, 4 lblAdapters, 5 lblSplices, 6 to 8 the backscatter
            // labels, 9 lblConnectionTypeIPv4, then the other IPv4 labels.
            LabelX[] labelTestInfo = { lblTestLimit, lblLimitVersion, lblDateTime, lblOperator,
                                 lblAdapters, lblSplices, lblBackscatter1, lblBackscatter2, lblBackScatter3,
                                 lblConnectionTypeIPv4, lblGatewayIPv4, lblIPAddressIPv4, lblNameserverAddressIPv4,
                                 lblNetMaskPrefixLengthIPv4
                               };

            // Right-column slots: 0 lblCableType, 1 lblMedia, 2 lblCategory, 3 lblNvpIr, 4 lblIR2,
            // 5 lblIR3, 6 to 8 the MBW labels, 9 and 10 the end names, then the IPv6 labels from
            // 11.
            LabelX[] labelMedia = { lblCableType, lblMedia, lblCategory, lblNvpIr, lblIR2, lblIR3, lblMBW, lblMBW2, lblMBW3,
                                  lblEnd1Name, lblEnd2Name, lblConnectionTypeIPv6, lblGatewayIPv6, lblIPAddressIPv6,
                                  lblNameserverAddressIPv6, lblNetMaskPrefixLengthIPv6
                                };
            var rb = m_recMetaData.Brief;
            // Only element 0 of Brief is used; a null Brief or a null first element ends the
            // method with the form still blank.
            var mcb = rb != null ? rb[0] : null;
            if (mcb == null)
            {
                return;
            }

            var fieldIndex = 0;
            //-----------------------------------------------------------------------------------------------------------------  
            if (m_testMetaData.TestTime != LwDataDate.DateTimeNotSet)
            {
                // The guard reads TestTime from the test metadata, while the text shown comes from
                // the record's TestDate; PadLeft(1) on an empty string yields one space. The date
                // takes slot 0 and the operator then slot 1, or slot 0 when the date is skipped.
                string testEvent = LWDate.DateTimeString(m_recMetaData.TestDate);
                labelTestInfo[fieldIndex].Text = Txt.DATE_TIME_LABEL + string.Empty.PadLeft(1) + testEvent;
                fieldIndex++;
            }

            // The flag alone is not enough; the brief record must also hold a cable test object.
            if (isCable && mcb.cableTest != null)
            {
                labelTestInfo[fieldIndex].Text = Txt.OPERATOR + ": " + m_recMetaData.Operator;
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------   
                fieldIndex = 0;
                // For a cable result the right column holds media type, NVP, shield required,
                // crossover allowed, wire colour and test limit in slots 0 to 5, lblCableType
                // through lblIR3.
                labelMedia[fieldIndex].Text = string.Format("{0}: {1}", Txt.MEDIA_TYPE, Txt.ARROYO_TWISTED_PAIR);
                fieldIndex++;

                if (mcb.cableTest != null)
                {
                    var nvpPercent = 0;
                    // Lookups in this branch pass true as a second argument, unlike the other
                    // branches. A missing NVP leaves 0 and shows as 0%; a non-numeric value makes
                    // int.Parse throw.
                    var strNVP = mcb.cableTest.GetTesterInfomation("NVP", true);
                    if (!string.IsNullOrEmpty(strNVP))
                    {
                        nvpPercent = int.Parse(strNVP);
                    }

                    labelMedia[fieldIndex].Text = Txt.CUSTOM_NVP_LABEL + string.Empty.PadLeft(1) +
                                                            DataString.Text((double)nvpPercent, 0) + "%";
                    fieldIndex++;

                    var strShieldValue = mcb.cableTest.GetTesterInfomation("Shield Required", true);
                    var strShieldRequired = string.Empty;
                    if (!string.IsNullOrEmpty(strShieldValue))
                    {
                        // bool.Parse accepts only true or false text, ignoring case and
                        // surrounding white space; a missing key shows the row with an empty
                        // value.
                        strShieldRequired = bool.Parse(strShieldValue) ? Txt.YES : Txt.NO;
                    }

                    labelMedia[fieldIndex].Text = Txt.ARROYO_SHIELD_REQUIRED + " : " + strShieldRequired;
                    fieldIndex++;

                    var strCrossoverValue = mcb.cableTest.GetTesterInfomation(
                        "AllowCrossover", true);
                    var strAllowCrossover = string.Empty;
                    if (!string.IsNullOrEmpty(strCrossoverValue))
                    {
                        strAllowCrossover = bool.Parse(strCrossoverValue) ? Txt.YES : Txt.NO;
                    }
                    labelMedia[fieldIndex].Text = Txt.ARROYO_ALLOW_CROSSOVER + " : " + strAllowCrossover;
                    fieldIndex++;

                    var strWireColor = mcb.cableTest.GetTesterInfomation("WireColor", true);
                    labelMedia[fieldIndex].Text = Txt.ARROYO_WIRE_COLOR + ": " + strWireColor.ToUpper();
                    fieldIndex++;

                    var strTestLimit = mcb.cableTest.GetTesterInfomation("testLimit", true);
                    labelMedia[fieldIndex].Text = Txt.ARROYO_TESTLIMIT + ": " + strTestLimit.ToString();
                    fieldIndex++;
                    //-----------------------------------------------------------------------------------------------------------------   
                    HideTester1();
                    // HideTester1 just cleared the left panel, so making it visible leaves only
                    // the rows set below; adapter, module and calibration rows stay empty.
                    groupPanel1.Visible = true;
                    groupPanel1.Text = Txt.TESTER;

                    lblTesterSN1.Text = Txt.SERIAL_NUMBER_LABEL + string.Empty.PadLeft(1) +
                                        mcb.cableTest.GetTesterInfomation("Serial Number", true);

                    lblTesterSwVer1.Text = !string.IsNullOrEmpty(mcb.cableTest.GetTesterInfomation("sw_version", true)) ?
                                            Txt.VER_ROM_LABEL_PNT + string.Empty.PadLeft(1) + mcb.cableTest.GetTesterInfomation("sw_version", true) :
                                            string.Empty;
                    // The model name comes from the brief's Tester1 and stays blank when that is
                    // null.
                    if (mcb.Tester1 != null)
                    {
                        lblTesterName1.Text = EnumString.Text(mcb.Tester1.ModelID);
                    }
                }
            }
            else if (isTelco && mcb.telcoPassivePoeTest != null)
            {
                // Same layout as the cable branch, but with only media, wire colour and test limit
                // in right slots 0 to 2, and lookups take a single argument.
                var op = m_recMetaData.Operator;

                labelTestInfo[fieldIndex].Text = Txt.OPERATOR + ": " + op;
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------   
                fieldIndex = 0;
                labelMedia[fieldIndex].Text = string.Format("{0}: {1}", Txt.MEDIA_TYPE, Txt.ARROYO_TWISTED_PAIR);
                fieldIndex++;

                var strWireColor = mcb.telcoPassivePoeTest.GetTesterInfomation("WireColor");
                labelMedia[fieldIndex].Text = Txt.ARROYO_WIRE_COLOR + ": " + strWireColor.ToUpper();
                fieldIndex++;                
                //-----------------------------------------------------------------------------------------------------------------   
                var strTestLimit = mcb.telcoPassivePoeTest.GetTesterInfomation("testLimit");
                labelMedia[fieldIndex].Text = Txt.ARROYO_TESTLIMIT + ": " + strTestLimit;
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------   
                HideTester1();
                groupPanel1.Visible = true;
                groupPanel1.Text = Txt.TESTER;
                if (mcb.Tester1 != null)
                {
                    lblTesterName1.Text = EnumString.Text(mcb.Tester1.ModelID);
                }
                lblTesterSN1.Text = Txt.SERIAL_NUMBER_LABEL + string.Empty.PadLeft(1) +
                               mcb.telcoPassivePoeTest.GetTesterInfomation("Serial Number");
                lblTesterSwVer1.Text = !string.IsNullOrEmpty(mcb.telcoPassivePoeTest.GetTesterInfomation("sw_version")) ?
                                        Txt.VER_ROM_LABEL_PNT + string.Empty.PadLeft(1) +
                                        mcb.telcoPassivePoeTest.GetTesterInfomation("sw_version") :
                                        string.Empty;
                                
            }
            else if (isSwitch && mcb.switchPoETest != null)
            {
                var op = m_recMetaData.Operator;
                    
                // The operator takes the next left slot, but the index is not advanced because the
                // IPv4 rows restart at a fixed slot.
                labelTestInfo[fieldIndex].Text = Txt.OPERATOR + ": " + op;
                //-----------------------------------------------------------------------------------------------------------------   
                fieldIndex = 5;

                // IPv4 rows start at slot 5, lblSplices, with the connection type. For a static
                // connection, IP, gateway, DNS and prefix length follow in slots 6 to 9,
                // lblBackscatter1 through lblConnectionTypeIPv4.
                var ipv4ConnectionType = mcb.switchPoETest.GetTesterInfomation("connectionTypeIPv4");
                labelTestInfo[fieldIndex].Text = Txt.ARROYO_IPV4 + ":" + string.Empty.PadLeft(1) +
                                                 SwitchPoETest.GetLocalizedIPConnectionType(ipv4ConnectionType);
                fieldIndex++;

                // The static test ignores case through ToUpper; any other type, including a null
                // one, shows only the connection-type row.
                if (ipv4ConnectionType != null && ipv4ConnectionType.ToUpper()?.Equals("STATIC") == true)
                {                    
                    var strIPv4 = mcb.switchPoETest.GetTesterInfomation("IPv4");                    
                    labelTestInfo[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.IP_ADDR + ":" + string.Empty.PadLeft(1) +
                                                     strIPv4;
                    fieldIndex++;

                    var strGatewayIPv4 = mcb.switchPoETest.GetTesterInfomation("settings_gatewayIPv4");
                    labelTestInfo[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.GATEWAY + ":" + string.Empty.PadLeft(1) +
                                                     strGatewayIPv4;
                    fieldIndex++;

                    var strNameServerIPv4 = mcb.switchPoETest.GetTesterInfomation("nameserverIPv4");
                    labelTestInfo[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.DNS_SERVER + ":" + string.Empty.PadLeft(1) +
                                                     strNameServerIPv4;
                    fieldIndex++;

                    var strNetMaskPrefixIPv4 = mcb.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv4");
                    labelTestInfo[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.NETMASK_PREFIX_LENGTH + ":" + string.Empty.PadLeft(1) +
                                                     strNetMaskPrefixIPv4;
                }
                //-----------------------------------------------------------------------------------------------------------------                   
                fieldIndex = 0;
                // Right column: media, CDP/LLDP timeout, PoE test, wire colour and ping test in
                // slots 0 to 4, lblCableType through lblIR2.
                labelMedia[fieldIndex].Text = string.Format("{0}: {1}", Txt.MEDIA_TYPE, Txt.ARROYO_TWISTED_PAIR);
                fieldIndex++;

                var strLLTpTimeOut = mcb.switchPoETest.GetTesterInfomation("LltpTimeOut");
                labelMedia[fieldIndex].Text = Txt.ARROYO_CDP_LLDP_TIMEOUT + string.Empty.PadLeft(1) + strLLTpTimeOut.ToUpper();
                fieldIndex++;

                var strPoETest = mcb.switchPoETest.GetTesterInfomation("PoeTest");
                var poeTestYesNo = string.Empty;
                if (!string.IsNullOrEmpty(strPoETest))
                {
                    poeTestYesNo = bool.Parse(strPoETest) ? Txt.YES : Txt.NO;
                }

                labelMedia[fieldIndex].Text = Txt.ARROYO_POE_TEST + ": " + poeTestYesNo;
                fieldIndex++;

                var strWireColor = mcb.switchPoETest.GetTesterInfomation("WireColor");
                labelMedia[fieldIndex].Text = Txt.ARROYO_WIRE_COLOR + ": " + strWireColor.ToUpper();
                fieldIndex++;

                var strPingTest = mcb.switchPoETest.GetTesterInfomation("PingTest");
                var pingTestYesNo = string.Empty;
                if (!string.IsNullOrEmpty(strPingTest))
                {
                    pingTestYesNo = bool.Parse(strPingTest) ? Txt.YES : Txt.NO;
                }

                labelMedia[fieldIndex].Text = Txt.PING_TESTS + ": " + pingTestYesNo;
                fieldIndex++;

                var ipv6ConnectionType = mcb.switchPoETest.GetTesterInfomation("connectionTypeIPv6");
                // IPv6 rows start at right slot 5, lblIR3. A static connection fills slots 6 to 9,
                // lblMBW through lblEnd1Name, with address, gateway, DNS and prefix length.
                fieldIndex = 5;
                labelMedia[fieldIndex].Text = Txt.ARROYO_IPV6 + ":" + string.Empty.PadLeft(1) + SwitchPoETest.GetLocalizedIPConnectionType(ipv6ConnectionType);
                fieldIndex++;
                                
                // The null-conditional access makes a missing IPv6 type count as not static.
                if (ipv6ConnectionType?.ToUpper().Equals("STATIC") == true)
                {
                    var strIPv6 = mcb.switchPoETest.GetTesterInfomation("IPv6");
                    labelMedia[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.IP_ADDR + ":" + string.Empty.PadLeft(1) +
                                                  strIPv6;
                    fieldIndex++;

                    var strGatewayIPv6 = mcb.switchPoETest.GetTesterInfomation("settings_gatewayIPv6");
                    labelMedia[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.GATEWAY + ":" + string.Empty.PadLeft(1) +
                                                  strGatewayIPv6;
                    fieldIndex++;

                    var strNameServerIPv6 = mcb.switchPoETest.GetTesterInfomation("nameserverIPv6");
                    labelMedia[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.DNS_SERVER + ":" + string.Empty.PadLeft(1) +
                                                  strNameServerIPv6;
                    fieldIndex++;

                    var strNetMaskPrefixIPv6 = mcb.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv6");
                    labelMedia[fieldIndex].Text = string.Empty.PadLeft(3) + Txt.NETMASK_PREFIX_LENGTH + ":" + string.Empty.PadLeft(1) +
                                                  strNetMaskPrefixIPv6;
                }

                //-----------------------------------------------------------------------------------------------------------------   
                HideTester1();
                // Switch results show the tester panel without adapter rows, as the cable and
                // telco branches do.
                groupPanel1.Visible = true;
                groupPanel1.Text = Txt.TESTER;

                lblTesterSN1.Text = Txt.SERIAL_NUMBER_LABEL + string.Empty.PadLeft(1) +
                                   mcb.switchPoETest.GetTesterInfomation("Serial Number");
                lblTesterSwVer1.Text = !string.IsNullOrEmpty(mcb.switchPoETest.GetTesterInfomation("sw_version")) ?
                                        Txt.VER_ROM_LABEL_PNT + string.Empty.PadLeft(1) +
                                        mcb.switchPoETest.GetTesterInfomation("sw_version") :
                                        string.Empty;
                if (mcb.Tester1 != null)
                {
                    lblTesterName1.Text = EnumString.Text(mcb.Tester1.ModelID);
                }
            }
            else if (isWifi && mcb.wifiConnectTest != null)
            {
                var strOp = m_recMetaData.Operator;
                // Operator takes the next left slot; the right column gets media (Wi-Fi) and the
                // ping setting in slots 0 and 1.
                labelTestInfo[fieldIndex].Text = Txt.OPERATOR + ": " + strOp;
                //-----------------------------------------------------------------------------------------------------------------   
                fieldIndex = 0;
                labelMedia[fieldIndex].Text = string.Format("{0}: {1}", Txt.MEDIA_TYPE, Txt.ELROY_WIFI);
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------
                var strPingTestEnabaled = mcb.wifiConnectTest.GetTesterInfomation("pingTestEnabled");
                var pingTestEnabledYesNo = string.Empty;
                if (!string.IsNullOrEmpty(strPingTestEnabaled))
                {
                    pingTestEnabledYesNo = bool.Parse(strPingTestEnabaled) ? Txt.YES : Txt.NO;
                }

                labelMedia[fieldIndex].Text = Txt.PING_TESTS + ": " + pingTestEnabledYesNo;
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------
                var strIpv4ConType = mcb.wifiConnectTest.GetTesterInfomation("ipv4contype");
                // The IPv4 connection type goes to left slot 5, lblSplices, and the IPv6 type to
                // right slot 5, lblIR3; Wi-Fi results show no address rows.
                fieldIndex = 5;
                labelTestInfo[fieldIndex].Text = Txt.ARROYO_IPV4 + ":" + string.Empty.PadLeft(1) + 
                                                 SwitchPoETest.GetLocalizedIPConnectionType(strIpv4ConType);
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------
                var strIpv6ConType = mcb.wifiConnectTest.GetTesterInfomation("ipv6contype");
                fieldIndex = 5;
                labelMedia[fieldIndex].Text = Txt.ARROYO_IPV6 + ":" + string.Empty.PadLeft(1) + 
                                              SwitchPoETest.GetLocalizedIPConnectionType(strIpv6ConType);
                fieldIndex++;
                //-----------------------------------------------------------------------------------------------------------------
                HideTester3();
                // HideTester3 has already shown the panel and swapped the adapter labels for the
                // country-code and region labels, which are filled below.
                groupPanel1.Visible = true;
                groupPanel1.Text = Txt.TESTER;

                lblTesterSN1.Text = Txt.SERIAL_NUMBER_LABEL + string.Empty.PadLeft(1) +
                                   mcb.wifiConnectTest.GetTesterInfomation("Serial Number");

                lblTesterSwVer1.Text = !string.IsNullOrEmpty(mcb.wifiConnectTest.GetTesterInfomation("sw_version")) ?
                                        Txt.VER_ROM_LABEL_PNT + string.Empty.PadLeft(1) +
                                        mcb.wifiConnectTest.GetTesterInfomation("sw_version") :
                                        string.Empty;

                // The country-code and region rows are each empty when their key has no value.
                lblwificode1.Text = !string.IsNullOrEmpty(mcb.wifiConnectTest.GetTesterInfomation("Wi-Fi Country Code")) ?
                                    Txt.ELROY_WIFI + " " + Txt.ELROY_COUNTRY_CODE + ":" + string.Empty.PadLeft(1) + mcb.wifiConnectTest.GetTesterInfomation("Wi-Fi Country Code") :
                                    string.Empty;

                lblregion1.Text = !string.IsNullOrEmpty(mcb.wifiConnectTest.GetTesterInfomation("region")) ?
                                    Txt.ELROY_REGION + ":" + string.Empty.PadLeft(1) + mcb.wifiConnectTest.GetTesterInfomation("region") :
                                    string.Empty;                

                if (mcb.Tester1 != null)
                {
                    lblTesterName1.Text = EnumString.Text(mcb.Tester1.ModelID);
                }
            }
        }

        /// <summary>
        /// Chooses the connector end-face picture from the fiber count and the number tested, and
        /// puts the same image in both picture boxes. It needs the MPO loss test from the third
        /// constructor, and Load does not call it, so the caller decides when it runs.
        /// </summary>
        public void UpdatedEndFaceType()
        {
            var numberOfFibers = m_mpolossTest.NumberOfFibers;
            var endFaceType = m_mpolossTest.GetFiberPatternType();

            // Caption and pictures become visible before any image is chosen, so a fiber count
            // outside the listed cases shows empty boxes.
            HideEndFaceType();            
            // Partial layouts are checked first: 12 fibers with 8 or 10 tested, and 24 fibers with
            // 16 or 20 tested. With 8 or 16 tested, a pattern string equal to "fibers-inner"
            // selects the inner image, and any other value, including null, selects the outer one.
            if (numberOfFibers == 12 && m_mpolossTest.NumberOfFibersTested == 8)
            {
                if (endFaceType == "fibers-inner")
                {
                    EndFaceType_img_01.Image = Resources.mpo_1x12_8;
                    EndFaceType_img_02.Image = Resources.mpo_1x12_8;
                }                
                else 
                {
                    EndFaceType_img_01.Image = Resources.mpo_1x12_8b_outer;
                    EndFaceType_img_02.Image = Resources.mpo_1x12_8b_outer;
                }                
            }
            else if (numberOfFibers == 12 && m_mpolossTest.NumberOfFibersTested == 10)
            {
                EndFaceType_img_01.Image = Resources.mpo_1x12_20a;
                EndFaceType_img_02.Image = Resources.mpo_1x12_20a;
            }
            else if (numberOfFibers == 24 && m_mpolossTest.NumberOfFibersTested == 16)
            {
                if (endFaceType == "fibers-inner")
                {
                    EndFaceType_img_01.Image = Resources.mpo_2x12_16;
                    EndFaceType_img_02.Image = Resources.mpo_2x12_16;
                }
                else
                {
                    EndFaceType_img_01.Image = Resources.mpo_2x12_16_0uter;
                    EndFaceType_img_02.Image = Resources.mpo_2x12_16_0uter;
                }                
            }
            else if (numberOfFibers == 24 && m_mpolossTest.NumberOfFibersTested == 20)
            {
                EndFaceType_img_01.Image = Resources.mpo_2x12_20;
                EndFaceType_img_02.Image = Resources.mpo_2x12_20;                
            }
            else
            {
                // Other combinations fall back to the full-connector image for 8, 12, 16, 24 or 32
                // fibers; for example, 12 fibers with 12 tested reaches the 12 case.
                switch (numberOfFibers)
                {
                    case 8:
                        EndFaceType_img_01.Image = Resources.mpo_1x8;
                        EndFaceType_img_02.Image = Resources.mpo_1x8;
                        break;
                    case 12:
                        EndFaceType_img_01.Image = Resources.mpo_1x12;
                        EndFaceType_img_02.Image = Resources.mpo_1x12;
                        break;
                    case 16:
                        EndFaceType_img_01.Image = Resources.mpo_1x16;
                        EndFaceType_img_02.Image = Resources.mpo_1x16;
                        break;
                    case 24:
                        EndFaceType_img_01.Image = Resources.mpo_2x12;
                        EndFaceType_img_02.Image = Resources.mpo_2x12;                
                        break;
                    case 32:
                        EndFaceType_img_01.Image = Resources.mpo_2x16;
                        EndFaceType_img_02.Image = Resources.mpo_2x16;
                        break;
                }
            }            
        }

        /// <summary>
        /// Designer container for non-control components; Dispose releases it when it exists.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid labels inside groupPanel3, the two tester panels and the end-face
        /// pictures. Placeholder texts set here are blanked at Load, and the Wi-Fi labels, end-face
        /// caption and pictures start hidden. Load is wired to TestInfoDetailForm_Load at the end,
        /// and that handler does all the filling.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTestLimit = new DevComponents.DotNetBar.LabelX();
            this.lblCableType = new DevComponents.DotNetBar.LabelX();
            this.lblOperator = new DevComponents.DotNetBar.LabelX();
            this.lblDateTime = new DevComponents.DotNetBar.LabelX();
            this.lblLimitVersion = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblAdapterSN1 = new DevComponents.DotNetBar.LabelX();
            this.lblAdapterSwVer1 = new DevComponents.DotNetBar.LabelX();
            this.lblCalDate1 = new DevComponents.DotNetBar.LabelX();
            this.lblAdapter1 = new DevComponents.DotNetBar.LabelX();
            this.lblTesterSwVer1 = new DevComponents.DotNetBar.LabelX();
            this.lblTesterSN1 = new DevComponents.DotNetBar.LabelX();
            this.lblTesterName1 = new DevComponents.DotNetBar.LabelX();
            this.lblwificode1 = new DevComponents.DotNetBar.LabelX();
            this.lblregion1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblAdapterSN2 = new DevComponents.DotNetBar.LabelX();
            this.lblAdapterSwVer2 = new DevComponents.DotNetBar.LabelX();
            this.lblCalDate2 = new DevComponents.DotNetBar.LabelX();
            this.lblAdapter2 = new DevComponents.DotNetBar.LabelX();
            this.lblTesterSwVer2 = new DevComponents.DotNetBar.LabelX();
            this.lblTesterSN2 = new DevComponents.DotNetBar.LabelX();
            this.lblTesterName2 = new DevComponents.DotNetBar.LabelX();
            this.lblMedia = new DevComponents.DotNetBar.LabelX();
            this.lblNvpIr = new DevComponents.DotNetBar.LabelX();
            this.lblMBW = new DevComponents.DotNetBar.LabelX();
            this.lblAdapters = new DevComponents.DotNetBar.LabelX();
            this.lblSplices = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblMBW3 = new DevComponents.DotNetBar.LabelX();
            this.lblEndFace = new DevComponents.DotNetBar.LabelX();
            this.lblIR3 = new DevComponents.DotNetBar.LabelX();
            this.lblBackScatter3 = new DevComponents.DotNetBar.LabelX();
            this.lblCategory = new DevComponents.DotNetBar.LabelX();
            this.lblMBW2 = new DevComponents.DotNetBar.LabelX();
            this.lblBackscatter2 = new DevComponents.DotNetBar.LabelX();
            this.lblBackscatter1 = new DevComponents.DotNetBar.LabelX();
            this.lblConnectionTypeIPv4 = new DevComponents.DotNetBar.LabelX();
            this.lblGatewayIPv4 = new DevComponents.DotNetBar.LabelX();
            this.lblIPAddressIPv4 = new DevComponents.DotNetBar.LabelX();
            this.lblNameserverAddressIPv4 = new DevComponents.DotNetBar.LabelX();
            this.lblNetMaskPrefixLengthIPv4 = new DevComponents.DotNetBar.LabelX();
            this.lblConnectionTypeIPv6 = new DevComponents.DotNetBar.LabelX();
            this.lblGatewayIPv6 = new DevComponents.DotNetBar.LabelX();
            this.lblIPAddressIPv6 = new DevComponents.DotNetBar.LabelX();
            this.lblNameserverAddressIPv6 = new DevComponents.DotNetBar.LabelX();
            this.lblNetMaskPrefixLengthIPv6 = new DevComponents.DotNetBar.LabelX();
            this.lblEnd2Name = new DevComponents.DotNetBar.LabelX();
            this.lblEnd1Name = new DevComponents.DotNetBar.LabelX();
            this.lblIR2 = new DevComponents.DotNetBar.LabelX();
            this.EndFaceType_img_01 = new System.Windows.Forms.PictureBox();
            this.EndFaceType_img_02 = new System.Windows.Forms.PictureBox();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndFaceType_img_01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndFaceType_img_02)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTestLimit
            // 
            this.lblTestLimit.BackgroundStyle.Class = "";
            this.lblTestLimit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTestLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestLimit.Location = new System.Drawing.Point(7, 3);
            this.lblTestLimit.Name = "lblTestLimit";
            this.lblTestLimit.Size = new System.Drawing.Size(291, 16);
            this.lblTestLimit.TabIndex = 0;
            this.lblTestLimit.Text = "Test Limit:";
            this.lblTestLimit.UseMnemonic = false;
            // 
            // lblCableType
            // 
            this.lblCableType.BackgroundStyle.Class = "";
            this.lblCableType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCableType.Location = new System.Drawing.Point(297, 3);
            this.lblCableType.Name = "lblCableType";
            this.lblCableType.Size = new System.Drawing.Size(291, 16);
            this.lblCableType.TabIndex = 1;
            this.lblCableType.Text = "Cable Type:";
            this.lblCableType.UseMnemonic = false;
            // 
            // lblOperator
            // 
            this.lblOperator.BackgroundStyle.Class = "";
            this.lblOperator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOperator.Location = new System.Drawing.Point(7, 55);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(291, 16);
            this.lblOperator.TabIndex = 2;
            this.lblOperator.Text = "Operator:";
            this.lblOperator.UseMnemonic = false;
            // 
            // lblDateTime
            // 
            this.lblDateTime.BackgroundStyle.Class = "";
            this.lblDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDateTime.Location = new System.Drawing.Point(7, 37);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(291, 16);
            this.lblDateTime.TabIndex = 3;
            this.lblDateTime.Text = "Test Date/Time:";
            this.lblDateTime.UseMnemonic = false;
            // 
            // lblLimitVersion
            // 
            this.lblLimitVersion.BackgroundStyle.Class = "";
            this.lblLimitVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLimitVersion.Location = new System.Drawing.Point(7, 19);
            this.lblLimitVersion.Name = "lblLimitVersion";
            this.lblLimitVersion.Size = new System.Drawing.Size(291, 16);
            this.lblLimitVersion.TabIndex = 4;
            this.lblLimitVersion.Text = "Limits Version:";
            this.lblLimitVersion.UseMnemonic = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.lblAdapterSN1);
            this.groupPanel1.Controls.Add(this.lblAdapterSwVer1);
            this.groupPanel1.Controls.Add(this.lblCalDate1);
            this.groupPanel1.Controls.Add(this.lblAdapter1);
            this.groupPanel1.Controls.Add(this.lblTesterSwVer1);
            this.groupPanel1.Controls.Add(this.lblTesterSN1);
            this.groupPanel1.Controls.Add(this.lblTesterName1);
            this.groupPanel1.Controls.Add(this.lblwificode1);
            this.groupPanel1.Controls.Add(this.lblregion1);
            this.groupPanel1.Location = new System.Drawing.Point(14, 255);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(303, 144);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.Class = "";
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.StyleMouseDown.Class = "";
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.Class = "";
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 5;
            this.groupPanel1.Text = "Measuring Tester (End1: Data Center)";
            // 
            // lblAdapterSN1
            // 
            this.lblAdapterSN1.BackColor = System.Drawing.Color.Transparent;
            this.lblAdapterSN1.BackgroundStyle.Class = "";
            this.lblAdapterSN1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapterSN1.Location = new System.Drawing.Point(23, 70);
            this.lblAdapterSN1.Name = "lblAdapterSN1";
            this.lblAdapterSN1.Size = new System.Drawing.Size(276, 16);
            this.lblAdapterSN1.TabIndex = 14;
            this.lblAdapterSN1.Text = "S/N:";
            this.lblAdapterSN1.UseMnemonic = false;
            // 
            // lblAdapterSwVer1
            // 
            this.lblAdapterSwVer1.BackColor = System.Drawing.Color.Transparent;
            this.lblAdapterSwVer1.BackgroundStyle.Class = "";
            this.lblAdapterSwVer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapterSwVer1.Location = new System.Drawing.Point(23, 86);
            this.lblAdapterSwVer1.Name = "lblAdapterSwVer1";
            this.lblAdapterSwVer1.Size = new System.Drawing.Size(276, 16);
            this.lblAdapterSwVer1.TabIndex = 13;
            this.lblAdapterSwVer1.Text = "Software Version:";
            this.lblAdapterSwVer1.UseMnemonic = false;
            // 
            // lblCalDate1
            // 
            this.lblCalDate1.BackColor = System.Drawing.Color.Transparent;
            this.lblCalDate1.BackgroundStyle.Class = "";
            this.lblCalDate1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCalDate1.Location = new System.Drawing.Point(23, 104);
            this.lblCalDate1.Name = "lblCalDate1";
            this.lblCalDate1.Size = new System.Drawing.Size(276, 16);
            this.lblCalDate1.TabIndex = 9;
            this.lblCalDate1.Text = "Calibration Date:";
            this.lblCalDate1.UseMnemonic = false;
            // 
            // lblAdapter1
            // 
            this.lblAdapter1.BackColor = System.Drawing.Color.Transparent;
            this.lblAdapter1.BackgroundStyle.Class = "";
            this.lblAdapter1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdapter1.Location = new System.Drawing.Point(9, 53);
            this.lblAdapter1.Name = "lblAdapter1";
            this.lblAdapter1.Size = new System.Drawing.Size(276, 16);
            this.lblAdapter1.TabIndex = 7;
            this.lblAdapter1.Text = "Adapter(Module) Type:";
            this.lblAdapter1.UseMnemonic = false;
            // 
            // lblTesterSwVer1
            // 
            this.lblTesterSwVer1.BackColor = System.Drawing.Color.Transparent;
            this.lblTesterSwVer1.BackgroundStyle.Class = "";
            this.lblTesterSwVer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTesterSwVer1.Location = new System.Drawing.Point(23, 35);
            this.lblTesterSwVer1.Name = "lblTesterSwVer1";
            this.lblTesterSwVer1.Size = new System.Drawing.Size(276, 16);
            this.lblTesterSwVer1.TabIndex = 6;
            this.lblTesterSwVer1.Text = "Software Version:";
            this.lblTesterSwVer1.UseMnemonic = false;
            // 
            // lblTesterSN1
            // 
            this.lblTesterSN1.BackColor = System.Drawing.Color.Transparent;
            this.lblTesterSN1.BackgroundStyle.Class = "";
            this.lblTesterSN1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTesterSN1.Location = new System.Drawing.Point(23, 18);
            this.lblTesterSN1.Name = "lblTesterSN1";
            this.lblTesterSN1.Size = new System.Drawing.Size(276, 16);
            this.lblTesterSN1.TabIndex = 6;
            this.lblTesterSN1.Text = "S/N:";
            this.lblTesterSN1.UseMnemonic = false;
            // 
            // lblTesterName1
            // 
            this.lblTesterName1.BackColor = System.Drawing.Color.Transparent;
            this.lblTesterName1.BackgroundStyle.Class = "";
            this.lblTesterName1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTesterName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTesterName1.Location = new System.Drawing.Point(9, 3);
            this.lblTesterName1.Name = "lblTesterName1";
            this.lblTesterName1.Size = new System.Drawing.Size(227, 14);
            this.lblTesterName1.TabIndex = 0;
            this.lblTesterName1.Text = "Tester Name";
            // 
            // lblwificode1
            // 
            this.lblwificode1.BackColor = System.Drawing.Color.Transparent;
            this.lblwificode1.BackgroundStyle.Class = "";
            this.lblwificode1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblwificode1.Location = new System.Drawing.Point(23, 53);
            this.lblwificode1.Name = "lblwificode1";
            this.lblwificode1.Size = new System.Drawing.Size(276, 16);
            this.lblwificode1.TabIndex = 14;
            this.lblwificode1.Text = "Wi-Fi Country Code:";
            this.lblwificode1.UseMnemonic = false;
            this.lblwificode1.Visible = false;
            // 
            // lblregion1
            // 
            this.lblregion1.BackColor = System.Drawing.Color.Transparent;
            this.lblregion1.BackgroundStyle.Class = "";
            this.lblregion1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblregion1.Location = new System.Drawing.Point(23, 70);
            this.lblregion1.Name = "lblregion1";
            this.lblregion1.Size = new System.Drawing.Size(276, 16);
            this.lblregion1.TabIndex = 14;
            this.lblregion1.Text = "Region:";
            this.lblregion1.UseMnemonic = false;
            this.lblregion1.Visible = false;
            // 
            // groupPanel2
            // 
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.lblAdapterSN2);
            this.groupPanel2.Controls.Add(this.lblAdapterSwVer2);
            this.groupPanel2.Controls.Add(this.lblCalDate2);
            this.groupPanel2.Controls.Add(this.lblAdapter2);
            this.groupPanel2.Controls.Add(this.lblTesterSwVer2);
            this.groupPanel2.Controls.Add(this.lblTesterSN2);
            this.groupPanel2.Controls.Add(this.lblTesterName2);
            this.groupPanel2.Location = new System.Drawing.Point(400, 256);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(303, 144);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.Class = "";
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.StyleMouseDown.Class = "";
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.Class = "";
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 6;
            this.groupPanel2.Text = "Sourcing Tester (End2: Closet)";
            // 
            // lblAdapterSN2
            // 
            this.lblAdapterSN2.BackColor = System.Drawing.Color.Transparent;
            this.lblAdapterSN2.BackgroundStyle.Class = "";
            this.lblAdapterSN2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapterSN2.Location = new System.Drawing.Point(23, 70);
            this.lblAdapterSN2.Name = "lblAdapterSN2";
            this.lblAdapterSN2.Size = new System.Drawing.Size(276, 16);
            this.lblAdapterSN2.TabIndex = 16;
            this.lblAdapterSN2.Text = "S/N:";
            this.lblAdapterSN2.UseMnemonic = false;
            // 
            // lblAdapterSwVer2
            // 
            this.lblAdapterSwVer2.BackColor = System.Drawing.Color.Transparent;
            this.lblAdapterSwVer2.BackgroundStyle.Class = "";
            this.lblAdapterSwVer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapterSwVer2.Location = new System.Drawing.Point(23, 86);
            this.lblAdapterSwVer2.Name = "lblAdapterSwVer2";
            this.lblAdapterSwVer2.Size = new System.Drawing.Size(276, 16);
            this.lblAdapterSwVer2.TabIndex = 15;
            this.lblAdapterSwVer2.Text = "Software Version:";
            this.lblAdapterSwVer2.UseMnemonic = false;
            // 
            // lblCalDate2
            // 
            this.lblCalDate2.BackColor = System.Drawing.Color.Transparent;
            this.lblCalDate2.BackgroundStyle.Class = "";
            this.lblCalDate2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCalDate2.Location = new System.Drawing.Point(23, 104);
            this.lblCalDate2.Name = "lblCalDate2";
            this.lblCalDate2.Size = new System.Drawing.Size(276, 16);
            this.lblCalDate2.TabIndex = 9;
            this.lblCalDate2.Text = "Calibration Date:";
            this.lblCalDate2.UseMnemonic = false;
            // 
            // lblAdapter2
            // 
            this.lblAdapter2.BackColor = System.Drawing.Color.Transparent;
            this.lblAdapter2.BackgroundStyle.Class = "";
            this.lblAdapter2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdapter2.Location = new System.Drawing.Point(9, 53);
            this.lblAdapter2.Name = "lblAdapter2";
            this.lblAdapter2.Size = new System.Drawing.Size(276, 16);
            this.lblAdapter2.TabIndex = 7;
            this.lblAdapter2.Text = "Adapter(Module) Type:";
            this.lblAdapter2.UseMnemonic = false;
            // 
            // lblTesterSwVer2
            // 
            this.lblTesterSwVer2.BackColor = System.Drawing.Color.Transparent;
            this.lblTesterSwVer2.BackgroundStyle.Class = "";
            this.lblTesterSwVer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTesterSwVer2.Location = new System.Drawing.Point(23, 35);
            this.lblTesterSwVer2.Name = "lblTesterSwVer2";
            this.lblTesterSwVer2.Size = new System.Drawing.Size(276, 16);
            this.lblTesterSwVer2.TabIndex = 6;
            this.lblTesterSwVer2.Text = "Software Version:";
            this.lblTesterSwVer2.UseMnemonic = false;
            // 
            // lblTesterSN2
            // 
            this.lblTesterSN2.BackColor = System.Drawing.Color.Transparent;
            this.lblTesterSN2.BackgroundStyle.Class = "";
            this.lblTesterSN2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTesterSN2.Location = new System.Drawing.Point(23, 18);
            this.lblTesterSN2.Name = "lblTesterSN2";
            this.lblTesterSN2.Size = new System.Drawing.Size(276, 16);
            this.lblTesterSN2.TabIndex = 6;
            this.lblTesterSN2.Text = "S/N:";
            this.lblTesterSN2.UseMnemonic = false;
            // 
            // lblTesterName2
            // 
            this.lblTesterName2.BackColor = System.Drawing.Color.Transparent;
            this.lblTesterName2.BackgroundStyle.Class = "";
            this.lblTesterName2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTesterName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTesterName2.Location = new System.Drawing.Point(9, 3);
            this.lblTesterName2.Name = "lblTesterName2";
            this.lblTesterName2.Size = new System.Drawing.Size(227, 14);
            this.lblTesterName2.TabIndex = 0;
            this.lblTesterName2.Text = "Tester Name";
            this.lblTesterName2.UseMnemonic = false;
            // 
            // lblMedia
            // 
            this.lblMedia.BackgroundStyle.Class = "";
            this.lblMedia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMedia.Location = new System.Drawing.Point(297, 19);
            this.lblMedia.Name = "lblMedia";
            this.lblMedia.Size = new System.Drawing.Size(291, 16);
            this.lblMedia.TabIndex = 7;
            this.lblMedia.Text = "Media Type:";
            this.lblMedia.UseMnemonic = false;
            // 
            // lblNvpIr
            // 
            this.lblNvpIr.BackgroundStyle.Class = "";
            this.lblNvpIr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNvpIr.Location = new System.Drawing.Point(297, 55);
            this.lblNvpIr.Name = "lblNvpIr";
            this.lblNvpIr.Size = new System.Drawing.Size(291, 16);
            this.lblNvpIr.TabIndex = 8;
            this.lblNvpIr.Text = "NVP/IR:";
            this.lblNvpIr.UseMnemonic = false;
            // 
            // lblMBW
            // 
            this.lblMBW.BackgroundStyle.Class = "";
            this.lblMBW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMBW.Location = new System.Drawing.Point(293, 107);
            this.lblMBW.Name = "lblMBW";
            this.lblMBW.Size = new System.Drawing.Size(293, 16);
            this.lblMBW.TabIndex = 9;
            this.lblMBW.Text = "Modal Bandwidth:";
            this.lblMBW.UseMnemonic = false;
            // 
            // lblAdapters
            // 
            this.lblAdapters.BackgroundStyle.Class = "";
            this.lblAdapters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAdapters.Location = new System.Drawing.Point(7, 71);
            this.lblAdapters.Name = "lblAdapters";
            this.lblAdapters.Size = new System.Drawing.Size(291, 16);
            this.lblAdapters.TabIndex = 10;
            this.lblAdapters.Text = "Adapters";
            this.lblAdapters.UseMnemonic = false;
            // 
            // lblSplices
            // 
            this.lblSplices.BackgroundStyle.Class = "";
            this.lblSplices.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSplices.Location = new System.Drawing.Point(7, 88);
            this.lblSplices.Name = "lblSplices";
            this.lblSplices.Size = new System.Drawing.Size(291, 16);
            this.lblSplices.TabIndex = 11;
            this.lblSplices.Text = "Splices";
            this.lblSplices.UseMnemonic = false;
            // 
            // panelEx1
            // 
            this.panelEx1.AutoSize = true;
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.groupPanel3);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.groupPanel2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(967, 432);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 12;
            // 
            // groupPanel3
            // 
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.lblMBW3);
            this.groupPanel3.Controls.Add(this.lblEndFace);
            this.groupPanel3.Controls.Add(this.lblIR3);
            this.groupPanel3.Controls.Add(this.lblBackScatter3);
            this.groupPanel3.Controls.Add(this.lblCategory);
            this.groupPanel3.Controls.Add(this.lblMBW2);
            this.groupPanel3.Controls.Add(this.lblBackscatter2);
            this.groupPanel3.Controls.Add(this.lblBackscatter1);
            this.groupPanel3.Controls.Add(this.lblConnectionTypeIPv4);
            this.groupPanel3.Controls.Add(this.lblGatewayIPv4);
            this.groupPanel3.Controls.Add(this.lblIPAddressIPv4);
            this.groupPanel3.Controls.Add(this.lblNameserverAddressIPv4);
            this.groupPanel3.Controls.Add(this.lblNetMaskPrefixLengthIPv4);
            this.groupPanel3.Controls.Add(this.lblConnectionTypeIPv6);
            this.groupPanel3.Controls.Add(this.lblGatewayIPv6);
            this.groupPanel3.Controls.Add(this.lblIPAddressIPv6);
            this.groupPanel3.Controls.Add(this.lblNameserverAddressIPv6);
            this.groupPanel3.Controls.Add(this.lblNetMaskPrefixLengthIPv6);
            this.groupPanel3.Controls.Add(this.lblEnd2Name);
            this.groupPanel3.Controls.Add(this.lblEnd1Name);
            this.groupPanel3.Controls.Add(this.lblIR2);
            this.groupPanel3.Controls.Add(this.lblTestLimit);
            this.groupPanel3.Controls.Add(this.lblMedia);
            this.groupPanel3.Controls.Add(this.lblSplices);
            this.groupPanel3.Controls.Add(this.lblLimitVersion);
            this.groupPanel3.Controls.Add(this.lblCableType);
            this.groupPanel3.Controls.Add(this.lblNvpIr);
            this.groupPanel3.Controls.Add(this.lblAdapters);
            this.groupPanel3.Controls.Add(this.lblDateTime);
            this.groupPanel3.Controls.Add(this.lblOperator);
            this.groupPanel3.Controls.Add(this.lblMBW);
            this.groupPanel3.DrawTitleBox = false;
            this.groupPanel3.Location = new System.Drawing.Point(15, 14);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(745, 230);
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.Class = "";
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3.StyleMouseDown.Class = "";
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.StyleMouseOver.Class = "";
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 12;
            // 
            // lblMBW3
            // 
            this.lblMBW3.BackgroundStyle.Class = "";
            this.lblMBW3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMBW3.Location = new System.Drawing.Point(293, 140);
            this.lblMBW3.Name = "lblMBW3";
            this.lblMBW3.Size = new System.Drawing.Size(293, 16);
            this.lblMBW3.TabIndex = 24;
            this.lblMBW3.Text = "Modal Bandwidth3:";
            this.lblMBW3.UseMnemonic = false;
            // 
            // lblEndFace
            // 
            this.lblEndFace.AutoSize = true;
            this.lblEndFace.BackColor = System.Drawing.Color.Transparent;
            this.lblEndFace.BackgroundStyle.Class = "";
            this.lblEndFace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEndFace.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndFace.Location = new System.Drawing.Point(560, 10);
            this.lblEndFace.MaximumSize = new System.Drawing.Size(200, 0);
            this.lblEndFace.Name = "lblAdapter2";
            this.lblEndFace.Size = new System.Drawing.Size(105, 19);
            this.lblEndFace.TabIndex = 7;
            this.lblEndFace.Text = "End Face Type";
            this.lblEndFace.UseMnemonic = false;
            this.lblEndFace.Visible = false;
            this.lblEndFace.WordWrap = true;
            // 
            // lblIR3
            // 
            this.lblIR3.BackgroundStyle.Class = "";
            this.lblIR3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIR3.Location = new System.Drawing.Point(293, 90);
            this.lblIR3.Name = "lblIR3";
            this.lblIR3.Size = new System.Drawing.Size(297, 16);
            this.lblIR3.TabIndex = 23;
            this.lblIR3.Text = "IR3";
            this.lblIR3.UseMnemonic = false;
            // 
            // lblBackScatter3
            // 
            this.lblBackScatter3.BackgroundStyle.Class = "";
            this.lblBackScatter3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackScatter3.Location = new System.Drawing.Point(6, 140);
            this.lblBackScatter3.Name = "lblBackScatter3";
            this.lblBackScatter3.Size = new System.Drawing.Size(291, 16);
            this.lblBackScatter3.TabIndex = 22;
            this.lblBackScatter3.Text = "Backscatter3:";
            this.lblBackScatter3.UseMnemonic = false;
            // 
            // lblCategory
            // 
            this.lblCategory.BackgroundStyle.Class = "";
            this.lblCategory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCategory.Location = new System.Drawing.Point(297, 37);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(291, 16);
            this.lblCategory.TabIndex = 21;
            this.lblCategory.Text = "Fiber Category:";
            this.lblCategory.UseMnemonic = false;
            // 
            // lblMBW2
            // 
            this.lblMBW2.BackgroundStyle.Class = "";
            this.lblMBW2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMBW2.Location = new System.Drawing.Point(293, 123);
            this.lblMBW2.Name = "lblMBW2";
            this.lblMBW2.Size = new System.Drawing.Size(293, 16);
            this.lblMBW2.TabIndex = 20;
            this.lblMBW2.Text = "Modal Bandwidth2:";
            this.lblMBW2.UseMnemonic = false;
            // 
            // lblBackscatter2
            // 
            this.lblBackscatter2.BackgroundStyle.Class = "";
            this.lblBackscatter2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackscatter2.Location = new System.Drawing.Point(7, 123);
            this.lblBackscatter2.Name = "lblBackscatter2";
            this.lblBackscatter2.Size = new System.Drawing.Size(291, 16);
            this.lblBackscatter2.TabIndex = 19;
            this.lblBackscatter2.Text = "Backscatter2:";
            this.lblBackscatter2.UseMnemonic = false;
            // 
            // lblBackscatter1
            // 
            this.lblBackscatter1.BackgroundStyle.Class = "";
            this.lblBackscatter1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackscatter1.Location = new System.Drawing.Point(7, 106);
            this.lblBackscatter1.Name = "lblBackscatter1";
            this.lblBackscatter1.Size = new System.Drawing.Size(291, 16);
            this.lblBackscatter1.TabIndex = 18;
            this.lblBackscatter1.Text = "Backscatter1:";
            this.lblBackscatter1.UseMnemonic = false;
            // 
            // lblConnectionTypeIPv4
            // 
            this.lblConnectionTypeIPv4.BackgroundStyle.Class = "";
            this.lblConnectionTypeIPv4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblConnectionTypeIPv4.Location = new System.Drawing.Point(6, 157);
            this.lblConnectionTypeIPv4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblConnectionTypeIPv4.Name = "lblConnectionTypeIPv4";
            this.lblConnectionTypeIPv4.Size = new System.Drawing.Size(291, 16);
            this.lblConnectionTypeIPv4.TabIndex = 19;
            this.lblConnectionTypeIPv4.Text = "Connection Type(IPv4):";
            this.lblConnectionTypeIPv4.UseMnemonic = false;
            // 
            // lblGatewayIPv4
            // 
            this.lblGatewayIPv4.BackgroundStyle.Class = "";
            this.lblGatewayIPv4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGatewayIPv4.Location = new System.Drawing.Point(6, 176);
            this.lblGatewayIPv4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblGatewayIPv4.Name = "lblGatewayIPv4";
            this.lblGatewayIPv4.Size = new System.Drawing.Size(436, 23);
            this.lblGatewayIPv4.TabIndex = 25;
            this.lblGatewayIPv4.Text = "Gateway(IPv4):";
            this.lblGatewayIPv4.UseMnemonic = false;
            // 
            // lblIPAddressIPv4
            // 
            this.lblIPAddressIPv4.BackgroundStyle.Class = "";
            this.lblIPAddressIPv4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIPAddressIPv4.Location = new System.Drawing.Point(6, 195);
            this.lblIPAddressIPv4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblIPAddressIPv4.Name = "lblIPAddressIPv4";
            this.lblIPAddressIPv4.Size = new System.Drawing.Size(436, 23);
            this.lblIPAddressIPv4.TabIndex = 26;
            this.lblIPAddressIPv4.Text = "IP Address(IPv4):";
            this.lblIPAddressIPv4.UseMnemonic = false;
            // 
            // lblNameserverAddressIPv4
            // 
            this.lblNameserverAddressIPv4.BackgroundStyle.Class = "";
            this.lblNameserverAddressIPv4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNameserverAddressIPv4.Location = new System.Drawing.Point(6, 214);
            this.lblNameserverAddressIPv4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblNameserverAddressIPv4.Name = "lblNameserverAddressIPv4";
            this.lblNameserverAddressIPv4.Size = new System.Drawing.Size(436, 23);
            this.lblNameserverAddressIPv4.TabIndex = 27;
            this.lblNameserverAddressIPv4.Text = "Nameserver Address(IPv4):";
            this.lblNameserverAddressIPv4.UseMnemonic = false;
            // 
            // lblNetMaskPrefixLengthIPv4
            // 
            this.lblNetMaskPrefixLengthIPv4.BackgroundStyle.Class = "";
            this.lblNetMaskPrefixLengthIPv4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNetMaskPrefixLengthIPv4.Location = new System.Drawing.Point(6, 233);
            this.lblNetMaskPrefixLengthIPv4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblNetMaskPrefixLengthIPv4.Name = "lblNetMaskPrefixLengthIPv4";
            this.lblNetMaskPrefixLengthIPv4.Size = new System.Drawing.Size(436, 23);
            this.lblNetMaskPrefixLengthIPv4.TabIndex = 28;
            this.lblNetMaskPrefixLengthIPv4.Text = "Net Mask Prefix Length(IPv4):";
            this.lblNetMaskPrefixLengthIPv4.UseMnemonic = false;
            // 
            // lblConnectionTypeIPv6
            // 
            this.lblConnectionTypeIPv6.BackgroundStyle.Class = "";
            this.lblConnectionTypeIPv6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblConnectionTypeIPv6.Location = new System.Drawing.Point(9, 375);
            this.lblConnectionTypeIPv6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblConnectionTypeIPv6.Name = "lblConnectionTypeIPv6";
            this.lblConnectionTypeIPv6.Size = new System.Drawing.Size(436, 23);
            this.lblConnectionTypeIPv6.TabIndex = 29;
            this.lblConnectionTypeIPv6.Text = "Connection Type(IPv6):";
            this.lblConnectionTypeIPv6.UseMnemonic = false;
            // 
            // lblGatewayIPv6
            // 
            this.lblGatewayIPv6.BackgroundStyle.Class = "";
            this.lblGatewayIPv6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGatewayIPv6.Location = new System.Drawing.Point(456, 293);
            this.lblGatewayIPv6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblGatewayIPv6.Name = "lblGatewayIPv6";
            this.lblGatewayIPv6.Size = new System.Drawing.Size(436, 23);
            this.lblGatewayIPv6.TabIndex = 30;
            this.lblGatewayIPv6.Text = "Gateway(IPv6):";
            this.lblGatewayIPv6.UseMnemonic = false;
            // 
            // lblIPAddressIPv6
            // 
            this.lblIPAddressIPv6.BackgroundStyle.Class = "";
            this.lblIPAddressIPv6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIPAddressIPv6.Location = new System.Drawing.Point(456, 320);
            this.lblIPAddressIPv6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblIPAddressIPv6.Name = "lblIPAddressIPv6";
            this.lblIPAddressIPv6.Size = new System.Drawing.Size(436, 23);
            this.lblIPAddressIPv6.TabIndex = 31;
            this.lblIPAddressIPv6.Text = "IP Address(IPv6):";
            this.lblIPAddressIPv6.UseMnemonic = false;
            // 
            // lblNameserverAddressIPv6
            // 
            this.lblNameserverAddressIPv6.BackgroundStyle.Class = "";
            this.lblNameserverAddressIPv6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNameserverAddressIPv6.Location = new System.Drawing.Point(456, 346);
            this.lblNameserverAddressIPv6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblNameserverAddressIPv6.Name = "lblNameserverAddressIPv6";
            this.lblNameserverAddressIPv6.Size = new System.Drawing.Size(436, 23);
            this.lblNameserverAddressIPv6.TabIndex = 32;
            this.lblNameserverAddressIPv6.Text = "Nameserver Address(IPv6):";
            this.lblNameserverAddressIPv6.UseMnemonic = false;
            // 
            // lblNetMaskPrefixLengthIPv6
            // 
            this.lblNetMaskPrefixLengthIPv6.BackgroundStyle.Class = "";
            this.lblNetMaskPrefixLengthIPv6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNetMaskPrefixLengthIPv6.Location = new System.Drawing.Point(456, 373);
            this.lblNetMaskPrefixLengthIPv6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.lblNetMaskPrefixLengthIPv6.Name = "lblNetMaskPrefixLengthIPv6";
            this.lblNetMaskPrefixLengthIPv6.Size = new System.Drawing.Size(436, 23);
            this.lblNetMaskPrefixLengthIPv6.TabIndex = 33;
            this.lblNetMaskPrefixLengthIPv6.Text = "Net Mask Prefix Length(IPv6):";
            this.lblNetMaskPrefixLengthIPv6.UseMnemonic = false;
            // 
            // lblEnd2Name
            // 
            this.lblEnd2Name.BackgroundStyle.Class = "";
            this.lblEnd2Name.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEnd2Name.Location = new System.Drawing.Point(304, 175);
            this.lblEnd2Name.Name = "lblEnd2Name";
            this.lblEnd2Name.Size = new System.Drawing.Size(291, 16);
            this.lblEnd2Name.TabIndex = 17;
            this.lblEnd2Name.Text = "End2 Name:";
            this.lblEnd2Name.UseMnemonic = false;
            // 
            // lblEnd1Name
            // 
            this.lblEnd1Name.BackgroundStyle.Class = "";
            this.lblEnd1Name.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEnd1Name.Location = new System.Drawing.Point(293, 157);
            this.lblEnd1Name.Name = "lblEnd1Name";
            this.lblEnd1Name.Size = new System.Drawing.Size(291, 16);
            this.lblEnd1Name.TabIndex = 16;
            this.lblEnd1Name.Text = "End1 Name:";
            this.lblEnd1Name.UseMnemonic = false;
            // 
            // lblIR2
            // 
            this.lblIR2.BackgroundStyle.Class = "";
            this.lblIR2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIR2.Location = new System.Drawing.Point(293, 72);
            this.lblIR2.Name = "lblIR2";
            this.lblIR2.Size = new System.Drawing.Size(293, 16);
            this.lblIR2.TabIndex = 13;
            this.lblIR2.Text = "IR2:";
            this.lblIR2.UseMnemonic = false;
            // 
            // EndFaceType_img_01
            // 
            this.EndFaceType_img_01.Location = new System.Drawing.Point(521, 150);
            this.EndFaceType_img_01.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.EndFaceType_img_01.Name = "EndFaceType_img_01";
            this.EndFaceType_img_01.Size = new System.Drawing.Size(227, 84);
            this.EndFaceType_img_01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.EndFaceType_img_01.TabIndex = 13;
            this.EndFaceType_img_01.TabStop = false;
            this.EndFaceType_img_01.Visible = false;
            // 
            // EndFaceType_img_02
            // 
            this.EndFaceType_img_02.Location = new System.Drawing.Point(521, 59);
            this.EndFaceType_img_02.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.EndFaceType_img_02.Name = "EndFaceType_img_02";
            this.EndFaceType_img_02.Size = new System.Drawing.Size(227, 87);
            this.EndFaceType_img_02.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.EndFaceType_img_02.TabIndex = 14;
            this.EndFaceType_img_02.TabStop = false;
            this.EndFaceType_img_02.Visible = false;
            // 
            // TestInfoDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(967, 432);
            this.Controls.Add(this.EndFaceType_img_02);
            this.Controls.Add(this.EndFaceType_img_01);
            this.Controls.Add(this.panelEx1);
            this.Name = "TestInfoDetailForm";
            this.Text = "TestInfoDialog";
            this.Load += new System.EventHandler(this.TestInfoDetailForm_Load);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndFaceType_img_01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndFaceType_img_02)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevComponents.DotNetBar.LabelX lblTestLimit;
        private DevComponents.DotNetBar.LabelX lblCableType;
        private DevComponents.DotNetBar.LabelX lblOperator;
        private DevComponents.DotNetBar.LabelX lblDateTime;
        private DevComponents.DotNetBar.LabelX lblLimitVersion;
        /// <summary>
        /// Left tester panel, used for Tester1 and for every result filled by
        /// UpdateLinkIQTesterInformation.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX lblTesterSN1;
        private DevComponents.DotNetBar.LabelX lblTesterName1;
        private DevComponents.DotNetBar.LabelX lblAdapter1;
        private DevComponents.DotNetBar.LabelX lblTesterSwVer1;
        /// <summary>
        /// For fiber, may stay empty when the date is written into the adapter software version
        /// label instead.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblCalDate1;
        private DevComponents.DotNetBar.LabelX lblCalDate2;
        /// <summary>
        /// Right tester panel, shown only when the general path has a Tester2.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.LabelX lblAdapter2;
        private DevComponents.DotNetBar.LabelX lblTesterSwVer2;
        private DevComponents.DotNetBar.LabelX lblTesterSN2;
        private DevComponents.DotNetBar.LabelX lblTesterName2;
        private DevComponents.DotNetBar.LabelX lblMedia;
        private DevComponents.DotNetBar.LabelX lblNvpIr;
        private DevComponents.DotNetBar.LabelX lblMBW;
        private DevComponents.DotNetBar.LabelX lblAdapters;
        private DevComponents.DotNetBar.LabelX lblSplices;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Holds the two-column grid of result labels that both fill paths write through slot
        /// arrays.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.LabelX lblIR2;
        private DevComponents.DotNetBar.LabelX lblEnd1Name;
        private DevComponents.DotNetBar.LabelX lblEnd2Name;
        private DevComponents.DotNetBar.LabelX lblBackscatter2;
        private DevComponents.DotNetBar.LabelX lblBackscatter1;
        private DevComponents.DotNetBar.LabelX lblMBW2;
        private DevComponents.DotNetBar.LabelX lblCategory;
        private DevComponents.DotNetBar.LabelX lblMBW3;
        private DevComponents.DotNetBar.LabelX lblIR3;
        private DevComponents.DotNetBar.LabelX lblBackScatter3;
        /// <summary>
        /// Also takes the fiber calibration date when no module version was written into it.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblAdapterSwVer1;
        private DevComponents.DotNetBar.LabelX lblAdapterSN1;
        private DevComponents.DotNetBar.LabelX lblAdapterSN2;
        private DevComponents.DotNetBar.LabelX lblAdapterSwVer2;
        private DevComponents.DotNetBar.LabelX lblConnectionTypeIPv4;
        private DevComponents.DotNetBar.LabelX lblGatewayIPv4;
        private DevComponents.DotNetBar.LabelX lblIPAddressIPv4;
        private DevComponents.DotNetBar.LabelX lblNameserverAddressIPv4;
        private DevComponents.DotNetBar.LabelX lblNetMaskPrefixLengthIPv4;
        private DevComponents.DotNetBar.LabelX lblConnectionTypeIPv6;
        private DevComponents.DotNetBar.LabelX lblGatewayIPv6;
        private DevComponents.DotNetBar.LabelX lblIPAddressIPv6;
        private DevComponents.DotNetBar.LabelX lblNameserverAddressIPv6;
        private DevComponents.DotNetBar.LabelX lblNetMaskPrefixLengthIPv6;
        /// <summary>
        /// Shown only by HideTester3, at the height of the adapter label it replaces.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblwificode1;
        private DevComponents.DotNetBar.LabelX lblregion1;
        /// <summary>
        /// Both pictures always receive the same image from UpdatedEndFaceType.
        /// </summary>
        private System.Windows.Forms.PictureBox EndFaceType_img_01;
        private System.Windows.Forms.PictureBox EndFaceType_img_02;
        /// <summary>
        /// Caption shown together with the pictures by HideEndFaceType.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblEndFace;
    }
}
