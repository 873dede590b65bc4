/*
 * Turns numeric setup option values into display text and supplies captions and blank-field
 * placeholders for each SetupType. GetString scans the static theStrings table for the first row
 * matching both the setup type and the option value, then returns either localized text looked up
 * by resource key or a fixed literal. GetTypeName and GetDefaultEmptyName are independent switches
 * over SetupType that read localized strings from TextLib.Txt. All state is the read-only table
 * built at type initialization, so no call order is required.
 */
using System.Text;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;


namespace LinkWare
{
	public static class SetupUtils
	{
		/// <summary>
		/// Returns the display text for one option value of one setting, or null when no row
		/// matches or the matching row has neither a resource key nor a literal. For example,
		/// (SetupType.PowerFreq, (int)PowerLineFreqSetting._50_HZ) matches the row whose literal is
		/// "50 Hz", and (SetupType.AudibleTone, (int)NoiseToneSetting.ON) returns the localized
		/// text stored under the key "YES".
		/// </summary>
		public static string GetString(SetupType type, int setupEnum)
		{
			// Linear scan in table order, so if two rows share a type and value, only the first
			// one is ever used.
			foreach (SetupString s in theStrings)
			{
				if (s.setupType == type)
				{
					// Both keys must match, because setupEnum values come from unrelated enums and
					// the same integer recurs across setting types.
					if (s.setupEnum == setupEnum)
					{
						// A resource key takes precedence over a literal when a row sets both.
						if (!string.IsNullOrEmpty(s.textLib))
						{
							// ResourceManager.GetString resolves the key for the current UI
							// culture and yields null if the key does not exist in the resources.
							return TextLib.Txt.ResourceManager.GetString(s.textLib);
						}
						else if (!string.IsNullOrEmpty(s.textConst))
						{
							return s.textConst;
						}
						// A matching row with both texts empty ends the search without looking at
						// later rows, so the method returns null.
						break;
					}
				}
			}
			// Reached for unknown pairs and for types with no rows, such as Company, Site or
			// Operator.
			return null;
		}

		/// <summary>
		/// Returns the localized caption for a setting type, or an empty string for any type the
		/// switch does not list.
		/// </summary>
		public static string GetTypeName(SetupType type)
		{
			switch (type)
			{
				case SetupType.StorePlotData:
					return TextLib.Txt.STOREPLOT;
				case SetupType.ResultLocation:
					return TextLib.Txt.RES_STORE_LOC;
				case SetupType.AudibleTone:
					return TextLib.Txt.AUD_TONE;
				case SetupType.PowerFreq:
					return TextLib.Txt.POW_LINE_FREQ;
				case SetupType.DateFmt:
					return TextLib.Txt.DATE_FMT;
				case SetupType.TimeFmt:
					return TextLib.Txt.TIME_FMT;
				case SetupType.NumberFmt:
					return TextLib.Txt.NUM_FMT;
				case SetupType.LenUnits:
					return TextLib.Txt.LENGTH_UNITS;
				case SetupType.AutoIncrement:
					return TextLib.Txt.AUTO_INC;
				case SetupType.StartId:
					return TextLib.Txt.START_ID;
				case SetupType.EndId:
					return TextLib.Txt.END_ID;
				case SetupType.Language:
					return TextLib.Txt.LANGUAGE;
				case SetupType.PowerDownTime:
					return TextLib.Txt.POW_DOWN_TIMEOUT;
				case SetupType.BacklightTime:
					return TextLib.Txt.BACKLIGHT_TIMEOUT;
				case SetupType.IpAssignment:
					return TextLib.Txt.IP_ASSIGN;
				case SetupType.IpAddress:
					return TextLib.Txt.IP_ADDR;
				case SetupType.Mask:
					return TextLib.Txt.SUB_MASK;
				case SetupType.Gateway:
					return TextLib.Txt.GATEWAY;
				case SetupType.DnsServer:
					return TextLib.Txt.DNS_SERVER;
				case SetupType.Company:
					return TextLib.Txt.COMPANY;
				case SetupType.Site:
					return TextLib.Txt.SITE;
				case SetupType.Operator:
					return TextLib.Txt.OPERATOR;
				// The four numbered DNS entries reuse the single DNS_SERVER caption with a digit
				// appended, so DnsServer2 yields that caption followed by "2".
				case SetupType.DnsServer1:
					return TextLib.Txt.DNS_SERVER + "1";
				case SetupType.DnsServer2:
					return TextLib.Txt.DNS_SERVER + "2";
				case SetupType.DnsServer3:
					return TextLib.Txt.DNS_SERVER + "3";
				case SetupType.DnsServer4:
					return TextLib.Txt.DNS_SERVER + "4";
			}
			return "";
		}

