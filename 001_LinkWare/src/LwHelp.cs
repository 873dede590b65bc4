/*
 * Maps help topics to reference strings and opens the application's help file at a chosen topic,
 * its table of contents or its search pane through Windows Forms Help. ShowTopic scans the static
 * table for the requested topic and passes that entry's string as a topic ID. A topic with no
 * table entry, such as Unknown, opens nothing. Each public method creates a temporary Form to pass
 * as the parent control to Help.ShowHelp and disposes it once the calls return.
 */
using System;
using System.Windows.Forms;

namespace LinkWare
{
	// Help object enumeration. If you add to this, be sure to add to m_hlpTable
	public enum LwHelpTopic { Unknown, ValteVikContact, DataBaseNotes, SerialPort, Find, Replace,
								Import, ReportOptions, ProjectProp, SiteProp, RoomProp, RackProp,
								PatchProp, RecDetail, CableIdDtx, DisplayDtx, LimitsDtx,
								PermLinkDtx, PingList, RecSelect, SortOptions, FolderProp, RecPropMulti,
								SetupsDtx, SwUpdateAuto, SwVersionDtx, TraceViewer, TesterSelect, 
                                TraceViewerDispOps, FiberMerge, ExportLocation, BuildingProp, FloorProp,ImportLocation, 
                                Formatting, ImpBrainDead, AutoUpdateSetup,CsvOptions,SwVersionOF,
                                SwUpdateOF,PermLinkDsp,SetupsDsp,DisplayDsp,DisplayMantis, SetupsMantis, 
                                CableIdMantis,SwUpdateMantis,SwVersionMantis,CableIdDsp,CableIdOF, DisplayOF,
                                Recertify, Registration, RemoteStorage, TraceOverlayOptions, OtdrSegment,
                                EditOtdrEvents, Add0dBOtdrEvent, CableIdRenaming, RecProp, SwVersionDsp,
                                OtdrBidirAvg
							};

	/// <summary>
	/// Class to handle all help calls.
	/// </summary>
	public static class LwHelp
	{
		#region private members...
		/// <summary>
		/// Pairs one topic with the string that Help.ShowHelp receives unchanged as the TopicId
		/// parameter.
		/// </summary>
		struct LwHelpItem
		{
			public LwHelpItem(LwHelpTopic _top, string _ref)
			{ topic = _top; reference = _ref; }

			public LwHelpTopic topic;
			public string reference;
		}

