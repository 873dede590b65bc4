/*
 * Keeps the application's settings in one static table of SetObj records, keyed by the Name enum,
 * and stores that table under a key in the current user's registry hive. Read loads each record
 * and falls back to its built-in default when the registry value is missing or, for strings,
 * empty. The typed static properties then read and change the in-memory copy through
 * GetS/GetI/GetD and SetS/SetI/SetD, which find a record by scanning the table. Nothing reaches
 * the registry until Write stores the whole table again, while ReadSingleValue and
 * WriteSingleValue touch one named value directly. Read should run first: it is the only step that
 * copies defaults into the live fields, and it creates the key that Write and WriteSingleValue
 * open without creating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using TesterInterfaceBase;
using System.Management;
using System.Security.Cryptography;

namespace LinkWare
{
    /// <summary>
    /// All state lives in static fields, so every part of the process shares one copy of the
    /// settings, and a change made through any property is seen at once by every other reader.
    /// </summary>
    public static class MySettings
    {
        #region nested

        /// <summary>
        /// Holds one setting: its key, its storage kind, the live value and the default. Only the
        /// fields that match the type are used: valS/initS for String, valI/initI for Int, and valL
        /// for Date. Date has no default field and uses 0 to mean unset.
        /// </summary>
        public class SetObj
        {
            public Name name;
            public SetType type;
            public string valS; public string initS;
            public int valI; public int initI;
            /// <summary>
            /// For Date entries this holds the truncated long from LwDataDate.GetSpan1970, and 0
            /// means no date has been stored.
            /// </summary>
            public long valL;

            /// <summary>
            /// Sets only the defaults. valS stays null and valI and valL stay 0 until Read fills
            /// them, so a string getter called before Read returns null, not initS.
            /// </summary>
            public SetObj(Name _n, SetType _t, string _s, int _i)
            {
                name = _n;
                type = _t;
                initS = _s;
                initI = _i;
            }
        }

        /// <summary>
        /// The ToString() text of each member is the registry value name used by Read and Write.
        /// Renaming a member strands the value saved under the old name, and that setting goes back
        /// to its default on the next Read. Member order and numeric values are never stored, so
        /// reordering is harmless.
        /// </summary>
        public enum Name
        {
            #region keys
            /// <summary>
            /// MRU1 to MRU8 are eight separate string values; nothing in this class shifts them, so
            /// keeping them in most-recent order is left to the code that sets them.
            /// </summary>
            MRU1, MRU2, MRU3, MRU4, MRU5, MRU6, MRU7, MRU8,
            Top, Left, Width, Height, LanguageCulture, FlwPath,
            ColWidth0, ColWidth1, ColWidth2, ColWidth3, ColWidth4, ColWidth5, ColWidth6, ColWidth7, ColWidth8, ColWidth9,
            ColIndex0, ColIndex1, ColIndex2, ColIndex3, ColIndex4, ColIndex5, ColIndex6, ColIndex7, ColIndex8, ColIndex9,
            SplitterVert, SplitterHorz,
            Sort1, Sort2, Sort3, Sort4,
            SortOrder1, SortOrder2, SortOrder3, SortOrder4,
            DateFormat, TimeFormat, LengthFormat, NumberFormat, Headroom, IncLowLevel,
            PdfPath,
            TxtPath,
            XmlPath,
            ReportColor,
            CustomPath, CustomFile, UseCustOnAll, UseCustText, CustCoText,
            Show606Info, AutoSummary, SumTotalLen, SumTotalReps, SumTotalPassFail, SumShowPassStar, ExpandedSummary,
            CopperReportType, CopperRow1, CopperRow2, CopperRow3, CopperRow4, CopperRow5, CopperNegAxis, CopperLogAxis, CopperEnhancedWiremap, CopperNetTest, CopperCalDate,
            FiberReportGraphical, FiberShowImages, FiberFullPageOTDR, FiberCalDate, FiberNetTest, FiberHideLaunchCMap, FiberPowerDbm,
            FindText, ReplaceText, MatchCase,
            SDPath,
            DtxSWPath, SetupPath, DtxLimitsPath, DtxCablesPath, DtxCustomPath,
            IdsPath,
            LogsPath,
            PingPath,
            SerialPort, SerialSpeed, SerialPortTest,
            OFSWPath, OFSetupsPath,
            CSVPath,
            DspSWPath,
            ImportBDProject, ImportBDOperator, ImportBDId,
            MmcPath,
            CsvCommon, CsvCuRecs, CsvCuOverall,
            CsvProp, CsvRes, CsvIL, CsvNEXT, CsvPSNEXT, CsvACRN, CsvPSACRN, CsvRL, CsvACRF, CsvPSACRF, CsvFibRecs, CsvFibOverall, CsvFibDetail,
            CsvCertiFibMaxRecs, CsvCertiFiberMax_Overall, CsvCertiFiberMax_Details, CsvCertiFibProRecs, CsvCertiFiberPro_Overall, CsvCertiFiberPro_Details, CsvLinkIQ_Details,
            Maximized, RcSelectionCopper, RcSelectionFiber,
            CWizTop, CWizLeft, CWizHeight, CWizWidth,
            MantisSwPath,
            OtdrTop, OtdrLeft, OtdrHeight, OtdrWidth, OtdrMax,
            BellcorePath, OtdrMmOption, OtdrSmOption, OtdrEndOption, OtdrWLEndOption, OtdrFiberGrouping, OtdrFiberGroupSize, FiberHeadroomUseValue,
            PreviewZoomMode, PreviewZoom,
            CustomFiberLimName, CustomFiberLim850Loss, CustomFiberLim1300Loss, CustomFiberLim1310Loss, CustomFiberLim1550Loss, CustomFiberLimLength,
            MFProSWPath,
            FileUtilPC1, FileUtilPC2, FileUtilPC3, FileUtilPC4, FileUtilPC5,
            FileUtilTester1, FileUtilTester2, FileUtilTester3, FileUtilTester4, FileUtilTester5, FileUtilTesterType,
            SampleFileVer, ShowReportNoPageFitErr, OtdrReportEventMap,
            CsvTCL, CsvCDNEXT, CsvCMRL, CsvELTCTL,
            ProjSetupPath, CWizMax, DisplayAU,
            UserName, UserPW, LoginDate,
            CsvURes,
            ProjSetupUSBPath,
            NextRegistrationReminder, LastGoldExpireWarning, AskBeforeRegistering, LastVerAcceptedRegTos, RegEnvironment,
            CloudProjListDefaultAge, CloudUserRememberToken, UserFirstName, UserOrganization, UserOrganizationID,
            UserID, ShowImageDefectsOnDetail, LastVerAcceptedCloudToSS,
            ShowImageRingsOnReport, ShowImageGridOnReport, ShowImageDefectsOnReport,
            ShowImageRingsOnDetail, ShowImageGridOnDetail, UsbPath, ShowLinkWareLive, CsvUP2PRes,
            SwListAltUrl, SwListNoCheck, UrlListAltUrl, UrlListNoCheck, UserHasManyOrgs, LopezApiAltUrl,
            CsvTCTL, VersivIP, UseVersivIP,
            TraceOverlayType, TraceOverlayMultiFiberSelectMode, TraceOverlayGroupSize, TraceOverlayWavelength, TraceOverlayEnd,
            InstallationGUID,
            UsageLoggingMode, LastVerAcceptedPcTos, DontShowCblIdRenameNewFeature, TeslaSwPath,
            LinkIQSWPath,
            #endregion
        }

        /// <summary>
        /// Decides both how Read casts the stored value and how Write stores it: String as a string
        /// value, Int as a 32-bit DWord (the kind SetValue infers for an int), and Date as an
        /// explicit 64-bit QWord.
        /// </summary>
        public enum SetType { String, Int, Date }

        /// <summary>
        /// Credential holder for one named device, separate from the registry table; Read and Write
        /// neither load nor store it.
        /// </summary>
        public class DeviceCredentials
        {
            public string Username { get; set; }
            public string Password { get; set; }
            public string DeviceName { get; set; }
            public string PrivateKey { get; set; }
            public string PassPhrase { get; set; }
            /// <summary>
            /// Joins the fields in a fixed order, Username, Password, PrivateKey, PassPhrase, and
            /// leaves out DeviceName. Null fields become empty text, so Username "a", Password
            /// null, PrivateKey "k" and PassPhrase "p" give "a^^k^p".
            /// </summary>
            public string GetFormattedCrds()
            {
                return Username +"^"+Password +"^"+PrivateKey+"^"+PassPhrase;
            }
        }

        #endregion

        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER, so each Windows user has separate settings.
        /// Each SetObj becomes one named value directly under this key.
        /// </summary>
        static string m_location = @"Software\Contoso Instruments\LinkWare";

        /// <summary>
        /// The live settings table. Array order only sets the order in which Write stores values;
        /// lookups go by Name, so entries need not follow the enum order (UseCustText comes before
        /// UseCustOnAll here, and several CSV entries sit at the end). A Name with no entry reads
        /// as "", 0 or the default date, and its setter does nothing. If a Name has duplicate
        /// entries, only the first is ever read or set.
        /// </summary>
        static SetObj[] m_settings = new SetObj[]
		{
			new SetObj(Name.MRU1,		SetType.String, "", 0),
			new SetObj(Name.MRU2,		SetType.String, "", 0),
			new SetObj(Name.MRU3,		SetType.String, "", 0),
			new SetObj(Name.MRU4,		SetType.String, "", 0),
			new SetObj(Name.MRU5,		SetType.String, "", 0),
			new SetObj(Name.MRU6,		SetType.String, "", 0),
			new SetObj(Name.MRU7,		SetType.String, "", 0),
			new SetObj(Name.MRU8,		SetType.String, "", 0),

			new SetObj(Name.Top,		SetType.Int, "", 100),
			new SetObj(Name.Left,		SetType.Int, "", 100),
			new SetObj(Name.Width,		SetType.Int, "", 800),
			new SetObj(Name.Height,		SetType.Int, "", 600),
			new SetObj(Name.LanguageCulture,SetType.String, "en-EN".ToString(), 0),
			new SetObj(Name.FlwPath,	SetType.String, "", 0),

			new SetObj(Name.ColWidth0,	SetType.Int, "", 30),
			new SetObj(Name.ColWidth1,	SetType.Int, "", 110),
			new SetObj(Name.ColWidth2,	SetType.Int, "", 100),
			new SetObj(Name.ColWidth3,	SetType.Int, "", 75),
			new SetObj(Name.ColWidth4,	SetType.Int, "", 66),
			new SetObj(Name.ColWidth5,	SetType.Int, "", 65),
			new SetObj(Name.ColWidth6,	SetType.Int, "", 60),
			new SetObj(Name.ColWidth7,	SetType.Int, "", 110),
			new SetObj(Name.ColWidth8,	SetType.Int, "", 0),
			new SetObj(Name.ColWidth9,	SetType.Int, "", 0),

			new SetObj(Name.ColIndex0,	SetType.Int, "", 0),
			new SetObj(Name.ColIndex1,	SetType.Int, "", 1),
			new SetObj(Name.ColIndex2,	SetType.Int, "", 2),
			new SetObj(Name.ColIndex3,	SetType.Int, "", 3),
			new SetObj(Name.ColIndex4,	SetType.Int, "", 4),
			new SetObj(Name.ColIndex5,	SetType.Int, "", 5),
			new SetObj(Name.ColIndex6,	SetType.Int, "", 6),
			new SetObj(Name.ColIndex7,	SetType.Int, "", 7),
			new SetObj(Name.ColIndex8,	SetType.Int, "", 8),
			new SetObj(Name.ColIndex9,	SetType.Int, "", 9),

			new SetObj(Name.SplitterVert,SetType.Int, "", 150),
			new SetObj(Name.SplitterHorz,SetType.Int, "", 150),

			new SetObj(Name.Sort1,		SetType.Int, "", 0),
			new SetObj(Name.Sort2,		SetType.Int, "", 0),
			new SetObj(Name.Sort3,		SetType.Int, "", 0),
			new SetObj(Name.Sort4,		SetType.Int, "", 0),
			new SetObj(Name.SortOrder1,	SetType.Int, "", 0),
			new SetObj(Name.SortOrder2,	SetType.Int, "", 0),
			new SetObj(Name.SortOrder3,	SetType.Int, "", 0),
			new SetObj(Name.SortOrder4,	SetType.Int, "", 0),

			new SetObj(Name.DateFormat,	SetType.Int, "", 0),
			new SetObj(Name.TimeFormat,	SetType.Int, "", 0),
			new SetObj(Name.LengthFormat,SetType.Int, "", 0),
			new SetObj(Name.NumberFormat,SetType.Int, "", 0),
			new SetObj(Name.Headroom,	SetType.Int, "", 0),
			new SetObj(Name.IncLowLevel,SetType.Int, "", 1),
			new SetObj(Name.PdfPath,	SetType.String, "", 0),
			new SetObj(Name.TxtPath,	SetType.String, "", 0),
			new SetObj(Name.XmlPath,	SetType.String, "", 0),
			new SetObj(Name.ReportColor,SetType.Int, "", 1),

			new SetObj(Name.CustomPath,	SetType.String, "", 0),
			new SetObj(Name.CustomFile,	SetType.String, "", 0),
			new SetObj(Name.UseCustText,SetType.Int, "", 0),
			new SetObj(Name.UseCustOnAll,SetType.Int, "", 0),
			new SetObj(Name.CustCoText,	SetType.String, "", 0),
			new SetObj(Name.Show606Info,SetType.Int, "", 1),

			new SetObj(Name.AutoSummary,	SetType.Int, "", 1),
			new SetObj(Name.SumTotalLen,	SetType.Int, "", 1),
			new SetObj(Name.SumTotalReps,	SetType.Int, "", 1),
			new SetObj(Name.SumTotalPassFail,	SetType.Int, "", 1),
			new SetObj(Name.SumShowPassStar,	SetType.Int, "", 1),
			new SetObj(Name.ExpandedSummary,	SetType.Int, "", 0),

			new SetObj(Name.CopperReportType,	SetType.Int, "", 0),
			new SetObj(Name.CopperRow1,SetType.Int, "", 0),
			new SetObj(Name.CopperRow2,SetType.Int, "", 1),
			new SetObj(Name.CopperRow3,SetType.Int, "", 2),
			new SetObj(Name.CopperRow4,SetType.Int, "", 3),
			new SetObj(Name.CopperRow5,SetType.Int, "", 4),
			new SetObj(Name.CopperNegAxis,	SetType.Int, "", 0),
			new SetObj(Name.CopperLogAxis,	SetType.Int, "", 0),
			new SetObj(Name.CopperEnhancedWiremap,	SetType.Int, "", 1),
			new SetObj(Name.CopperNetTest,	SetType.Int, "", 1),
			new SetObj(Name.CopperCalDate,	SetType.Int, "", 1),
			new SetObj(Name.FiberReportGraphical,	SetType.Int, "", 1),
			new SetObj(Name.FiberShowImages,SetType.Int, "", 1),
			new SetObj(Name.FiberFullPageOTDR,SetType.Int, "", 0),
			new SetObj(Name.FiberCalDate,	SetType.Int, "", 1),
			new SetObj(Name.FiberNetTest,	SetType.Int, "", 1),
            new SetObj(Name.FiberHideLaunchCMap,    SetType.Int, "", 0),
            new SetObj(Name.FiberPowerDbm,    SetType.Int, "", 1),

			new SetObj(Name.FindText,		SetType.String, "", 0),
			new SetObj(Name.ReplaceText,	SetType.String, "", 0),
			new SetObj(Name.MatchCase,		SetType.Int, "", 0),

			new SetObj(Name.SDPath,		SetType.String, "", 0),

			new SetObj(Name.DtxSWPath,	SetType.String, "", 0),
			new SetObj(Name.SetupPath,	SetType.String, "", 0),
			new SetObj(Name.DtxLimitsPath,SetType.String, "", 0),
			new SetObj(Name.DtxCablesPath,SetType.String, "", 0),
			new SetObj(Name.DtxCustomPath,SetType.String, "", 0),

			new SetObj(Name.IdsPath,	SetType.String, "", 0),
			new SetObj(Name.LogsPath,	SetType.String, "", 0),
			new SetObj(Name.PingPath,	SetType.String, "", 0),

			new SetObj(Name.SerialPort,	SetType.Int, "", 1),
			new SetObj(Name.SerialSpeed,SetType.Int, "", 0),
			new SetObj(Name.SerialPortTest,	SetType.Int, "", 0),
			new SetObj(Name.OFSWPath,	SetType.String, "", 0),
			new SetObj(Name.OFSetupsPath,SetType.String, "", 0),
			new SetObj(Name.CSVPath,    SetType.String, "", 0),
			new SetObj(Name.DspSWPath,	SetType.String, "", 0),
			new SetObj(Name.ImportBDProject,	SetType.String, "", 0),
			new SetObj(Name.ImportBDOperator,	SetType.String, "", 0),
			new SetObj(Name.ImportBDId,	SetType.String, "", 0),
			new SetObj(Name.MmcPath,	SetType.String, "", 0),

			new SetObj(Name.CsvCommon,	SetType.Int, "", 1),
			new SetObj(Name.CsvCuRecs,	SetType.Int, "", 1),
			new SetObj(Name.CsvCuOverall,	SetType.Int, "", 1),
			new SetObj(Name.CsvProp,	SetType.Int, "", 0),
			new SetObj(Name.CsvRes,		SetType.Int, "", 0),
			new SetObj(Name.CsvIL,		SetType.Int, "", 0),
			new SetObj(Name.CsvNEXT,	SetType.Int, "", 0),
			new SetObj(Name.CsvPSNEXT,	SetType.Int, "", 0),
			new SetObj(Name.CsvACRN,	SetType.Int, "", 0),
			new SetObj(Name.CsvPSACRN,	SetType.Int, "", 0),
			new SetObj(Name.CsvRL,		SetType.Int, "", 0),
			new SetObj(Name.CsvACRF,	SetType.Int, "", 0),
			new SetObj(Name.CsvPSACRF,	SetType.Int, "", 0),
			new SetObj(Name.CsvFibRecs,	SetType.Int, "", 1),
			new SetObj(Name.CsvFibOverall,	SetType.Int, "", 1),
			new SetObj(Name.CsvFibDetail,	SetType.Int, "", 0),

			new SetObj(Name.Maximized,	SetType.Int, "", 0),
			new SetObj(Name.RcSelectionCopper,	SetType.Int, "", 0),
			new SetObj(Name.RcSelectionFiber,	SetType.Int, "", 0),

			new SetObj(Name.CWizTop,	SetType.Int, "", 50),
			new SetObj(Name.CWizLeft,	SetType.Int, "", 50),
			new SetObj(Name.CWizHeight,	SetType.Int, "", 500),
			new SetObj(Name.CWizWidth,	SetType.Int, "", 700),

			new SetObj(Name.MantisSwPath,		SetType.String, "", 0),

			new SetObj(Name.OtdrTop,		SetType.Int, "", 0),
			new SetObj(Name.OtdrLeft,		SetType.Int, "", 0),
			new SetObj(Name.OtdrHeight,		SetType.Int, "", 0),
			new SetObj(Name.OtdrWidth,		SetType.Int, "", 0),
			new SetObj(Name.OtdrMax,		SetType.Int, "", 0),

			new SetObj(Name.BellcorePath,	SetType.String, "", 0),
			new SetObj(Name.OtdrMmOption,	SetType.Int, "", 1),
			new SetObj(Name.OtdrSmOption,	SetType.Int, "", 1),
			new SetObj(Name.OtdrEndOption,	SetType.Int, "", 0),
			new SetObj(Name.OtdrWLEndOption,SetType.Int, "", 1),
			new SetObj(Name.OtdrFiberGrouping,	SetType.Int, "", 0),
			new SetObj(Name.OtdrFiberGroupSize,	SetType.Int, "", 12),
			new SetObj(Name.FiberHeadroomUseValue,	SetType.Int, "", 0),

			new SetObj(Name.PreviewZoomMode,	SetType.Int, "", 1),
			new SetObj(Name.PreviewZoom,		SetType.Int, "", 1),

			new SetObj(Name.CustomFiberLimName,			SetType.String, "", 0),
			new SetObj(Name.CustomFiberLim850Loss,		SetType.Int, "", 850),
			new SetObj(Name.CustomFiberLim1300Loss,	SetType.Int, "", 45*10),
			new SetObj(Name.CustomFiberLim1310Loss,	SetType.Int, "", 35*10),
			new SetObj(Name.CustomFiberLim1550Loss,	SetType.Int, "", 35*10),
			new SetObj(Name.CustomFiberLimLength,		SetType.Int, "", 200*10),

			new SetObj(Name.MFProSWPath,		SetType.String, "", 0),

			new SetObj(Name.FileUtilPC1,		SetType.String, "", 0),
			new SetObj(Name.FileUtilPC2,		SetType.String, "", 0),
			new SetObj(Name.FileUtilPC3,		SetType.String, "", 0),
			new SetObj(Name.FileUtilPC4,		SetType.String, "", 0),
			new SetObj(Name.FileUtilPC5,		SetType.String, "", 0),
			new SetObj(Name.FileUtilTester1,		SetType.String, "", 0),
			new SetObj(Name.FileUtilTester2,		SetType.String, "", 0),
			new SetObj(Name.FileUtilTester3,		SetType.String, "", 0),
			new SetObj(Name.FileUtilTester4,		SetType.String, "", 0),
			new SetObj(Name.FileUtilTester5,		SetType.String, "", 0),
			new SetObj(Name.FileUtilTesterType,		SetType.Int, "", 0),

			new SetObj(Name.SampleFileVer,		SetType.Int, "", 0),

			new SetObj(Name.ShowReportNoPageFitErr,		SetType.Int, "", 0),
            new SetObj(Name.OtdrReportEventMap, SetType.Int, "", 1),
			new SetObj(Name.CsvTCL,		SetType.Int, "", 0),
			new SetObj(Name.CsvCDNEXT,		SetType.Int, "", 0),
			new SetObj(Name.CsvCMRL,		SetType.Int, "", 0),
			new SetObj(Name.CsvELTCTL,		SetType.Int, "", 0),

			new SetObj(Name.ProjSetupPath,	SetType.String, "", 0),
			new SetObj(Name.CWizMax,		SetType.Int, "", 0),

			new SetObj(Name.DisplayAU,		SetType.Int, "", 0),
			new SetObj(Name.UserName,		SetType.String, "", 0),
			new SetObj(Name.UserPW,			SetType.String, "", 0),
			new SetObj(Name.LoginDate,		SetType.Date, "", 0),

			new SetObj(Name.CsvURes,		SetType.Int, "", 0),
			new SetObj(Name.ProjSetupUSBPath,	SetType.String, "", 0),

			new SetObj(Name.NextRegistrationReminder,	SetType.String, "", 0),
            new SetObj(Name.LastGoldExpireWarning,	SetType.String, "", 0),
            new SetObj(Name.AskBeforeRegistering, SetType.Int, "", 0),
            new SetObj(Name.LastVerAcceptedRegTos,	SetType.String, "", 0),
			new SetObj(Name.RegEnvironment,	SetType.String, "", 0),
			new SetObj(Name.CloudProjListDefaultAge, SetType.Int, "", 30),
			new SetObj(Name.CloudUserRememberToken, SetType.String, "", 0),
			new SetObj(Name.UserFirstName,	SetType.String, "", 0),
			new SetObj(Name.UserOrganization,	SetType.String, "", 0),
			new SetObj(Name.UserOrganizationID,	SetType.String, "", 0),
			new SetObj(Name.UserID,			SetType.String, "", 0),
            new SetObj(Name.ShowImageDefectsOnDetail,	SetType.Int, "", 1),
			new SetObj(Name.LastVerAcceptedCloudToSS,		SetType.Int, "", 0),
			new SetObj(Name.ShowImageRingsOnReport,		SetType.Int, "", 0),
			new SetObj(Name.ShowImageGridOnReport,		SetType.Int, "", 0),
			new SetObj(Name.ShowImageDefectsOnReport,	SetType.Int, "", 1),
			new SetObj(Name.ShowImageRingsOnDetail,		SetType.Int, "", 0),
			new SetObj(Name.ShowImageGridOnDetail,		SetType.Int, "", 0),
			new SetObj(Name.UsbPath,		SetType.String, "", 0),
			new SetObj(Name.ShowLinkWareLive,		SetType.Int, "", 1),
			new SetObj(Name.CsvUP2PRes,		SetType.Int, "", 0),
			new SetObj(Name.SwListAltUrl,	 SetType.String, "", 0),
			new SetObj(Name.SwListNoCheck,	 SetType.Int, "", 0),
			new SetObj(Name.UrlListAltUrl,	 SetType.String, "", 0),
			new SetObj(Name.UrlListNoCheck,	 SetType.Int, "", 0),
			new SetObj(Name.LopezApiAltUrl,	 SetType.String, "", 0),
            new SetObj(Name.UserHasManyOrgs, SetType.Int, "", 0),
            new SetObj(Name.CsvTCTL,		SetType.Int, "", 0),
            new SetObj(Name.VersivIP,		SetType.String, "", 0),
            new SetObj(Name.UseVersivIP,		SetType.Int, "", 0),
            new SetObj(Name.TraceOverlayType,		SetType.Int, "", 0),
            new SetObj(Name.TraceOverlayMultiFiberSelectMode,		SetType.Int, "", 0),
            new SetObj(Name.TraceOverlayGroupSize,		SetType.Int, "", 0),
            new SetObj(Name.TraceOverlayWavelength,		SetType.Int, "", 0),
            new SetObj(Name.TraceOverlayEnd,		SetType.Int, "", 0),
			new SetObj(Name.InstallationGUID, SetType.String, "", 0),
			new SetObj(Name.UsageLoggingMode, SetType.Int, "", 0),
			new SetObj(Name.LastVerAcceptedPcTos,	SetType.Int, "", 0),
			new SetObj(Name.DontShowCblIdRenameNewFeature, SetType.Int, "", 0),
            new SetObj(Name.TeslaSwPath, SetType.String, "", 0),
            new SetObj(Name.CsvCertiFibProRecs, SetType.Int, "", 0),
            new SetObj(Name.CsvCertiFiberPro_Overall, SetType.Int, "", 1),
            new SetObj(Name.CsvCertiFiberPro_Details, SetType.Int, "", 0),
            new SetObj(Name.CsvCertiFibMaxRecs, SetType.Int, "", 1),
            new SetObj(Name.CsvCertiFiberMax_Overall, SetType.Int, "", 1),
            new SetObj(Name.CsvCertiFiberMax_Details, SetType.Int, "", 0),
            new SetObj(Name.CsvLinkIQ_Details, SetType.Int, "", 0),
            new SetObj(Name.LinkIQSWPath, SetType.String, "", 0),
		};

        /// <summary>
        /// Held only in memory: Read and Write do not load or store this list, and nothing in this
        /// class adds to it.
        /// </summary>
        public static List<DeviceCredentials> lstDeviceCredentials = new List<DeviceCredentials>();

        #region properties

        /// <summary>
        /// Each property below is a thin wrapper that looks up its Name in m_settings on every
        /// access. Setting one changes only memory until Write runs. The MRU slots default to empty
        /// strings.
        /// </summary>
        public static string MRU1 { get { return GetS(Name.MRU1); } set { SetS(Name.MRU1, value); } }
        public static string MRU2 { get { return GetS(Name.MRU2); } set { SetS(Name.MRU2, value); } }
        public static string MRU3 { get { return GetS(Name.MRU3); } set { SetS(Name.MRU3, value); } }
        public static string MRU4 { get { return GetS(Name.MRU4); } set { SetS(Name.MRU4, value); } }
        public static string MRU5 { get { return GetS(Name.MRU5); } set { SetS(Name.MRU5, value); } }
        public static string MRU6 { get { return GetS(Name.MRU6); } set { SetS(Name.MRU6, value); } }
        public static string MRU7 { get { return GetS(Name.MRU7); } set { SetS(Name.MRU7, value); } }
        public static string MRU8 { get { return GetS(Name.MRU8); } set { SetS(Name.MRU8, value); } }

        /// <summary>
        /// Main window bounds, grouped by GetMainFormPosition and SetMainFormPosition. When the
        /// registry lacks a value, the defaults 100, 100, 800 and 600 apply.
        /// </summary>
        public static int Top { get { return GetI(Name.Top); } set { SetI(Name.Top, value); } }
        public static int Left { get { return GetI(Name.Left); } set { SetI(Name.Left, value); } }
        public static int Width { get { return GetI(Name.Width); } set { SetI(Name.Width, value); } }
        public static int Height { get { return GetI(Name.Height); } set { SetI(Name.Height, value); } }
        /// <summary>
        /// The default "en-EN" also comes back whenever the stored string is empty, because Read
        /// treats an empty string as missing. Saving "" therefore cannot clear this setting; after
        /// the next Read it reads "en-EN" again.
        /// </summary>
        public static string LanguageCulture { get { return GetS(Name.LanguageCulture); } set { SetS(Name.LanguageCulture, value); } }
        public static string FlwPath { get { return GetS(Name.FlwPath); } set { SetS(Name.FlwPath, value); } }

        /// <summary>
        /// Column widths default to 30, 110, 100, 75, 66, 65, 60 and 110, then 0 for columns 8 and
        /// 9.
        /// </summary>
        public static int ColWidth0 { get { return GetI(Name.ColWidth0); } set { SetI(Name.ColWidth0, value); } }
        public static int ColWidth1 { get { return GetI(Name.ColWidth1); } set { SetI(Name.ColWidth1, value); } }
        public static int ColWidth2 { get { return GetI(Name.ColWidth2); } set { SetI(Name.ColWidth2, value); } }
        public static int ColWidth3 { get { return GetI(Name.ColWidth3); } set { SetI(Name.ColWidth3, value); } }
        public static int ColWidth4 { get { return GetI(Name.ColWidth4); } set { SetI(Name.ColWidth4, value); } }
        public static int ColWidth5 { get { return GetI(Name.ColWidth5); } set { SetI(Name.ColWidth5, value); } }
        public static int ColWidth6 { get { return GetI(Name.ColWidth6); } set { SetI(Name.ColWidth6, value); } }
        public static int ColWidth7 { get { return GetI(Name.ColWidth7); } set { SetI(Name.ColWidth7, value); } }
        public static int ColWidth8 { get { return GetI(Name.ColWidth8); } set { SetI(Name.ColWidth8, value); } }
        public static int ColWidth9 { get { return GetI(Name.ColWidth9); } set { SetI(Name.ColWidth9, value); } }

        /// <summary>
        /// Column positions default to the identity order 0 through 9, so a fresh profile shows the
        /// columns in their natural order.
        /// </summary>
        public static int ColIndex0 { get { return GetI(Name.ColIndex0); } set { SetI(Name.ColIndex0, value); } }
        public static int ColIndex1 { get { return GetI(Name.ColIndex1); } set { SetI(Name.ColIndex1, value); } }
        public static int ColIndex2 { get { return GetI(Name.ColIndex2); } set { SetI(Name.ColIndex2, value); } }
        public static int ColIndex3 { get { return GetI(Name.ColIndex3); } set { SetI(Name.ColIndex3, value); } }
        public static int ColIndex4 { get { return GetI(Name.ColIndex4); } set { SetI(Name.ColIndex4, value); } }
        public static int ColIndex5 { get { return GetI(Name.ColIndex5); } set { SetI(Name.ColIndex5, value); } }
        public static int ColIndex6 { get { return GetI(Name.ColIndex6); } set { SetI(Name.ColIndex6, value); } }
        public static int ColIndex7 { get { return GetI(Name.ColIndex7); } set { SetI(Name.ColIndex7, value); } }
        public static int ColIndex8 { get { return GetI(Name.ColIndex8); } set { SetI(Name.ColIndex8, value); } }
        public static int ColIndex9 { get { return GetI(Name.ColIndex9); } set { SetI(Name.ColIndex9, value); } }

        public static int SplitterVert { get { return GetI(Name.SplitterVert); } set { SetI(Name.SplitterVert, value); } }
        public static int SplitterHorz { get { return GetI(Name.SplitterHorz); } set { SetI(Name.SplitterHorz, value); } }

        /// <summary>
        /// All four sort keys and the four sort orders below default to 0.
        /// </summary>
        public static int Sort1 { get { return GetI(Name.Sort1); } set { SetI(Name.Sort1, value); } }
        public static int Sort2 { get { return GetI(Name.Sort2); } set { SetI(Name.Sort2, value); } }
        public static int Sort3 { get { return GetI(Name.Sort3); } set { SetI(Name.Sort3, value); } }
        public static int Sort4 { get { return GetI(Name.Sort4); } set { SetI(Name.Sort4, value); } }

        public static int SortOrder1 { get { return GetI(Name.SortOrder1); } set { SetI(Name.SortOrder1, value); } }
        public static int SortOrder2 { get { return GetI(Name.SortOrder2); } set { SetI(Name.SortOrder2, value); } }
        public static int SortOrder3 { get { return GetI(Name.SortOrder3); } set { SetI(Name.SortOrder3, value); } }
        public static int SortOrder4 { get { return GetI(Name.SortOrder4); } set { SetI(Name.SortOrder4, value); } }

        public static int DateFormat { get { return GetI(Name.DateFormat); } set { SetI(Name.DateFormat, value); } }
        public static int TimeFormat { get { return GetI(Name.TimeFormat); } set { SetI(Name.TimeFormat, value); } }
        public static int LengthFormat { get { return GetI(Name.LengthFormat); } set { SetI(Name.LengthFormat, value); } }
        public static int NumberFormat { get { return GetI(Name.NumberFormat); } set { SetI(Name.NumberFormat, value); } }
        public static int Headroom { get { return GetI(Name.Headroom); } set { SetI(Name.Headroom, value); } }
        /// <summary>
        /// Boolean settings are stored as ints. The setter writes 1 or 0, and the getter treats any
        /// nonzero value as true, so a stored 2 or -1 also reads true. IncLowLevel defaults to on.
        /// </summary>
        public static bool IncLowLevel { get { return GetI(Name.IncLowLevel) != 0; } set { SetI(Name.IncLowLevel, value == true ? 1 : 0); } }
        public static string PdfPath { get { return GetS(Name.PdfPath); } set { SetS(Name.PdfPath, value); } }
        public static string TxtPath { get { return GetS(Name.TxtPath); } set { SetS(Name.TxtPath, value); } }
        public static string XmlPath { get { return GetS(Name.XmlPath); } set { SetS(Name.XmlPath, value); } }
        /// <summary>
        /// Defaults to 1 when the registry has no value.
        /// </summary>
        public static int ReportColor { get { return GetI(Name.ReportColor); } set { SetI(Name.ReportColor, value); } }

        public static string CustomPath { get { return GetS(Name.CustomPath); } set { SetS(Name.CustomPath, value); } }
        public static string CustomFile { get { return GetS(Name.CustomFile); } set { SetS(Name.CustomFile, value); } }
        public static bool UseCustText { get { return GetI(Name.UseCustText) != 0; } set { SetI(Name.UseCustText, value == true ? 1 : 0); } }
        public static bool UseCustOnAll { get { return GetI(Name.UseCustOnAll) != 0; } set { SetI(Name.UseCustOnAll, value == true ? 1 : 0); } }
        public static string CustCoText { get { return GetS(Name.CustCoText); } set { SetS(Name.CustCoText, value); } }
        public static bool Show606Info { get { return GetI(Name.Show606Info) != 0; } set { SetI(Name.Show606Info, value == true ? 1 : 0); } }

        /// <summary>
        /// The summary flags default on (1), except ExpandedSummary, which defaults off.
        /// </summary>
        public static bool AutoSummary { get { return GetI(Name.AutoSummary) != 0; } set { SetI(Name.AutoSummary, value == true ? 1 : 0); } }
        public static bool SumTotalLen { get { return GetI(Name.SumTotalLen) != 0; } set { SetI(Name.SumTotalLen, value == true ? 1 : 0); } }
        public static bool SumTotalReps { get { return GetI(Name.SumTotalReps) != 0; } set { SetI(Name.SumTotalReps, value == true ? 1 : 0); } }
        public static bool SumTotalPassFail { get { return GetI(Name.SumTotalPassFail) != 0; } set { SetI(Name.SumTotalPassFail, value == true ? 1 : 0); } }
        public static bool SumShowPassStar { get { return GetI(Name.SumShowPassStar) != 0; } set { SetI(Name.SumShowPassStar, value == true ? 1 : 0); } }
        public static bool ExpandedSummary { get { return GetI(Name.ExpandedSummary) != 0; } set { SetI(Name.ExpandedSummary, value == true ? 1 : 0); } }

        /// <summary>
        /// The five copper row slots default to 0 through 4, so each starts with a distinct value.
        /// </summary>
        public static int CopperReportType { get { return GetI(Name.CopperReportType); } set { SetI(Name.CopperReportType, value); } }
        public static int CopperRow1 { get { return GetI(Name.CopperRow1); } set { SetI(Name.CopperRow1, value); } }
        public static int CopperRow2 { get { return GetI(Name.CopperRow2); } set { SetI(Name.CopperRow2, value); } }
        public static int CopperRow3 { get { return GetI(Name.CopperRow3); } set { SetI(Name.CopperRow3, value); } }
        public static int CopperRow4 { get { return GetI(Name.CopperRow4); } set { SetI(Name.CopperRow4, value); } }
        public static int CopperRow5 { get { return GetI(Name.CopperRow5); } set { SetI(Name.CopperRow5, value); } }
        public static bool CopperNegAxis { get { return GetI(Name.CopperNegAxis) != 0; } set { SetI(Name.CopperNegAxis, value == true ? 1 : 0); } }
        public static bool CopperLogAxis { get { return GetI(Name.CopperLogAxis) != 0; } set { SetI(Name.CopperLogAxis, value == true ? 1 : 0); } }
        public static bool CopperEnhancedWiremap { get { return GetI(Name.CopperEnhancedWiremap) != 0; } set { SetI(Name.CopperEnhancedWiremap, value == true ? 1 : 0); } }
        public static bool CopperNetTest { get { return GetI(Name.CopperNetTest) != 0; } set { SetI(Name.CopperNetTest, value == true ? 1 : 0); } }
        /// <summary>
        /// The getter ignores the stored value and returns true in every case. The setter still
        /// records 1 or 0, and Write stores that value.
        /// </summary>
        public static bool CopperCalDate { get { return true; } set { SetI(Name.CopperCalDate, value == true ? 1 : 0); } }

        public static bool FiberReportGraphical { get { return GetI(Name.FiberReportGraphical) != 0; } set { SetI(Name.FiberReportGraphical, value == true ? 1 : 0); } }
        public static bool FiberShowImages { get { return GetI(Name.FiberShowImages) != 0; } set { SetI(Name.FiberShowImages, value == true ? 1 : 0); } }
        public static bool FiberFullPageOTDR { get { return GetI(Name.FiberFullPageOTDR) != 0; } set { SetI(Name.FiberFullPageOTDR, value == true ? 1 : 0); } }
        /// <summary>
        /// Works like CopperCalDate: it always reads true, while the stored value still follows the
        /// setter.
        /// </summary>
        public static bool FiberCalDate { get { return true; } set { SetI(Name.FiberCalDate, value == true ? 1 : 0); } }
        public static bool FiberNetTest { get { return GetI(Name.FiberNetTest) != 0; } set { SetI(Name.FiberNetTest, value == true ? 1 : 0); } }
        public static bool FiberHideLaunchCMap { get { return GetI(Name.FiberHideLaunchCMap) != 0; } set { SetI(Name.FiberHideLaunchCMap, value == true ? 1 : 0); } }
        public static bool FiberPowerDbm { get { return GetI(Name.FiberPowerDbm) != 0; } set { SetI(Name.FiberPowerDbm, value == true ? 1 : 0); } }

        public static string FindText { get { return GetS(Name.FindText); } set { SetS(Name.FindText, value); } }
        public static string ReplaceText { get { return GetS(Name.ReplaceText); } set { SetS(Name.ReplaceText, value); } }
        public static bool MatchCase { get { return GetI(Name.MatchCase) != 0; } set { SetI(Name.MatchCase, value == true ? 1 : 0); } }

        public static string SDPath { get { return GetS(Name.SDPath); } set { SetS(Name.SDPath, value); } }

        public static string DtxSWPath { get { return GetS(Name.DtxSWPath); } set { SetS(Name.DtxSWPath, value); } }
        public static string SetupPath { get { return GetS(Name.SetupPath); } set { SetS(Name.SetupPath, value); } }
        public static string DtxLimitsPath { get { return GetS(Name.DtxLimitsPath); } set { SetS(Name.DtxLimitsPath, value); } }
        public static string DtxCablesPath { get { return GetS(Name.DtxCablesPath); } set { SetS(Name.DtxCablesPath, value); } }
        public static string DtxCustomPath { get { return GetS(Name.DtxCustomPath); } set { SetS(Name.DtxCustomPath, value); } }
        public static string IdsPath { get { return GetS(Name.IdsPath); } set { SetS(Name.IdsPath, value); } }

        public static string LogsPath { get { return GetS(Name.LogsPath); } set { SetS(Name.LogsPath, value); } }
        public static string PingPath { get { return GetS(Name.PingPath); } set { SetS(Name.PingPath, value); } }
        /// <summary>
        /// SerialPort defaults to 1, and SerialSpeed and SerialPortTest default to 0.
        /// </summary>
        public static int SerialPort { get { return GetI(Name.SerialPort); } set { SetI(Name.SerialPort, value); } }
        public static int SerialSpeed { get { return GetI(Name.SerialSpeed); } set { SetI(Name.SerialSpeed, value); } }
        public static int SerialPortTest { get { return GetI(Name.SerialPortTest); } set { SetI(Name.SerialPortTest, value); } }

        public static string OFSWPath { get { return GetS(Name.OFSWPath); } set { SetS(Name.OFSWPath, value); } }
        public static string OFSetupsPath { get { return GetS(Name.OFSetupsPath); } set { SetS(Name.OFSetupsPath, value); } }
        public static string CSVPath { get { return GetS(Name.CSVPath); } set { SetS(Name.CSVPath, value); } }
        public static string DspSWPath { get { return GetS(Name.DspSWPath); } set { SetS(Name.DspSWPath, value); } }

        public static string ImportBDProject { get { return GetS(Name.ImportBDProject); } set { SetS(Name.ImportBDProject, value); } }
        public static string ImportBDOperator { get { return GetS(Name.ImportBDOperator); } set { SetS(Name.ImportBDOperator, value); } }
        public static string ImportBDId { get { return GetS(Name.ImportBDId); } set { SetS(Name.ImportBDId, value); } }
        public static string MmcPath { get { return GetS(Name.MmcPath); } set { SetS(Name.MmcPath, value); } }

        /// <summary>
        /// CsvCommon, CsvCuRecs, CsvCuOverall, CsvFibRecs and CsvFibOverall default on; the
        /// per-measurement CSV flags default off.
        /// </summary>
        public static bool CsvCommon { get { return GetI(Name.CsvCommon) != 0; } set { SetI(Name.CsvCommon, value == true ? 1 : 0); } }
        public static bool CsvCuRecs { get { return GetI(Name.CsvCuRecs) != 0; } set { SetI(Name.CsvCuRecs, value == true ? 1 : 0); } }
        public static bool CsvCuOverall { get { return GetI(Name.CsvCuOverall) != 0; } set { SetI(Name.CsvCuOverall, value == true ? 1 : 0); } }
        public static bool CsvProp { get { return GetI(Name.CsvProp) != 0; } set { SetI(Name.CsvProp, value == true ? 1 : 0); } }
        public static bool CsvRes { get { return GetI(Name.CsvRes) != 0; } set { SetI(Name.CsvRes, value == true ? 1 : 0); } }
        public static bool CsvIL { get { return GetI(Name.CsvIL) != 0; } set { SetI(Name.CsvIL, value == true ? 1 : 0); } }
        public static bool CsvNEXT { get { return GetI(Name.CsvNEXT) != 0; } set { SetI(Name.CsvNEXT, value == true ? 1 : 0); } }
        public static bool CsvPSNEXT { get { return GetI(Name.CsvPSNEXT) != 0; } set { SetI(Name.CsvPSNEXT, value == true ? 1 : 0); } }
        public static bool CsvACRN { get { return GetI(Name.CsvACRN) != 0; } set { SetI(Name.CsvACRN, value == true ? 1 : 0); } }
        public static bool CsvPSACRN { get { return GetI(Name.CsvPSACRN) != 0; } set { SetI(Name.CsvPSACRN, value == true ? 1 : 0); } }
        public static bool CsvRL { get { return GetI(Name.CsvRL) != 0; } set { SetI(Name.CsvRL, value == true ? 1 : 0); } }
        public static bool CsvACRF { get { return GetI(Name.CsvACRF) != 0; } set { SetI(Name.CsvACRF, value == true ? 1 : 0); } }
        public static bool CsvPSACRF { get { return GetI(Name.CsvPSACRF) != 0; } set { SetI(Name.CsvPSACRF, value == true ? 1 : 0); } }
        public static bool CsvFibRecs { get { return GetI(Name.CsvFibRecs) != 0; } set { SetI(Name.CsvFibRecs, value == true ? 1 : 0); } }
        public static bool CsvFibOverall { get { return GetI(Name.CsvFibOverall) != 0; } set { SetI(Name.CsvFibOverall, value == true ? 1 : 0); } }
        public static bool CsvFibDetail { get { return GetI(Name.CsvFibDetail) != 0; } set { SetI(Name.CsvFibDetail, value == true ? 1 : 0); } }
        public static bool CsvCertiFibMaxRecs { get { return GetI(Name.CsvCertiFibMaxRecs) != 0; } set { SetI(Name.CsvCertiFibMaxRecs, value == true ? 1 : 0); } }
        public static bool CsvCertiFiberMax_Overall { get { return GetI(Name.CsvCertiFiberMax_Overall) != 0; } set { SetI(Name.CsvCertiFiberMax_Overall, value == true ? 1 : 0); } }
        public static bool CsvCertiFiberMax_Details { get { return GetI(Name.CsvCertiFiberMax_Details) != 0; } set { SetI(Name.CsvCertiFiberMax_Details, value == true ? 1 : 0); } }
        public static bool CsvCertiFibProRecs { get { return GetI(Name.CsvCertiFibProRecs) != 0; } set { SetI(Name.CsvCertiFibProRecs, value == true ? 1 : 0); } }
        public static bool CsvCertiFiberPro_Overall { get { return GetI(Name.CsvCertiFiberPro_Overall) != 0; } set { SetI(Name.CsvCertiFiberPro_Overall, value == true ? 1 : 0); } }
        public static bool CsvCertiFiberPro_Details { get { return GetI(Name.CsvCertiFiberPro_Details) != 0; } set { SetI(Name.CsvCertiFiberPro_Details, value == true ? 1 : 0); } }
        public static bool CsvLinkIQ_Details { get { return GetI(Name.CsvLinkIQ_Details) != 0; } set { SetI(Name.CsvLinkIQ_Details, value == true ? 1 : 0); } }
        /// <summary>
        /// An auto-property outside m_settings, so it lives only for the process and starts false
        /// on each run; Read and Write never see it.
        /// </summary>
        public static bool IsExportText { get; set; }
        public static string LinkIQSWPath { get { return GetS(Name.LinkIQSWPath); } set { SetS(Name.LinkIQSWPath, value); } }

        public static bool Maximized { get { return GetI(Name.Maximized) != 0; } set { SetI(Name.Maximized, value == true ? 1 : 0); } }
        public static int RcSelectionCopper { get { return GetI(Name.RcSelectionCopper); } set { SetI(Name.RcSelectionCopper, value); } }
        public static int RcSelectionFiber { get { return GetI(Name.RcSelectionFiber); } set { SetI(Name.RcSelectionFiber, value); } }

        public static int CWizTop { get { return GetI(Name.CWizTop); } set { SetI(Name.CWizTop, value); } }
        public static int CWizLeft { get { return GetI(Name.CWizLeft); } set { SetI(Name.CWizLeft, value); } }
        public static int CWizHeight { get { return GetI(Name.CWizHeight); } set { SetI(Name.CWizHeight, value); } }
        public static int CWizWidth { get { return GetI(Name.CWizWidth); } set { SetI(Name.CWizWidth, value); } }

        public static string MantisSwPath { get { return GetS(Name.MantisSwPath); } set { SetS(Name.MantisSwPath, value); } }

        public static int OtdrTop { get { return GetI(Name.OtdrTop); } set { SetI(Name.OtdrTop, value); } }
        public static int OtdrLeft { get { return GetI(Name.OtdrLeft); } set { SetI(Name.OtdrLeft, value); } }
        public static int OtdrHeight { get { return GetI(Name.OtdrHeight); } set { SetI(Name.OtdrHeight, value); } }
        public static int OtdrWidth { get { return GetI(Name.OtdrWidth); } set { SetI(Name.OtdrWidth, value); } }
        public static bool OtdrMax { get { return GetI(Name.OtdrMax) != 0; } set { SetI(Name.OtdrMax, value == true ? 1 : 0); } }

        public static string BellcorePath { get { return GetS(Name.BellcorePath); } set { SetS(Name.BellcorePath, value); } }
        public static int OtdrMmOption { get { return GetI(Name.OtdrMmOption); } set { SetI(Name.OtdrMmOption, value); } }
        public static int OtdrSmOption { get { return GetI(Name.OtdrSmOption); } set { SetI(Name.OtdrSmOption, value); } }
        public static int OtdrEndOption { get { return GetI(Name.OtdrEndOption); } set { SetI(Name.OtdrEndOption, value); } }
        public static int OtdrWLEndOption { get { return GetI(Name.OtdrWLEndOption); } set { SetI(Name.OtdrWLEndOption, value); } }
        public static int OtdrFiberGrouping { get { return GetI(Name.OtdrFiberGrouping); } set { SetI(Name.OtdrFiberGrouping, value); } }
        /// <summary>
        /// Defaults to 12; the other OTDR option ints default to 1 or 0 as listed in the table.
        /// </summary>
        public static int OtdrFiberGroupSize { get { return GetI(Name.OtdrFiberGroupSize); } set { SetI(Name.OtdrFiberGroupSize, value); } }
        public static bool FiberHeadroomUseValue { get { return GetI(Name.FiberHeadroomUseValue) != 0; } set { SetI(Name.FiberHeadroomUseValue, value == true ? 1 : 0); } }

        /// <summary>
        /// Both preview values default to 1.
        /// </summary>
        public static int PreviewZoomMode { get { return GetI(Name.PreviewZoomMode); } set { SetI(Name.PreviewZoomMode, value); } }
        public static int PreviewZoom { get { return GetI(Name.PreviewZoom); } set { SetI(Name.PreviewZoom, value); } }

        public static string CustomFiberLimName{ get { return GetS(Name.CustomFiberLimName); } set { SetS(Name.CustomFiberLimName, value); } }
        /// <summary>
        /// The defaults are 850, 450, 350, 350 and 2000; the last four are written in the table as
        /// products of 10.
        /// </summary>
        public static int CustomFiberLim850Loss { get { return GetI(Name.CustomFiberLim850Loss); } set { SetI(Name.CustomFiberLim850Loss, value); } }
        public static int CustomFiberLim1300Loss { get { return GetI(Name.CustomFiberLim1300Loss); } set { SetI(Name.CustomFiberLim1300Loss, value); } }
        public static int CustomFiberLim1310Loss { get { return GetI(Name.CustomFiberLim1310Loss); } set { SetI(Name.CustomFiberLim1310Loss, value); } }
        public static int CustomFiberLim1550Loss { get { return GetI(Name.CustomFiberLim1550Loss); } set { SetI(Name.CustomFiberLim1550Loss, value); } }
        public static int CustomFiberLimLength { get { return GetI(Name.CustomFiberLimLength); } set { SetI(Name.CustomFiberLimLength, value); } }

        public static string MFProSWPath { get { return GetS(Name.MFProSWPath); } set { SetS(Name.MFProSWPath, value); } }

        public static string FileUtilPC1 { get { return GetS(Name.FileUtilPC1); } set { SetS(Name.FileUtilPC1, value); } }
        public static string FileUtilPC2 { get { return GetS(Name.FileUtilPC2); } set { SetS(Name.FileUtilPC2, value); } }
        public static string FileUtilPC3 { get { return GetS(Name.FileUtilPC3); } set { SetS(Name.FileUtilPC3, value); } }
        public static string FileUtilPC4 { get { return GetS(Name.FileUtilPC4); } set { SetS(Name.FileUtilPC4, value); } }
        public static string FileUtilPC5 { get { return GetS(Name.FileUtilPC5); } set { SetS(Name.FileUtilPC5, value); } }
        public static string FileUtilTester1 { get { return GetS(Name.FileUtilTester1); } set { SetS(Name.FileUtilTester1, value); } }
        public static string FileUtilTester2 { get { return GetS(Name.FileUtilTester2); } set { SetS(Name.FileUtilTester2, value); } }
        public static string FileUtilTester3 { get { return GetS(Name.FileUtilTester3); } set { SetS(Name.FileUtilTester3, value); } }
        public static string FileUtilTester4 { get { return GetS(Name.FileUtilTester4); } set { SetS(Name.FileUtilTester4, value); } }
        public static string FileUtilTester5 { get { return GetS(Name.FileUtilTester5); } set { SetS(Name.FileUtilTester5, value); } }
        public static int FileUtilTesterType { get { return GetI(Name.FileUtilTesterType); } set { SetI(Name.FileUtilTesterType, value); } }

        public static int SampleFileVer { get { return GetI(Name.SampleFileVer); } set { SetI(Name.SampleFileVer, value); } }

        /// <summary>
        /// The property name differs from the key: the value is stored as ShowReportNoPageFitErr.
        /// Renaming this property is harmless, but renaming the enum member is not.
        /// </summary>
        public static bool ShowRptNoPageFitErr { get { return GetI(Name.ShowReportNoPageFitErr) != 0; } set { SetI(Name.ShowReportNoPageFitErr, value == true ? 1 : 0); } }
        /// <summary>
        /// Unlike the other flags, this compares with 1, so a stored 2 reads false here, although
        /// it would read true under the != 0 pattern. The default is 1.
        /// </summary>
        public static bool OtdrReportEventMap { get { return GetI(Name.OtdrReportEventMap) == 1; } set { SetI(Name.OtdrReportEventMap, value == true ? 1 : 0); } }
        public static bool CsvTCL { get { return GetI(Name.CsvTCL) != 0; } set { SetI(Name.CsvTCL, value == true ? 1 : 0); } }
        public static bool CsvCDNEXT { get { return GetI(Name.CsvCDNEXT) != 0; } set { SetI(Name.CsvCDNEXT, value == true ? 1 : 0); } }
        public static bool CsvCMRL { get { return GetI(Name.CsvCMRL) != 0; } set { SetI(Name.CsvCMRL, value == true ? 1 : 0); } }
        public static bool CsvELTCTL { get { return GetI(Name.CsvELTCTL) != 0; } set { SetI(Name.CsvELTCTL, value == true ? 1 : 0); } }

        /// <summary>
        /// Stored under the shorter key ProjSetupPath; ProjectSetupUSBPath,
        /// RegistrationEnvironment, CloudProjListDefAge and CloudUserToken likewise map to
        /// different enum names.
        /// </summary>
        public static string ProjectSetupPath { get { return GetS(Name.ProjSetupPath); } set { SetS(Name.ProjSetupPath, value); } }

        public static bool CWizMax { get { return GetI(Name.CWizMax) != 0; } set { SetI(Name.CWizMax, value == true ? 1 : 0); } }

        public static int DisplayAU { get { return GetI(Name.DisplayAU); } set { SetI(Name.DisplayAU, value); } }
		public static string UserName { get { return GetS(Name.UserName); } set { SetS(Name.UserName, value); } }
		public static string UserPW { get { return GetS(Name.UserPW); } set { SetS(Name.UserPW, value); } }
		/// <summary>
		/// Backed by a Date record. The setter converts through LwDataDate.GetSpan1970 and keeps
		/// the truncated long. The getter converts back and returns LwDataDate.Default1970 when
		/// nothing has been stored.
		/// </summary>
		public static DateTime LoginDate { get { return GetD(Name.LoginDate); } set { SetD(Name.LoginDate, value); } }

		public static bool CsvURes { get { return GetI(Name.CsvURes) != 0; } set { SetI(Name.CsvURes, value == true ? 1 : 0); } }
		public static string ProjectSetupUSBPath { get { return GetS(Name.ProjSetupUSBPath); } set { SetS(Name.ProjSetupUSBPath, value); } }
		/// <summary>
		/// Kept as a plain string setting, not a Date setting, so its text format is whatever
		/// callers store.
		/// </summary>
		public static string NextRegistrationReminder { get { return GetS(Name.NextRegistrationReminder); } set { SetS(Name.NextRegistrationReminder, value); } }
        public static string LastGoldExpireWarning { get { return GetS(Name.LastGoldExpireWarning); } set { SetS(Name.LastGoldExpireWarning, value); } }

        /// <summary>
        /// Uses the same 1/0 encoding as the other flags, written here as value ? 1 : 0.
        /// </summary>
        public static bool AskBeforeRegistering { get { return GetI(Name.AskBeforeRegistering) != 0; } set { SetI(Name.AskBeforeRegistering, value ? 1 : 0); } }
        public static string LastVerAcceptedRegTos { get { return GetS(Name.LastVerAcceptedRegTos); } set { SetS(Name.LastVerAcceptedRegTos, value); } }
        public static string RegistrationEnvironment { get { return GetS(Name.RegEnvironment); } set { SetS(Name.RegEnvironment, value); } }
		/// <summary>
		/// Defaults to 30 when the registry has no value.
		/// </summary>
		public static int CloudProjListDefAge { get { return GetI(Name.CloudProjListDefaultAge); } set { SetI(Name.CloudProjListDefaultAge, value); } }
		public static string CloudUserToken { get { return GetS(Name.CloudUserRememberToken); } set { SetS(Name.CloudUserRememberToken, value); } }
		public static string UserFirstName { get { return GetS(Name.UserFirstName); } set { SetS(Name.UserFirstName, value); } }
		public static string UserOrganization { get { return GetS(Name.UserOrganization); } set { SetS(Name.UserOrganization, value); } }
		public static string UserOrganizationID { get { return GetS(Name.UserOrganizationID); } set { SetS(Name.UserOrganizationID, value); } }
		public static string UserID { get { return GetS(Name.UserID); } set { SetS(Name.UserID, value); } }
        /// <summary>
        /// The defect overlays default on for detail and report; the rings and grid overlays
        /// default off.
        /// </summary>
        public static bool ShowImageDefectsOnDetail { get { return GetI(Name.ShowImageDefectsOnDetail) != 0; } set { SetI(Name.ShowImageDefectsOnDetail, value == true ? 1 : 0); } }
		/// <summary>
		/// Kept as an int setting: it is read with GetI and stored as a DWord.
		/// </summary>
		public static int LastVerAcceptedCloudToSS { get { return GetI(Name.LastVerAcceptedCloudToSS); } set { SetI(Name.LastVerAcceptedCloudToSS, value); } }
		public static bool ShowImageRingsOnReport { get { return GetI(Name.ShowImageRingsOnReport) != 0; } set { SetI(Name.ShowImageRingsOnReport, value == true ? 1 : 0); } }
		public static bool ShowImageGridOnReport { get { return GetI(Name.ShowImageGridOnReport) != 0; } set { SetI(Name.ShowImageGridOnReport, value == true ? 1 : 0); } }
		public static bool ShowImageDefectsOnReport { get { return GetI(Name.ShowImageDefectsOnReport) != 0; } set { SetI(Name.ShowImageDefectsOnReport, value == true ? 1 : 0); } }
		public static bool ShowImageRingsOnDetail { get { return GetI(Name.ShowImageRingsOnDetail) != 0; } set { SetI(Name.ShowImageRingsOnDetail, value == true ? 1 : 0); } }
		public static bool ShowImageGridOnDetail { get { return GetI(Name.ShowImageGridOnDetail) != 0; } set { SetI(Name.ShowImageGridOnDetail, value == true ? 1 : 0); } }
		public static string UsbPath { get { return GetS(Name.UsbPath); } set { SetS(Name.UsbPath, value); } }
		public static bool ShowLinkWareLive { get { return GetI(Name.ShowLinkWareLive) != 0; } set { SetI(Name.ShowLinkWareLive, value == true ? 1 : 0); } }
		public static bool CsvUP2PRes { get { return GetI(Name.CsvUP2PRes) != 0; } set { SetI(Name.CsvUP2PRes, value == true ? 1 : 0); } }
		/// <summary>
		/// These five have no setter. Their values normally come from the registry through Read,
		/// and Write stores back whatever Read loaded. Code can still change them with SetS or SetI
		/// and their Name.
		/// </summary>
		public static string SwListAltUrl { get { return GetS(Name.SwListAltUrl); } }
		public static bool SwListNoCheck { get { return GetI(Name.SwListNoCheck) != 0; } }
		public static string UrlListAltUrl { get { return GetS(Name.UrlListAltUrl); } }
		public static bool UrlListNoCheck { get { return GetI(Name.UrlListNoCheck) != 0; } }
		public static string LopezApiAltUrl { get { return GetS(Name.LopezApiAltUrl); } }
		public static bool UserHasManyOrgs { get { return GetI(Name.UserHasManyOrgs) != 0; } set { SetI(Name.UserHasManyOrgs, value == true ? 1 : 0); } }
        public static bool CsvTCTL { get { return GetI(Name.CsvTCTL) != 0; } set { SetI(Name.CsvTCTL, value == true ? 1 : 0); } }
        public static string VersivIP { get { return GetS(Name.VersivIP); } set { SetS(Name.VersivIP, value); } }
        public static bool UseVersivIP { get { return GetI(Name.UseVersivIP) != 0; } set { SetI(Name.UseVersivIP, value == true ? 1 : 0); } }
        /// <summary>
        /// The trace overlay values are plain ints, and each defaults to 0.
        /// </summary>
        public static int TraceOverlayType { get { return GetI(Name.TraceOverlayType); } set { SetI(Name.TraceOverlayType, value); } }
        public static int TraceOverlayMultiFiberSelectMode { get { return GetI(Name.TraceOverlayMultiFiberSelectMode); } set { SetI(Name.TraceOverlayMultiFiberSelectMode, value); } }
        public static int TraceOverlayGroupSize { get { return GetI(Name.TraceOverlayGroupSize); } set { SetI(Name.TraceOverlayGroupSize, value); } }
        public static int TraceOverlayWavelength { get { return GetI(Name.TraceOverlayWavelength); } set { SetI(Name.TraceOverlayWavelength, value); } }
        public static int TraceOverlayEnd { get { return GetI(Name.TraceOverlayEnd); } set { SetI(Name.TraceOverlayEnd, value); } }
		/// <summary>
		/// Starts empty, and nothing in this class fills it, so an empty value means none has been
		/// stored yet.
		/// </summary>
		public static string InstallationGUID { get { return GetS(Name.InstallationGUID); } set { SetS(Name.InstallationGUID, value); } }
		public static int UsageLoggingMode { get { return GetI(Name.UsageLoggingMode); } set { SetI(Name.UsageLoggingMode, value); } }
		/// <summary>
		/// LastVerAcceptedPcTos is used to track which version of the PC TOS (i.e. Terms of Service) the user has accepted.
		/// Note: Despite the name, this usage is an integer, not a string.
		/// </summary>
		public static int LastAcceptedVerPcTos { get { return GetI(Name.LastVerAcceptedPcTos); } set { SetI(Name.LastVerAcceptedPcTos, value); } }
		/// <summary>
		/// Check box on dialog named 'New Cable ID options' to hide this dialog.
		/// </summary>
		public static bool DontShowCblIdRenameNewFeature { get { return GetI(Name.DontShowCblIdRenameNewFeature) != 0; } set { SetI(Name.DontShowCblIdRenameNewFeature, value == true ? 1 : 0); } }
        public static string TeslaSwPath { get { return GetS(Name.TeslaSwPath); } set { SetS(Name.TeslaSwPath, value); } }

		#endregion

		/// <summary>
		/// Sets maximized through the ref argument and returns the stored bounds. Rectangle takes
		/// x, y, width and height, so Left and Top come first. With the defaults this gives (100,
		/// 100, 800, 600) and false.
		/// </summary>
		public static Rectangle GetMainFormPosition(ref bool maximized)
		{
			maximized = Maximized;
			return new Rectangle(Left, Top, Width, Height);
		}

		/// <summary>
		/// Copies the bounds and the maximized state into memory only; call Write to store them.
		/// Each assignment touches its own record, so their order does not matter.
		/// </summary>
		public static void SetMainFormPosition(Rectangle rc, bool maximized)
		{
			Left = rc.Left;
			Top = rc.Top;
			Width = rc.Width;
			Height = rc.Height;
			Maximized = maximized;
		}

		/// <summary>
		/// With no stored values, all four OTDR fields default to 0, so callers get an empty
		/// Rectangle at the origin until a position has been saved.
		/// </summary>
		public static Rectangle GetOtdrPosition(ref bool maximized)
		{
			maximized = OtdrMax;
			return new Rectangle(OtdrLeft, OtdrTop, OtdrWidth, OtdrHeight);
		}

		/// <summary>
		/// Follows the same pattern as SetMainFormPosition, for the OTDR records; nothing is stored
		/// until Write.
		/// </summary>
		public static void SetOtdrPosition(Rectangle rc, bool maximized)
		{
			OtdrLeft = rc.Left;
			OtdrTop = rc.Top;
			OtdrWidth = rc.Width;
			OtdrHeight = rc.Height;
			OtdrMax = maximized;
		}

		/// <summary>
		/// The defaults give (50, 50, 700, 500) and not maximized. Width comes from CWizWidth (700)
		/// and height from CWizHeight (500).
		/// </summary>
		public static Rectangle GetCWizPosition(ref bool maximized)
		{
			maximized = CWizMax;
			return new Rectangle(CWizLeft, CWizTop, CWizWidth, CWizHeight);
		}

		/// <summary>
		/// Updates the wizard records in memory only; Write must run to keep them.
		/// </summary>
		public static void SetCWizPosition(Rectangle rc, bool maximized)
		{
			CWizLeft = rc.Left;
			CWizTop = rc.Top;
			CWizWidth = rc.Width;
			CWizHeight = rc.Height;
			CWizMax = maximized;
		}

        /// <summary>
        /// Reads one value by its raw name, apart from m_settings, so it does not see in-memory
        /// changes that have not been written. A missing value gives null through the cast. A
        /// non-string value, such as a DWord, makes the cast throw, and the catch turns that into
        /// null.
        /// </summary>
        public static string ReadSingleValue(string name)
        {
            RegistryKey rk = null;
			try
			{
                // CreateSubKey opens the key and creates it if absent, so a first call on a fresh
                // profile still succeeds and returns null.
                rk = Registry.CurrentUser.CreateSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
				return (string)rk.GetValue(name);
			}
			catch
			{
				return null;
			}
			finally
            {
                // Runs on every path, including the returns inside try and catch, so the key is
                // always closed.
                if (rk != null)
				    rk.Close();
			}
        }

		/// <summary>
		/// Loads each table entry from the registry into its live field and returns true; returns
		/// false if anything throws. If a throw happens part-way, the loop stops there. Earlier
		/// entries keep their loaded values, and later ones keep what they held before, which is
		/// null for strings on a first call.
		/// </summary>
		public static bool Read()
		{
			try
			{
				// CreateSubKey makes the key if needed, and that is what lets Write, which only
				// opens the key, succeed later.
				RegistryKey rk = Registry.CurrentUser.CreateSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
				foreach (SetObj so in m_settings)
				{
					// When the key could not be obtained, each entry falls back to its defaults
					// instead. Date entries are the exception: their valL is left unchanged.
					if (rk != null)
					{
						string name = so.name.ToString();
						if (so.type == SetType.String)
						{
							string s = (string)rk.GetValue(name);
							// A missing value (null) and an empty string both fall back to initS;
							// for example, LanguageCulture stored as "" loads as "en-EN".
							so.valS = (!String.IsNullOrEmpty(s)) ? s : so.initS;
						}
						else if (so.type == SetType.Int)
						{
							// GetValue returns null for a missing value, so ?? supplies initI; for
							// example, Width absent gives 800. A stored DWord unboxes to int. A
							// value of another kind, such as a string, makes the cast throw and
							// ends Read with false.
							so.valI = (int?)rk.GetValue(name) ?? so.initI;
						}
						else if (so.type == SetType.Date)
						{
							// Dates have no default field, so 0 stands for unset, and GetD maps it
							// to LwDataDate.Default1970. The cast expects a QWord, which is the
							// kind Write stores.
							so.valL = (long?)rk.GetValue(name) ?? 0;
						}
					}
					else
					{
						so.valS = so.initS;
						so.valI = so.initI;
					}
				}
                if (rk != null)
				    rk.Close();
				// Reaching here means every entry was processed without a throw.
				return true;
			}
			catch
			{
			}
			return false;
		}

        /// <summary>
        /// Writes one string value by its raw name without updating m_settings. If the name matches
        /// a setting, a later Write overwrites it with the table's copy.
        /// </summary>
        public static bool WriteSingleValue(string name, string val)
        {
            RegistryKey rk = null;
			try
			{
				// OpenSubKey does not create the key. If the key is missing, rk is null, SetValue
				// throws, and the catch returns false, so Read or ReadSingleValue must have
				// created the key first.
				rk = Registry.CurrentUser.OpenSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
				// Always stores a string value. If the name belongs to an Int or Date setting,
				// that value now holds a string, and Read's cast of it will throw.
				rk.SetValue(name, val);
				return true;
			}
			catch
			{
				return false;
			}
			finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
        }

		/// <summary>
		/// Stores the whole table in array order and returns true. Returns false when the key is
		/// missing or any SetValue throws; entries written before the throw stay written.
		/// </summary>
		public static bool Write()
		{
			try
			{
				// Opens the key without creating it, so Write returns false if no earlier Read has
				// created the key for this user.
				RegistryKey rk = Registry.CurrentUser.OpenSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
				if (rk != null)
				{
					foreach (SetObj so in m_settings)
					{
						string name = so.name.ToString();
						if (so.type == SetType.String)
						{
							// SetValue rejects a null value. A string entry that is still null,
							// because Read never ran or a property was set to null, makes Write
							// throw here and return false.
							rk.SetValue(name, so.valS);
						}
						else if (so.type == SetType.Int)
						{
							// The int overload stores a DWord, matching the (int?) cast in Read.
							rk.SetValue(name, so.valI);
						}
						else if (so.type == SetType.Date)
						{
							long l = so.valL;
							// The kind is given explicitly because a long passed alone would be
							// stored as a string value, which Read's (long?) cast could not read
							// back.
							rk.SetValue(name, l, RegistryValueKind.QWord);
						}
					}
					rk.Close();
					return true;
                }
            }
            catch
            {
            }
            return false;
        }

		/// <summary>
		/// A linear scan by Name that stops at the first match. Duplicates after it are never set,
		/// and a Name with no entry is ignored without error.
		/// </summary>
		public static void SetS(Name name, string value)
		{
			foreach (SetObj so in m_settings)
			{
				if (so.name == name)
				{
					so.valS = value;
					break;
				}
			}
		}

		/// <summary>
		/// Uses the same lookup as SetS. It writes valI even when the entry's type is String or
		/// Date, and in that case Write never stores the value.
		/// </summary>
		public static void SetI(Name name, int value)
		{
			foreach (SetObj so in m_settings)
			{
				if (so.name == name)
				{
					so.valI = value;
					break;
				}
			}
		}

		/// <summary>
		/// Finds the entry like SetS and stores the date as a long span for Write to save as a
		/// QWord.
		/// </summary>
		public static void SetD(Name name, DateTime value)
		{
			foreach (SetObj so in m_settings)
			{
				if (so.name == name)
				{
					// GetSpan1970 returns a double, and the cast to long drops the fraction toward
					// zero. For example, 12.9 becomes 12, so any fraction of a unit is lost on
					// save.
					double span = LwDataDate.GetSpan1970(value);
					so.valL = (long)span;
					break;
				}
			}
		}

		/// <summary>
		/// Returns valS of the first matching entry, which is null before Read runs; a Name with no
		/// entry gives "".
		/// </summary>
		public static string GetS(Name name)
		{
			foreach (SetObj so in m_settings)
			{
				if (so.name == name)
				{
					return so.valS;
				}
			}
			return "";
		}

		/// <summary>
		/// Returns valI of the first match, or 0 when the Name has no entry. Since 0 is also a
		/// valid stored value, callers cannot tell the two cases apart.
		/// </summary>
		public static int GetI(Name name)
		{
			foreach (SetObj so in m_settings)
			{
				if (so.name == name)
				{
					return so.valI;
				}
			}
			return 0;
		}

		/// <summary>
		/// Converts the stored span back through LwDataDate.GetDateTime, or returns
		/// LwDataDate.Default1970 when the entry is missing or unset.
		/// </summary>
		public static DateTime GetD(Name name)
		{
			foreach (SetObj so in m_settings)
			{
				if (so.name == name)
				{
					long n = so.valL;
					// 0 is the unset marker, so a date whose span truncated to 0 on save also
					// reads back as the default.
					if (n != 0)
					{
						return LwDataDate.GetDateTime(n);
					}
					// Leaves the loop at the first match, so the unset case falls through to the
					// default below.
					break;
				}
			}
			return LwDataDate.Default1970;
		}


    }
}
