/*
 * Shows the results stored in one test record as a set of tabs, one per test, in a resizable
 * dialog. AddNewTabs picks the tab set from the record's media type, or from its test type for the
 * two device platforms, and stores a TabInfo per tab at the same index as the tab. A tab's
 * DetailTabForm is only built by LoadSelectedTab when that tab is first shown, and it is kept for
 * later visits. UpdateDetail runs the steps in a fixed order: tear down old forms, validate, add
 * tabs, select the remembered default tab, load it, then restore the size. Static fields carry the
 * last chosen tab per media type and the last dialog size over to later dialogs.
 * m_selectingProgramatically silences the tab-change handlers while code, not the user, changes
 * tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using TesterInterfaceBase;

using TextLib;

namespace LinkWare
{

    /// <summary>
    /// The dialog only builds tabs once it has loaded; before that, setting a record just stores
    /// it.
    /// </summary>
    public class DetailDialog : Form
    {
        /// <summary>
        /// Pairs a tab with its test data. Its index in m_tabInfo always matches its tab's index in
        /// tabControl1.Tabs, because every AddTab overload adds to both in the same call.
        /// </summary>
        public class TabInfo
        {
            /// <summary>
            /// Used for tabs whose form needs no view state shared with other tabs.
            /// </summary>
            public TabInfo(TestID _testID)
            {
                TestInfo = new DetailTestInfo(_testID);
            }

            /// <summary>
            /// Each OTDR-related tab gets the dialog's single OtdrEventSync instance, so all such
            /// tabs of one record hold the same sync object.
            /// </summary>
            public TabInfo(TestID _testID,
                           OtdrEventSync otdrEvntSync)
            {
                DetailEventBasedTestInfo detailEventBasedTestInfo = new DetailEventBasedTestInfo(_testID);
                detailEventBasedTestInfo.EventSync = otdrEvntSync;
                TestInfo = detailEventBasedTestInfo;
            }

            /// <summary>
            /// MPO image tabs likewise share the dialog's one EndImageMPOFormSync.
            /// </summary>
            public TabInfo(TestID _testID,
                           EndImageMPOFormSync mpoImageFormSync)
            {
                TestInfo = new DetailTestInfoMpoImage(_testID, mpoImageFormSync);
            }

            /// <summary>
            /// Its Test and TestRecord are filled in only by LoadSelectedTab, just before the form
            /// is built.
            /// </summary>
            public DetailTestInfo TestInfo;
            /// <summary>
            /// Stays null until the tab is first selected and loaded; the cleanup and dispose loops
            /// skip null entries.
            /// </summary>
            public DetailTabForm TabForm;
        }

        /// <summary>
        /// These are static, so they are shared by every DetailDialog. There is one remembered tab
        /// per media type, and NotSet means no preference is stored.
        /// </summary>
        private static TestID m_defaultTwistedPairTabID = TestID.NotSet;
        private static TestID m_defaultCoaxTabID = TestID.NotSet;
        private static TestID m_defaultFiberTabID = TestID.NotSet;
        private static TestID m_defaultLinkIQTabID = TestID.NotSet;

        /// <summary>
        /// The size the previous dialog was left at, so each new dialog opens at that size.
        /// SizeChanged updates it except while m_settingInitialWidth is set.
        /// </summary>
        private static int LastDialogWidth = 775;
        private static int LastDialogHeight = 550;

        private TestRecord             m_testRec;
        /// <summary>
        /// Replaced with a new list on each rebuild rather than cleared; 15 is only the starting
        /// capacity.
        /// </summary>
        private List<TabInfo>          m_tabInfo;
        /// <summary>
        /// Created in Load, and UpdateDetail does nothing before Load, so these exist before
        /// AddFiberTabs hands them out.
        /// </summary>
        private OtdrEventSync          m_otdrEventSync;
        private EndImageMPOFormSync    m_mpoImageFormSync;
        /// <summary>
        /// True from Load until FormClosed; UpdateDetail returns early at any other time.
        /// </summary>
        private bool                   m_loaded;
        private bool                   m_settingInitialWidth;
        /// <summary>
        /// Set while code clears, adds or selects tabs, so the SelectedTabChanging/Changed handlers
        /// return at once. They then neither build forms early nor overwrite the remembered default
        /// tab.
        /// </summary>
        private bool                   m_selectingProgramatically;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private System.Windows.Forms.Timer timer1;



        /// <summary>
        /// No tabs are built here; that waits for Load, which calls UpdateDetail(true).
        /// </summary>
        public DetailDialog(TestRecord trec)
        {
            m_testRec = trec;
            m_selectingProgramatically = false;
            m_tabInfo = new List<TabInfo>(15);
            m_loaded = false;
            InitializeComponent();
        }

        /// <summary>
        /// Stores the wanted tab as the default for this record's media before Load, so
        /// SelectDefaultTab selects it when the tabs are first built.
        /// </summary>
        public DetailDialog(TestRecord trec, TestID testTypeToSelect) : this(trec)
        {
            // update default test type
            DetailDialog.SetDefaultTabType(trec, testTypeToSelect);
        }

        /// <summary>
        /// Calls Cleanup on each form built so far. It neither disposes the forms nor empties
        /// m_tabInfo; UpdateDetail and ClearDetailDialog do that separately.
        /// </summary>
        public void CleanUp()
        {
            foreach (TabInfo tabInfo in m_tabInfo)
            {
                if (tabInfo.TabForm != null)
                {
                    tabInfo.TabForm.Cleanup();
                }
            }
        }

        /// <summary>
        /// The sync objects must exist before UpdateDetail(true) adds fiber tabs that capture them.
        /// justLoaded is true because there are no old tabs to tear down yet.
        /// </summary>
        private void DetailDialog_Load(object sender, EventArgs e)
        {
            m_loaded = true;

            m_otdrEventSync = new OtdrEventSync();
            m_mpoImageFormSync = new EndImageMPOFormSync();

            UpdateDetail(true);
            CenterToParent();
        }

        /// <summary>
        /// Remembers size changes made by the user so the next dialog can reuse them.
        /// </summary>
        private void DetailDialog_SizeChanged(object sender, EventArgs e)
        {
            if (!m_settingInitialWidth)
            {
                DetailDialog.LastDialogWidth = this.Width;
                DetailDialog.LastDialogHeight = this.Height;
            }
        }

        /// <summary>
        /// Replaces the record and rebuilds with full teardown. Before Load it only stores the
        /// record, which Load then shows.
        /// </summary>
        public void UpdateDetail(TestRecord trec)
        {
            m_testRec = trec;
            UpdateDetail(false);
        }

        /// <summary>
        /// The default tab is stored in every case, but tabs are rebuilt only when trec differs
        /// from the current record. For the same record the new default is not applied until the
        /// next rebuild.
        /// </summary>
        public void UpdateDetail(TestRecord trec, TestID testTypeToSelect)
        {
            // update default test type
            DetailDialog.SetDefaultTabType(trec, testTypeToSelect);

            if (trec != m_testRec)
            {
                UpdateDetail(trec);
            }
        }

        /// <summary>
        /// Shared rebuild. justLoaded true skips the teardown step, and nothing happens until Load
        /// has run and a record is set.
        /// </summary>
        private void UpdateDetail(bool justLoaded)
        {
            if (!m_loaded || m_testRec == null)
            {
                return;
            }

            try
            {
                if (!justLoaded)
                {

                    // Forms get their Cleanup call before the tabs are removed and the forms
                    // disposed.
                    CleanUp();

                    // clear tab pages used for reporting. return if no test results found
                    m_selectingProgramatically = true;

                    // Clearing tabs can change the selected tab, so the flag is set first to keep
                    // the handlers from loading forms mid-teardown.
                    tabControl1.Tabs.Clear();
                    for (int i = 0; i < m_tabInfo.Count; i++)
                    {
                        if (m_tabInfo[i].TabForm != null)
                        {
                            m_tabInfo[i].TabForm.Dispose();
                        }
                    }
                    m_tabInfo = new List<TabInfo>(15);

                    m_selectingProgramatically = false;
                }

                // Throws for unreadable data. The catch below then shows the message, and after a
                // teardown the dialog is left with no tabs.
                ValidateTestRecord();

                // Tabs are added, then a default is chosen, and only then is a form built. That
                // way only the selected tab's form is built here.
                AddNewTabs();

                SelectDefaultTab();

                LoadSelectedTab();

                // Setting Width fires SizeChanged before Height is restored. Without the flag,
                // that event would store the current height into LastDialogHeight before it is
                // read. For example, a stored 550 would be lost to whatever height the dialog had.
                // MinimumSize (700x450) still clamps both values.
                m_settingInitialWidth = true;
                this.Width = DetailDialog.LastDialogWidth;
                this.Height = DetailDialog.LastDialogHeight;
                m_settingInitialWidth = false;
                // Set the dialog size 1 pixel at a time so that the tabs decide how much space they need
                // and the view is set to fit within the maximizes dialog size
                this.Width += 1;
                this.Width -= 1;

            }
            catch (Exception ex)
            {
                // Any failure during the rebuild, including the validation exceptions, ends here
                // as a message box instead of escaping the Load or update call.
                MyMessageBox.Show(DataString.Text(ex));
            }
        }

        /// <summary>
        /// Does nothing for a null record. Otherwise it asks the record to check its serialized
        /// data and turns a failed deserialize into one of two exceptions.
        /// </summary>
        private void ValidateTestRecord()
        {
            if (m_testRec != null)
            {
                // Make sure our serialized data is valid
                m_testRec.CheckSerializedResultValid();
                if (m_testRec.DeserializeError)
                {
                    // There was a problem deserializing. Throw this
                    // exception so that the LinkWare-specific message
                    // is displayed rather than a generic "unreadable" status.
                    // This is NOT expected to get thrown
                    if (m_testRec.LastRecTooNew)
                    {
                        // A record from a newer format gets its own exception, so its message
                        // differs from the one for corrupt data.
                        throw new VersionTooNewException();
                    }
                    else
                    {
                        throw new TestDataCorruptException();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the default in the static slot for the record's media. A null record or missing
        /// metadata counts as NotSet media, and then nothing is stored. NotSet media stores only
        /// for the two device platforms.
        /// </summary>
        public static void SetDefaultTabType(TestRecord trec, TestID defaultTestType)
        {
            RecordMetaData rec = trec != null ? trec.GetMetaData() : null;
            MediaType media = rec != null ? rec.Media : MediaType.NotSet;

            switch (media)
            {
                case MediaType.TwistedPair:
                    DetailDialog.m_defaultTwistedPairTabID = defaultTestType;
                    break;
                case MediaType.Coax:
                    DetailDialog.m_defaultCoaxTabID = defaultTestType;
                    break;
                case MediaType.Fiber:
                    DetailDialog.m_defaultFiberTabID = defaultTestType;
                    break;
                case MediaType.NotSet:
                    // any LinkWare test works here since we only save 1 tab id for all smartpoe / telcopassivepoe / cabletester / swithctester/ wifi/ ipcamera / networkanalyzer
                    if (rec != null &&
                        (rec.Platform == ResultPlatform.LinkIQ ||
                         rec.Platform == ResultPlatform.LinkIQDuo))
                    {
                        DetailDialog.m_defaultLinkIQTabID = defaultTestType;
                    }
                    break;

            }
        }

        /// <summary>
        /// Tab order is wire map, then one scalar tab, then one tab per frequency test in the order
        /// GetFrequencyTests returns them.
        /// </summary>
        private void AddCopperTabs()
        {
            ICopperResult copperRes = m_testRec.GetCopperInterface();

            if (copperRes != null)
            {
                if (copperRes.HasWireMapTest())
                {
                    AddTab(Txt.WIRE_CHOICE_PNT, TestID.WireMap);
                }

                // Only one scalar tab is added, however many scalar tests the record has. Its id
                // is the first scalar type found.
                TestID scalarTestID = HasScalarTest(copperRes);
                if (scalarTestID != TestID.NotSet)
                {
                    //LoopStatus says "Voltage" so we make this generic and say "Measurements"
                    AddTab(Txt.TAB_PAIR, scalarTestID);
                }

                // Each TestID is cast to TestIDFrequency, which relies on the two enums sharing
                // numeric values for these tests.
                var listTestIDType = TestRecord.GetFrequencyTests();
                foreach (TestID testID in listTestIDType)
                {
                    if (copperRes.HasFrequencyTest((TestIDFrequency)testID))
                    {
                        AddTab(testID);
                    }
                }
            }
        }

        /// <summary>
        /// Appended after the media or switch tabs, only when the record holds a network test.
        /// </summary>
        private void AddNetworkTab()
        {
            INetworkResult networkRes = m_testRec.GetNetworkTestInterface();

            if (networkRes != null)
            {
                if (networkRes.HasNetworkTest())
                {
                    AddTab(Txt.NETTEST, TestID.Network);
                }
            }
        }

        /// <summary>
        /// Tab order follows this method's order: OTDR bidirectional table and average, OTDR per
        /// end, loss, MPO loss, channel and fault map, end images, MPO images, real-time traces,
        /// power, then multi-fiber results.
        /// </summary>
        private void AddFiberTabs()
        {
            IOtdrResult      otdrRes       = m_testRec.GetOtdrInterface();
            IFiberResult     fiberLossRes  = m_testRec.GetFiberLossPowerInterface();
            IMpoLossResult   mpoLossRes    = m_testRec.GetMpoLossInterface();
            IFiberImageResult fiberImgRes  = m_testRec.GetFiberImageInterface();
            IMpoImageResult  mpoImgRes     = m_testRec.GetMpoImageInterface();
            IMpoLossResult   mpoLossResult = m_testRec.GetMpoLossInterface();

            if (otdrRes != null)
            {
                if (otdrRes.HasOtdrBidirAvgTable())
                {
                    // do this before checking if bidirectional avgTest record exits
                    // its used to reduce the save file size 
                    AddTab(TestID.OtdrBidirAvgTable, m_otdrEventSync, "");
                }

                if (otdrRes.HasOtdrBidirAvgTest())
                {
                    // do this before checking directional records exists. 
                    // its used to reduce the save file size
                    AddOtdrTab(TestID.OtdrBidirAvg, m_otdrEventSync);
                }

                if (otdrRes.HasOtdrTest(FiberEnd.End1))
                {
                    AddOtdrTab(TestID.OtdrEnd1, m_otdrEventSync);
                }

                if (otdrRes.HasOtdrTest(FiberEnd.End2))
                {
                    AddOtdrTab(TestID.OtdrEnd2, m_otdrEventSync);
                }

            }

            if (fiberLossRes != null)
            {
                if (fiberLossRes.HasLossTest(FiberEnd.End1))
                {
                    LossTest loss = fiberLossRes.GetLossTest(FiberEnd.End1);
                    // A length-only END1 result gets the LengthOnlyFiber id; any other END1 result is
                    // LossEnd1. END2 is always LossEnd2.
                    TestID lossTestID = (loss != null && loss.IsLengthOnlyTest()) ? TestID.LengthOnlyFiber : TestID.LossEnd1;
                    AddTab(lossTestID);
                }

                if (fiberLossRes.HasLossTest(FiberEnd.End2))
                {
                    AddTab(TestID.LossEnd2);
                }
            }

            if (mpoLossRes != null)
            {
                if(mpoLossRes.HasMpoLossTest())
                {
                    // The summary tab comes before the per-end MPO tabs.
                    AddTab(Txt.SM_SUMMARY, TestID.MpoLossSummary);
                }

                if (mpoLossRes.HasMpoLossTest(FiberEnd.End1))
                {
                    // Both tabs for one end carry the same id and differ only in caption. So both
                    // load the same GetMpoLossTest result, and an exact default match in
                    // SelectDefaultTab picks the first of the two.
                    AddTab(Txt.SM_1310END1, TestID.MpoLossEnd1);
                    AddTab(Txt.SM_1550END1, TestID.MpoLossEnd1);
                }

                if (mpoLossRes.HasMpoLossTest(FiberEnd.End2))
                {
                    AddTab(Txt.SM_1310END2, TestID.MpoLossEnd2);
                    AddTab(Txt.SM_1550END2, TestID.MpoLossEnd2);
                }
            }

            if (otdrRes != null)
            {
                if (otdrRes.HasChannelMapTest())
                {
                    AddTab(TestID.ChannelMap);
                }

                if (otdrRes.HasFaultMapTest())
                {
                    // The fault map shares the OTDR sync object with the OTDR trace tabs.
                    AddTab(TestID.FaultMap, m_otdrEventSync, "");
                }
            }

            if (fiberImgRes != null)
            {
                if (fiberImgRes.HasImageTest(FiberEnd.End1))
                {
                    AddTab(TestID.ImageEnd1);
                }

                if (fiberImgRes.HasImageTest(FiberEnd.End2))
                {
                    AddTab(TestID.ImageEnd2);
                }
            }

            if (mpoImgRes != null)
            {
                if (mpoImgRes.HasMpoFiberImage(FiberEnd.End1))
                {
                    // The caption may be changed to a single-image caption inside AddMpoImageTab.
                    AddMpoImageTab(TestID.ImageMpoEnd1, m_mpoImageFormSync);
                }

                if (mpoImgRes.HasMpoFiberImage(FiberEnd.End2))
                {
                    AddMpoImageTab(TestID.ImageMpoEnd2, m_mpoImageFormSync);
                }
            }

            if (otdrRes != null)
            {
                if (otdrRes.HasRealTimeOtdrTest(FiberEnd.End1))
                {
                    AddTab(TestID.RealTimeTraceEnd1);
                }

                if (otdrRes.HasRealTimeOtdrTest(FiberEnd.End2))
                {
                    AddTab(TestID.RealTimeTraceEnd2);
                }
            }

            if (fiberLossRes != null)
            {
                if (fiberLossRes.HasPowerTest(FiberEnd.End1))
                {
                    AddTab(TestID.PowerEnd1);
                }

                if (fiberLossRes.HasPowerTest(FiberEnd.End2))
                {
                    AddTab(TestID.PowerEnd2);
                }

                // Multi-fiber results reuse the LossEnd1 and LossEnd2 ids; LoadSelectedTab falls
                // back to GetMultiTest when GetLossTest returns null. Only the caption follows
                // IsLoss: with IsLoss false the tab reads as PowerEnd1 but still carries LossEnd1.
                if (fiberLossRes.HasMultiTest(FiberEnd.End1))
                {
                    MultiFiberTest test = fiberLossRes.GetMultiTest(FiberEnd.End1);
                    if (test != null)
                    {
                        string tabText = test.IsLoss ? EnumString.Text(TestID.LossEnd1) : EnumString.Text(TestID.PowerEnd1);
                        AddTab(tabText, TestID.LossEnd1);
                    }
                }

                if (fiberLossRes.HasMultiTest(FiberEnd.End2))
                {
                    MultiFiberTest test = fiberLossRes.GetMultiTest(FiberEnd.End2);
                    if (test != null)
                    {
                        string tabText = test.IsLoss ? EnumString.Text(TestID.LossEnd2) : EnumString.Text(TestID.PowerEnd2);
                        AddTab(tabText, TestID.LossEnd2);
                    }
                }
            }
        }

        /// <summary>
        /// Coax gets at most two tabs: the first scalar result under a measurements caption, and
        /// insertion loss.
        /// </summary>
        private void AddCoaxTabs()
        {
            ICopperResult copperRes = m_testRec.GetCopperInterface();

            if (copperRes != null)
            {
                TestID scalarTestID = HasScalarTest(copperRes);
                if (scalarTestID != TestID.NotSet)
                {
                    AddTab(Txt.MEASUREMENTS, scalarTestID);
                }

                if (copperRes.HasFrequencyTest(TestIDFrequency.InsertionLoss))
                {
                    AddTab(TestID.InsertionLoss);
                }
            }
        }

        /// <summary>
        /// All AddTab variants add the tab and its TabInfo together, which keeps the index pairing
        /// m_tabInfo relies on.
        /// </summary>
        private void AddTab(TestID testType)
        {
            tabControl1.CreateTab(EnumString.Text(testType));
            m_tabInfo.Add(new TabInfo(testType));
        }

        private void AddTab(String tabTitle, TestID testType)
        {
            tabControl1.CreateTab(tabTitle);
            m_tabInfo.Add(new TabInfo(testType));
        }

        /// <summary>
        /// extraTabText is added to the end of the test type's caption when it is not empty.
        /// </summary>
        private void AddTab(TestID testType,
                            OtdrEventSync otdrEvtSync,
                            String extraTabText = "")
        {
            String tabText = EnumString.Text(testType);

            if (!String.IsNullOrEmpty(extraTabText))
            {
                tabText += extraTabText;
            }

            tabControl1.CreateTab(tabText);
            m_tabInfo.Add(new TabInfo(testType, otdrEvtSync));
        }

        /// <summary>
        /// The caption comes from OtdrText, which is given whether the record is an OTDR span. A
        /// missing record or missing metadata counts as not a span.
        /// </summary>
        private void AddOtdrTab(TestID testType,
                                OtdrEventSync otdrEvtSync)
        {
            RecordMetaData rec = m_testRec != null ? m_testRec.GetMetaData() : null;
            bool isOtdrSpan = rec != null && rec.IsOtdrSpan;

            tabControl1.CreateTab(EnumString.OtdrText(testType, isOtdrSpan));
            m_tabInfo.Add(new TabInfo(testType, otdrEvtSync));
        }

        /// <summary>
        /// When the record holds a single image for this end, the tab is captioned as a plain end
        /// image. Its id stays ImageMpoEnd1/2, so LoadSelectedTab still reads it with
        /// GetMpoImageTest.
        /// </summary>
        private void AddMpoImageTab(TestID testType, EndImageMPOFormSync formSync)
        {
            TabItem newTab = tabControl1.CreateTab(EnumString.Text(testType));
            m_tabInfo.Add(new TabInfo(testType, formSync));

            IMpoImageResult mpoImg = m_testRec.GetMpoImageInterface();
            if (mpoImg != null && mpoImg.isMpoImageSingle(testType))
            {
                if (testType == TestID.ImageMpoEnd1)
                {
                    newTab.Text = EnumString.Text(TestID.ImageEnd1);
                }
                else
                {
                    newTab.Text = EnumString.Text(TestID.ImageEnd2);
                }
            }
        }

        /// <summary>
        /// Builds the form for the selected tab the first time it is shown. Its data is fetched by
        /// mapping the tab's TestID to a category and calling the matching getter on the record.
        /// </summary>
        private void LoadSelectedTab()
        {
            int selectedTab = tabControl1.SelectedTabIndex;
            if (selectedTab < 0 || selectedTab >= tabControl1.Tabs.Count)
            {
                return;       // no tab selected
            }

            if (m_testRec == null)
            {
                return;      // record must be loaded to continue
            }
            
            TabInfo        info = m_tabInfo[selectedTab];
            DetailTabForm formToShow = info != null ? info.TabForm : null;
            TestID        testID = info != null ? info.TestInfo.TestType : TestID.NotSet;

            // A tab that already has a form is left as is, so going back to a tab keeps its
            // earlier state.
            if (formToShow != null)
            {
                return;     // already displayed            
            }

            
            // The first test in the record's brief supplies the data for the device-platform
            // categories further down.
            ResultBrief   result = m_testRec != null ? m_testRec.GetBrief() : null;
            TestBrief     testRes = result != null ? result[0] : null;

            ResultTest    res = null;
            // The record is cast straight to each result interface, since the tabs were only added
            // after the same interfaces reported a matching test.
            switch (TesterInterfaceBase.EnumMapper.TestTypeToCategory(testID))
            {
                case TestIDCategory.CopperScalar:
                    res = ((ICopperResult)m_testRec).GetScalarTest((TestIDScalar)testID);
                    break;
                case TestIDCategory.CopperFrequency:
                    res = ((ICopperResult)m_testRec).GetFrequencyTest((TestIDFrequency)testID);
                    break;
                case TestIDCategory.CopperWireMap:
                    res = ((ICopperResult)m_testRec).GetWireMapTest();
                    break;
                case TestIDCategory.FiberEventMap:
                    res = ((IOtdrResult)m_testRec).GetEventMapTest();
                    break;
                case TestIDCategory.FiberOtdr:
                    // FiberTestTypeToEnd turns an end-specific id, such as an End1 trace, into the
                    // FiberEnd used by the getter.
                    res = ((IOtdrResult)m_testRec).GetOtdrTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    break;
                case TestIDCategory.FiberOtdrBidirAvgTable:
                    res = ((IOtdrResult)m_testRec).GetOtdrBidirAvgTable();
                    break;
                case TestIDCategory.FiberChannelMap:
                    res = ((IOtdrResult)m_testRec).GetChannelMapTest();
                    break;
                case TestIDCategory.FiberFaultMap:
                    res = ((IOtdrResult)m_testRec).GetFaultMapTest();
                    break;
                case TestIDCategory.FiberRealTimeTrace:
                    res = ((IOtdrResult)m_testRec).GetRealTimeOtdrTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    break;
                case TestIDCategory.FiberLoss:
                    // Multi-fiber tabs reuse the loss ids, so when there is no plain loss test the
                    // multi-fiber result for that end is used.
                    res = ((IFiberResult)m_testRec).GetLossTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    if (res == null)
                    {
                        res = ((IFiberResult)m_testRec).GetMultiTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    }
                    break;
                case TestIDCategory.FiberMpoLoss:
                    res = ((IMpoLossResult)m_testRec).GetMpoLossTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    break;
                case TestIDCategory.MpoLossSummary:
                    {
                        // If both ends exist, end 2's worst-loss entries not already in end 1's
                        // list (by Contains) are added to that list, and end 1's test is shown.
                        // For example, [a,b] and [b,c] give [a,b,c]. With one end only, that end
                        // is shown; with neither, res stays null.
                        MpoLossTest testEnd1 = ((IMpoLossResult)m_testRec).GetMpoLossTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd(TestIDFiber.MpoLossEnd1));
                        MpoLossTest testEnd2 = ((IMpoLossResult)m_testRec).GetMpoLossTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd(TestIDFiber.MpoLossEnd2));

                        if (testEnd1 != null && testEnd2 != null)
                        {
                            foreach (var worstLoss in testEnd2.WorstLossDataPerWavelengthList)
                            {
                                if (!testEnd1.WorstLossDataPerWavelengthList.Contains(worstLoss))
                                {
                                    testEnd1.WorstLossDataPerWavelengthList.Add(worstLoss);
                                }
                            }
                            res = testEnd1;
                        }
                        else
                        {
                            res = testEnd1 != null ? testEnd1 : testEnd2;
                        }

                    }
                    break;
                case TestIDCategory.FiberPower:
                    // Mirrors the loss case: a power tab falls back to the multi-fiber result for
                    // its end.
                    res = ((IFiberResult)m_testRec).GetPowerTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    if (res == null)
                    {
                        res = ((IFiberResult)m_testRec).GetMultiTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    }
                    break;
                case TestIDCategory.FiberImage:
                    // One category covers both plain and MPO end images, so the id picks the
                    // getter.
                    if (testID == TestID.ImageEnd1 || testID == TestID.ImageEnd2)
                    {
                        res = ((IFiberImageResult)m_testRec).GetImageTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    }
                    else if (testID == TestID.ImageMpoEnd1 || testID == TestID.ImageMpoEnd2)
                    {
                        res = ((IMpoImageResult)m_testRec).GetMpoImageTest(TesterInterfaceBase.EnumMapper.FiberTestTypeToEnd((TestIDFiber)testID));
                    }
                    break;
                case TestIDCategory.Network:
                    res = ((INetworkResult)m_testRec).GetNetworkTest();
                    break;
                case TestIDCategory.CableTestWiremap:
                case TestIDCategory.CableTestLength:
                case TestIDCategory.CableTestDataRate:
                    // Wiremap, length and data-rate tabs all receive the same cable test object;
                    // only their ids differ.
                    res = testRes.cableTest;
                    break;
                case TestIDCategory.SwitchSummary:
                case TestIDCategory.PoeSummary:
                case TestIDCategory.PoeDualA:
                case TestIDCategory.PoeDualB:
                case TestIDCategory.Ping:
                    // decide the mrx report based on the Iotest run.
                    if (m_testRec.GetMetaData().Type != TestID.WifiConnect.ToString())
                    {
                        res = testRes.switchPoETest;
                    }
                    else
                    {
                        res = testRes.wifiConnectTest;
                    }
                    break;
                case TestIDCategory.TelcoPassivePoe:
                    res = testRes.telcoPassivePoeTest;
                    break;
                case TestIDCategory.WifiConnect:
                case TestIDCategory.WifiGraph:
                    res = testRes.wifiConnectTest;
                    break;
            }


            // Hosts a borderless, docked form inside the tab's panel.
            if (tabControl1.Tabs[selectedTab] != null)
            {
                TabItem tab = tabControl1.Tabs[selectedTab];

                //set the data before we add to parents control
                info.TestInfo.Test = res;
                info.TestInfo.TestRecord = m_testRec;

                DetailTabForm form = new DetailTabForm(info.TestInfo);
                form.SetParentTab(tab);
                // A Form must not be top-level to be added to another control's Controls
                // collection.
                form.TopLevel = false;
                form.Visible = true;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;

                // The form is stored in TabForm only once it has been placed in a panel. If the
                // tab has no TabControlPanel, the next selection builds it again.
                TabControlPanel panel = tab.AttachedControl as TabControlPanel;
                if (panel != null)
                {
                    panel.Controls.Add(form);
                    m_tabInfo[selectedTab].TabForm = form;
                }

                // 'Focus()' seems to work only when this thread has not finished (at its core or associated 
                // message handling which may not even look like an explicit loop to your client-side code). 
                // The quick solution to this is putting the function in a timer (threading timer at that, 
                // not form timer) whose interval is microscopic relative to messages-per-second. start it, 
                // and have it execute its single child thread after the parent thread returns to a tick 
                // cycle of the OS-level message-pumping since that's where the Focus() command can finally 
                // catch up with another Form beneath its IWindowTarget.DefWndProc. 
                // Using a timer here causes Focus to work on a scroll bar as well as the title bar
                timer1.Start();
            }
        }



        /// <summary>
        /// Returns the first scalar type the record holds, in the order Enum.GetValues yields them
        /// (sorted by value), or NotSet if none. The cast back to TestID relies on shared numeric
        /// values.
        /// </summary>
        private TestID HasScalarTest(ICopperResult copperRes)
        {
            if (copperRes != null)
            {
                // has a scalar result. return the first one type 
                foreach (TestIDScalar testType in Enum.GetValues(typeof(TestIDScalar)))
                {
                    if (testType != TestIDScalar.NotSet && copperRes.HasScalarTest(testType))
                    {
                        return (TestID)testType;
                    }
                }
            }

            return TestID.NotSet;
        }

        /// <summary>
        /// After a user switch, builds the tab if needed and remembers it as the default for this
        /// media.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (m_selectingProgramatically)
            {
                return;   // no action right now
            }

            LoadSelectedTab();
            
            UpdateDefaultTabType();
        }

        /// <summary>
        /// Runs before the switch. If the target tab already holds its form (assumed to be the
        /// panel's first control), that form is reset to its default sub-tab and reloaded. A tab
        /// not yet built has an empty panel and is left to the Changed handler.
        /// </summary>
        private void tabControl1_SelectedTabChanging(object sender, TabStripTabChangingEventArgs e)
        {
            if (m_selectingProgramatically)
            {
                return;   // no action right now
            }

            if (e.NewTab != null && e.NewTab.AttachedControl is TabControlPanel)
            {
                // about to switch tabs

                TabControlPanel tabPanel = e.NewTab.AttachedControl as TabControlPanel;
                if (tabPanel != null && tabPanel.Controls.Count > 0)
                {
                    // found panel which holds the tab form

                    DetailTabForm form = tabPanel.Controls[0] as DetailTabForm;

                    if (form != null)
                    {
                        // set tabform to select the default 
                        form.SelectDefaultSubTab();
                        form.LoadSelectedSubTab();
                    }
                }
            }

        }

        /// <summary>
        /// Unlike SetDefaultTabType, NotSet media stores the tab for any platform.
        /// </summary>
        private void UpdateDefaultTabType()
        {
            // Stores the selected tab's id in the slot for the record's media. Unlike
            // SetDefaultTabType, NotSet media here writes the device-platform slot for any
            // platform.
            int selectedTab = tabControl1.SelectedTabIndex;
            if (selectedTab >= 0 && selectedTab < tabControl1.Tabs.Count)
            {

                RecordMetaData rec = m_testRec != null ? m_testRec.GetMetaData() : null;
                MediaType media = rec != null ? rec.Media : MediaType.NotSet;


                switch (media)
                {
                    case MediaType.TwistedPair:
                        DetailDialog.m_defaultTwistedPairTabID = m_tabInfo[selectedTab].TestInfo.TestType;
                        break;
                    case MediaType.Coax:
                        DetailDialog.m_defaultCoaxTabID = m_tabInfo[selectedTab].TestInfo.TestType;
                        break;
                    case MediaType.Fiber:
                        DetailDialog.m_defaultFiberTabID = m_tabInfo[selectedTab].TestInfo.TestType;
                        break;
                    case MediaType.NotSet:
                        // any LinkWare test works here since we only save 1 tab id for all smartpoe / telcopassivepoe / cabletester / swithctester/ wifi/ ipcamera / networkanalyzer
                        DetailDialog.m_defaultLinkIQTabID = m_tabInfo[selectedTab].TestInfo.TestType;
                        break;
                }
            }
        }

        /// <summary>
        /// Empties the dialog without calling CleanUp on the forms. With m_testRec null,
        /// UpdateDetail(bool) then returns early until a new record is passed in.
        /// </summary>
        public void ClearDetailDialog()
        {
            m_testRec = null;

            tabControl1.Tabs.Clear();
            for (int i = 0; i < m_tabInfo.Count; i++)
            {
                if (m_tabInfo[i].TabForm != null)
                {
                    m_tabInfo[i].TabForm.Dispose();
                }
            }

            Text = "";

            m_tabInfo = new List<TabInfo>(15);
        }

        /// <summary>
        /// Three paths: normal records with serialized data get media tabs, the two device
        /// platforms get device tabs, and anything else gets one placeholder tab with id NotSet.
        /// </summary>
        private void AddNewTabs()
        {
            // Creating the first tab may select it. The flag keeps the handlers quiet, and
            // LoadSelectedTab is called explicitly later.
            m_selectingProgramatically = true;

            // Media tabs are used only for records from other platforms that have serialized
            // result data.
            if (m_testRec != null && m_testRec.GetMetaData().Platform != ResultPlatform.LinkIQ && m_testRec.GetMetaData().Platform != ResultPlatform.LinkIQDuo && m_testRec.HasSerializedResult())
            {
                // add tab pages used for reporting. return if no test results found
    
                RecordMetaData rec = m_testRec != null ? m_testRec.GetMetaData() : null;

                if (rec != null)
                {

                    // The caption is the record's cable ID; SelectDefaultTab sets it again.
                    this.Text = rec.GetCableID();

                    switch (rec.Media)
                    {
                        case MediaType.TwistedPair:
                            AddCopperTabs();
                            break;
                        case MediaType.Fiber:
                            AddFiberTabs();
                            break;
                        case MediaType.Coax:
                            AddCoaxTabs();
                            break;
                        default:
                            // do not add any tabs
                            break;
                    }
                    // The network tab comes after the media tabs, even when the media type adds
                    // none.
                    AddNetworkTab();
                }
            }
            else if (m_testRec.GetMetaData().Platform == ResultPlatform.LinkIQ ||
                     m_testRec.GetMetaData().Platform == ResultPlatform.LinkIQDuo)
            {
                // mrx results
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
                {
                    AddCableTestTabs();
                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
                {
                    AddSwitchPoeTestTabs();
                }
                else if (m_testRec.GetMetaData().Type == TestID.WifiConnect.ToString() ||
                         m_testRec.GetMetaData().Type == TestID.Wifigraph.ToString())
                {
                    AddWifiTestTabs();
                }
                else
                {
                    // Any other device test type gets the single telco passive PoE tab.
                    AddTelcoPassiveTestTabs();
                }
            }
            else
            {
                // Records with no usable data get a single placeholder tab whose id is NotSet.
                AddTab(Txt.TEST_RESULT_DATA, TestID.NotSet);
            }
            m_selectingProgramatically = false;

        }

        /// <summary>
        /// All three tabs read the brief's cable test in LoadSelectedTab; only their ids differ.
        /// </summary>
        private void AddCableTestTabs()
        {
            AddTab(Txt.ARROYO_WIREMAP, TestID.CableWiremap);
            AddTab(Txt.ARROYO_DATARATES, TestID.CableTestDataRate);
            AddTab(Txt.ARROYO_LENGTH, TestID.CableTestLength);
        }

        /// <summary>
        /// The switch summary tab is always added. Ping and the three PoE tabs follow only when
        /// their tester-info flags parse as true, and a network tab is added last when present.
        /// </summary>
        private void AddSwitchPoeTestTabs()
        {
            ResultBrief rec = m_testRec != null ? m_testRec.GetBrief() : null;
            TestBrief testRes = rec != null ? rec[0] : null;

            AddTab(Txt.ARROYO_SWITCH, TestID.SwitchSummary);

            // Convert.ToBoolean treats a null string as false and throws FormatException for text
            // other than true/false. That exception reaches the catch in UpdateDetail.
            String s = testRes.switchPoETest.GetTesterInfomation("PingTest");
            if (Convert.ToBoolean(s) == true)
            {
                AddTab(Txt.PING_TESTS, TestID.Ping);
            }

            s = testRes.switchPoETest.GetTesterInfomation("PoeTest");
            if (Convert.ToBoolean(s) == true)
            {
                AddTab(Txt.ARROYO_POE_SINGLE, TestID.PoeSummary);
                AddTab(Txt.ARROYO_POE_DUALA, TestID.PoeDualA);
                AddTab(Txt.ARROYO_POE_DUALB, TestID.PoeDualB);
            }

            AddNetworkTab();
        }

        /// <summary>
        /// Adds no tabs at all when the brief has no Wi-Fi test.
        /// </summary>
        private void AddWifiTestTabs()
        {
            ResultBrief rec = m_testRec != null ? m_testRec.GetBrief() : null;
            TestBrief testRes = rec != null ? rec[0] : null;

            if (testRes.wifiConnectTest == null)
            {
                return;
            }

            AddTab(Txt.ELROY_WIFI, TestID.WifiConnect);
            
            // List.Find returns null when no entry has the label. The graph tab needs all three
            // entries.
            TesterDataInfo graph = testRes.wifiConnectTest.lstTesterData.Find((item) => { return item.Label == "signalStrengthGraph"; });
            TesterDataInfo txrate = testRes.wifiConnectTest.lstTesterData.Find((item) => { return item.Label == "txRate"; });
            TesterDataInfo rxrate = testRes.wifiConnectTest.lstTesterData.Find((item) => { return item.Label == "rxRate"; });

            // IP Camera test result do not contain graph information
            if (graph != null && txrate != null && rxrate != null)
            {
               AddTab(Txt.ELROY_WIFI_GRAPH, TestID.Wifigraph);
            }

            // The ping tab depends on the pingTestEnabled tester-info flag.
            bool isPingEnabled = Convert.ToBoolean(testRes.wifiConnectTest.GetTesterInfomation("pingTestEnabled"));
            if (isPingEnabled == true)
            {
                AddTab(Txt.PING_TESTS, TestID.Ping);
            }
        }

        private void AddTelcoPassiveTestTabs()
        {
            AddTab(Txt.ARROYO_TELCOPASSIVEPOE, TestID.TelcoPassivePoe);
        }

        /// <summary>
        /// Chooses the first tab whose id equals the stored default for this media. Failing that,
        /// it picks the first tab in the same category. For example, with tabs [A,B,C], where B and
        /// C share the default's category but none equals it, index 1 is selected.
        /// </summary>
        private void SelectDefaultTab()
        {
            RecordMetaData rec = m_testRec != null ? m_testRec.GetMetaData() : null;

            m_selectingProgramatically = true;

            if (rec != null)
            {
                // Sets the caption here as well, since AddNewTabs sets it only on the media-tab
                // path.
                this.Text = rec.GetCableID();

                // determine default test type to show
                TestID defaultTestType = TestID.NotSet;

                switch (rec.Media)
                {
                    case MediaType.TwistedPair:
                        defaultTestType = m_defaultTwistedPairTabID;
                        break;
                    case MediaType.Fiber:
                        defaultTestType = m_defaultFiberTabID;
                        break;
                    case MediaType.Coax:
                        defaultTestType = m_defaultCoaxTabID;
                        break;
                    case MediaType.NotSet:
                        if (rec.Platform == ResultPlatform.LinkIQ ||
                            rec.Platform == ResultPlatform.LinkIQDuo)
                        {
                            defaultTestType = m_defaultLinkIQTabID;
                        }
                        break;
                }

                // With no stored default, or no matching tab, the selection is left as the control
                // has it.
                if (defaultTestType != TestID.NotSet)
                {
                    int tabIndexToSelect = -1;   // none selected

                    // find tab index of default test type
                    for (int i = 0; i < m_tabInfo.Count; i++)
                    {
                        if (m_tabInfo[i].TestInfo.TestType == defaultTestType)
                        {
                            tabIndexToSelect = i;
                            break;
                        }
                        else if ((TesterInterfaceBase.EnumMapper.TestTypeToCategory(m_tabInfo[i].TestInfo.TestType) == TesterInterfaceBase.EnumMapper.TestTypeToCategory(defaultTestType)) && (tabIndexToSelect == -1))
                        {
                            // first match of type category
                            tabIndexToSelect = i;
                        }
                    }

                    // select default tab
                    if (tabIndexToSelect != -1)
                    {
                        // The flag is set, so the Changed handler skips this. UpdateDetail calls
                        // LoadSelectedTab right after.
                        tabControl1.SelectedTabIndex = tabIndexToSelect;
                    }
                }
            }

            m_selectingProgramatically = false;
        }

        /// <summary>
        /// Forms are cleaned up but not disposed here. m_loaded false makes later UpdateDetail
        /// calls do nothing.
        /// </summary>
        private void DetailDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            CleanUp();

            m_loaded = false;
        }

        private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            LwHelp.ShowTopic(LwHelpTopic.RecDetail);
        }

        /// <summary>
        /// Stops itself first, so each Start gives exactly one focus attempt. The timer is enabled
        /// from construction, so its first tick can come before any tab exists; it then returns.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();
            int selectedTab = tabControl1.SelectedTabIndex;
            if (m_testRec == null || selectedTab < 0 || selectedTab >= tabControl1.Tabs.Count)
            {
                return;
            }

            TabInfo info = m_tabInfo[selectedTab];
            DetailTabForm formToShow = info != null ? info.TabForm : null;

            if (formToShow != null)
            {
                formToShow.Focus();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the timer; tab forms are not in it.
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
        /// Wires the tab events, Load, SizeChanged and FormClosed, and enables the timer from the
        /// start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemHotBackground2 = Color.FromArgb(255, 220, 100);
            this.tabControl1.ColorScheme.TabItemSelectedBackground = Color.FromArgb(255, 249, 237);
            this.tabControl1.ColorScheme.TabItemSelectedBackground2 = Color.FromArgb(255, 255, 128);
            this.tabControl1.ColorScheme.TabItemSelectedText = Color.DarkBlue;
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new Font("Microsoft Sans Serif", 8.25F);
            this.tabControl1.SelectedTabIndex = -1;
            this.tabControl1.Size = new Size(717, 433);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Text = "tabControl1";
            this.tabControl1.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            this.tabControl1.SelectedTabChanging += new TabStrip.SelectedTabChangingEventHandler(this.tabControl1_SelectedTabChanging);
            this.tabControl1.HelpRequested += new HelpEventHandler(this.tabControl1_HelpRequested);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // DetailDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(717, 433);
            this.Controls.Add(this.tabControl1);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(700, 450);
            this.Name = "DetailDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DetailDialog";
            this.FormClosed += new FormClosedEventHandler(this.DetailDialog_FormClosed);
            this.Load += new EventHandler(this.DetailDialog_Load);
            this.SizeChanged += new EventHandler(this.DetailDialog_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
