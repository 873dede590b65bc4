/*
 * Builds and runs the second-level tab strip for one test result's detail view. At load it picks a
 * tab set from the test's category, or from the record's briefs when there is no test, and records
 * each tab's kind in a list whose positions match the tab strip's. The form for a tab is built the
 * first time that tab is selected and embedded in its panel; later visits reuse it. The sub-tab
 * that opens first is remembered per test category in a static table shared by every instance and
 * updated whenever the user picks a tab. m_selectingProgramatically keeps the change handler from
 * loading or remembering during code-driven selection, and Cleanup releases the image forms and
 * the test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using TesterInterfaceBase;
using TextLib;
using LinkWare.DetailDialogs;
using System.Linq;

namespace LinkWare
{
	public partial class DetailTabForm : Form
	{
		#region ENUMS
		/// <summary>
		/// Static, so it is shared by every DetailTabForm and a choice made in one detail view
		/// carries over to the next. It is indexed by (int)TestIDCategory and sized for 27
		/// categories. Every entry starts as SubTabTypes.Detail because Detail is the enum's first
		/// member (value 0), so a category nobody has touched opens on its Detail tab when it has
		/// one.
		/// </summary>
		private static SubTabTypes[] m_defaultSubTabs = new SubTabTypes[27];

		/// <summary>
		/// The kind of a sub-tab decides which form LoadSelectedSubTab builds for it, and the kind,
		/// not the tab position, is what m_defaultSubTabs remembers.
		/// </summary>
		private enum SubTabTypes
		{
			Detail, TestInfo, WorstMargs, WorstVals, WorstIL, MainPlots, RemotePlots, HdTdr, HdTdx,
			OtdrEvents, OtdrFiberResults, OtdrPlots, OtdrSettings,
			ExpSummary, EventMap
		}
		#endregion

		#region CLASS MEMBERS
		/// <summary>
		/// Holds the test and record; its TestType sets the category in LoadSelectedSubTab and, for
		/// five test types, in DetailTabForm_Load. It also supplies the OTDR event sync or MPO
		/// image sync objects when it is one of the matching derived types.
		/// </summary>
		private DetailTestInfo m_testInfo;
		/// <summary>
		/// Null when testInfo has no test; then only Test Info tabs are built and
		/// LoadSelectedSubTabNoData does the loading. Cleanup disposes it.
		/// </summary>
		private ResultTest m_test;
		private TestRecord m_testRecord;
		/// <summary>
		/// True while code changes the selection, so tabControl1_SelectedTabChanged neither loads a
		/// form nor overwrites the remembered default.
		/// </summary>
		private bool m_selectingProgramatically;
		/// <summary>
		/// One entry per tab in tab order, so entry i describes tab i. Tabs are added only through
		/// AddTab and AddTabBriefInfo, which create the tab and its entry together to keep the
		/// indexes aligned.
		/// </summary>
		private List<SubTabInfo> m_subTabInfo;
		/// <summary>
		/// Passed only to MpoLossLengthForm; it stays null unless SetParentTab is called before
		/// that tab is first loaded.
		/// </summary>
		private TabItem _parentTabItem;
		
		#endregion


		/// <summary>
		/// A null testInfo leaves m_test and m_testRecord null, so DetailTabForm_Load takes neither
		/// branch and builds no tabs.
		/// </summary>
		public DetailTabForm( DetailTestInfo testInfo )
		{
			InitializeComponent();
            m_testInfo = testInfo;
            if ( testInfo != null )
            {
                m_test = testInfo.Test;
                m_testRecord = testInfo.TestRecord;

            }
			// The capacity of 5 is only a starting size; the list grows as tabs are added.
			m_subTabInfo = new List<SubTabInfo>( 5 );
			m_selectingProgramatically = false;
		}

		// Call to Dispose or Close all of the non-jumping forms in the sub-tabs.
		public void Cleanup()
		{
			// Only tabs whose form was stored in cleanableForm get Cleanup called; the image tabs
			// are the ones that set it.
			if (m_subTabInfo != null)
			{
				foreach (SubTabInfo info in m_subTabInfo)
				{
					if (info.cleanableForm != null)
					{
						info.cleanableForm.Cleanup();
					}
				}
			}
			// After this m_test still refers to the disposed test, so no further sub-tab should be
			// loaded from this form.
			if (m_test != null)
			{
				m_test.Dispose();
			}
		}

		#region SECOND-LEVEL TAB FORMATTING

		/// <summary>
		/// The flag is held for the whole tab build so that selection changes raised while tabs are
		/// being created do not load forms or update the remembered default. Afterwards the default
		/// tab is selected, again with events suppressed, and then loaded explicitly.
		/// </summary>
		private void DetailTabForm_Load(object sender, EventArgs e)
		{
			m_selectingProgramatically = true;
			if (m_test == null && m_testRecord != null)												// <--- Only test info tabs if there is no test available
			{
                // A fiber record gets one Test Info tab per brief found, each tied to its brief
                // index; any other record gets a single Test Info tab whose brief index is left at
                // 0.
                if (m_testRecord.IsFiber())
                {
                    ResultBrief brief = m_testRecord.GetBrief();

                    if( brief != null )
                    {
                        // The order of this list sets the order of the Test Info tabs. index
                        // counts only the briefs that are present, so it is the tab's position
                        // among these tabs, not among the list. Example: if only OtdrEnd1 and
                        // ImageEnd1 exist, their stored indexes are 0 and 1.
                        TestID[] testList = { TestID.LengthOnlyFiber, TestID.OtdrEnd1, TestID.OtdrEnd2, TestID.ImageEnd1 };
                        int index = 0;
                        foreach (TestID test in testList)
                        {
                            TestBrief testBrief = brief[test];
                            if (testBrief != null)
                            {
                                string info = EnumString.Text(testBrief.TestType) + " " + Txt.INFORMATION;
                                AddTabBriefInfo(info, SubTabTypes.TestInfo, index++);
                            }
                        }
                    }
				}
				else
				{
					AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
				}
			}
			else if (m_testRecord != null)
			{
				// In this branch m_test is never null, since a null test with a record takes the
				// first branch.
				TestIDCategory testCategory;
				// VFL, Fiber Polarity, ToneId, PPM and WiFi iPerf tests take their category from the detail test info.
                if ( m_test.TestType == TestID.Cable
                    || m_test.TestType == TestID.SwitchAndPoe
                    || m_test.TestType == TestID.TelcoPassivePoe
                    || m_test.TestType == TestID.WifiConnect
                    || m_test.TestType == TestID.Wifigraph )
                {
                    testCategory = EnumMapper.TestTypeToCategory(m_testInfo.TestType);
                }
                else
                {
                    testCategory = EnumMapper.TestTypeToCategory(m_test.TestType);
                }

                // A category with no case here adds no tabs; SelectDefaultSubTab then finds
                // nothing and LoadSelectedSubTab returns at its index check.
                switch (testCategory)
				{
					case TestIDCategory.CopperFrequency:
						AddFreqTestSubTabs();
						break;

					case TestIDCategory.CopperScalar:
						AddScalarTestSubTabs();
						break;

					case TestIDCategory.CopperWireMap:
						AddWireMapSubTabs();
						break;

					case TestIDCategory.Network:
						AddNetworkTestSubTabs();
						break;

					case TestIDCategory.FiberLoss:
					case TestIDCategory.FiberMpoLoss:
						AddLossTestSubTabs();
						break;

					case TestIDCategory.FiberPower:
						AddPowerTestSubTabs();
						break;

					case TestIDCategory.FiberEventMap:
						AddEventMapSubTabs();
						break;

					case TestIDCategory.FiberOtdr:
						AddOtdrSubTabs();
						break;

					case TestIDCategory.FiberOtdrBidirAvgTable:
						AddOtdrBidirAvgSubTabs();
						break;

					case TestIDCategory.FiberChannelMap:
						AddChannelMapSubTabs();
						break;

					case TestIDCategory.FiberFaultMap:
						AddFaultMapSubTabs();
						break;

					case TestIDCategory.FiberImage:
						AddFiberImageSubTabs();
						break;

					case TestIDCategory.FiberRealTimeTrace:
						AddFiberRealTimeTraceSubTabs();
						break;

                    case TestIDCategory.CableTestLength:
                    case TestIDCategory.CableTestDataRate:
                    case TestIDCategory.CableTestWiremap:
                    case TestIDCategory.PoeDualA:
                    case TestIDCategory.PoeSummary:
                    case TestIDCategory.TelcoPassivePoe:
                    case TestIDCategory.PoeDualB:
                    case TestIDCategory.SwitchSummary:
                    case TestIDCategory.WifiConnect:
                    case TestIDCategory.Ping:
                    case TestIDCategory.WifiGraph:
                        AddSubTabLinkIQTester();
                        break;

					default:
						break;
				}
			}
			m_selectingProgramatically = false;

			SelectDefaultSubTab();
			LoadSelectedSubTab();
		}

		/// <summary>
		/// Create sub-tabs for the frequency tests.
		/// No unit mode changes here.  The frequency test detail pages only need
		/// the Info objects, not the full TestPlotData.
		/// </summary>
		private void AddFreqTestSubTabs()
		{
			// The as-cast yields null for any other test type, and then no tabs at all are added.
			FrequencyTest freqTest = m_test as FrequencyTest;
			if (freqTest != null)
			{

                // Insertion loss gets one combined tab, shown if either lookup (flag true or
                // false) finds a measurement. Other frequency tests get Worst Margins from the
                // true lookup and Worst Values from the false one, each only when a measurement is
                // found.
                if (m_test.TestType == TestID.InsertionLoss)
                {
                    SingleMeasurement lowestILResultMainEnd = freqTest.GetWorstMeasurement(CopperEnd.Main, true);
                    SingleMeasurement lowestILResultRemoteEnd = freqTest.GetWorstMeasurement(CopperEnd.Main, false);

                    if (lowestILResultMainEnd != null || lowestILResultRemoteEnd != null)
                    {
                        AddTab(Txt.DETAIL_RES, SubTabTypes.WorstIL);
                    }
                }
                else
                {
                    if (freqTest.GetWorstMeasurement(CopperEnd.Main, true) != null)
                    {
                        AddTab(Txt.WORST_MARGINS, SubTabTypes.WorstMargs);
                    }
                    if (freqTest.GetWorstMeasurement(CopperEnd.Main, false) != null)
                    {
                        AddTab(Txt.WORST_VALUES, SubTabTypes.WorstVals);
                    }
                }
                // A graph tab is added only for an end that has plot data for this test type; Test
                // Info is always added last.
                ICopperResult copperInterface = m_testRecord.GetCopperInterface();
				if (copperInterface != null)
				{
					if (copperInterface.HasPlotData(m_test.TestType, CopperEnd.Main))
					{
						AddTab(Txt.MAIN_GRAPH, SubTabTypes.MainPlots);
					}
					if (copperInterface.HasPlotData(m_test.TestType, CopperEnd.Remote))
					{
						AddTab(Txt.REMOTE_GRAPH, SubTabTypes.RemotePlots);
					}
				}
				AddTab(Txt.TEST_INFO, SubTabTypes.TestInfo);
			}
		}

		/// <summary>
		/// Create sub-tabs for the scalar tests.
		/// </summary>
		private void AddScalarTestSubTabs()
		{
			// Detail is always present when a copper interface exists; the HD TDR and HD crosstalk
			// tabs depend on Tdr and Tdx plot data for the main end, whatever this test's own type
			// is.
			if (m_testRecord != null && m_testRecord.GetCopperInterface() != null)
			{
				AddTab(Txt.DETAIL_RES, SubTabTypes.Detail);

				ICopperResult copperInterface = m_testRecord.GetCopperInterface();

				if (copperInterface != null)
				{
					if (copperInterface.HasPlotData(TestID.Tdr, CopperEnd.Main))
					{
						AddTab(Txt.TDR_TITLE_PNT, SubTabTypes.HdTdr);
					}
					if (copperInterface.HasPlotData(TestID.Tdx, CopperEnd.Main))
					{
						AddTab(Txt.LNXT_CHOICE_PNT, SubTabTypes.HdTdx);
					}
				}
				AddTab(Txt.TEST_INFO, SubTabTypes.TestInfo);
			}
		}

		/// <summary>
		/// Create sub-tabs for the wire-map tests.
		/// </summary>
		private void AddWireMapSubTabs()
		{
			// An exact type comparison, so a class derived from WireMapTest gets no tabs, unlike
			// the is checks used for EventMapTest and OtdrBidirAvgTest.
			if (m_test.GetType() == typeof(WireMapTest))
			{
				AddTab(Txt.DETAIL_RES, SubTabTypes.Detail);
				AddTab(Txt.TEST_INFO, SubTabTypes.TestInfo);
			}
		}

		/// <summary>
		/// Create sub-tabs for the network tests.
		/// </summary>
		private void AddNetworkTestSubTabs()
		{
			if (m_test.GetType() == typeof(NetworkTest))
			{
				AddTab(Txt.DETAIL_RES, SubTabTypes.Detail);
				AddTab(Txt.TEST_INFO, SubTabTypes.TestInfo);
			}
		}

		/// <summary>
		/// Create sub-tabs for Fiber Loss tests.
		/// </summary>
		private void AddLossTestSubTabs()
		{
			// All three accepted types get the same two tabs; the Detail form built later depends
			// on the exact type and the category.
			if (m_test.GetType() == typeof(LossTest))
			{
				AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
				AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
			}
			else if (m_test.GetType() == typeof(MpoLossTest))
			{
				AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
				AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
			}
            else if (m_test.GetType() == typeof(MultiFiberTest))
            {
                AddTab(Txt.DETAIL_RES, SubTabTypes.Detail);
                AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
            }
        }

		/// <summary>
		/// Create sub-tabs for the fiber power tests.
		/// </summary>
		private void AddPowerTestSubTabs()
		{
			if (m_test.GetType() == typeof(PowerTest))
			{
				AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
				AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
			}
            else if (m_test.GetType() == typeof(MultiFiberTest))
            {
                AddTab(Txt.DETAIL_RES, SubTabTypes.Detail);
                AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
            }
        }

		/// <summary>
		/// Create sub-tabs for the event map tests.
		/// </summary>
		private void AddEventMapSubTabs()
		{
			// Only a Detail tab; there is no Test Info tab for event map tests.
			if (m_test is EventMapTest)
			{
				AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
			}
		}

		/// <summary>
		/// Create sub-tabs for the OTDR results.
		/// No unit mode changes in this case, since the tabs are all strings; the plot
		/// data is converted to ft or meters when it is read from the file.
		/// </summary>
		private void AddOtdrSubTabs()
        {
            // The tab order is event map (only when the test has a table), fiber results, events,
            // graph (left out for OtdrSmFaultFIMap), settings, then Test Info. Span tests use the
            // span titles for the first two.
            if (m_test.GetType() == typeof(OtdrTest))
            {
                OtdrTest otdrTest = (OtdrTest)m_test;

                // Event map tab line for now
                if (otdrTest.HasEventMapTbl)
                {
                    AddTab("EventMap", SubTabTypes.EventMap);
                }

                bool spanNotAutolaunch = otdrTest.IsSpan;

                AddTab(spanNotAutolaunch ? Txt.SPAN_RESULTS : Txt.OVERALL_RES, SubTabTypes.OtdrFiberResults);
                AddTab(spanNotAutolaunch ? Txt.SPAN_EVENTS : Txt.M_EVENTS, SubTabTypes.OtdrEvents);

				if (m_test.TestType != TestID.OtdrSmFaultFIMap)
				{
					AddTab( Txt.GRAPH, SubTabTypes.OtdrPlots );
				}
                AddTab( Txt.SETTINGS, SubTabTypes.OtdrSettings );
				AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
			}
		}

		/// <summary>
		/// Create sub-tabs for the bidirectional averaged OTDR results.
		/// </summary>
		private void AddOtdrBidirAvgSubTabs()
		{
			// A single Detail tab; bidirectional average results have no Test Info tab.
			if (m_test is OtdrBidirAvgTest)
			{
                AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );              
			}
		}

		/// <summary>
		/// Create sub-tabs for the WiredMap.
		/// </summary>
		private void AddChannelMapSubTabs()
		{
			if (m_test.GetType() == typeof(ChannelMapTest))
			{
				AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
				AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
			}
		}

		/// <summary>
		/// Create sub-tabs for the Fault Map.
		/// </summary>
		private void AddFaultMapSubTabs()
		{
			if (m_test.GetType() == typeof(FaultMapTest))
			{
				AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
				AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
			}
		}

        /// <summary>
        /// Default subtabs for a LinkIQ test, when in LinkWare tabbed view
        /// </summary>
		private void AddSubTabLinkIQTester()
		{
			// No type check is made; the category alone decided this set, and LoadSelectedSubTab
			// picks the Detail form by category.
			AddTab( Txt.DETAIL_RES, SubTabTypes.Detail );
			AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo );
		}

        /// <summary>
		/// Create sub-tabs for the fiber image test.
		/// </summary>
		private void AddFiberImageSubTabs()
        {
		    // Both single-fiber and MPO image tests get the same tabs; LoadSelectedSubTab later
		    // chooses among three image forms.
		    if ( m_test.GetType() == typeof( FiberImageTest ) ||
		         m_test.GetType() == typeof( FiberMpoImageTest ) )
		    {
		        AddTab( Txt.TAB_DETAIL, SubTabTypes.Detail );
                AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo);
		    }
        }		

        /// <summary>
		/// Create sub-tabs for the fiber real-time trace test.
		/// </summary>
		private void AddFiberRealTimeTraceSubTabs()
		{
	        // Reuses the OtdrPlots kind, which LoadSelectedSubTab fills only when m_test is
	        // exactly an OtdrTest, reading the real-time trace because of the category.
	        AddTab( Txt.GRAPH, SubTabTypes.OtdrPlots );
            AddTab( Txt.TEST_INFO, SubTabTypes.TestInfo);
        }

		/// <summary>
		/// User selected a new sub-tab - make sure its data is displayed.
		/// </summary>
		private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e )
		{
			// Ignore event if it occurs as a result of a programmatic tab changle Index
			if ( m_selectingProgramatically )
				return;

			// The previous cursor is saved so it can be restored after the form load, which can be
			// slow the first time a tab is opened.
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			LoadSelectedSubTab();
			// Runs after the load so that the user's pick becomes the opening tab for the next
			// detail view of this category.
			UpdateDefaultSubTab();
			Cursor.Current = cursor;
		}

		private void UpdateDefaultSubTab()
		{
			// An out-of-range index, such as -1 with no tabs, leaves the remembered defaults
			// unchanged.
			int newTabIndex = tabControl1.SelectedTabIndex;
			if (newTabIndex < 0 || newTabIndex >= m_subTabInfo.Count)
			{
				return;
			}

            if (m_test == null)
            {
                return;
            }

			// The category here comes from m_test.TestType directly, without the remapping
			// DetailTabForm_Load applies to five test types.
			TestIDCategory testCategory = EnumMapper.TestTypeToCategory(m_test.TestType);
			SubTabTypes prevSubTabType = m_defaultSubTabs[(int)testCategory];
			SubTabTypes newSubTabType = m_subTabInfo[newTabIndex].subTabType;
			m_defaultSubTabs[(int)testCategory] = newSubTabType;
			// Moving between data tabs changes only this category's entry. A move to or from Test
			// Info is copied to every other category. Example: choosing Test Info on an OTDR test
			// sets all other 26 entries to TestInfo; later moving from Test Info to Worst Values
			// on a frequency test stores WorstVals for that category and resets FiberOtdr to
			// OtdrEvents and every other category to Detail.
			bool subTabTypeChanges = (prevSubTabType == SubTabTypes.TestInfo || newSubTabType == SubTabTypes.TestInfo);

			// Sync the sub tab types.
			if (subTabTypeChanges)
			{
				for (int i = 0; i < m_defaultSubTabs.Length; ++i)
				{
					TestIDCategory category = (TestIDCategory)i;
					if (category != testCategory)
					{
						if (newSubTabType == SubTabTypes.TestInfo)
						{
							m_defaultSubTabs[i] = SubTabTypes.TestInfo;
						}
						else // prevSubTabType == SubTabTypes.TestInfo
						{
							switch (category)
							{
								// continue skips the fallback assignment of Detail below, which
								// applies to every category not listed.
								case TestIDCategory.CopperFrequency:
									m_defaultSubTabs[i] = SubTabTypes.WorstMargs;
									continue;
								case TestIDCategory.FiberOtdr:
									m_defaultSubTabs[i] = SubTabTypes.OtdrEvents;
									continue;

							}
							m_defaultSubTabs[i] = SubTabTypes.Detail;
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the tab item passed on to MPO loss detail forms; it has no effect on tabs already
		/// loaded.
		/// </summary>
		public void SetParentTab( TabItem tabItem )
		{
			_parentTabItem = tabItem;
		}

		/// <summary>
		/// Selects the remembered default sub-tab for the category of the current test.
		/// </summary>
		public void SelectDefaultSubTab()
		{
			// With no test nothing is selected here, so the no-test view keeps the control's own
			// selection.
			if (m_test != null)
			{
				TestIDCategory testCategory = EnumMapper.TestTypeToCategory(m_test.TestType);

				SubTabTypes newDefaultSubTab = m_defaultSubTabs[(int)testCategory];

				// Sub Tab changes if we went straight to the tab item.
				if (tabControl1.SelectedTabIndex > 0 && m_subTabInfo[tabControl1.SelectedTabIndex].subTabType == newDefaultSubTab)
				{
					// The selected tab is already of the remembered kind. Because the check is >
					// 0, a match at index 0 falls through and index 0 is selected again.
					return;
				}

				// The first tab of the remembered kind wins. If none matches, such as WorstIL
				// remembered for a test with only margin tabs, the selection is left as it is.
				for( int i = 0; i < m_subTabInfo.Count; ++i )
				{
					if (m_subTabInfo[i].subTabType == newDefaultSubTab)
					{
						// The change handler is suppressed, so this selection neither loads the
						// form nor updates defaults; the caller must call LoadSelectedSubTab
						// afterwards, as DetailTabForm_Load does.
						m_selectingProgramatically = true;
						
						//need to execute before selecting
						if( i < tabControl1.Tabs.Count )
						{
							tabControl1.SelectedTabIndex = i;
						}
                        
						m_selectingProgramatically = false;
						break;
					}
				}
			}
		}
		#endregion

		#region SUBTAB MANAGEMENT
		
		/// <summary>
		/// Adds the tab and its entry together so entry indexes match tab indexes; the brief index
		/// is left at 0.
		/// </summary>
		private void AddTab( string tabTitle, SubTabTypes subTabType )
		{
			tabControl1.CreateTab( tabTitle );
			m_subTabInfo.Add( new SubTabInfo( subTabType, null ) );
		}
        
        /// <summary>
        /// Same as AddTab, but stores which brief the Test Info tab reads its metadata from.
        /// </summary>
        private void AddTabBriefInfo(string tabTitle, SubTabTypes subTabType, int index)
        {
            tabControl1.CreateTab(tabTitle);
            m_subTabInfo.Add(new SubTabInfo(subTabType, null, index));
        }

		/// <summary>
		/// Builds and embeds the form for the selected tab on its first visit. Every path that
		/// builds a form returns right after LoadFormOntoSubTab; a path that reaches break leaves
		/// the tab empty and subTabForm null, so the next selection of that tab tries again.
		/// </summary>
		public void LoadSelectedSubTab()
		{
		    // Handle the case where no test is present.
		    if ( m_test == null )
            {
                LoadSelectedSubTabNoData();
                return;
            }

			// The category is taken from m_testInfo.TestType for every test, so it matches the
			// remapped category DetailTabForm_Load used for tabs.
			TestIDCategory testCategory = EnumMapper.TestTypeToCategory(m_testInfo.TestType);

			// If no sub-tabs are displayed, just return without forcing these to load.
			int tabIdx = tabControl1.SelectedTabIndex;
            
			// Nothing is loaded when the strip is empty (SelectedTabIndex is -1) or there is no
			// record.
			if (tabIdx < 0 || tabIdx >= tabControl1.Tabs.Count || m_test == null || m_testRecord == null)
			{
				return;
			}

			// Don't reload forms which have already been loaded.
			if (m_subTabInfo[tabIdx].subTabForm != null)
			{
                // A form already on this tab is reused. The image forms only get their key
                // refreshed to the cable ID, a "|" and the test date's ToString text; when the
                // record has no metadata the old key is kept.
                if (m_subTabInfo[tabIdx].subTabForm is EndImageForm)
				{
					// Already loaded; only the image key needs updating
				    EndImageForm form = m_subTabInfo[tabIdx].subTabForm as EndImageForm;
					string newKeyString = "";

					var metaData = m_testRecord?.GetMetaData();
				    if (metaData != null)
				    {
						newKeyString = metaData.GetCableID() + "|" + metaData.TestDate.ToString();
						form.UpdateImageKey( newKeyString );
				    }
				}
                else if (m_subTabInfo[tabIdx].subTabForm is EndImageMPOSingleForm)
                {
                    // Already loaded; only the image key needs updating
                    EndImageMPOSingleForm form = m_subTabInfo[tabIdx].subTabForm as EndImageMPOSingleForm;
                    string newKeyString = "";

                    var metaData = m_testRecord?.GetMetaData();
                    if (metaData != null)
                    {
                        newKeyString = metaData.GetCableID() + "|" + metaData.TestDate.ToString();
                        form.UpdateImageKey(newKeyString);
                    }
                }
                return;
			}

			SubTabTypes tabType = m_subTabInfo[tabIdx].subTabType;

            switch ( tabType )
			{
				case SubTabTypes.TestInfo:
					// The test's own brief metadata is used first; only when it is missing is the
					// record's brief at the tab's stored index read, the index set for the fiber
					// Test Info tabs.
					TestMetaData testMetaData = m_test.Brief?.MetaData;
					var recordMetaData = m_testRecord?.GetMetaData();

				    if ( testMetaData == null )		// <--- Multiple tests are available so check the brief
					{
						ResultBrief brief = m_testRecord.GetBrief();
						if (brief != null)
						{
							int index = m_subTabInfo[tabIdx].subTabInfoBriefIndex;
							testMetaData = brief[index].MetaData;
						}
					}

				    if ( testMetaData != null )
				    {
						TestInfoDetailForm infoForm;
						// For fiber loss, LengthOnlyFiber passes End1 then End2 and every other
						// loss test passes them the other way round.
						if (testCategory == TestIDCategory.FiberLoss)
						{
							if (m_test.TestType == TestID.LengthOnlyFiber)
							{
								infoForm = new TestInfoDetailForm(testMetaData, recordMetaData, End.End1, End.End2);
							}
                            else
                            {
                                infoForm = new TestInfoDetailForm(testMetaData, recordMetaData, End.End2, End.End1);
							}
						}
						else if (testCategory == TestIDCategory.FiberMpoLoss || testCategory == TestIDCategory.MpoLossSummary)
						{
							// MPO loss and MPO loss summary categories use the MPO constructor,
							// and the end-face type is refreshed before the form is embedded.
							infoForm = new TestInfoDetailForm(testMetaData, recordMetaData, (MpoLossTest)m_test);
							infoForm.UpdatedEndFaceType();
						}
						else
						{
							infoForm = new TestInfoDetailForm(testMetaData, recordMetaData);
						}

						LoadFormOntoSubTab( infoForm, tabIdx );
						return;
					}
					// No metadata was found, so the tab stays empty and will be retried on its
					// next selection.
					break;

				case SubTabTypes.Detail:
					// Each category below builds its own Detail form; a category or test type
					// matched by none of them leaves the tab empty.
					if (testCategory == TestIDCategory.CopperScalar)
					{
						PairDataDetailForm pairDataForm = new PairDataDetailForm( m_testRecord.GetCopperInterface() );
						LoadFormOntoSubTab( pairDataForm, tabIdx );
						return;
					}
					else if (testCategory == TestIDCategory.CopperWireMap)
					{
						WireMapDetailForm wireMapForm = new WireMapDetailForm( m_testRecord.GetCopperInterface(), m_test );
						LoadFormOntoSubTab( wireMapForm, tabIdx );
						return;
					}
					else if (testCategory == TestIDCategory.Network)
					{
						NetworkDetailForm networkDetailForm;
						// Either a missing network interface or a null test from it leaves the tab
						// empty.
						INetworkResult networkInterface = m_testRecord.GetNetworkTestInterface();
						NetworkTest networkTest = networkInterface?.GetNetworkTest();

					    if ( networkTest != null )
						{
							networkDetailForm = new NetworkDetailForm( networkTest );
							LoadFormOntoSubTab( networkDetailForm, tabIdx );
							return;
						}
					}
					else if (testCategory == TestIDCategory.FiberLoss)
					{
						if (m_test.GetType() == typeof(LossTest))
						{
                            // The brief is looked up by this test's type to pair it with the loss
                            // test in the form.
                            TestBrief testBrief = m_testRecord.GetBrief()[m_test.TestType];
							LossDetailForm lossForm = new LossDetailForm( (LossTest)m_test, testBrief );
							LoadFormOntoSubTab( lossForm, tabIdx );
							return;
						}
                        else if (m_test.GetType() == typeof(MultiFiberTest))
                        {
							// The one-way length is read in the current length unit (meters or
							// feet); without record metadata it stays NaN and is passed on that
							// way.
							var recordMeta = m_testRecord?.GetMetaData();
							double oneWayLength = Double.NaN;
							if (recordMeta != null)
							{
								oneWayLength = UnitMgr.LengthOptionIsMeters() ? recordMeta.LengthMeters : recordMeta.LengthFeet;
							}
                              
                            MultiFiberForm multiFiberForm = new MultiFiberForm((MultiFiberTest)m_test, oneWayLength);
                            LoadFormOntoSubTab(multiFiberForm, tabIdx);
                            return;
                        }
                    }
					else if( testCategory == TestIDCategory.FiberMpoLoss )
					{
						// Both MPO loss ends build the same form; only the test's own brief and
						// the parent tab item travel with it.
						if( m_test.TestType == TestID.MpoLossEnd1 )
						{
							TestBrief testBrief = m_testRecord.GetBrief()[m_test.TestType];
							DetailDialogs.MpoLossLengthForm mpoLossLengthForm = new DetailDialogs.MpoLossLengthForm( (MpoLossTest)m_test, testBrief, _parentTabItem, m_testRecord );
							LoadFormOntoSubTab( mpoLossLengthForm, tabIdx );
							return;
						}
						else if( m_test.TestType == TestID.MpoLossEnd2 )
						{
							TestBrief testBrief = m_testRecord.GetBrief()[m_test.TestType];
							DetailDialogs.MpoLossLengthForm mpoLossLengthForm = new DetailDialogs.MpoLossLengthForm( (MpoLossTest)m_test, testBrief, _parentTabItem, m_testRecord );
							LoadFormOntoSubTab( mpoLossLengthForm, tabIdx );
							return;
						}
                        else if (m_test.GetType() == typeof(MultiFiberTest))
                        {
							var recordMeta = m_testRecord?.GetMetaData();
							double oneWayLength = Double.NaN;
							if (recordMeta != null)
							{
								oneWayLength = UnitMgr.LengthOptionIsMeters() ? recordMeta.LengthMeters : recordMeta.LengthFeet;
							}
                            
                            MultiFiberForm multiFiberForm = new MultiFiberForm((MultiFiberTest)m_test, oneWayLength);
                            LoadFormOntoSubTab(multiFiberForm, tabIdx);
                            return;
                        }
                    }
					else if (testCategory == TestIDCategory.MpoLossSummary)
					{
						TestBrief testBrief = m_testRecord.GetBrief()[m_test.TestType];
						DetailDialogs.MpoLossLengthSummaryForm mpoLossLengthSummaryForm = new DetailDialogs.MpoLossLengthSummaryForm( ( MpoLossTest )m_test, testBrief );
						LoadFormOntoSubTab( mpoLossLengthSummaryForm, tabIdx );
						return;
					}
					else if (testCategory == TestIDCategory.FiberPower)
					{
						if (m_test.GetType() == typeof(PowerTest))
						{
							PowerDetailForm powerForm = new PowerDetailForm( (PowerTest)m_test );
							LoadFormOntoSubTab( powerForm, tabIdx );
							return;
						}
                        else if (m_test.GetType() == typeof(MultiFiberTest))
                        {                         
                            // Power tests always pass NaN as the one-way length.
                            MultiFiberForm multiFiberForm = new MultiFiberForm((MultiFiberTest)m_test, Double.NaN);
                            LoadFormOntoSubTab(multiFiberForm, tabIdx);
                            return;
                        }
                    }
					else if (testCategory == TestIDCategory.FiberChannelMap)
					{
						IOtdrResult otdrInterface = m_testRecord.GetOtdrInterface();
						ChannelMapDetailForm cmDetailForm = new ChannelMapDetailForm((ChannelMapTest)m_test, otdrInterface);
						LoadFormOntoSubTab( cmDetailForm, tabIdx );
						return;
					}
					else if (testCategory == TestIDCategory.FiberFaultMap)
					{
						if (m_test is FaultMapTest)
						{
							// The same table class serves fault maps and OTDR event maps, so its
							// IsFaultMap flag is set before the form is built; the EventMap case
							// sets it back to false.
							EventMapTable table = ((FaultMapTest)m_test).Table;
						    table.IsFaultMap = true;
                            // The event sync object is only available when the test info is the
                            // event-based kind; otherwise the form gets null.
                            OtdrEventSync otdrEventSync = m_testInfo is DetailEventBasedTestInfo ? ( ( DetailEventBasedTestInfo ) m_testInfo ).EventSync : null;
                            OtdrEventMapForm otdrEventMapForm = new OtdrEventMapForm(table, null, null, otdrEventSync);
							LoadFormOntoSubTab( otdrEventMapForm, tabIdx );
							return;
						}
					}
					else if (testCategory == TestIDCategory.FiberImage)
					{
					    // Three image forms are possible: a single-fiber image form, an MPO form
					    // for multi-fiber MPO tests, and a single-fiber MPO form for the rest.
					    bool fiber = m_test is FiberImageTest;
					    bool mpoSm = m_test is FiberMpoImageTest;
					    if ( fiber || mpoSm )
					    {
					        EndImageMPOFormSync imageSync = m_testInfo is DetailTestInfoMpoImage ? ( ( DetailTestInfoMpoImage ) m_testInfo ).MpoImageFormSync : null;

                            if (fiber)
					        {
                                EndImageForm fiberImageForm = new EndImageForm((FiberImageTest)m_test);
                                // Stored as cleanableForm so that Cleanup reaches this form when
                                // the view is closed.
                                m_subTabInfo[tabIdx].cleanableForm = fiberImageForm;

                                // Add the update here to make sure that the linkage to the key is setup for trigger use
                                var metaData = m_testRecord?.GetMetaData();

                                // The key is set before the form is embedded, falling back to
                                // "image" when the record has no metadata; revisits refresh it in
                                // the reuse path above.
                                string keyString = metaData != null ? metaData.GetCableID() + "|" + metaData.TestDate.ToString() : "image";
					            fiberImageForm.UpdateImageKey( keyString );
                                LoadFormOntoSubTab(fiberImageForm, tabIdx);
                                return;
                            }
					        else
                            {
                                FiberMpoImageTest mpoShowTest = (FiberMpoImageTest)m_test;
                                bool multifiber = mpoShowTest.MultiFiber;
					        
                                if( multifiber )
                                {
					                EndImageMPOForm fiberMpoImageForm = new EndImageMPOForm((FiberMpoImageTest)m_test, imageSync);
                                    // The multi-fiber MPO form gets no image key, and the reuse
                                    // path above does not refresh it either.
                                    m_subTabInfo[tabIdx].cleanableForm = fiberMpoImageForm;
                                    LoadFormOntoSubTab(fiberMpoImageForm, tabIdx);
                                    return;
                                }
                                // Without the multi-fiber flag only fiber 0 of the MPO test is
                                // shown.
                                EndImageMPOSingleForm fiberSingleImageForm = new EndImageMPOSingleForm(mpoShowTest.GetFiber(0), imageSync);
                                m_subTabInfo[tabIdx].cleanableForm = fiberSingleImageForm;

                                var metaDataObject = m_testRecord?.GetMetaData();

                                string keyString = metaDataObject != null ? metaDataObject.GetCableID() + "|" + metaDataObject.TestDate.ToString() : "image";
                                fiberSingleImageForm.UpdateImageKey(keyString);
                                LoadFormOntoSubTab(fiberSingleImageForm, tabIdx);
                                return;
                            }
                        }
					}
					else if (testCategory == TestIDCategory.FiberOtdrBidirAvgTable)
					{
						if (m_test is OtdrBidirAvgTest)
						{
                            OtdrEventSync otdrEventSync = m_testInfo is DetailEventBasedTestInfo ? ( ( DetailEventBasedTestInfo ) m_testInfo ).EventSync : null;
                            OtdrBidirAvgForm otdrBidirForm = new OtdrBidirAvgForm( ( OtdrBidirAvgTest ) m_test, otdrEventSync );
							LoadFormOntoSubTab( otdrBidirForm, tabIdx );
							return;
						}
					}
                    else if (testCategory == TestIDCategory.CableTestLength)
                    {
						CableTestLenghtDetail cableTestLenghtDetail = new CableTestLenghtDetail(m_testRecord, m_test);
						LoadFormOntoSubTab(cableTestLenghtDetail, tabIdx);
						return;
					}
                    else if(testCategory == TestIDCategory.CableTestDataRate)
                    {
						CableTestDataRateDetail cableTestDataRateDetail = new CableTestDataRateDetail(m_testRecord, m_test);
						LoadFormOntoSubTab(cableTestDataRateDetail, tabIdx);
						return;
                    }
			        else if (testCategory == TestIDCategory.CableTestWiremap)
			        {
						CableTestWiremapDetail cableTestWiremapDetail = new CableTestWiremapDetail(m_testRecord, m_test);
						LoadFormOntoSubTab(cableTestWiremapDetail, tabIdx);
						return;
					}
                    else if(testCategory == TestIDCategory.SwitchSummary)
                    {
						SwitchPoeTestSwitchDetail switchPoeSwitchDetail = new SwitchPoeTestSwitchDetail(m_testRecord);
						LoadFormOntoSubTab(switchPoeSwitchDetail, tabIdx);
						return;
					}
                    else if(testCategory == TestIDCategory.Ping && m_test.TestType != TestID.WifiConnect)
                    {
						SwitchPoeTestPingDetail switchPoePingDetail = new SwitchPoeTestPingDetail(m_testRecord);
						LoadFormOntoSubTab(switchPoePingDetail, tabIdx);
						return;
					}
                    else if(testCategory == TestIDCategory.PoeSummary 
                        || testCategory == TestIDCategory.PoeDualA
                        || testCategory == TestIDCategory.PoeDualB)
                    {
						SwitchPoeTestPoeDetail switchPoePoeDetail = new SwitchPoeTestPoeDetail(m_testRecord, m_testInfo);
						LoadFormOntoSubTab(switchPoePoeDetail, tabIdx);
						return;
					}
                    else if(testCategory == TestIDCategory.TelcoPassivePoe)
                    {
						TelcoPassivePoeDetail telcoPassivePoeDetail = new TelcoPassivePoeDetail(m_testRecord, m_test);
						LoadFormOntoSubTab(telcoPassivePoeDetail, tabIdx);
						return;
					}
                    else if(testCategory == TestIDCategory.WifiConnect)
                    {
						DetailDialogs.WiFiInfoTestDetailForm wiFiInfoTestDetailForm = new DetailDialogs.WiFiInfoTestDetailForm(m_testRecord);
						LoadFormOntoSubTab(wiFiInfoTestDetailForm, tabIdx);
						return;
					}
                    else if (testCategory == TestIDCategory.Ping && m_test.TestType == TestID.WifiConnect)
                    {
						DetailDialogs.WiFiTestPingDetailForm wiFiPingDetailForm = new DetailDialogs.WiFiTestPingDetailForm(m_testRecord);
						LoadFormOntoSubTab(wiFiPingDetailForm, tabIdx);
						return;
					}
                    else if (testCategory == TestIDCategory.WifiGraph)
                    {
                        DetailDialogs.WiFiGraphForm wiFiGraphForm = new DetailDialogs.WiFiGraphForm(m_testRecord);
						LoadFormOntoSubTab(wiFiGraphForm, tabIdx);
						return;
					}
					break;

				case SubTabTypes.EventMap:
					if (testCategory == TestIDCategory.FiberOtdr && m_test is OtdrTest)
					{
						OtdrTest otdrTest = (OtdrTest)m_test;
						OtdrBulkheadQuality otdrBulkheadQuality = otdrTest.BulkheadQuality;
						IOtdrResult otdrInterface = m_testRecord.GetOtdrInterface();
						// OtdrEnd2 reads the End2 trace; every other test reads the near
						// end.
						FiberEnd fiberEnd = otdrTest.TestType == TestID.OtdrEnd2 ? FiberEnd.End2 : FiberEnd.End1;
						// Without an OTDR interface the plot data is null and the event map form
						// is still built from the table alone.
						OtdrPlotData otdrPlotData = otdrInterface?.GetOtdrPlotData(fiberEnd, false);

						EventMapTable eventMapTable = otdrTest.EventMapTbl;
						eventMapTable.IsFaultMap = false;
					    OtdrEventSync otdrEventSync = m_testInfo is DetailEventBasedTestInfo ? ( ( DetailEventBasedTestInfo ) m_testInfo ).EventSync : null;

					    OtdrEventMapForm eventMapForm = new OtdrEventMapForm( eventMapTable, otdrPlotData, otdrBulkheadQuality, otdrEventSync );
						LoadFormOntoSubTab( eventMapForm, tabIdx );
						return;
					}
					break;

				case SubTabTypes.WorstMargs:
					// Jumps to the Detail Results tab for the given wired test type
					if (m_test.GetType() == typeof(FrequencyTest))
					{
						var detailForm = new FreqTestDetailForm((FrequencyTest)m_test, FreqTestDetailForm.Type.WorstMargin);
						LoadFormOntoSubTab(detailForm, tabIdx);
						return;
					}
					break;

				case SubTabTypes.WorstVals:
					// Jumps to the Detail Results tab for the given wired test type
					if (m_test.GetType() == typeof(FrequencyTest))
					{
						var detailForm = new FreqTestDetailForm((FrequencyTest)m_test, FreqTestDetailForm.Type.WorstValue);
						LoadFormOntoSubTab(detailForm, tabIdx);
						return;
					}
					break;

				case SubTabTypes.WorstIL:
					// Jumps to the Detail Results tab for the given wired test type
					if (m_test.GetType() == typeof(FrequencyTest))
					{
						var detailForm = new FreqTestDetailForm((FrequencyTest)m_test, FreqTestDetailForm.Type.WorstIL);
						LoadFormOntoSubTab(detailForm, tabIdx);
						return;
					}
					break;

				case SubTabTypes.MainPlots:
					if (m_test.GetType() == typeof(FrequencyTest))
					{
						// The record is cast rather than asked for its copper interface; if it
						// does not implement ICopperResult, or no plot data exists for this end,
						// the tab stays empty.
						ICopperResult cuprInterface = m_testRecord as ICopperResult;
						PlotDataTp plotData = cuprInterface?.GetPlotDataTp(m_test.TestType, CopperEnd.Main);

					    if ( plotData != null )
						{
							// Jump to the plot window for the given test
							FreqTestGraphForm graphForm = new FreqTestGraphForm( m_testRecord, plotData, true );
							LoadFormOntoSubTab( graphForm, tabIdx );
							return;
						}
					}
					break;

				case SubTabTypes.RemotePlots:
					if (m_test.GetType() == typeof(FrequencyTest))
					{
						ICopperResult cuprInterface = m_testRecord as ICopperResult;
						PlotDataTp plotData = cuprInterface?.GetPlotDataTp(m_test.TestType, CopperEnd.Remote);

					    if ( plotData != null )
						{
							// Jump to the plot window for the given test
							FreqTestGraphForm graphForm = new FreqTestGraphForm( m_testRecord, plotData, false );
							LoadFormOntoSubTab( graphForm, tabIdx );
							return;
						}
					}
					break;

				case SubTabTypes.HdTdr:
				case SubTabTypes.HdTdx:
					ICopperResult testCopper = m_testRecord as ICopperResult;
				    // The HD plot ID follows the tab type: HdTdr uses Tdr, and HdTdx uses
				    // Tdx.
				    TestID plotType = m_subTabInfo[ tabIdx ].subTabType == SubTabTypes.HdTdr ? TestID.Tdr : TestID.Tdx;

				    PlotDataTp testPlotData = testCopper?.GetPlotDataTp(plotType, CopperEnd.Main);

				    if ( testPlotData != null )
					{
						// Convert from meters to feet if needed.
						if ( UnitMgr.LengthOptionIsFeet() )
						{
							// The plot data is converted in place before the graph is built; since
							// the form is cached, this runs once per tab load.
							UnitMgr.PlotData2Feet( testPlotData );
						}
						// Jump to the plot window for the given test
						FreqTestGraphForm graphForm = new FreqTestGraphForm( m_testRecord, testPlotData, true );
						LoadFormOntoSubTab( graphForm, tabIdx );
						return;
					}
					break;


				case SubTabTypes.OtdrEvents:
					if (m_test.GetType() == typeof(OtdrTest))
					{
					    OtdrEventSync Events = m_testInfo is DetailEventBasedTestInfo ? ( ( DetailEventBasedTestInfo ) m_testInfo ).EventSync : null;
                        OtdrEventsForm eventsForm = new OtdrEventsForm((OtdrTest)m_test, Events);
						LoadFormOntoSubTab( eventsForm, tabIdx );
						return;
					}
					break;

				case SubTabTypes.OtdrPlots:
					if (m_test.GetType() == typeof(OtdrTest))
					{
						IOtdrResult otdrInterface = m_testRecord.GetOtdrInterface();
						if (otdrInterface != null)
						{
							// The fiber end comes from the test type cast to TestIDFiber. Only the
							// stored OTDR and real-time trace categories read plot data; any other
							// category leaves it null and the tab empty.
							FiberEnd fiberEnd = EnumMapper.FiberTestTypeToEnd((TestIDFiber)m_test.TestType);
							TestIDCategory category = EnumMapper.TestTypeToCategory(m_test.TestType);
							OtdrPlotData plotData = null;

							if (category == TestIDCategory.FiberOtdr)
							{
								plotData = otdrInterface.GetOtdrPlotData(fiberEnd, false);
							}
                            else if( category == TestIDCategory.FiberRealTimeTrace )
                            {
                                plotData = otdrInterface.GetRealTimeOtdrPlotData  ( fiberEnd );
                            }

                            if (plotData != null)
							{
							    OtdrEventSync otdrEventSync = m_testInfo is DetailEventBasedTestInfo ? ( ( DetailEventBasedTestInfo ) m_testInfo ).EventSync : null;

							
                                OtdrGraphForm graphForm = new OtdrGraphForm( plotData, m_testRecord,m_test, otdrEventSync );
								LoadFormOntoSubTab( graphForm, tabIdx );
								return;
							}
						}
					}
					break;

				case SubTabTypes.OtdrFiberResults:
					if (m_test.GetType() == typeof(OtdrTest))
					{
						OtdrFiberResultsForm detailForm = new OtdrFiberResultsForm((OtdrTest)m_test);
						LoadFormOntoSubTab( detailForm, tabIdx );
						return;
					}
					break;

				case SubTabTypes.OtdrSettings:
					if (m_test.GetType() == typeof(OtdrTest))
					{
						OtdrSettingsForm detailForm = new OtdrSettingsForm((OtdrTest)m_test);
						LoadFormOntoSubTab( detailForm, tabIdx );
						return;
					}
					break;

				case SubTabTypes.ExpSummary:
					{
						// Builds the expanded summary from the whole record; no check of test type
						// or category is made.
						ExpandedSummaryDetailForm expandedSummaryDetailForm = new ExpandedSummaryDetailForm( m_testRecord );
						LoadFormOntoSubTab( expandedSummaryDetailForm, tabIdx );
					}
					break;
			}
		}

		/// <summary>
		/// Loading path for a detail view without a test. Unlike LoadSelectedSubTab it makes no
		/// already-loaded check, so each call builds a new form for the selected tab.
		/// </summary>
		public void LoadSelectedSubTabNoData()
		{
			// If no sub-tabs are displayed, just return without forcing these to load.
			int tabIdx = tabControl1.SelectedTabIndex;
			if (tabIdx < 0 || tabIdx >= tabControl1.Tabs.Count || m_testRecord == null)
			{
				return;
			}

			SubTabTypes tabType = m_subTabInfo[tabIdx].subTabType;

            switch ( tabType )
            {
                case SubTabTypes.TestInfo:
                    TestMetaData testMetaData = null;
                    var recordMetaData = m_testRecord?.GetMetaData();

                    ResultBrief brief = m_testRecord.GetBrief();
                    if ( brief != null )
                    {
                        // The stored index picks which fiber brief's metadata this Test Info tab
                        // shows.
                        int index = m_subTabInfo[tabIdx].subTabInfoBriefIndex;
                        testMetaData = brief[index].MetaData;
                    }

                    if ( testMetaData != null )
                    {
                        var infoForm = new TestInfoDetailForm( testMetaData, recordMetaData );

                        LoadFormOntoSubTab( infoForm, tabIdx );
                        return;
                    }
                    break;

                case SubTabTypes.ExpSummary:
                    ExpandedSummaryDetailForm expandedSummaryDetailForm = new ExpandedSummaryDetailForm( m_testRecord );
                    LoadFormOntoSubTab( expandedSummaryDetailForm, tabIdx );
                    break;
            }
		}

		/// <summary>
		/// Embeds a form as a child of the tab's panel. TopLevel must be false first, because
		/// WinForms does not allow a top-level form to be added to another control. The form is
		/// recorded in subTabForm even if the tab has no TabControlPanel, which marks the tab as
		/// loaded.
		/// </summary>
		private void LoadFormOntoSubTab( Form frm, int tabIndex )
		{
			if ( frm != null && tabIndex >= 0 && tabIndex < tabControl1.Tabs.Count )
			{
				// Make the form a child window
				frm.TopLevel = false;

				// Make the window visible
				frm.Visible = true;

				// Hide the border since we are a child window
				frm.FormBorderStyle = FormBorderStyle.None;

				// Fill the tab page
				frm.Dock = DockStyle.Fill;

				// Add the window to the tab page
				TabControlPanel panel = tabControl1.Tabs[tabIndex].AttachedControl as TabControlPanel;

			    panel?.Controls.Add( frm );

			    m_subTabInfo[ tabIndex ].subTabForm = frm;
			}
		}
		#endregion

		/// <summary>
		/// Member class to store data related to each second-level tab page
		/// </summary>
		private class SubTabInfo
		{
			/// <summary>
			/// Used by AddTab; the brief index keeps its default of 0.
			/// </summary>
			public SubTabInfo( SubTabTypes _type, Form _frm )
			{
				subTabType = _type;
				subTabForm = _frm;
			}

			/// <summary>
			/// Used by AddTabBriefInfo to tie a Test Info tab to one brief in the record.
			/// </summary>
			public SubTabInfo(SubTabTypes _type, Form _frm, int index)
			{
				subTabType = _type;
				subTabForm = _frm;
				subTabInfoBriefIndex = index;
			}

			public SubTabTypes subTabType;
			/// <summary>
			/// The embedded form once loaded; null means the tab has not been loaded yet.
			/// </summary>
			public Form subTabForm;
			/// <summary>
			/// Set only for image forms, which need their own Cleanup when the view closes.
			/// </summary>
			public ICleanableDetailDialog cleanableForm;
			public int subTabInfoBriefIndex;
		}

	}
}