		/// <summary>
		/// Supplies the text to show when a free-form setting has no value; every type other than
		/// the five listed returns an empty string.
		/// </summary>
		public static string GetDefaultEmptyName(SetupType type)
		{
			switch (type)
			{
				case SetupType.Company:
					return TextLib.Txt.COMPANY;
				// The ID range placeholders are fixed four-digit literals and are not localized.
				case SetupType.StartId:
					return "0000";
				case SetupType.EndId:
					return "9999";
				// Site and Operator fall through to share the same localized placeholder.
				case SetupType.Site:
				case SetupType.Operator:
					return TextLib.Txt.UNUSED;
			}
			return "";
		}

		/// <summary>
		/// One table row: the setting type plus an option value cast to int, and either a resource
		/// key (textLib) or a literal (textConst).
		/// </summary>
		private struct SetupString
		{
			public SetupType setupType;
			/// <summary>
			/// Stored as int so values from the many option enums can share one field; GetString
			/// compares it to the int its caller passes in.
			/// </summary>
			public int setupEnum;
			/// <summary>
			/// Key into TextLib.Txt's resources, localized at lookup time; null when the row uses a
			/// literal.
			/// </summary>
			public string textLib;
			/// <summary>
			/// Literal shown as is in every language, used here for frequencies and for sample
			/// dates, times and numbers that illustrate each format.
			/// </summary>
			public string textConst;