		/// <summary>
		/// Several topics share one reference string, so they open the same help page. If a topic
		/// were listed twice, only the earlier entry would ever be used, because the lookup stops
		/// at the first match.
		/// </summary>
		static LwHelpItem [] m_hlpTable = new LwHelpItem[]
		{	// **** IMPORTANT!!! *****
			// This is the reference and MUST match the topic number in the help file.
			new LwHelpItem(LwHelpTopic.ValteVikContact, "15" ),
            new LwHelpItem(LwHelpTopic.DataBaseNotes, "128" ),
			new LwHelpItem(LwHelpTopic.SerialPort, "353" ),
            new LwHelpItem(LwHelpTopic.Find, "125" ),
            new LwHelpItem(LwHelpTopic.Replace, "127" ),
            new LwHelpItem(LwHelpTopic.Formatting, "110" ),
            new LwHelpItem(LwHelpTopic.ImpBrainDead, "3110" ),
			new LwHelpItem(LwHelpTopic.Import, "131" ),
			new LwHelpItem(LwHelpTopic.ImportLocation, "21" ),
			new LwHelpItem(LwHelpTopic.RecSelect, "38" ),
            new LwHelpItem(LwHelpTopic.ReportOptions, "124" ),
            new LwHelpItem(LwHelpTopic.CsvOptions, "352" ),
            new LwHelpItem(LwHelpTopic.SortOptions, "116" ),
            new LwHelpItem(LwHelpTopic.TesterSelect, "56" ),

            new LwHelpItem(LwHelpTopic.RecPropMulti, "244" ),
            new LwHelpItem(LwHelpTopic.RecProp, "244" ),
			new LwHelpItem(LwHelpTopic.FolderProp, "241" ),
			new LwHelpItem(LwHelpTopic.ProjectProp, "241" ),
			new LwHelpItem(LwHelpTopic.SiteProp, "240" ),
			new LwHelpItem(LwHelpTopic.BuildingProp, "777" ),
            new LwHelpItem(LwHelpTopic.FloorProp, "76" ),
            new LwHelpItem(LwHelpTopic.RoomProp, "242" ),
			new LwHelpItem(LwHelpTopic.RackProp, "51" ),

			new LwHelpItem(LwHelpTopic.PatchProp, "243" ),
			new LwHelpItem(LwHelpTopic.RecDetail, "101" ),

            new LwHelpItem(LwHelpTopic.CableIdDtx, "88" ),
            new LwHelpItem(LwHelpTopic.CableIdDsp, "239" ),
            new LwHelpItem(LwHelpTopic.CableIdOF, "237" ),
            new LwHelpItem(LwHelpTopic.CableIdMantis, "30" ),

			new LwHelpItem(LwHelpTopic.DisplayDtx, "371" ),
            new LwHelpItem(LwHelpTopic.DisplayDsp,  "178" ),
            new LwHelpItem(LwHelpTopic.DisplayOF, "297" ),
            new LwHelpItem(LwHelpTopic.DisplayMantis, "14" ),
			new LwHelpItem(LwHelpTopic.LimitsDtx, "3" ),
            new LwHelpItem(LwHelpTopic.SwUpdateOF, "27"),
			new LwHelpItem(LwHelpTopic.PermLinkDtx, "120" ),
            new LwHelpItem(LwHelpTopic.PermLinkDsp, "229"),
            new LwHelpItem(LwHelpTopic.PingList, "177"),

            new LwHelpItem(LwHelpTopic.SetupsDtx, "87"),
            new LwHelpItem(LwHelpTopic.SetupsDsp, "170"),
            new LwHelpItem(LwHelpTopic.SetupsMantis, "41"),
			new LwHelpItem(LwHelpTopic.SwUpdateAuto, "45" ),

            new LwHelpItem(LwHelpTopic.SwVersionDtx, "85"),
            new LwHelpItem(LwHelpTopic.SwVersionDsp, "118"),
            new LwHelpItem(LwHelpTopic.SwVersionMantis, "36"),

			new LwHelpItem(LwHelpTopic.TraceViewer, "109" ),
			new LwHelpItem(LwHelpTopic.TraceViewerDispOps, "31" ),
			new LwHelpItem(LwHelpTopic.FiberMerge, "1" ),

			new LwHelpItem(LwHelpTopic.OtdrBidirAvg, "3106" ),
            new LwHelpItem(LwHelpTopic.Recertify, "43"),
			new LwHelpItem(LwHelpTopic.Registration, "42" ),
            new LwHelpItem(LwHelpTopic.RemoteStorage, "56"),  
            new LwHelpItem(LwHelpTopic.TraceOverlayOptions, "69"),   
            new LwHelpItem(LwHelpTopic.OtdrSegment, "70"),        
            new LwHelpItem(LwHelpTopic.EditOtdrEvents, "64"),   
            new LwHelpItem(LwHelpTopic.Add0dBOtdrEvent, "31"),   
            new LwHelpItem(LwHelpTopic.CableIdRenaming, "73")
		};
		#endregion
		#region public members...
		/// <summary>
		/// Brings up help for a given topic
		/// </summary>
		/// <param name="topic"></param>
        public static void ShowTopic(LwHelpTopic topic)
		{
			// The table is small, so a linear search is used. There is no dictionary, so duplicate
			// topics raise no error.
			foreach ( LwHelpItem item in m_hlpTable )
			{
				// The break below ends the scan after the first match. If no entry matches, the
				// loop falls through and the method returns silently.
				if ( item.topic == topic )
				{
					// The throwaway Form exists only to satisfy the parent argument of
					// Help.ShowHelp. It is disposed right after the call, so nothing is kept
					// between requests.
					Form form = new Form();
					Help.ShowHelp(form, LinkWareApp.HelpFile, HelpNavigator.TopicId, item.reference);
					form.Dispose();
					break;
				}
			}
		}

		/// <summary>
		/// Show the index topic
		/// </summary>
		public static void ShowIndex()
		{
			Form form = new Form();
			// Two calls are made in order. The first opens the fixed topic ID and the second then
			// switches the same help file to its table of contents. The second call uses an empty
			// parameter because a table-of-contents request needs no topic.
			Help.ShowHelp(form, LinkWareApp.HelpFile, HelpNavigator.TopicId, "45");
			Help.ShowHelp(form, LinkWareApp.HelpFile, HelpNavigator.TableOfContents, "");
			form.Dispose();
		}
		
		/// <summary>
		/// Show the search screen
		/// </summary>
		public static void ShowSearch()
		{
			Form form = new Form();
			// The Find navigator opens the help file's search pane with an empty search string, so
			// the user types their own query.
			Help.ShowHelp(form, LinkWareApp.HelpFile, HelpNavigator.Find, "");
			form.Dispose();
		}
		#endregion
	}
}
