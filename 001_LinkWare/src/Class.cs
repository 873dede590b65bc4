/*
 * Provides three static helpers and a data class. A language selector maps a language enum to
 * culture names and sets the thread UI culture; a unit manager converts and formats length and
 * power values according to the user's settings; a URL manager picks web addresses for the current
 * environment. The unit and URL helpers read the settings and environment on every call, so
 * changes take effect without any reset. The URL fields are mutable static strings:
 * DownloadDynamicUrlList can overwrite some of them from a downloaded JSON list, and every later
 * getter returns the new value. The environment and any alternate API host should be set before
 * that download, because it builds its own address from them.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using TesterInterfaceBase;
using TesterArroyo;
using LinkWareData;


namespace LinkWare
{
   /// <summary>
   /// Keeps the selected language in one static field and turns it into a culture name, a display
   /// name or a short web code by searching a fixed table; setting Language or Culture also
   /// switches the calling thread's UI culture.
   /// </summary>
   public static class TxtLang
   {
      /// <summary>
      /// Values are found by searching the table, not by index, so the table need not follow this
      /// order; Polish and Russian appear there in the opposite order.
      /// </summary>
      public enum Lang
      {
         English,
         French,
         German,
         Spanish,
         Italian,
         Portuguese,
         Swedish,
         Czech,
         Russian,
         Polish,
         Japanese,
         Korean,
         ChineseS,
         ChineseT,
         Hungarian,
         Turkish,
         Thai,
      }

      /// <summary>
      /// One row of the lookup table: the enum value, the culture name passed to CultureInfo, and
      /// the display name returned by Name.
      /// </summary>
      private struct LangItem
      {
         public Lang lang;
         public string culture;
         public string name;
         public LangItem(Lang l, string c, string n) { lang = l; culture = c; name = n; }
      }

      /// <summary>
      /// Searched one row at a time by the three lookup helpers, and the first match wins. An enum
      /// member with no row here gets the fallbacks: "en-US" for its culture, and English for a
      /// culture string that matches no row.
      /// </summary>
      private static LangItem[] item =
      {
         new LangItem(Lang.English, "en-US", "English"),
         new LangItem(Lang.French, "fr-FR", "French"),
         new LangItem(Lang.German, "de-DE", "German"),
         new LangItem(Lang.Spanish, "es-ES", "Spanish"),
         new LangItem(Lang.Italian, "it-IT", "Italian"),
         new LangItem(Lang.Portuguese, "pt-BR", "Portuguese"),
         new LangItem(Lang.Swedish, "sv-SE", "Swedish"),
         new LangItem(Lang.Czech, "cs-CZ", "Czech"),
         new LangItem(Lang.Polish, "pl-PL", "Polish"),
         new LangItem(Lang.Russian, "ru-RU", "Russian"),
         new LangItem(Lang.Japanese, "ja-JP", "Japanese"),
         new LangItem(Lang.Korean, "ko-KR", "Korean"),
         new LangItem(Lang.ChineseS, "zh-CHS", "Chinese Simplified"),
         new LangItem(Lang.ChineseT, "zh-CHT", "Chinese Traditional"),
         new LangItem(Lang.Hungarian, "hu-HU", "Hungarian"),
         new LangItem(Lang.Turkish, "tr-TR", "Turkish"),
         new LangItem(Lang.Thai, "th-TH", "Thai"),         
      };

      /// <summary>
      /// Starts as English, the enum's first member and so its default value, until Language or
      /// Culture is set.
      /// </summary>
      private static Lang m_lang;

      public static Lang Language
      {
         get { return m_lang; }
         set 
         {
            m_lang = value;
            // Only the calling thread's UI culture changes; other threads keep theirs. Culture is
            // read after m_lang is stored, so the new language's culture name is used, e.g. German
            // gives "de-DE".
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Culture);
         }
      }
      public static string Culture
      {
         get { return Lang2Culture(m_lang); }
         // An unknown culture string maps to English, so setting "xx-XX" selects English and the
         // UI culture becomes "en-US". Matching is exact and case-sensitive, so "de-de" does not
         // match "de-DE".
         set { Language = Culture2Lang(value); }
      }
      public static string Name
      {
         get { return Lang2Name(m_lang); }
      }

      /// <summary>
      /// Uses its own switch rather than the table, so a newly added language needs a case here
      /// too; any value not listed falls to the default "us".
      /// </summary>
      public static string LinkWareLiveLanguageCode
      {
         get
         {
            switch (m_lang) {
               case Lang.ChineseS:      return "zh-cn";
               case Lang.ChineseT:      return "zh-tw";
               case Lang.Czech:         return "cs";
               // English maps to "us" rather than a language code, the same value as the default
               // branch.
               case Lang.English:       return "us";
               case Lang.French:        return "fr";
               case Lang.German:        return "de";
               case Lang.Hungarian:     return "hu";
               case Lang.Italian:       return "it";
               case Lang.Japanese:      return "ja";
               case Lang.Korean:        return "ko";
               case Lang.Portuguese:    return "pt-br";
               case Lang.Polish:        return "pl";
               case Lang.Russian:       return "ru";
               case Lang.Spanish:       return "es"; 
               case Lang.Swedish:       return "sv";
               case Lang.Thai:          return "th";
               case Lang.Turkish:       return "tr";

               default:                 return "us";
            }
         }
      }

      /// <summary>
      /// Returns the culture of the first row whose enum value matches, or "en-US" when no row
      /// matches.
      /// </summary>
      private static string Lang2Culture(Lang language)
      {
         foreach (var l in item) {
            if (l.lang == language)
               return l.culture;
         }

         return ("en-US");
      }

      private static string Lang2Name(Lang language)
      {
         foreach (var l in item) {
            if (l.lang == language)
               return l.name;
         }

         return ("en-US");
      }

      /// <summary>
      /// Reverse of Lang2Culture using exact string comparison; the first matching row wins.
      /// </summary>
      private static Lang Culture2Lang(string culture)
      {
         foreach (var l in item) {
            if (l.culture == culture)
               return l.lang;
         }

         return Lang.English;
      }
   }

   /// <summary>
   /// Converts and formats lengths and optical power in the units chosen in the user settings;
   /// every call rereads the settings, so results follow a changed setting at once.
   /// </summary>
   public static class UnitMgr
   {
      //---------------------------------------------------------------------------------
      //                           Length Functions

      public static bool LengthOptionIsMeters()
      {
         // Meters and feet are tested separately. If the setting holds some other value, both
         // tests are false, and helpers that only test for meters treat it as feet.
         return MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.METERS;
      }

      public static bool LengthOptionIsFeet()
      {
         return MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET;
      }

      /// <summary>
      /// Any setting other than meters yields Feet here.
      /// </summary>
      public static MeasUnits LengthUnits
      {
         get {
            return LengthOptionIsMeters() ? MeasUnits.Meters : MeasUnits.Feet;
         }
      }

      public static string LengthUnitsString()
      {
         return LengthOptionIsMeters() ? EnumString.Text(MeasUnits.Meters) : EnumString.Text(MeasUnits.Feet);
      }

      public static string LengthUnitsParensString()
      {
         return LengthOptionIsMeters() ? TextLib.Txt.LENGTH_PARENS_M : TextLib.Txt.LENGTH_PARENS_FT;
      }

      public static string LengthUnitsAbbrevString
      {
         get { return LengthOptionIsMeters() ? TextLib.Txt.PARENS_METERS : TextLib.Txt.PARENS_FT; }
      }

      /// <summary>
      /// The single-argument form assumes the value is in meters.
      /// </summary>
      public static double LengthValue(double meters)
      {
         return LengthValue(meters, true);
      }

      //--------------------------------------------------------------
      // Returns the specified length value (valIsMeters = true 
      // if val is in meters) in the current length display units.

      public static double LengthValue(double val, bool valIsMeters) 
      {
         // No conversion when the value's units already match the display units, e.g. 10 m with
         // the meters option returns 10.
         if (valIsMeters == LengthOptionIsMeters())
            return val;

         // Otherwise converts toward the display units: a meters value with feet shown becomes
         // feet, and a feet value with meters shown becomes meters.
         return valIsMeters ? MeasUnitConverter.ToFeet(val) : MeasUnitConverter.ToMeters(val);
      }

      public static string LengthString(double meters)
      {
         return LengthString(meters, false);
      }

      public static string LengthString(double meters, bool showUnits)
      {
         return LengthString(meters, true, showUnits);
      }

      //--------------------------------------------------------------
      // Returns a length value (valIsMeters = true 
      // if val is in meters) in the current units 
      // as a string.  Units are included if 
      // showUnits is true.

      public static string LengthString(double lengthVal, bool valIsMeters, bool showUnits)
      {
         return LengthString(lengthVal, 1, valIsMeters, showUnits);
      }

      /// <summary>
      /// Formats through a MeasParam so that NaN shows as a missing value. metersResolution sets
      /// the number of decimals for meters, and feet get one fewer.
      /// </summary>
      public static string LengthString(double lengthVal, int metersResolution, bool valIsMeters, bool showUnits)
      {
         MeasParam param = new MeasParam();

         // NaN is passed through as NotSet instead of being converted, so the formatter can show
         // it as a missing value.
         if (double.IsNaN(lengthVal)) {
            param.Value = double.NaN;
            param.Qualify = MeasParam.ValueQualify.NotSet;
         }
         else {
            param.Value = LengthValue(lengthVal, valIsMeters);
            param.Qualify = MeasParam.ValueQualify.Good;
         }

         if (LengthOptionIsMeters()) {
            param.Units = MeasUnits.Meters;
            param.Precision = metersResolution > 0 ? metersResolution : 0;
         }
         else {
            param.Units = MeasUnits.Feet;
            // Feet get one decimal fewer than meters, never below zero: resolution 1 gives 1
            // decimal in meters and 0 in feet, 3 gives 3 and 2, and 0 or a negative value gives 0
            // for both.
            param.Precision = metersResolution > 1 ? (metersResolution - 1) : 0;
         }

         return DataString.Text(param, showUnits, false);
      }

      //---------------------------------------------------------------------------------
      // Convert the length parameter to the current units

      public static MeasParam LengthParam(MeasParam lengthParam)
      {
         // Null in, null out, so callers can pass an absent parameter straight through.
         if (lengthParam == null)
            return null;

         var lengthIsMeters = (lengthParam.Units == MeasUnits.Meters);

         // When the units already match, the result of Clone is returned rather than the argument
         // itself.
         if (lengthIsMeters == LengthOptionIsMeters())
            return (MeasParam)lengthParam.Clone();

         // The parameter's own Units field decides the direction; any unit other than Meters is
         // treated as feet and converted to meters.
         return (lengthIsMeters ? MeasUnitConverter.ToFeet(lengthParam) : MeasUnitConverter.ToMeters(lengthParam));
      }

      //---------------------------------------------------------------------------------
      // This function converts a measurement to the proper unit for the current 
      //   meas preferences.

      public static void ConvertLengthMeasurement(SingleMeasurement length)
      {
         // Null is ignored. The measurement is converted only when its units differ from the
         // option, and a measurement in units other than meters or feet is left alone. The
         // converter's return value is discarded and nothing is returned to the caller.
         if (length != null) {

            if (length.Units == MeasUnits.Meters && LengthOptionIsFeet())
               MeasUnitConverter.ToFeet(length);

            else if (length.Units == MeasUnits.Feet && LengthOptionIsMeters())
               MeasUnitConverter.ToMeters(length);
         }
      }

      /// <summary>
      /// Null or empty text gives NaN. Otherwise TryParse's result is returned, and TryParse yields
      /// 0 when it cannot parse, so "abc" gives 0 while "" gives NaN.
      /// </summary>
      public static double LengthStringToDouble(string strLength)
      {
         double val = double.NaN;

         if (!string.IsNullOrEmpty(strLength)) {

            // With the comma number format, "12,5" becomes "12.5" before parsing.
            if (MySettings.NumberFormat == (int)LinkWareApp.NumberFormat.COMMA)
               strLength = strLength.Replace(",", ".");

            // No unit conversion is applied; the number is returned in whatever units it was
            // typed.
            double.TryParse(strLength, out val);
         }

         return val;
      }

      public static void SeriesMeasurement2Feet(SeriesMeasurement sm)
      {
         // Converts to feet unconditionally, whatever the length setting.
         MeasUnitConverter.ToFeet(sm);
      }

      public static void PlotData2Feet(TesterInterfaceBase.PlotData pd)
      {
         MeasUnitConverter.ToFeet(pd);
      }

      //---------------------------------------------------------------------------------
      //                                Power Functions

      public static MeasUnits PowerUnits()
      {
         // Power is shown in dBm when the setting is on, otherwise in microwatts.
         return MySettings.FiberPowerDbm ? MeasUnits.Dbm : MeasUnits.Uw;
      }

      /// <summary>
      /// Null input gives null. Returns the same object when its units already match the display
      /// units; otherwise returns the converter's result.
      /// </summary>
      public static SingleMeasurement PowerMeasurement(SingleMeasurement sm)
      {
         if (sm == null)
            return null;

         var powerUnits = PowerUnits();

         if (sm.Units == powerUnits)
            return sm;

         switch (powerUnits) {
            case MeasUnits.Dbm:   return MeasUnitConverter.ToDbm(sm);
            case MeasUnits.Uw:    return MeasUnitConverter.ToUw(sm);
            case MeasUnits.Mw:    return MeasUnitConverter.ToMw(sm);
            default: return (null);
         }
      }

      public static string PowerUnitsString()
      {
         return EnumString.Text(PowerUnits());
      }
   }  //End of class

   /// <summary>
   /// Returns web addresses. Those with per-environment variants are chosen by
   /// RegistrationMgr.Environment, and the others are returned as stored. API routes are appended
   /// to a host taken from the settings or the environment. The fields are not readonly, so
   /// DownloadDynamicUrlList can replace the usage-tracking and registration addresses at run time.
   /// </summary>
   public static class UrlMgr
   {
      //production urls
      private static string REG_SERVICE_PROD = "https://account.example/register-product";
      private static string REGISTRATION_FAQ_PROD = "http://vendor.example/content/versiv-registration-process-faqs";
      private static string BENEFITS_PROD = "http://vendor.example/content/register-your-product";
      private static string SIGNUP_PROD = "https://www.vendor.example/user/register";
      private static string FORGOT_PWD_PROD = "https://vendor.example/user/password";
      private static string LOPEZ_API_PROD = "https://lopezapi.cloud.example";
      private static string USAGE_TRACK_PROD = "https://events.cloud.example/track";      

      //staging urls
      private static string LOPEZ_API_STAG = "https://lopezapi-staging.cloud.example";

      //test urls
      private static string REG_SERVICE_TEST = "https://account.example/register-product";
      private static string REGISTRATION_FAQ_TEST = "http://vendor.example/content/versiv-registration-process-faqs";
      private static string BENEFITS_TEST = "http://vendor.example/content/register-your-product";
      private static string SIGNUP_TEST = "https://test.cloud.example/signup";
      private static string FORGOT_PWD_TEST = "https://vendortst.corp.example/user/password";
      private static string LOPEZ_API_TEST = "https://lopezapi-test.cloud.example";
      
      //development urls
      private static string REG_SERVICE_DEV = "https://account.example/register-product";
      private static string REGISTRATION_FAQ_DEV = "http://vendor.example/content/versiv-registration-process-faqs";
      private static string BENEFITS_DEV = "http://vendor.example/content/register-your-product";
      private static string SIGNUP_DEV = "https://dev.cloud.example/signup";
      private static string FORGOT_PWD_DEV = "https://myaccount.vendor.example/account/en-us/myAccount/PasswordReminder.htm";
      private static string LOPEZ_API_DEV = "https://lopezapi-dev.cloud.example";
      private static string USAGE_TRACK_DEV = "https://events-dev.cloud.example/track";      

      //-----------------------------------------------
      private static string MANUAL_REGISTER = "https://account.example/register-product";
      private static string DOWNLOADS = "http://www.vendor.example/support/downloads";
      private static string VERSIV_DOWNLOAD = "http://www.vendor.example/versiv-firmware";
      private static string COPPER_TROUBLESHOOT = "http://www.vendor.example/lwcoppertroubleshooting";
      private static string CONTACT_US = "http://www.vendor.example/contact";      
      private static string PRIVACY_POLICY = "http://www.vendor.example/about/privacy";
      
      //------------------------------------------------
      private static string LINKWARELIVE = "https://www.linkwarelive.example/signin";

      //------------------------------------------------
      //Lopez endpoint routes
      //PrependLopezApiDomain() prepends the correct base URL for each environment to the route strings
      //these strings should not contain any URL domain components
      private static string LOPEZ_LOGIN = "/v1/users/login";
      private static string LOPEZ_PROJLIST = "/v1/projects?orderBy=updated_at DESC&show_sites=true&join_names=true&status=active&offset={1}&limit={2}";
      private static string LOPEZ_RESULT_SUMMARIES = "/v1/projects/{0}/results?orderBy=updated_at DESC&offset={1}&limit={2}";
      private static string LOPEZ_RESULT_TST = "/v1/results/{0}/file";
      private static string LOPEZ_TOS_UNACCEPTED = "/v2/users/{0}/tos/unaccepted?client=linkware_pc";
      private static string LOPEZ_ACCEPT_TOS = "/v1/users/{0}/acceptances";
      private static string LOPEZ_SW_VERSIONS_LIST = "/v1/updates/sw-list";
      private static string LOPEZ_LWPC_SW_UPDATE = "/v1/updates/linkware";
      private static string LOPEZ_VERSIV_SW_UPDATE = "/v1/updates/versiv";
      private static string LOPEZ_VERSIV2_SW_UPDATE = "/v1/updates/versiv2";      
      private static string LOPEZ_URL_LIST = "/v1/updates/url-list";      

      //---------------------------------------------------------------------------------
      //---------------------------------------------------------------------------------
      //REGISTRATION URLS

      public static string RegistrationService
      {
         // Only the registration address gets locale substitution; every other getter returns its
         // address as chosen.
         get { return UpdateUrlForLocale(EnvironmentUrl(REG_SERVICE_PROD, REG_SERVICE_TEST, REG_SERVICE_DEV)); }
      }

      public static string RegistrationFAQ
      {
         get { return EnvironmentUrl(REGISTRATION_FAQ_PROD, REGISTRATION_FAQ_TEST, REGISTRATION_FAQ_DEV); }
      }


      public static string RegistrationBenefits
      {
         get { return EnvironmentUrl(BENEFITS_PROD, BENEFITS_TEST, BENEFITS_DEV); }
      }

      public static string SignUp
      {
         get { return EnvironmentUrl(SIGNUP_PROD, SIGNUP_TEST, SIGNUP_DEV); }
      }

      public static string ForgotPassWord
      {
         get { return EnvironmentUrl(FORGOT_PWD_PROD, FORGOT_PWD_TEST, FORGOT_PWD_DEV); }
      }
      
      public static string PrivacyPolicy
      {
         get { return PRIVACY_POLICY; }
      }

      public static string ManualRegistration
      {
         get { return MANUAL_REGISTER; }
      }

      //-------------------------------------------------------
      public static string Downloads
      {
         get { return DOWNLOADS; }
      }

      public static string VersivDownload
      {
         get { return VERSIV_DOWNLOAD; }
      }

      public static string CopperTroubleshooting
      {
         get { return COPPER_TROUBLESHOOT; }
      }

      public static string LinkWareLive
      {
         get { return LINKWARELIVE; }
      }

      //-------------------------------------------------
      public static string ContactUs
      {
         get { return CONTACT_US; }
      }

      //---------------------------------------------------------------------------------
      //Lopez endpoints

      public static string LopezUnacceptedTosList
      {
         // Each API endpoint getter builds its address on every read, so a changed environment or
         // alternate host applies to the next request.
         get { return PrependLopezApiDomain(LOPEZ_TOS_UNACCEPTED); }
      }

      public static string LopezTosAccept
      {
         get { return PrependLopezApiDomain(LOPEZ_ACCEPT_TOS); }
      }

      public static string LopezLogin
      {
         get { return PrependLopezApiDomain(LOPEZ_LOGIN); }
      }
      
      public static string LopezProjectList
      {
         get { return PrependLopezApiDomain(LOPEZ_PROJLIST); }
      }

      public static string LopezResultSummaries
      {
         get { return PrependLopezApiDomain(LOPEZ_RESULT_SUMMARIES); }
      }

      public static string LopezResultTst
      {
         get { return PrependLopezApiDomain(LOPEZ_RESULT_TST); }
      }

      public static string LopezSwVersionsList
      {
         get { return PrependLopezApiDomain(LOPEZ_SW_VERSIONS_LIST); }
      }

      public static string LopezLinkWareUpdate
      {
         get { return PrependLopezApiDomain(LOPEZ_LWPC_SW_UPDATE); }
      }

      public static string LopezVersivSwUpdate
      {
         get { return PrependLopezApiDomain(LOPEZ_VERSIV_SW_UPDATE); }
      }

      public static string LopezVersiv2SwUpdate
      {
         get { return PrependLopezApiDomain(LOPEZ_VERSIV2_SW_UPDATE); }
      }

      public static string LopezLinkIQSwUpdate
      {
         // This route is written inline rather than held in a field, but it is resolved the same
         // way as the others.
         get { return PrependLopezApiDomain("/v1/updates/linkiq"); }
      }

      //Dynamic endpoint discovery
      public static string LopezUrlList
      {
         // Besides being public, this address is what DownloadDynamicUrlList fetches unless the
         // settings name another one.
         get { return PrependLopezApiDomain(LOPEZ_URL_LIST); }
      }

      //Usage logging
      public static string UsageLoggingProd
      {
         // Returns the field's current value, which the URL-list download may have replaced. The
         // environment is not checked here; callers choose between the production and development
         // getters.
         get { return USAGE_TRACK_PROD; }
      }

      public static string UsageLoggingDev
      {
         get { return USAGE_TRACK_DEV; }
      }

      //---------------------------------------------------------------------------------
      //utilities

      /// <summary>
      /// Downloads fresh list of endpoint urls from Lopez API.
      /// </summary>
      /// <remarks>
      /// If we are not able to successfully retrieve the list, the endpoints in this
      /// module will default to the hardcoded "last known good" values set above.
      /// </remarks>
      public static void DownloadDynamicUrlList()
      {
         // The list address is resolved before any refresh, using the current environment's API
         // host, unless the settings turn the check off or name another address.
         if (MySettings.UrlListNoCheck)
            return;
         // An alternate address from the settings takes precedence over the environment-derived
         // one, and an empty setting counts as unset.
         string url = MySettings.UrlListAltUrl;
         if (string.IsNullOrEmpty(url))
            url = LopezUrlList;

         try
         {
            // This sets the process-wide protocol on ServicePointManager, not just one for this
            // request, and it replaces whatever protocols were set before.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            System.Net.HttpWebRequest webreq =
                (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            webreq.ContentType = "application/json; charset=utf-8";
            webreq.Method = "GET";
            webreq.ContentLength = 0;

            //get the response from the request
            System.Net.HttpWebResponse webresp = (System.Net.HttpWebResponse)webreq.GetResponse();

            // A status other than OK leaves every address unchanged. GetResponse throws for most
            // error statuses, and the catch below logs those.
            if (webresp.StatusCode == System.Net.HttpStatusCode.OK)
            {
               using (Stream sReader = webresp.GetResponseStream())
               {
                  if (sReader.CanRead)
                  {
                     string jsonString = new StreamReader(sReader).ReadToEnd();

                     // Newtonsoft fills UrlList's public fields from JSON properties with matching
                     // names; properties missing from the JSON leave their fields null.
                     var urlList = (UrlList)Newtonsoft.Json.JsonConvert.DeserializeObject(jsonString, typeof(UrlList));
                     if (urlList != null)
                     {
                        // Each address is replaced only when the downloaded value is non-empty, so
                        // a partial list updates just the addresses it carries, and the rest keep
                        // their compiled-in or earlier values.
                        if (!String.IsNullOrEmpty(urlList.UsageTrackProd))
                           USAGE_TRACK_PROD = urlList.UsageTrackProd;

                        if (!String.IsNullOrEmpty(urlList.UsageTrackDev))
                           USAGE_TRACK_DEV = urlList.UsageTrackDev;

                        if (!String.IsNullOrEmpty(urlList.RegistrationProd))
                           REG_SERVICE_PROD = urlList.RegistrationProd;

                        if (!String.IsNullOrEmpty(urlList.RegistrationTest))
                           REG_SERVICE_TEST = urlList.RegistrationTest;

                        if (!String.IsNullOrEmpty(urlList.RegistrationDev))
                           REG_SERVICE_DEV = urlList.RegistrationDev;
                     }
                  }
               }
            }

            webresp.Close();
         }
         catch (Exception ex)
         {
            // Any failure in the request, the read or the parse is logged and swallowed. The
            // method still returns normally, and the addresses keep their previous values.
            TesterInterfaceBase.Log.ErrMsg(String.Format("Exception while downloading url-list: {0}", ex.Message));
         }
      }

      //expose download urls through this enum
      public enum SwPackage
      {
         /// <summary>
         /// SoftwareUpdate maps each member to one update endpoint, and its string overload matches
         /// the lowercased member names.
         /// </summary>
         LinkWare,
         Versiv,
         Versiv2,
         linkiq
      }

      /// <summary>
      /// Returns SW Package update URI by package string name.
      /// </summary>
      /// <param name="swPackageName">One of: "LinkWare", "Versiv", "Versiv2", "LinkIQ", case insensitive;
      /// corresponds integrally to SwPackage enum </param>
      public static string SoftwareUpdate(string swPackageName)
      {         
         // Lowercasing makes the match case-insensitive, so mixed-case input selects the same case
         // label as its lowercase form.
         swPackageName = swPackageName.ToLower();
         switch (swPackageName)
         {
            case "linkware":
               return SoftwareUpdate(UrlMgr.SwPackage.LinkWare);

            case "versiv":
               return SoftwareUpdate(UrlMgr.SwPackage.Versiv);

            case "versiv2":
               return SoftwareUpdate(UrlMgr.SwPackage.Versiv2);

            case "linkiq":
               return SoftwareUpdate(UrlMgr.SwPackage.linkiq);

            // An unknown name gives an empty string rather than null, so callers must test for
            // empty.
            default:
               return "";
         }
      }

      /// <summary>
      /// Returns SW Package update URI by package.
      /// </summary>
      /// <param name="swPackage">enum value corresponding to one of: LinkWare, Versiv, Versiv2, linkiq </param>
      public static string SoftwareUpdate(SwPackage swPackage)
      {
         // Each member maps to one API route; a value outside the enum gives an empty string.
         switch (swPackage)
         {
            case SwPackage.LinkWare:
               return LopezLinkWareUpdate;

            case SwPackage.Versiv:
               return LopezVersivSwUpdate;

            case SwPackage.Versiv2:
               return LopezVersiv2SwUpdate;

            case SwPackage.linkiq:
               return LopezLinkIQSwUpdate;

            default:
               return "";
         }
      }

      //---------------------------------------------------------------------------------
      private static string UpdateUrlForLocale(string url)
      {
         // The culture is lowercased so it can be compared with the lowercase "en-us" text and put
         // in its place, e.g. "de-DE" becomes "de-de".
         var locale = TxtLang.Culture.ToLower();

         // With "en-us" selected, the URL is returned unchanged. Otherwise every lowercase "en-us"
         // in it is replaced by the locale, and a URL without that text comes back unchanged.
         return ((locale == "en-us") ? url : url.Replace("en-us", locale));
      }

      //---------------------------------------------------------------------------------
      private static string PrependLopezApiDomain(string route)
      {
         // The route is appended as-is, so each route must begin with "/" and carry no domain.
         // Staging uses its own API host rather than the test one; a host named in the settings
         // replaces the compiled-in ones.
         string host = MySettings.LopezApiAltUrl;
         if (string.IsNullOrEmpty(host))
            host = EnvironmentUrl(LOPEZ_API_PROD, LOPEZ_API_TEST, LOPEZ_API_DEV, LOPEZ_API_STAG);
         // Example: with no alternate host and the Development environment, the login getter
         // yields the development host followed by "/v1/users/login".
         return (host + route);
      }

      //---------------------------------------------------------------------------------
      private static string EnvironmentUrl(string urlProd, string urlTest, string urlDev, string urlStaging = "")
      {
         //Check which environment we're in and
         //choose which specific URL to send back.
         switch (RegistrationMgr.Environment)
         {
            case RegistrationMgr.ENV.Production:
               return urlProd;

            case RegistrationMgr.ENV.Test:
               return urlTest;

            case RegistrationMgr.ENV.Development:
               return urlDev;

            // Staging falls back to the test address when no staging address is given. Only the
            // API host supplies one, so every other address resolves to its test value under
            // staging.
            case RegistrationMgr.ENV.Staging:
               if (String.IsNullOrEmpty(urlStaging))
                  return urlTest;

               return urlStaging;
         }

         // An environment value not handled above yields null.
         return null;
      }
   }

   /// <summary>
   /// Shape of the downloaded URL list. Its field names match the JSON property names, so
   /// deserialization fills them by name.
   /// </summary>
   public class UrlList
   {
      public string UsageTrackProd;
      public string UsageTrackDev;

      public string RegistrationProd;
      public string RegistrationStaging;
      public string RegistrationTest;
      public string RegistrationDev;
   }

}  //End of namespace