			public SetupString(SetupType t, int e, string tl, string tc)
			{
				setupType = t;
				setupEnum = e;
				textLib = tl;
				textConst = tc;
			}
		}
		/// <summary>
		/// Lookup table for GetString. A new option value needs a row here or GetString returns
		/// null for it. Resource keys may be shared between types, as "NO", "DISABLE_PNT",
		/// "NONETEXT_PNT" and "MINUTE_10" are.
		/// </summary>
		private static SetupString[] theStrings = new SetupString[]
		{
			new SetupString(SetupType.StorePlotData           , (int)StoreDataSetting.AUTO                , "NO"                , null),
			new SetupString(SetupType.StorePlotData           , (int)StoreDataSetting.MANUAL              , "STANDARD"          , null),
			new SetupString(SetupType.StorePlotData           , (int)StoreDataSetting.SCREEN_SHOT         , "EXTENDED"          , null),
			new SetupString(SetupType.StorePlotData           , (int)StoreDataSetting.SCREEN_SHOT_DISABLE , "DISABLE_PNT"       , null),
			new SetupString(SetupType.StorePlotData           , (int)StoreDataSetting.SCREEN_SHOT_ENABLE  , "ENABLE_PNT"        , null),
			new SetupString(SetupType.ResultLocation       , (int)TesterReportStorage.INTERNAL_MEMORY  , "INT_MEM"           , null),
			new SetupString(SetupType.ResultLocation       , (int)TesterReportStorage.MEMORY_CARD      , "MEM_CARD"          , null),
			new SetupString(SetupType.AudibleTone           , (int)NoiseToneSetting.OFF                 , "NO"                , null),
			new SetupString(SetupType.AudibleTone           , (int)NoiseToneSetting.ON                  , "YES"               , null),
			new SetupString(SetupType.AutoIncrement       , (int)AutoIncrementSetting.DISABLED        , "DISABLE_PNT"       , null),
			new SetupString(SetupType.AutoIncrement       , (int)AutoIncrementSetting.ENABLED         , "ENABLE_PNT"        , null),
			new SetupString(SetupType.AutoIncrement       , (int)AutoIncrementSetting.SEQUENCE        , "SEQUENCE"          , null),
			new SetupString(SetupType.PowerFreq       , (int)PowerLineFreqSetting._60_HZ          , null                , "60 Hz"             ),
			new SetupString(SetupType.PowerFreq       , (int)PowerLineFreqSetting._50_HZ          , null                , "50 Hz"             ),
			new SetupString(SetupType.DateFmt          , (int)DateFormatSetting.MM_DD_YYYY         , null                , "01/31/1999"        ),
			new SetupString(SetupType.DateFmt          , (int)DateFormatSetting.DD_MM_YYYY         , null                , "31/01/1999"        ),
			new SetupString(SetupType.DateFmt          , (int)DateFormatSetting.DD_MM_DOT_YYYY     , null                , "31.01.1999"        ),
			new SetupString(SetupType.DateFmt          , (int)DateFormatSetting.DD_MM_WITH_DASH_YYYY,null                , "31-01-1999"        ),
			new SetupString(SetupType.DateFmt          , (int)DateFormatSetting.YYYY_MM_DD         , null                , "1999/01/31"        ),
			new SetupString(SetupType.DateFmt          , (int)DateFormatSetting.YYYY_DASH_MM_DASH_DD,null                , "1999-01-31"        ),
			new SetupString(SetupType.TimeFmt          , (int)TimeFormatSetting._12_HOUR           , null                , "12:00:00 am"       ),
			new SetupString(SetupType.TimeFmt          , (int)TimeFormatSetting._24_HOUR           , null                , "24:00:00"          ),
			new SetupString(SetupType.NumberFmt           , (int)NumberFormatSetting.RADIX_PT         , null                , "00.0"              ),
			new SetupString(SetupType.NumberFmt           , (int)NumberFormatSetting.RADIX_COMMA      , null                , "00,0"              ),
			new SetupString(SetupType.LenUnits        , (int)LengthUnitsSetting.FEET              , "FEET_PNT"          , null                ),
			new SetupString(SetupType.LenUnits        , (int)LengthUnitsSetting.METERS            , "METERS_PAREN_PNT"  , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.CZECH                , "MLANG_CZECH"       , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.ENGLISH              , "MLANG_ENGLISH"     , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.FRENCH               , "MLANG_FRENCH"      , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.GERMAN               , "MLANG_GERMAN"      , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.HUNGARIAN            , "HUNGARIAN"         , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.ITALIAN              , "MLANG_ITALIAN"     , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.JAPANESE             , "MLANG_JAPANESE"    , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.KOREAN               , "MLANG_KOREAN"      , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.POLISH               , "MLANG_POLISH"      , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.PORTUGUESE           , "MLANG_PORTUGUESE"  , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.RUSSIAN              , "MLANG_RUSSIAN"     , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.SIMPLIFIED_CHINESE   , "MLANG_SCHINESE"    , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.SPANISH              , "MLANG_SPANISH"     , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.SWEDISH              , "MLANG_SWEDISH"     , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.TRADITIONAL_CHINESE  , "MLANG_TCHINESE"    , null                ),
			new SetupString(SetupType.Language            , (int)LanguageSetting.THAI                 , "MLANG_THAI"        , null                ),
			new SetupString(SetupType.PowerDownTime     , (int)TesterPowerOffTimeoutSetting.NONE    , "NONETEXT_PNT"      , null                ),
			new SetupString(SetupType.PowerDownTime     , (int)TesterPowerOffTimeoutSetting._10     , "MINUTE_10"         , null                ),
			new SetupString(SetupType.PowerDownTime     , (int)TesterPowerOffTimeoutSetting._20     , "MINUTE_20"         , null                ),
			new SetupString(SetupType.PowerDownTime     , (int)TesterPowerOffTimeoutSetting._30     , "MINUTE_30"         , null                ),
			new SetupString(SetupType.BacklightTime     , (int)TesterLightOffTimeoutSetting.NONE    , "NONETEXT_PNT"      , null                ),
			new SetupString(SetupType.BacklightTime     , (int)TesterLightOffTimeoutSetting._1      , "MINUTE_1"          , null                ),
			new SetupString(SetupType.BacklightTime     , (int)TesterLightOffTimeoutSetting._5      , "MINUTE_5"          , null                ),
			new SetupString(SetupType.BacklightTime     , (int)TesterLightOffTimeoutSetting._10     , "MINUTE_10"         , null                ),
			new SetupString(SetupType.BacklightTime     , (int)TesterLightOffTimeoutSetting._15     , "MINUTE_15"         , null                ),
			new SetupString(SetupType.IpAssignment        , (int)TesterIpAssignmentSetting.STATIC_IP  , "STATIC"            , null                ),
			new SetupString(SetupType.IpAssignment        , (int)TesterIpAssignmentSetting.DHCP       , "DHCP"              , null                ),
		};
	
	}
}
