/*
 * Finds duplicate test records and lets the caller delete them, and fills the test summary list
 * and its detail labels for the current test. CheckForCopiedRecords re-sorts the record table by
 * [TimeSpan] ascending and walks it, so records with the same time stamp come one after another.
 * Each record is checked against the earlier records in its group by TestIfRecordIsCopy.
 * DeleteCopies takes positions in that same sort order, so it must be given positions produced
 * under that sort. LoadTestPanelSummary adds rows to lvTests, and UpdateTesterAdditionInfo maps a
 * selected row's text back to the labels and serial-number group shown for it.
 */
namespace LinkWare
{
    #region Using Directives

    using System;
    using System.Threading;
    using System.Drawing;
    using System.Data.OleDb;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Security;
    using System.Security.Principal;
    using System.Linq;

    using SQLiteSpace;
    using LinkWareData;
    using TextLib;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using TesterInterfaceBase;

    #endregion

    //------------------------------------------------------------------------
    // CLASS: DocForm
    //------------------------------------------------------------------------
    public partial class DocForm : Form
    {
        #region Functions

        //--------------------------------------------------------------------
        // Searches the records for copies and reports each one found to ui.
        //--------------------------------------------------------------------
        public void CheckForCopiedRecords(FindRecordCopiesUI ui)
        {
            // The current row position and sort are saved here so they can be put back once the
            // scan ends, whether it finishes or is canceled.
            RecTbl rec = this.Rec;
            int orgRowPos = rec.RowPos;
            string orgSort = rec.Sort;
            rec.Sort = "[TimeSpan] ASC";
            // The query is re-run after the sort changes so the walk below sees rows ordered by
            // time stamp.
            rec.Query();

            // With an empty table or a failed MoveFirst the loop is skipped, yet progress still
            // starts and ends and NO_COPIES_FOUND is shown because copies stays 0.
            bool rcdsAvail = (rec.RowCount > 0 && rec.MoveFirst());

            ui.InitializeProgress(rec.RowCount);
            ui.StatusText(Txt.SEARCHING_FOR_COPIES, Color.Black);

            // A lastTimeStamp of 0 means no group is open yet, so a record whose time stamp is 0
            // always starts a new group and is never compared.
            long lastTimeStamp = 0;
            List<RecTblRecordSignature> sameTimeStampRecs = null;
            int copies = 0;

            while (rcdsAvail)
            {
                // Example with time stamps 100, 100, 200: A opens group [A]; B matches 100 and is
                // tested against [A], then added; C differs and opens a new group. In a group of
                // three matching records, the second and third are both reported against the
                // first, since the search stops at the first match.
                RecTblRecordSignature recSig = rec.GetRecordSignature();
                if (lastTimeStamp != 0 && sameTimeStampRecs != null  && 
                    sameTimeStampRecs.Count > 0 && recSig.timeStamp == lastTimeStamp)
                {
                    RecTblRecordCopy copy = this.TestIfRecordIsCopy(sameTimeStampRecs, recSig);
                    if (copy != null)
                    {
                        ui.ReportCopy(copy);
                        copies++;
                    }
                }
                else
                {
                    sameTimeStampRecs = new List<RecTblRecordSignature>();
                    lastTimeStamp = recSig.timeStamp;
                }

                // Every record joins its group, even one just reported as a copy, so later records
                // with the same time stamp are compared against it as well.
                sameTimeStampRecs.Add(recSig);
                ui.IncrementProgress();
                
                // The sleep and DoEvents let the window repaint and a cancel click be handled
                // between records. Each record costs at least 20 ms, so 1,000 records take at
                // least 20 seconds.
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();

                if (ui.IsCanceled())
                {
                    // Breaking out skips only the rest of the walk; the sort and row position are
                    // still restored below.
                    break;
                }

                rcdsAvail = rec.MoveNext();
            }

            ui.ProgressDone();
            // The old sort is set back and queried, then the old row is reselected only if its
            // position still lies within 1..RowCount.
            rec.Sort = orgSort;
            rec.Query();
            if (orgRowPos > 0 && orgRowPos <= rec.RowCount)
            {
                rec.Move(orgRowPos);
            }
            // When copies were found, no closing status is set here; each one was already passed
            // to ui.ReportCopy.
            if (copies == 0)
            {
                ui.StatusText(Txt.NO_COPIES_FOUND, Color.Green);
            }
        }
        //--------------------------------------------------------------------
        // Tests if recToEvaluate is a copy of any of the other test records.
        // sameTimeStampRecs contains test records whose test-starts time is
        // the same as recToEvaluate.
        // The single result hash is compared first, then the MD5 of the
        // test results binary.
        // If a copy is detected, returns a RecTblRecordCopy containing
        // recToEvaluate and the sameTimeStampRec that matches it.
        // If a copy is not detected, null is returned.
        //--------------------------------------------------------------------
        private RecTblRecordCopy
        TestIfRecordIsCopy(List<RecTblRecordSignature> sameTimeStampRecs,
            RecTblRecordSignature recToEvaluate)
        {
            // An empty or null group gives null, so the record is treated as not a copy.
            if (sameTimeStampRecs == null || sameTimeStampRecs.Count == 0)
            {
                return null;
            }

            // See if singleResultHash values match.  If so, its definitely a copy
            foreach (RecTblRecordSignature rec in sameTimeStampRecs)
            {
                // An equal singleResultHash with any group member ends the search at once, before
                // any MD5 lookup is made.
                if (recToEvaluate.singleResultHash == rec.singleResultHash)
                {
                    return new RecTblRecordCopy(recToEvaluate, rec);
                }
            }

            // The evaluated record's MD5 is stored on its signature. Because the caller then adds
            // that signature to the group, later records in the same group reuse the stored value
            // instead of looking it up again.
            recToEvaluate.resultBinaryMd5 = 
                this.DbMgr.GetResultBinaryMD5(recToEvaluate.singleResultHash);

            foreach (RecTblRecordSignature rec in sameTimeStampRecs)
            {
                // Group members fetch their MD5 only while it is still empty, so each member
                // normally costs one lookup per group.
                if (String.IsNullOrEmpty(rec.resultBinaryMd5))
                {
                    rec.resultBinaryMd5 = 
                        this.DbMgr.GetResultBinaryMD5(rec.singleResultHash);
                }
                
                // An empty or null MD5 on the evaluated record never counts as a match, so two
                // records that both lack a result binary are not flagged by this step.
                if (!String.IsNullOrEmpty(recToEvaluate.resultBinaryMd5) && recToEvaluate.resultBinaryMd5 == rec.resultBinaryMd5)
                {
                    return new RecTblRecordCopy(recToEvaluate, rec);
                }
            }

            return null;
        }
        #endregion
        //--------------------------------------------------------------------
        // PROP: SelectedRecords
        // This property returns a generic list of integer values that
        // correspond to the selected records (rows) in this.Rec the user
        // had selected.
        // Returns an empty list if no rows selected.
        //--------------------------------------------------------------------
        public List<int> SelectedRecords
        {
            get
            {
                // The capacity is preset to the selection size; the list is empty, not null, when
                // nothing is selected.
                List<int> rows = new List<int>(this.list.SelectedRows.Count);

                if (this.list.SelectedRows.Count > 0)
                {
                    DataGridViewRow[] selectedRows = 
                        new DataGridViewRow[this.list.SelectedRows.Count];
                    
                    // Copy this.list.SelectedRows into rows array
                    this.list.SelectedRows.CopyTo(selectedRows, 0);

                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        // A row whose Index is negative is not part of the grid's row order and is
                        // skipped. The order of the result follows SelectedRows, not ascending
                        // index.
                        if (selectedRows[i] != null && selectedRows[i].Index >= 0)
                        {
                            rows.Add(selectedRows[i].Index);
                        }
                    }
                }

                return rows;
            }
        }
        #region DeleteCopies
        //-----------------------------------------------------------------------
        // FUNC: DeleteCopies
        // Called when user wants to delete records flagged as copies.
        // Takes a list of int values that are the Rec positions, in time-stamp
        // order, of records flagged as copies.
        // We do NOT support multi select operations on a single record and
        // so "rows" should contain no duplicate values.
        // If confirmMsg is given, asks the user if they are sure before
        // deleting.  If the user OKs the delete, the records are deleted and
        // the list is updated.
        // Returns the number of records deleted.
        //-----------------------------------------------------------------------
        public int DeleteCopies(List<int> rows, string confirmMsg)
        {
            // With a null or empty confirmMsg no question is asked and deletion starts at once;
            // any answer other than Yes returns 0 and changes nothing.
            if (!string.IsNullOrEmpty(confirmMsg) &&
                MyMessageBox.Show(confirmMsg, LinkWareApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return (0);
            }

            MainForm mf = LinkWareApp.MF;
            // The rows are positions in the time-stamp order CheckForCopiedRecords searched in.
            string orgSort = this.Rec.Sort;
            // This must match the sort CheckForCopiedRecords scanned with; under any other sort
            // the positions in rows would select different records.
            this.Rec.Sort = "[TimeSpan] ASC";
            this.Rec.Query();
            mf.ProgressStart(Txt.DELETING_RECORD_COPIES, "", rows.Count, false);
            // Each row is marked deleted through Edit, Deleted and Update rather than removed, and
            // progress advances by one per position.
            for (int i = 0; i < rows.Count; i++)
            {
                int row = rows[i];
                this.Rec.Move(row);
                this.Rec.Edit();
                this.Rec.Deleted = true;
                this.Rec.Update();
                mf.ProgressValue(i + 1, "");
            }

            mf.ProgressEnd();
            // The sort is set back, the form is flagged as modified, and the list and trash icon
            // are refreshed. The count returned is the number of positions processed, and is 0 for
            // an empty list.
            this.Rec.Sort = orgSort;
            this.Modified = true;
            this.StuffList();
            this.SetTrashIcon();
            return (rows.Count);
        }
        #endregion

        #region PingTestInfo
        /// <summary>
        /// Null, empty, whitespace and a lone hyphen, also with spaces around it, all count as no
        /// value before the tester fields are parsed.
        /// </summary>
        private static bool IsEmptyOrHyphen(string input)
        {
            return string.IsNullOrWhiteSpace(input) || input.Trim() == "-";
        }
        private void UpdateTesterAdditionInfo(int index)
        {
            // Only the first test brief of the current record is used for the details shown.
            TestRecord record = m_flwFile.GetCurrentRecord();
            ResultBrief recBrief = record?.GetBrief();
            TestBrief tb = recBrief?[0];

            // index must be a valid position in lvTests.Items; the indexer checks the range before
            // the null test is reached.
            ListViewItem ltv = lvTests.Items[index];
            if (ltv == null) { return; }

            // Base state: the info group is shown and lblStatus and lblMargin are hidden, and each
            // branch below shows again what it needs.
            gpInfo.Visible = true;
            lblStatus.Visible = false;
            lblMargin.Visible = false;

            // The row text is matched case-insensitively and replaced by the matching Txt caption,
            // so the label gets the exact localized casing. Text that matches none gives an empty
            // name.
            lblTestName.Text = ltv.Text.ToLower() == Txt.ARROYO_SWITCH.ToLower() ? Txt.ARROYO_SWITCH :
                               ltv.Text.ToLower() == Txt.ARROYO_POE.ToLower() ? Txt.ARROYO_POE :
                               ltv.Text.ToLower() == Txt.ARROYO_UNEXPECTED_VOLTAGE.ToLower() ? Txt.ARROYO_UNEXPECTED_VOLTAGE :
                               ltv.Text.ToLower() == Txt.ARROYO_PASSIVE_POE.ToLower() ? Txt.ARROYO_PASSIVE_POE : 
                               ltv.Text.ToLower() == Txt.ARROYO_TELCO_LABEL.ToLower() ? Txt.ARROYO_TELCO_LABEL : 
                               ltv.Text.ToLower() == Txt.ARROYO_WIREMAP.ToLower() ? Txt.ARROYO_WIREMAP :
                               ltv.Text.ToLower() == Txt.ARROYO_LENGTH.ToLower() ? Txt.ARROYO_LENGTH :
                               ltv.Text.ToLower() == Txt.PING_TESTS.ToLower() ? Txt.PING_TESTS : 
                               ltv.Text.ToLower() == Txt.ARROYO_DATARATES.ToLower() ? Txt.ARROYO_DATARATES : string.Empty;
            // The limit line shows only when the brief has a limit. lblMargin is made visible
            // here, and the type branches below may hide or reset it.
            lblInfo1.Text = Txt.LIMIT_PNT + ": " + tb.Limit;
            lblInfo1.Visible = !string.IsNullOrEmpty(tb.Limit);
            lblMargin.Visible = true;

            // The record type is compared with the enum name as a string. The four type checks are
            // separate ifs, so each one runs on its own.
            if (record.GetMetaData().Type == TestID.Cable.ToString())
            {
                tb.cableTest.LengthFormat = MySettings.LengthFormat;
                tb.cableTest.NumberFormat = MySettings.NumberFormat;

                // Only the Length, Wire Map and Data Rate rows pick a tester value; any other row
                // gets an empty status before localization.
                var lblStatusText = ltv.Text.ToLower() == Txt.ARROYO_LENGTH.ToLower() ? tb.cableTest.GetTesterInfomation("Length", true) :
                                    ltv.Text.ToLower() == Txt.ARROYO_WIREMAP.ToLower() ? tb.cableTest.GetTesterInfomation("Wire Map", true) :
                                    ltv.Text.ToLower() == Txt.ARROYO_DATARATES.ToLower() ? tb.cableTest.GetTesterInfomation("Data Rate", true) :
                                    string.Empty;
                lblStatusText = TesterInterfaceBase.CableTest.GetLocalizedTestStatus(lblStatusText);
                // The Length row shows its value under the length caption. Other rows show
                // "Status:" followed by the upper-cased localized status.
                lblMargin.Text = ltv.Text.ToLower() == Txt.ARROYO_LENGTH.ToLower() ? Txt.ARROYO_LENGTH + ": " + lblStatusText : Txt.STATUS + ": " + lblStatusText.ToUpper();

                if (ltv.Text.ToLower() == Txt.ARROYO_DATARATES.ToLower())
                {
                    // For the data-rate row the limit line is replaced by the measured rate.
                    lblInfo1.Text = Txt.ARROYO_RATE + ": " + tb.cableTest.GetTesterInfomation("Rate", true);
                    lblInfo1.Visible = !string.IsNullOrEmpty(lblInfo1.Text);
                }

                ShowSerialNumberGroup(tb, tb.cableTest.GetTesterInfomation("Serial Number", true));
            }

            if (record.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
            {
                if (ltv.Text.ToLower() == Txt.ARROYO_SWITCH.ToLower())
                {
                    lblMargin.Text = Txt.ARROYO_SWITCH_NAMELABEL + ": " + tb.switchPoETest.GetTesterInfomation("Switch Name");
                    lblInfo1.Text = Txt.ARROYO_VLAN + ": " + tb.switchPoETest.GetTesterInfomation("VLAN ID");                 
                    lblInfo1.Visible = !string.IsNullOrEmpty(lblInfo1.Text);
                }
                else if (ltv.Text.ToLower() == Txt.ARROYO_POE.ToLower())
                {
                    // -1 marks a class or wattage that was missing, a hyphen, or, for wattage, not
                    // a number.
                    int hwClassID = -1, SWClassID = -1, watsAtSw = -1, watsAt = -1;
                    string maxWattsAt = string.Empty;

                    var swClassID = tb.switchPoETest.GetTesterInfomation("SWClassIdSingle");
                    var hwclassID = tb.switchPoETest.GetTesterInfomation("hwClassIdSingle");
                    var watsAtPdSw = tb.switchPoETest.GetTesterInfomation("watsAtPdSw");
                    var watsAtPd = tb.switchPoETest.GetTesterInfomation("watsAtPd");

                    if (!IsEmptyOrHyphen(swClassID))
                    {
                        // Class IDs use Int32.Parse, so a value that is neither empty, a hyphen
                        // nor an integer throws here. The wattages below use TryParse and stay -1
                        // instead.
                        SWClassID = Int32.Parse(swClassID);
                    }

                    if (!IsEmptyOrHyphen(hwclassID))
                    {
                        hwClassID = Int32.Parse(hwclassID);
                    }

                    if (!IsEmptyOrHyphen(watsAtPdSw) && double.TryParse(watsAtPdSw, out double watsSw))
                    {
                        watsAtSw = (int)Math.Round(watsSw);
                    }

                    if (!IsEmptyOrHyphen(watsAtPd) && double.TryParse(watsAtPd, out double watsSt))
                    {
                        watsAt = (int)Math.Round(watsSt);
                    }

                    // Example: hw "2" and sw "-" give classID 2. Watts "12.6" at the switch and
                    // "4.4" at the device round to 13 and 4, so the text "12.6" is shown. The
                    // rounding is only used to compare, and a tie picks the device value.
                    int classID = Math.Max(hwClassID, SWClassID);
                    maxWattsAt = watsAtSw > watsAt ? watsAtPdSw : watsAtPd;
                    lblMargin.Text = Txt.ARROYO_STATUS + ": " + tb.switchPoETest.GetTesterInfomation("statusSingle");
                    // When both class IDs are -1, the caption is shown with nothing after it.
                    lblInfo1.Text = Txt.ARROYO_CLASS + ": " + (classID == -1 ? string.Empty : classID.ToString());
                    lblStatus.Text = Txt.ARROYO_ATPD + ": " + maxWattsAt + SwitchPoETest.GetShortUnit(tb.switchPoETest.GetTesterInfomation("watsAtUnit"));

                    lblStatus.Visible = true;
                    lblInfo1.Visible = !string.IsNullOrEmpty(lblInfo1.Text);
                    lblMargin.Visible = !string.IsNullOrEmpty(lblMargin.Text);
                }
                else if (ltv.Text.ToLower() == Txt.PING_TESTS.ToLower())
                {
                    // The ping row shows no margin or info text, only the serial-number group
                    // below.
                    lblMargin.Text = string.Empty;
                    lblInfo1.Text = string.Empty;
                    lblInfo1.Visible = !string.IsNullOrEmpty(lblInfo1.Text);
                }

                // The serial-number group is refreshed for every row of a switch/PoE record,
                // whichever row was selected.
                ShowSerialNumberGroup(tb, tb.switchPoETest.GetTesterInfomation("Serial Number"));
            }

            if (record.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
            {
                // Telco and passive PoE rows hide the margin line but keep the name and limit set
                // above.
                lblMargin.Visible = false;
                ShowSerialNumberGroup(tb, tb.telcoPassivePoeTest.GetTesterInfomation("Serial Number"));
            }

            if (record.GetMetaData().Type == TestID.WifiConnect.ToString())
            {
                // Every WiFi label is cleared first, overriding the name mapped above. Rows other
                // than the two matched below are left blank.
                lblTestName.Text = lblMargin.Text = lblInfo1.Text = lblInfo3.Text = lblInfo4.Text = string.Empty;
                if (ltv.Text.ToLower() == Txt.ELROY_WIFI.ToLower())
                {
                    lblTestName.Text = Txt.ELROY_APINFO;
                    lblMargin.Text = Txt.NETTEST + ": " + tb.wifiConnectTest.GetTesterInfomation("Networks");
                    lblInfo1.Text = Txt.NAME + ": " + tb.wifiConnectTest.GetTesterInfomation("Name");
                    lblInfo3.Text = Txt.ELROY_BAND + ": " + tb.wifiConnectTest.GetTesterInfomation("Band");
                    lblInfo4.Text = Txt.ELROY_PRIMARY_CHANNEL + ": " + tb.wifiConnectTest.GetTesterInfomation("Primary Channel");
                }

                if (ltv.Text.ToLower() == Txt.ELROY_PING.ToLower())
                {
                    lblTestName.Text = Txt.ELROY_PING;
                    lblMargin.Text = Txt.ELROY_TARGET_IP_ADDRESS + ": " + tb.wifiConnectTest.GetTesterInfomation("pingTargetIPAddress");
                    lblInfo1.Text = Txt.ELROY_UNIT_IPV4_ADDRESS + ": " + tb.wifiConnectTest.GetTesterInfomation("unitIPV4Addres");
                    lblInfo3.Text = Txt.ELROY_MAX_ROUND_TRIP_TIME + ": " + tb.wifiConnectTest.GetTesterInfomation("MaxRoundTripTime");
                }

                // Each WiFi line is shown only if a branch above filled it.
                lblMargin.Visible = !string.IsNullOrEmpty(lblMargin.Text);
                lblInfo1.Visible = !string.IsNullOrEmpty(lblInfo1.Text);
                lblInfo3.Visible = !string.IsNullOrEmpty(lblInfo3.Text);
                lblInfo4.Visible = !string.IsNullOrEmpty(lblInfo4.Text);
            }
        }

        public void ShowSerialNumberGroup(TestBrief testBrief, string serialNumber)
        {
            // Both groups start hidden. gbRemote is never shown again here, and gbMain stays
            // hidden when no main tester is found or the brief has no metadata.
            gbMain.Visible = false;
            gbRemote.Visible = false;
            TestMetaData metaData = testBrief.MetaData;
            if (metaData == null) return;

            var modelName = string.Empty;
            Tester tester = null;

            // Tester1 is chosen first; Tester2 is used only when Tester1 is missing or not the
            // main tester.
            if (metaData.Tester1 != null && metaData.Tester1.IsMain)
            {
                tester = metaData.Tester1;
            }
            else if (metaData.Tester2 != null && metaData.Tester2.IsMain)
            {
                tester = metaData.Tester2;
            }

            if (tester != null)
            {
                gbMain.Visible = true;
                modelName = EnumString.Text(tester.ModelID);

                // The group caption is cleared, and the model name, serial caption and serial
                // number are joined with spaces into a single label.
                gbMain.Text = string.Empty;
                lblMainSn.Text = modelName + " " + Txt.SERIAL_NUMBER_LABEL + " " + serialNumber;
                lblMainAdapter.Text = tester.ModuleName;
                // The adapter line is hidden when the module name is null or empty.
                lblMainAdapter.Visible = !string.IsNullOrEmpty(tester.ModuleName);
            }
        }
        private void LoadTestPanelSummary(TestBrief testBrief)
        {
            // Rows are appended to lvTests without clearing it. Each summary entry of each test
            // kind present adds rows whose text UpdateTesterAdditionInfo later maps back.
            if (testBrief.cableTest != null)
            {
                var data = testBrief.cableTest.lstTesterData.ToArray();
                foreach (var item in data)
                {
                    if (item.IsSummary)
                    {
                        testBrief.cableTest.LengthFormat = MySettings.LengthFormat;
                        testBrief.cableTest.NumberFormat = MySettings.NumberFormat;

                        // A summary label other than Wire Map, Length or Data Rate still adds a
                        // row, but with empty text.
                        string testName = item.Label.ToLower() == "Wire Map".ToLower() ? Txt.ARROYO_WIREMAP :
                            item.Label.ToLower() == "Length".ToLower() ? Txt.ARROYO_LENGTH :
                            item.Label.ToLower() == "Data Rate".ToLower() ? Txt.ARROYO_DATARATES : string.Empty;

                        ListViewItem newitem = lvTests.Items.Add(testName);
                        // Unit entries show the raw tester value. Other entries show the localized
                        // status in upper case, and the colour comes from the entry's own value.
                        newitem.SubItems.Add(item.IsUnit ? testBrief.cableTest.GetTesterInfomation(item.Label, true) : TesterInterfaceBase.CableTest.GetLocalizedTestStatus(testBrief.cableTest.GetTesterInfomation(item.Label, true).ToString()).ToUpper());
                        newitem.ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.CableTest.GetTestStatus(item.Value.ToString()));
                    }
                }
            }

            if (testBrief.switchPoETest != null)
            {
                var data = testBrief.switchPoETest.lstTesterData.ToArray();
                foreach (var item in data)
                {
                    // Only the "Switch" summary entry adds rows, and the Switch, PoE and ping rows
                    // all show the same OverallStatus.
                    if (item.IsSummary && item.Label == "Switch")
                    {
                        string status = testBrief.switchPoETest.GetTesterInfomation("OverallStatus");

                        ListViewItem switchItem = lvTests.Items.Add(Txt.ARROYO_SWITCH);
                        switchItem.SubItems.Add(TesterInterfaceBase.SwitchPoETest.GetLocalizedTestStatus(status));
                        switchItem.ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.SwitchPoETest.GetTestStatus(status.ToString()));

                        // Convert.ToBoolean on a string gives false for null, accepts "True" or
                        // "False" in any case, and throws on any other text, so the PoE and ping
                        // rows depend on these flags being well formed.
                        if (Convert.ToBoolean(testBrief.switchPoETest.GetTesterInfomation("PoeTest")))
                        {
                            ListViewItem poeItem = lvTests.Items.Add(Txt.ARROYO_POE);
                            poeItem.SubItems.Add(TesterInterfaceBase.SwitchPoETest.GetLocalizedTestStatus(status));
                            poeItem.ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.SwitchPoETest.GetTestStatus(status.ToString()));
                        }
                        if (Convert.ToBoolean(testBrief.switchPoETest.GetTesterInfomation("PingTest")))
                        {
                            ListViewItem pingItem = lvTests.Items.Add(Txt.PING_TESTS);
                            pingItem.SubItems.Add(TesterInterfaceBase.SwitchPoETest.GetLocalizedTestStatus(status));
                            pingItem.ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.SwitchPoETest.GetTestStatus(status.ToString()));
                        }
                    }
                }
            }

            if (testBrief.telcoPassivePoeTest != null)
            {
                var data = testBrief.telcoPassivePoeTest.lstTesterData.ToArray();
                foreach (var item in data)
                {
                    if (item.IsSummary)
                    {
                        // Telco rows map the label case-insensitively, and an unmatched label
                        // gives an empty row name.
                        string testName = item.Label.ToLower() == "Unexpected Voltage".ToLower() ? Txt.ARROYO_UNEXPECTED_VOLTAGE :
                            item.Label.ToLower() == "Passive PoE".ToLower() ? Txt.ARROYO_PASSIVE_POE :
                            item.Label.ToLower() == "Telco".ToLower() ? Txt.ARROYO_TELCO_LABEL : string.Empty;
                        ListViewItem newitem = lvTests.Items.Add(testName);
                        // These rows get the upper-cased tester value and no status colour, so
                        // they keep the list's default text colour.
                        newitem.SubItems.Add(testBrief.telcoPassivePoeTest.GetTesterInfomation(item.Label).ToUpper());
                    }
                }
            }

            if (testBrief.wifiConnectTest != null)
            {
                var data = testBrief.wifiConnectTest.lstTesterData.ToArray();
                foreach (var item in data)
                {
                    if (item.IsSummary)
                    {
                        // The WiFi row itself is left uncoloured, while the optional ping row
                        // below is coloured by the same overall status.
                        string status = testBrief.wifiConnectTest.GetTesterInfomation("OverallStatus");
                        ListViewItem eObject = lvTests.Items.Add(Txt.ELROY_WIFI);
                        eObject.SubItems.Add(TesterInterfaceBase.WifiConnectTest.GetLocalizedTestStatus(status));

                        if (Convert.ToBoolean(testBrief.wifiConnectTest.GetTesterInfomation("pingTestEnabled")))
                        {
                            ListViewItem pingItem = lvTests.Items.Add(Txt.ELROY_PING);
                            pingItem.SubItems.Add(TesterInterfaceBase.WifiConnectTest.GetLocalizedTestStatus(status));
                            pingItem.ForeColor = StatusColor.RedBlueBlack(TesterInterfaceBase.WifiConnectTest.GetTestStatus(status.ToString()));
                        }
                    }
                }
            }

        }

        #endregion
        //--------------------------------------------------------------------
        // Form overrides
        //--------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; the base form is disposed
            // in both cases.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose( disposing );
        }
    }
}
