/*
 * Keeps the application's user settings in one static table, persisted under a single subkey of
 * HKEY_CURRENT_USER in the Windows registry. Each entry holds a default and a current value of
 * string, integer or date type. Read loads every entry from the registry and falls back to
 * defaults for missing values; Write saves every entry back. Between those calls, the typed
 * properties and the window-position helpers read and change only the in-memory table, through
 * GetS, GetI, GetD and their setters, which find entries by a linear search on the Name enum. Read
 * should run before any property is used, because until then string entries hold null and integer
 * entries hold zero rather than their defaults. ReadSingleValue and WriteSingleValue skip the
 * table and touch one registry string value directly.
 */
using System;

using TesterInterfaceBase;
using Microsoft.Win32;

/// <summary>
/// All state is static, so every caller in the process shares one table. A setter changes nothing
/// on disk until Write runs, and a later successful Read replaces any unsaved changes with the
/// registry contents or the defaults.
/// </summary>
public static class MySettings
{
    /// <summary>
    /// Read and Write use each member's ToString text as the registry value name. Renaming a member
    /// therefore makes the program look under a different name and lose what was stored under the
    /// old one. Reordering members does not affect storage, because lookups compare names, not
    /// positions. A member with no row in m_settings reads back as "", 0 or LwDataDate.Default1970,
    /// and its setters change nothing.
    /// </summary>
    public enum Name
    {
        /// <summary>
        /// The eight MRU slots are independent string entries; this class never moves one value
        /// into another slot, so any ordering among them is kept by the caller.
        /// </summary>
        MRU1,MRU2,MRU3,MRU4,MRU5,MRU6,MRU7,MRU8,
        /// <summary>
        /// Top, Left, Width and Height are the four numbers GetMainFormPosition and
        /// SetMainFormPosition exchange as a Rectangle, together with Maximized further down.
        /// </summary>
        Top,Left,Width,Height,LanguageCulture,
        FlwPath,
        /// <summary>
        /// The table defaults for these widths are 30, 110, 100, 75, 66, 65, 60, 110, 0 and 0.
        /// Columns 8 and 9 therefore report width 0 until a stored value replaces it.
        /// </summary>
        ColWidth0, ColWidth1, ColWidth2, ColWidth3, ColWidth4,
            ColWidth5, ColWidth6, ColWidth7, ColWidth8, ColWidth9,
        /// <summary>
        /// The ColIndex defaults run 0 through 9 in step with their suffix, so in a fresh table
        /// ColIndexN holds the value N.
        /// </summary>
        ColIndex0, ColIndex1, ColIndex2, ColIndex3, ColIndex4,
            ColIndex5, ColIndex6, ColIndex7, ColIndex8, ColIndex9,
        SplitterVert,SplitterHorz,
        /// <summary>
        /// All eight sort entries are integers defaulting to 0; this class stores whatever number
        /// is given and checks no range.
        /// </summary>
        Sort1, Sort2, Sort3, Sort4,
        SortOrder1, SortOrder2, SortOrder3, SortOrder4,
        DateFormat, TimeFormat, LengthFormat, NumberFormat,
        Headroom, IncLowLevel,
        PdfPath, TxtPath, XmlPath,
        ReportColor,
        CustomPath, CustomFile,
        UseCustOnAll, UseCustText, CustCoText,
        Show606Info, AutoSummary, SumTotalLen, SumTotalReps, SumTotalPassFail, SumShowPassStar,
            ExpandedSummary,
        // Copper Report Options
        CopperReportType, CopperRow1, CopperRow2, CopperRow3, CopperRow4,
            CopperRow5, CopperNegAxis, CopperLogAxis, CopperEnhancedWiremap, CopperNetTest,
            CopperCalDate, 
        // Fiber Report Options
        FiberReportGraphical, FiberShowImages, FiberFullPageOTDR, FiberCalDate, FiberNetTest,
            FiberHideLaunchCMap,FiberPowerDbm,
        /// <summary>
        /// FindText and ReplaceText are strings that read back as empty after Read when nothing is
        /// stored. MatchCase is stored as 1 or 0 through its bool property.
        /// </summary>
        FindText,ReplaceText, MatchCase,
        // Paths
        SDPath,DtxSWPath,SetupPath,DtxLimitsPath,DtxCablesPath,
            DtxCustomPath,IdsPath,LogsPath,PingPath,
        // Serial Port
        SerialPort,SerialSpeed,SerialPortTest,
        OFSWPath, OFSetupsPath, CSVPath,
        DspSWPath, ImportBDProject, ImportBDOperator, ImportBDId, MmcPath,
        CsvCommon, CsvCuRecs, CsvCuOverall, CsvProp, CsvRes, CsvIL, CsvNEXT, CsvPSNEXT, CsvACRN,
            CsvPSACRN, CsvRL, CsvACRF, CsvPSACRF, 
        CsvFibRecs, CsvFibOverall, CsvFibDetail,Maximized,
        RcSelectionCopper,RcSelectionFiber,
        // CopperWizard Properties
        CWizTop,CWizLeft,CWizHeight,CWizWidth,
        // Mantis Properties
        MantisSwPath,
        // OTDR Dialog Properties
        OtdrTop,OtdrLeft,OtdrHeight,OtdrWidth,OtdrMax,
        BellcorePath,OtdrMmOption,OtdrSmOption,OtdrEndOption,OtdrWLEndOption,
        OtdrFiberGrouping,OtdrFiberGroupSize,
        FiberHeadroomUseValue,PreviewZoomMode,PreviewZoom,
        CustomFiberLimName, CustomFiberLim850Loss, CustomFiberLim1300Loss,
            CustomFiberLim1310Loss, CustomFiberLim1550Loss, CustomFiberLimLength,
        MFProSWPath,
        /// <summary>
        /// The five PC entries and five tester entries are separate strings, and FileUtilTesterType
        /// is an integer; the class keeps no link between them.
        /// </summary>
        FileUtilPC1,FileUtilPC2,FileUtilPC3,FileUtilPC4,FileUtilPC5,
            FileUtilTester1,FileUtilTester2,FileUtilTester3,FileUtilTester4,
            FileUtilTester5,FileUtilTesterType,
        SampleFileVer,
        ShowReportNoPageFitErr,
        OtdrReportEventMap,
        CsvTCL,CsvCDNEXT,CsvCMRL,CsvELTCTL,
        ProjSetupPath,
        CWizMax,
        DisplayAU,
        UserName,UserPW,LoginDate,CsvURes,
        ProjSetupUSBPath,
        /// <summary>
        /// These registration entries are strings except AskBeforeRegistering. Whatever text the
        /// caller stores, in any date or version form, is kept and returned unchanged, without
        /// parsing.
        /// </summary>
        NextRegistrationReminder,LastGoldExpireWarning,AskBeforeRegistering,LastVerAcceptedRegTos,
            RegEnvironment,

        /// <summary>
        /// CloudProjListDefaultAge is an integer defaulting to 30, while CloudUserRememberToken is
        /// a string defaulting to empty.
        /// </summary>
        CloudProjListDefaultAge,
        CloudUserRememberToken,

        UserFirstName,
        UserOrganization,
        UserOrganizationID,
        UserID,

        ShowImageDefectsOnDetail,
        /// <summary>
        /// LastVerAcceptedCloudToSS is an integer entry, while LastVerAcceptedRegTos above is a
        /// string entry, so the two are defaulted and written with different registry value kinds.
        /// </summary>
        LastVerAcceptedCloudToSS,
        ShowImageRingsOnReport,
        ShowImageGridOnReport,
        ShowImageDefectsOnReport,
        ShowImageRingsOnDetail,
        ShowImageGridOnDetail,

        UsbPath,
        ShowLinkWareLive,

        CsvUP2PRes,
        SwListAltUrl,
        SwListNoCheck,
        UrlListAltUrl,
        UrlListNoCheck,
        UserHasManyOrgs,
        CsvTCTL,
    }

    /// <summary>
    /// Chooses how Read and Write treat an entry. String maps to a registry string value, Int to
    /// the 32-bit value SetValue writes for an int, and Date to a 64-bit QWord value that SetD and
    /// GetD convert to and from DateTime.
    /// </summary>
    public enum SetType
    {
        String,
        Int,
        Date,
    }

    /// <summary>
    /// One table row pairing a Name with its SetType, its defaults and its current value. Only the
    /// val field matching the accessor in use is read, so a String row ignores valI and valL, and
    /// an Int row ignores valS and valL.
    /// </summary>
    public class SetObj
    {
        public Name name;
        public SetType type;
        /// <summary>
        /// Current string value; null until Read or SetS assigns it, because the constructor sets
        /// only initS.
        /// </summary>
        public string valS;
        /// <summary>
        /// Default Read uses when the stored string is missing or empty.
        /// </summary>
        public string initS;
        /// <summary>
        /// Current integer value, also the 0 or 1 behind every bool property; stays 0 until Read or
        /// SetI assigns it.
        /// </summary>
        public int valI;
        /// <summary>
        /// Default Read uses when the registry has no value of that name.
        /// </summary>
        public int initI;
        /// <summary>
        /// Current date as the whole number made from LwDataDate.GetSpan1970. Zero means unset, and
        /// GetD turns it into LwDataDate.Default1970.
        /// </summary>
        public long valL;

        /// <summary>
        /// Records only the name, type and defaults. The val fields keep their language defaults,
        /// null and 0, until Read copies stored values or defaults into them.
        /// </summary>
        public SetObj(Name _n, SetType _t, string _s, int _i)
        {
            this.name = _n;
            this.type = _t;
            this.initS = _s;
            this.initI = _i;
        }
    }

    /// <summary>
    /// Subkey path, relative to HKEY_CURRENT_USER, that Read, Write and both single-value methods
    /// open. Changing it points the program at a different set of stored values, and values under
    /// the old path are no longer read.
    /// </summary>
    private static string m_location = "Software\\Selmetra Networks\\LinkWare";

    /// <summary>
    /// The table of every setting with its type and defaults. Row order does not matter for lookup,
    /// which searches by name, but Read and Write walk the rows in this order. The integer defaults
    /// are what a first run sees: Left 100, Top 100, Width 800 and Height 600, for example, become
    /// a main-window Rectangle of 800 by 600 at 100,100. A new Name needs a row here whose SetType
    /// matches the accessor its property calls, because GetS and GetI return their own val field
    /// whatever the row's type is.
    /// </summary>
    private static SetObj[] m_settings = new SetObj[] {
        new SetObj(Name.MRU1, SetType.String, "",0),
        new SetObj(Name.MRU2, SetType.String, "",0),
        new SetObj(Name.MRU3, SetType.String, "",0),
        new SetObj(Name.MRU4, SetType.String, "",0),
        new SetObj(Name.MRU5, SetType.String, "",0),
        new SetObj(Name.MRU6, SetType.String, "",0),
        new SetObj(Name.MRU7, SetType.String, "",0),
        new SetObj(Name.MRU8, SetType.String, "",0),
        new SetObj(Name.Top, SetType.Int, "",100),
        new SetObj(Name.Left, SetType.Int, "",100),
        new SetObj(Name.Width, SetType.Int, "",800),
        new SetObj(Name.Height, SetType.Int, "",600),
        new SetObj(Name.LanguageCulture, SetType.String,"en-EN",0),
        new SetObj(Name.FlwPath, SetType.String, "",0),
        new SetObj(Name.ColWidth0, SetType.Int, "",30),
        new SetObj(Name.ColWidth1, SetType.Int, "",110),
        new SetObj(Name.ColWidth2, SetType.Int, "",100),
        new SetObj(Name.ColWidth3, SetType.Int, "",75),
        new SetObj(Name.ColWidth4, SetType.Int, "",66),
        new SetObj(Name.ColWidth5, SetType.Int, "",65),
        new SetObj(Name.ColWidth6, SetType.Int, "",60),
        new SetObj(Name.ColWidth7, SetType.Int, "",110),
        new SetObj(Name.ColWidth8, SetType.Int, "",0),
        new SetObj(Name.ColWidth9, SetType.Int, "",0),
        new SetObj(Name.ColIndex0, SetType.Int, "",0),
        new SetObj(Name.ColIndex1, SetType.Int, "",1),
        new SetObj(Name.ColIndex2, SetType.Int, "",2),
        new SetObj(Name.ColIndex3, SetType.Int, "",3),
        new SetObj(Name.ColIndex4, SetType.Int, "",4),
        new SetObj(Name.ColIndex5, SetType.Int, "",5),
        new SetObj(Name.ColIndex6, SetType.Int, "",6),
        new SetObj(Name.ColIndex7, SetType.Int, "",7),
        new SetObj(Name.ColIndex8, SetType.Int, "",8),
        new SetObj(Name.ColIndex9, SetType.Int, "",9),
        new SetObj(Name.SplitterVert, SetType.Int, "",150),
        new SetObj(Name.SplitterHorz, SetType.Int, "",150),
        new SetObj(Name.Sort1,SetType.Int,"",0),
        new SetObj(Name.Sort2,SetType.Int,"",0),
        new SetObj(Name.Sort3,SetType.Int,"",0),
        new SetObj(Name.Sort4,SetType.Int,"",0),
        new SetObj(Name.SortOrder1,SetType.Int,"",0),
        new SetObj(Name.SortOrder2,SetType.Int,"",0),
        new SetObj(Name.SortOrder3,SetType.Int,"",0),
        new SetObj(Name.SortOrder4,SetType.Int,"",0),
        new SetObj(Name.DateFormat,SetType.Int,"",0),
        new SetObj(Name.TimeFormat,SetType.Int,"",0),
        new SetObj(Name.LengthFormat,SetType.Int,"",0),
        new SetObj(Name.NumberFormat,SetType.Int,"",0),
        new SetObj(Name.Headroom,SetType.Int,"",0),
        new SetObj(Name.IncLowLevel,SetType.Int,"",1),
        new SetObj(Name.PdfPath,SetType.String,"",0),
        new SetObj(Name.TxtPath,SetType.String,"",0),
        new SetObj(Name.XmlPath,SetType.String,"",0),
        new SetObj(Name.ReportColor,SetType.Int,"",1),
        new SetObj(Name.CustomPath,SetType.String,"",0),
        new SetObj(Name.CustomFile,SetType.String,"",0),
        new SetObj(Name.UseCustText,SetType.Int,"",0),
        new SetObj(Name.UseCustOnAll,SetType.Int,"",0),
        new SetObj(Name.CustCoText,SetType.String,"",0),
        new SetObj(Name.Show606Info,SetType.Int,"",1),
        new SetObj(Name.AutoSummary,SetType.Int,"",1),
        new SetObj(Name.SumTotalLen,SetType.Int,"",1),
        new SetObj(Name.SumTotalReps,SetType.Int,"",1),
        new SetObj(Name.SumTotalPassFail,SetType.Int,"",1),
        new SetObj(Name.SumShowPassStar,SetType.Int,"",1),
        new SetObj(Name.ExpandedSummary,SetType.Int,"",0),
        new SetObj(Name.CopperReportType,SetType.Int,"",0),
        new SetObj(Name.CopperRow1,SetType.Int,"",0),
        new SetObj(Name.CopperRow2,SetType.Int,"",1),
        new SetObj(Name.CopperRow3, SetType.Int,"",2),
        new SetObj(Name.CopperRow4,SetType.Int,"",3),
        new SetObj(Name.CopperRow5,SetType.Int,"",4),
        new SetObj(Name.CopperNegAxis,SetType.Int,"",0),
        new SetObj(Name.CopperLogAxis,SetType.Int,"",0),
        new SetObj(Name.CopperEnhancedWiremap,SetType.Int,"",1),
        new SetObj(Name.CopperNetTest,SetType.Int,"",1),
        new SetObj(Name.CopperCalDate,SetType.Int,"",1),
        new SetObj(Name.FiberReportGraphical,SetType.Int,"",1),
        new SetObj(Name.FiberShowImages,SetType.Int,"",1),
        new SetObj(Name.FiberFullPageOTDR,SetType.Int,"",0),
        new SetObj(Name.FiberCalDate,SetType.Int,"",1),
        new SetObj(Name.FiberNetTest,SetType.Int,"",1),
        new SetObj(Name.FiberHideLaunchCMap,SetType.Int,"",0),
        new SetObj(Name.FiberPowerDbm,SetType.Int,"",1),
        new SetObj(Name.FindText,SetType.String,"",0),
        new SetObj(Name.ReplaceText,SetType.String,"",0),
        new SetObj(Name.MatchCase,SetType.Int,"",0),
        new SetObj(Name.SDPath,SetType.String,"",0),
        new SetObj(Name.DtxSWPath,SetType.String,"",0),
        new SetObj(Name.SetupPath,SetType.String,"",0),
        new SetObj(Name.DtxLimitsPath,SetType.String,"",0),
        new SetObj(Name.DtxCablesPath,SetType.String,"",0),
        new SetObj(Name.DtxCustomPath,SetType.String,"",0),
        new SetObj(Name.IdsPath,SetType.String,"",0),
        new SetObj(Name.LogsPath,SetType.String,"",0),
        new SetObj(Name.PingPath,SetType.String,"",0),
        new SetObj(Name.SerialPort,SetType.Int,"",1),
        new SetObj(Name.SerialSpeed,SetType.Int,"",0),
        new SetObj(Name.SerialPortTest,SetType.Int,"",0),
        new SetObj(Name.OFSWPath,SetType.String,"",0),
        new SetObj(Name.OFSetupsPath,SetType.String,"",0),
        new SetObj(Name.CSVPath,SetType.String,"",0),
        new SetObj(Name.DspSWPath,SetType.String,"",0),
        new SetObj(Name.ImportBDProject,SetType.String,"",0),
        new SetObj(Name.ImportBDOperator,SetType.String,"",0),
        new SetObj(Name.ImportBDId,SetType.String,"",0),
        new SetObj(Name.MmcPath,SetType.String,"",0),
        new SetObj(Name.CsvCommon,SetType.Int,"",1),
        new SetObj(Name.CsvCuRecs,SetType.Int,"",1),
        new SetObj(Name.CsvCuOverall,SetType.Int,"",1),
        new SetObj(Name.CsvProp,SetType.Int,"",0),
        new SetObj(Name.CsvRes,SetType.Int,"",0),
        new SetObj(Name.CsvIL,SetType.Int,"",0),
        new SetObj(Name.CsvNEXT,SetType.Int,"",0),
        new SetObj(Name.CsvPSNEXT,SetType.Int,"",0),
        new SetObj(Name.CsvACRN,SetType.Int,"",0),
        new SetObj(Name.CsvPSACRN,SetType.Int,"",0),
        new SetObj(Name.CsvRL,SetType.Int,"",0),
        new SetObj(Name.CsvACRF,SetType.Int,"",0),
        new SetObj(Name.CsvPSACRF,SetType.Int,"",0),
        new SetObj(Name.CsvFibRecs,SetType.Int,"",1),
        new SetObj(Name.CsvFibOverall,SetType.Int,"",1),
        new SetObj(Name.CsvFibDetail,SetType.Int,"",0),
        new SetObj(Name.Maximized,SetType.Int,"",0),
        new SetObj(Name.RcSelectionCopper,SetType.Int,"",0),
        new SetObj(Name.RcSelectionFiber,SetType.Int,"",0),
        new SetObj(Name.CWizTop,SetType.Int,"",50),
        new SetObj(Name.CWizLeft,SetType.Int,"",50),
        new SetObj(Name.CWizHeight,SetType.Int,"",500),
        new SetObj(Name.CWizWidth,SetType.Int,"",700),
        new SetObj(Name.MantisSwPath,SetType.String,"",0),
        new SetObj(Name.OtdrTop,SetType.Int,"",0),
        new SetObj(Name.OtdrLeft,SetType.Int,"",0),
        new SetObj(Name.OtdrHeight,SetType.Int,"",0),
        new SetObj(Name.OtdrWidth,SetType.Int,"",0),
        new SetObj(Name.OtdrMax,SetType.Int,"",0),
        new SetObj(Name.BellcorePath,SetType.String,"",0),
        new SetObj(Name.OtdrMmOption,SetType.Int,"",1),
        new SetObj(Name.OtdrSmOption,SetType.Int,"",1),
        new SetObj(Name.OtdrEndOption,SetType.Int,"",0),
        new SetObj(Name.OtdrWLEndOption,SetType.Int,"",1),
        new SetObj(Name.OtdrFiberGrouping,SetType.Int,"",0),
        new SetObj(Name.OtdrFiberGroupSize,SetType.Int,"",12),
        new SetObj(Name.FiberHeadroomUseValue,SetType.Int,"",0),
        new SetObj(Name.PreviewZoomMode,SetType.Int,"",1),
        new SetObj(Name.PreviewZoom,SetType.Int,"",1),
        new SetObj(Name.CustomFiberLimName, SetType.String, "",0),
        new SetObj(Name.CustomFiberLim850Loss, SetType.Int, "",850),
        new SetObj(Name.CustomFiberLim1300Loss, SetType.Int, "",450),
        new SetObj(Name.CustomFiberLim1310Loss, SetType.Int, "",350),
        new SetObj(Name.CustomFiberLim1550Loss, SetType.Int, "",350),
        new SetObj(Name.CustomFiberLimLength, SetType.Int, "",2000),
        new SetObj(Name.MFProSWPath,SetType.String,"",0),
        new SetObj(Name.FileUtilPC1,SetType.String,"",0),
        new SetObj(Name.FileUtilPC2,SetType.String,"",0),
        new SetObj(Name.FileUtilPC3,SetType.String,"",0),
        new SetObj(Name.FileUtilPC4,SetType.String,"",0),
        new SetObj(Name.FileUtilPC5,SetType.String,"",0),
        new SetObj(Name.FileUtilTester1,SetType.String,"",0),
        new SetObj(Name.FileUtilTester2,SetType.String,"",0),
        new SetObj(Name.FileUtilTester3,SetType.String,"",0),
        new SetObj(Name.FileUtilTester4,SetType.String,"",0),
        new SetObj(Name.FileUtilTester5,SetType.String,"",0),
        new SetObj(Name.FileUtilTesterType,SetType.Int,"",0),
        new SetObj(Name.SampleFileVer,SetType.Int,"",0),
        new SetObj(Name.ShowReportNoPageFitErr,SetType.Int,"",0),
        new SetObj(Name.OtdrReportEventMap, SetType.Int, "", 1),
        new SetObj(Name.CsvTCL, SetType.Int, "", 0),
        new SetObj(Name.CsvCDNEXT, SetType.Int, "", 0),
        new SetObj(Name.CsvCMRL, SetType.Int, "", 0),
        new SetObj(Name.CsvELTCTL, SetType.Int, "", 0),
        new SetObj(Name.ProjSetupPath,SetType.String,"",0),
        new SetObj(Name.CWizMax,SetType.Int,"",0),
        new SetObj(Name.DisplayAU,SetType.Int,"",0),
        new SetObj(Name.UserName,SetType.String,"",0),
        new SetObj(Name.UserPW,SetType.String,"",0),
        new SetObj(Name.LoginDate,SetType.Date,"",0),
        new SetObj(Name.CsvURes, SetType.Int, "", 0),
        new SetObj(Name.ProjSetupUSBPath,SetType.String,"",0),
        new SetObj(Name.NextRegistrationReminder,SetType.String,"",0),
        new SetObj(Name.LastGoldExpireWarning,SetType.String,"",0),
        new SetObj(Name.AskBeforeRegistering,SetType.Int,"",0),
        new SetObj(Name.LastVerAcceptedRegTos,SetType.String,"",0),
        new SetObj(Name.RegEnvironment, SetType.String, "", 0),

        new SetObj(Name.CloudProjListDefaultAge, SetType.Int, "", 30),
        new SetObj(Name.CloudUserRememberToken, SetType.String, "",0),

        new SetObj(Name.UserFirstName, SetType.String, "",0),
        new SetObj(Name.UserOrganization, SetType.String, "",0),
        new SetObj(Name.UserOrganizationID, SetType.String, "",0),
        new SetObj(Name.UserID, SetType.String, "",0),

        new SetObj(Name.ShowImageDefectsOnDetail,SetType.Int, "",1),
        new SetObj(Name.LastVerAcceptedCloudToSS,SetType.Int, "",0),
        new SetObj(Name.ShowImageRingsOnReport,SetType.Int, "",0),
        new SetObj(Name.ShowImageGridOnReport,SetType.Int, "",0),
        new SetObj(Name.ShowImageDefectsOnReport,SetType.Int, "",1),
        new SetObj(Name.ShowImageRingsOnDetail,SetType.Int, "",0),
        new SetObj(Name.ShowImageGridOnDetail,SetType.Int, "",0),
        new SetObj(Name.UsbPath,SetType.String, "",0),
        new SetObj(Name.ShowLinkWareLive,SetType.Int, "",1),
        new SetObj(Name.CsvUP2PRes,SetType.Int,"",0),

        new SetObj(Name.SwListAltUrl,SetType.String, "",0),
        new SetObj(Name.SwListNoCheck,SetType.Int, "",0),
        new SetObj(Name.UrlListAltUrl,SetType.String, "",0),
        new SetObj(Name.UrlListNoCheck,SetType.Int, "",0),
        new SetObj(Name.UserHasManyOrgs,SetType.Int, "",0),
        new SetObj(Name.CsvTCTL,SetType.Int,"",0),
    };

    // Convenience accessors
    public static string MRU1 { get { return GetS(Name.MRU1); } set { SetS(Name.MRU1, value); } }
    public static string MRU2 { get { return GetS(Name.MRU2); } set { SetS(Name.MRU2, value); } }
    public static string MRU3 { get { return GetS(Name.MRU3); } set { SetS(Name.MRU3, value); } }
    public static string MRU4 { get { return GetS(Name.MRU4); } set { SetS(Name.MRU4, value); } }
    public static string MRU5 { get { return GetS(Name.MRU5); } set { SetS(Name.MRU5, value); } }
    public static string MRU6 { get { return GetS(Name.MRU6); } set { SetS(Name.MRU6, value); } }
    public static string MRU7 { get { return GetS(Name.MRU7); } set { SetS(Name.MRU7, value); } }
    public static string MRU8 { get { return GetS(Name.MRU8); } set { SetS(Name.MRU8, value); } }
    /// <summary>
    /// Like every accessor here, Top repeats a linear scan of m_settings up to its row on each get
    /// and set.
    /// </summary>
    public static int Top { get { return GetI(Name.Top); } set { SetI(Name.Top, value); } }
    public static int Left { get { return GetI(Name.Left); } set { SetI(Name.Left, value); } }
    public static int Width { get { return GetI(Name.Width); } set { SetI(Name.Width, value); } }
    public static int Height { get { return GetI(Name.Height); } set { SetI(Name.Height, value); } }
    /// <summary>
    /// LanguageCulture reads "en-EN" after Read when nothing is stored. Before Read it returns
    /// null, as every string property does.
    /// </summary>
    public static string LanguageCulture { get { return GetS(Name.LanguageCulture); } set { SetS(Name.LanguageCulture, value); } }

    public static string FlwPath { get { return GetS(Name.FlwPath); } set { SetS(Name.FlwPath, value); } }
    /// <summary>
    /// Width properties return the raw stored integer; a negative or zero value passes through
    /// unchanged.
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
    /// Bool properties store true as 1 and false as 0, and read any nonzero integer as true, so a
    /// stored 2 or -1 also comes back true.
    /// </summary>
    public static bool IncLowLevel { get { return (GetI(Name.IncLowLevel) != 0); } set { SetI(Name.IncLowLevel, value ? 1 : 0); } }
    public static string PdfPath { get { return GetS(Name.PdfPath); } set { SetS(Name.PdfPath, value); } }
    public static string TxtPath { get { return GetS(Name.TxtPath); } set { SetS(Name.TxtPath, value); } }
    public static string XmlPath { get { return GetS(Name.XmlPath); } set { SetS(Name.XmlPath, value); } }
    public static int ReportColor { get { return GetI(Name.ReportColor); } set { SetI(Name.ReportColor, value); } }
    public static string CustomPath { get { return GetS(Name.CustomPath); } set { SetS(Name.CustomPath, value); } }
    public static string CustomFile { get { return GetS(Name.CustomFile); } set { SetS(Name.CustomFile, value); } }
    /// <summary>
    /// UseCustText comes before UseCustOnAll in the table but after it in the enum. This has no
    /// effect, because GetI and SetI match by name.
    /// </summary>
    public static bool UseCustText { get { return (GetI(Name.UseCustText) != 0); } set { SetI(Name.UseCustText, value ? 1 : 0); } }
    public static bool UseCustOnAll { get { return (GetI(Name.UseCustOnAll) != 0); } set { SetI(Name.UseCustOnAll, value ? 1 : 0); } }
    public static string CustCoText { get { return GetS(Name.CustCoText); } set { SetS(Name.CustCoText, value); } }
    // AutoSummaryOptions
    public static bool Show606Info { get { return (GetI(Name.Show606Info) != 0); } set { SetI(Name.Show606Info, value ? 1 : 0); } }
    /// <summary>
    /// AutoSummary and the Sum flags after it default to 1, so they read true after Read on a
    /// machine with no stored values. ExpandedSummary defaults to 0 and reads false.
    /// </summary>
    public static bool AutoSummary { get { return (GetI(Name.AutoSummary) != 0); } set { SetI(Name.AutoSummary, value ? 1 : 0); } }
    public static bool SumTotalLen { get { return (GetI(Name.SumTotalLen) != 0); } set { SetI(Name.SumTotalLen, value ? 1 : 0); } }
    public static bool SumTotalReps { get { return (GetI(Name.SumTotalReps) != 0); } set { SetI(Name.SumTotalReps, value ? 1 : 0); } }
    public static bool SumTotalPassFail { get { return (GetI(Name.SumTotalPassFail) != 0); } set { SetI(Name.SumTotalPassFail, value ? 1 : 0); } }
    public static bool SumShowPassStar { get { return (GetI(Name.SumShowPassStar) != 0); } set { SetI(Name.SumShowPassStar, value ? 1 : 0); } }
    public static bool ExpandedSummary { get { return (GetI(Name.ExpandedSummary) != 0); } set { SetI(Name.ExpandedSummary, value ? 1 : 0); } }
    // CopperReportOptions
    public static int CopperReportType { get { return GetI(Name.CopperReportType); } set { SetI(Name.CopperReportType, value); } }
    /// <summary>
    /// CopperRow1 to CopperRow5 default to 0, 1, 2, 3 and 4, each one below its suffix. Nothing
    /// here stops two rows from holding the same number.
    /// </summary>
    public static int CopperRow1 { get { return GetI(Name.CopperRow1); } set { SetI(Name.CopperRow1, value); } }
    public static int CopperRow2 { get { return GetI(Name.CopperRow2); } set { SetI(Name.CopperRow2, value); } }
    public static int CopperRow3 { get { return GetI(Name.CopperRow3); } set { SetI(Name.CopperRow3, value); } }
    public static int CopperRow4 { get { return GetI(Name.CopperRow4); } set { SetI(Name.CopperRow4, value); } }
    public static int CopperRow5 { get { return GetI(Name.CopperRow5); } set { SetI(Name.CopperRow5, value); } }
    public static bool CopperNegAxis { get { return (GetI(Name.CopperNegAxis) != 0); } set { SetI(Name.CopperNegAxis, value ? 1 : 0); } }
    public static bool CopperLogAxis { get { return (GetI(Name.CopperLogAxis) != 0); } set { SetI(Name.CopperLogAxis, value ? 1 : 0); } }
    public static bool CopperEnhancedWiremap { get { return (GetI(Name.CopperEnhancedWiremap) != 0); } set { SetI(Name.CopperEnhancedWiremap, value ? 1 : 0); } }
    public static bool CopperNetTest { get { return (GetI(Name.CopperNetTest) != 0); } set { SetI(Name.CopperNetTest, value ? 1 : 0); } }
    public static bool CopperCalDate { get { return (GetI(Name.CopperCalDate) != 0); } set { SetI(Name.CopperCalDate, value ? 1 : 0); } }
    // FiberReportOptions
    public static bool FiberReportGraphical { get { return (GetI(Name.FiberReportGraphical) != 0); } set { SetI(Name.FiberReportGraphical, value ? 1 : 0); } }
    public static bool FiberShowImages { get { return (GetI(Name.FiberShowImages) != 0); } set { SetI(Name.FiberShowImages, value ? 1 : 0); } }
    public static bool FiberFullPageOTDR { get { return (GetI(Name.FiberFullPageOTDR) != 0); } set { SetI(Name.FiberFullPageOTDR, value ? 1 : 0); } }
    public static bool FiberCalDate { get { return (GetI(Name.FiberCalDate) != 0); } set { SetI(Name.FiberCalDate, value ? 1 : 0); } }
    public static bool FiberNetTest { get { return (GetI(Name.FiberNetTest) != 0); } set { SetI(Name.FiberNetTest, value ? 1 : 0); } }
    public static bool FiberHideLaunchCMap { get { return (GetI(Name.FiberHideLaunchCMap) != 0); } set { SetI(Name.FiberHideLaunchCMap, value ? 1 : 0); } }
    public static bool FiberPowerDbm { get { return (GetI(Name.FiberPowerDbm) != 0); } set { SetI(Name.FiberPowerDbm, value ? 1 : 0); } }
    public static string FindText { get { return GetS(Name.FindText); } set { SetS(Name.FindText, value); } }
    public static string ReplaceText { get { return GetS(Name.ReplaceText); } set { SetS(Name.ReplaceText, value); } }
    public static bool MatchCase { get { return (GetI(Name.MatchCase) != 0); } set { SetI(Name.MatchCase, value ? 1 : 0); } }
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
    /// SerialPort defaults to 1, while SerialSpeed and SerialPortTest default to 0; all three are
    /// stored raw, with no range check.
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
    public static bool CsvCommon { get { return (GetI(Name.CsvCommon) != 0); } set { SetI(Name.CsvCommon, value ? 1 : 0); } }
    public static bool CsvCuRecs { get { return (GetI(Name.CsvCuRecs) != 0); } set { SetI(Name.CsvCuRecs, value ? 1 : 0); } }
    public static bool CsvCuOverall { get { return (GetI(Name.CsvCuOverall) != 0); } set { SetI(Name.CsvCuOverall, value ? 1 : 0); } }
    public static bool CsvProp { get { return (GetI(Name.CsvProp) != 0); } set { SetI(Name.CsvProp, value ? 1 : 0); } }
    public static bool CsvRes { get { return (GetI(Name.CsvRes) != 0); } set { SetI(Name.CsvRes, value ? 1 : 0); } }
    public static bool CsvIL { get { return (GetI(Name.CsvIL) != 0); } set { SetI(Name.CsvIL, value ? 1 : 0); } }
    public static bool CsvNEXT { get { return (GetI(Name.CsvNEXT) != 0); } set { SetI(Name.CsvNEXT, value ? 1 : 0); } }
    public static bool CsvPSNEXT { get { return (GetI(Name.CsvPSNEXT) != 0); } set { SetI(Name.CsvPSNEXT, value ? 1 : 0); } }
    public static bool CsvACRN { get { return (GetI(Name.CsvACRN) != 0); } set { SetI(Name.CsvACRN, value ? 1 : 0); } }
    public static bool CsvPSACRN { get { return (GetI(Name.CsvPSACRN) != 0); } set { SetI(Name.CsvPSACRN, value ? 1 : 0); } }
    public static bool CsvRL { get { return (GetI(Name.CsvRL) != 0); } set { SetI(Name.CsvRL, value ? 1 : 0); } }
    public static bool CsvACRF { get { return (GetI(Name.CsvACRF) != 0); } set { SetI(Name.CsvACRF, value ? 1 : 0); } }
    public static bool CsvPSACRF { get { return (GetI(Name.CsvPSACRF) != 0); } set { SetI(Name.CsvPSACRF, value ? 1 : 0); } }
    public static bool CsvFibRecs { get { return (GetI(Name.CsvFibRecs) != 0); } set { SetI(Name.CsvFibRecs, value ? 1 : 0); } }
    public static bool CsvFibOverall { get { return (GetI(Name.CsvFibOverall) != 0); } set { SetI(Name.CsvFibOverall, value ? 1 : 0); } }  
    public static bool CsvFibDetail { get { return (GetI(Name.CsvFibDetail) != 0); } set { SetI(Name.CsvFibDetail, value ? 1 : 0); } }  
    public static bool Maximized { get { return (GetI(Name.Maximized) != 0); } set { SetI(Name.Maximized, value ? 1 : 0); } }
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
    /// <summary>
    /// OtdrMax and the four OTDR bounds all default to 0, so on a fresh table GetOtdrPosition
    /// yields Rectangle(0, 0, 0, 0) with maximized false.
    /// </summary>
    public static bool OtdrMax { get { return (GetI(Name.OtdrMax) != 0); } set { SetI(Name.OtdrMax, value ? 1 : 0); } }
    public static string BellcorePath { get { return GetS(Name.BellcorePath); } set { SetS(Name.BellcorePath, value); } }
    public static int OtdrMmOption { get { return GetI(Name.OtdrMmOption); } set { SetI(Name.OtdrMmOption, value); } }
    public static int OtdrSmOption { get { return GetI(Name.OtdrSmOption); } set { SetI(Name.OtdrSmOption, value); } }
    public static int OtdrEndOption { get { return GetI(Name.OtdrEndOption); } set { SetI(Name.OtdrEndOption, value); } }
    public static int OtdrWLEndOption { get { return GetI(Name.OtdrWLEndOption); } set { SetI(Name.OtdrWLEndOption, value); } }
    public static int OtdrFiberGrouping { get { return GetI(Name.OtdrFiberGrouping); } set { SetI(Name.OtdrFiberGrouping, value); } }
    public static int OtdrFiberGroupSize { get { return GetI(Name.OtdrFiberGroupSize); } set { SetI(Name.OtdrFiberGroupSize, value); } }
    public static bool FiberHeadroomUseValue { get { return (GetI(Name.FiberHeadroomUseValue) != 0); } set { SetI(Name.FiberHeadroomUseValue, value ? 1 : 0); } }
    public static int PreviewZoomMode { get { return GetI(Name.PreviewZoomMode); } set { SetI(Name.PreviewZoomMode, value); } }
    public static int PreviewZoom { get { return GetI(Name.PreviewZoom); } set { SetI(Name.PreviewZoom, value); } }
    public static string CustomFiberLimName { get { return GetS(Name.CustomFiberLimName); } set { SetS(Name.CustomFiberLimName, value); } }
    /// <summary>
    /// The custom fiber limit entries are plain integers defaulting to 850, 450, 350, 350 and 2000.
    /// This class stores whatever number is set and applies no unit or scaling.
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
    /// The property name ShowRptNoPageFitErr differs from its entry ShowReportNoPageFitErr, and the
    /// registry value takes the entry's name.
    /// </summary>
    public static bool ShowRptNoPageFitErr { get { return (GetI(Name.ShowReportNoPageFitErr) != 0); } set { SetI(Name.ShowReportNoPageFitErr, value ? 1 : 0); } }
    /// <summary>
    /// Unlike the other bool properties, this getter returns true only when the stored integer is
    /// exactly 1. A stored 2 or -1 reads false here although it would read true elsewhere.
    /// </summary>
    public static bool OtdrReportEventMap
    {
        get
        {
            return GetI(Name.OtdrReportEventMap) == 1;
        }
        set
        {
            SetI(Name.OtdrReportEventMap, value ? 1 : 0);
        }
    }
    public static bool CsvTCL { get { return (GetI(Name.CsvTCL) != 0); } set { SetI(Name.CsvTCL, value ? 1 : 0); } }
    public static bool CsvCDNEXT { get { return (GetI(Name.CsvCDNEXT) != 0); } set { SetI(Name.CsvCDNEXT, value ? 1 : 0); } }
    public static bool CsvCMRL { get { return (GetI(Name.CsvCMRL) != 0); } set { SetI(Name.CsvCMRL, value ? 1 : 0); } }
    public static bool CsvELTCTL { get { return (GetI(Name.CsvELTCTL) != 0); } set { SetI(Name.CsvELTCTL, value ? 1 : 0); } }
    /// <summary>
    /// ProjectSetupPath reads and writes the entry ProjSetupPath, which is also the registry value
    /// name; ProjectSetupUSBPath below follows the same pattern with ProjSetupUSBPath.
    /// </summary>
    public static string ProjectSetupPath { get { return GetS(Name.ProjSetupPath); } set { SetS(Name.ProjSetupPath, value); } }
    public static bool CWizMax { get { return (GetI(Name.CWizMax) != 0); } set { SetI(Name.CWizMax, value ? 1 : 0); } }
    public static int DisplayAU { get { return GetI(Name.DisplayAU); } set { SetI(Name.DisplayAU, value); } }
    public static string UserName { get { return GetS(Name.UserName); } set { SetS(Name.UserName, value); } }
    public static string UserPW { get { return GetS(Name.UserPW); } set { SetS(Name.UserPW, value); } }
    /// <summary>
    /// LoginDate goes through GetD and SetD. It returns LwDataDate.Default1970 while the stored
    /// number is 0, which covers every run in which the registry holds no LoginDate value.
    /// </summary>
    public static DateTime LoginDate { get { return GetD(Name.LoginDate); } set { SetD(Name.LoginDate, value); } }
    public static bool CsvURes { get { return (GetI(Name.CsvURes) != 0); } set { SetI(Name.CsvURes, value ? 1 : 0); } }
    public static string ProjectSetupUSBPath { get { return GetS(Name.ProjSetupUSBPath); } set { SetS(Name.ProjSetupUSBPath, value); } }

    public static string NextRegistrationReminder { get { return GetS(Name.NextRegistrationReminder); } set { SetS(Name.NextRegistrationReminder, value); } }
    public static string LastGoldExpireWarning { get { return GetS(Name.LastGoldExpireWarning); } set { SetS(Name.LastGoldExpireWarning, value); } }
    public static bool AskBeforeRegistering { get { return (GetI(Name.AskBeforeRegistering) != 0); } set { SetI(Name.AskBeforeRegistering, value ? 1 : 0); } }
    public static string LastVerAcceptedRegTos { get { return GetS(Name.LastVerAcceptedRegTos); } set { SetS(Name.LastVerAcceptedRegTos, value); } }

    public static string RegistrationEnvironment { get { return GetS(Name.RegEnvironment); } set { SetS(Name.RegEnvironment, value); } }

    /// <summary>
    /// CloudProjListDefAge maps to the entry CloudProjListDefaultAge, whose default is 30.
    /// </summary>
    public static int CloudProjListDefAge { get { return GetI(Name.CloudProjListDefaultAge); } set { SetI(Name.CloudProjListDefaultAge, value); } }

    /// <summary>
    /// CloudUserToken maps to the entry CloudUserRememberToken, and the registry value takes that
    /// entry's name.
    /// </summary>
    public static string CloudUserToken { get { return GetS(Name.CloudUserRememberToken); } set { SetS(Name.CloudUserRememberToken, value); } }

    public static string UserFirstName { get { return GetS(Name.UserFirstName); } set { SetS(Name.UserFirstName, value); } }
    public static string UserOrganization { get { return GetS(Name.UserOrganization); } set { SetS(Name.UserOrganization, value); } }
    public static string UserOrganizationID { get { return GetS(Name.UserOrganizationID); } set { SetS(Name.UserOrganizationID, value); } }
    public static string UserID { get { return GetS(Name.UserID); } set { SetS(Name.UserID, value); } }

    /// <summary>
    /// Defaults to 1, as ShowImageDefectsOnReport does, while the ring and grid flags for both
    /// detail and report default to 0.
    /// </summary>
    public static bool ShowImageDefectsOnDetail
    {
        get
        {
            return GetI(Name.ShowImageDefectsOnDetail) != 0;
        }
        set
        {
            SetI(Name.ShowImageDefectsOnDetail, value ? 1 : 0);
        }
    }

    /// <summary>
    /// Exposed and stored as a raw int: SetI keeps it as given, and Read falls back to 0 when
    /// nothing is stored.
    /// </summary>
    public static int LastVerAcceptedCloudToSS
    {
        get
        {
            return GetI(Name.LastVerAcceptedCloudToSS);
        }
        set
        {
            SetI(Name.LastVerAcceptedCloudToSS, value);
        }
    }

    public static bool ShowImageRingsOnReport
    {
        get
        {
            return GetI(Name.ShowImageRingsOnReport) != 0;
        }
        set
        {
            SetI(Name.ShowImageRingsOnReport, value ? 1 : 0);
        }
    }

    public static bool ShowImageGridOnReport
    {
        get
        {
            return GetI(Name.ShowImageGridOnReport) != 0;
        }
        set
        {
            SetI(Name.ShowImageGridOnReport, value ? 1 : 0);
        }
    }

    public static bool ShowImageDefectsOnReport
    {
        get
        {
            return GetI(Name.ShowImageDefectsOnReport) != 0;
        }
        set
        {
            SetI(Name.ShowImageDefectsOnReport, value ? 1 : 0);
        }
    }

    public static bool ShowImageRingsOnDetail
    {
        get
        {
            return GetI(Name.ShowImageRingsOnDetail) != 0;
        }
        set
        {
            SetI(Name.ShowImageRingsOnDetail, value ? 1 : 0);
        }
    }

    public static bool ShowImageGridOnDetail
    {
        get
        {
            return GetI(Name.ShowImageGridOnDetail) != 0;
        }
        set
        {
            SetI(Name.ShowImageGridOnDetail, value ? 1 : 0);
        }
    }

    public static string UsbPath { get { return GetS(Name.UsbPath); } set { SetS(Name.UsbPath, value); } }
    public static bool ShowLinkWareLive { get { return GetI(Name.ShowLinkWareLive) != 0; } set { SetI(Name.ShowLinkWareLive, value ? 1 : 0); } }
    public static bool CsvUP2PRes { get { return (GetI(Name.CsvUP2PRes) != 0); } set { SetI(Name.CsvUP2PRes, value ? 1 : 0); } }
    /// <summary>
    /// These four have getters only, so their values come from Read or from a direct SetS or SetI
    /// call. Write still saves them back on each call.
    /// </summary>
    public static string SwListAltUrl { get { return GetS(Name.SwListAltUrl); } }
    public static bool SwListNoCheck { get { return (GetI(Name.SwListNoCheck) != 0); } }
    public static string UrlListAltUrl { get { return GetS(Name.UrlListAltUrl); } }
    public static bool UrlListNoCheck { get { return (GetI(Name.UrlListNoCheck) != 0); } }
    /// <summary>
    /// Unlike the four properties above, this one has a setter, which stores 1 or 0.
    /// </summary>
    public static bool UserHasManyOrgs { get { return (GetI(Name.UserHasManyOrgs) != 0); }
        set { SetI(Name.UserHasManyOrgs, value ? 1 : 0); }
    }
    public static bool CsvTCTL { get { return (GetI(Name.CsvTCTL) != 0); } set { SetI(Name.CsvTCTL, value ? 1 : 0); } }

    /// <summary>
    /// Sets maximized from the Maximized entry and builds the Rectangle from Left, Top, Width and
    /// Height, the X, Y, width, height order the Rectangle constructor takes. With the table
    /// defaults this gives X 100, Y 100, 800 by 600, with maximized false.
    /// </summary>
    public static System.Drawing.Rectangle GetMainFormPosition(ref bool maximized)
    {
        maximized = MySettings.Maximized;
        return new System.Drawing.Rectangle(MySettings.Left, MySettings.Top, MySettings.Width, MySettings.Height);
    }

    /// <summary>
    /// Stores the four bounds and the maximized flag in the table only; nothing reaches the
    /// registry until Write runs.
    /// </summary>
    public static void SetMainFormPosition(System.Drawing.Rectangle rc, bool maximized)
    {
        MySettings.Left = rc.Left;
        MySettings.Top = rc.Top;
        MySettings.Width = rc.Width;
        MySettings.Height = rc.Height;
        MySettings.Maximized = maximized;
    }

    /// <summary>
    /// Same pattern as GetMainFormPosition, using the OTDR entries, whose defaults are all 0.
    /// </summary>
    public static System.Drawing.Rectangle GetOtdrPosition(ref bool maximized)
    {
        maximized = MySettings.OtdrMax;
        return new System.Drawing.Rectangle(MySettings.OtdrLeft, MySettings.OtdrTop, MySettings.OtdrWidth, MySettings.OtdrHeight);
    }

    /// <summary>
    /// Mirror of SetMainFormPosition for the OTDR entries; rc.Left and rc.Top equal rc.X and rc.Y.
    /// </summary>
    public static void SetOtdrPosition(System.Drawing.Rectangle rc, bool maximized)
    {
        MySettings.OtdrLeft = rc.Left;
        MySettings.OtdrTop = rc.Top;
        MySettings.OtdrWidth = rc.Width;
        MySettings.OtdrHeight = rc.Height;
        MySettings.OtdrMax = maximized;
    }

    /// <summary>
    /// Same pattern for the CWiz entries. With the defaults the Rectangle is X 50, Y 50, 700 wide
    /// and 500 high, and maximized is false because CWizMax defaults to 0.
    /// </summary>
    public static System.Drawing.Rectangle GetCWizPosition(ref bool maximized)
    {
        maximized = MySettings.CWizMax;
        return new System.Drawing.Rectangle(MySettings.CWizLeft, MySettings.CWizTop, MySettings.CWizWidth, MySettings.CWizHeight);
    }

    /// <summary>
    /// Saves the CWiz bounds and maximized flag in the table for a later Write to persist.
    /// </summary>
    public static void SetCWizPosition(System.Drawing.Rectangle rc, bool maximized)
    {
        MySettings.CWizLeft = rc.Left;
        MySettings.CWizTop = rc.Top;
        MySettings.CWizWidth = rc.Width;
        MySettings.CWizHeight = rc.Height;
        MySettings.CWizMax = maximized;
    }

    // Convenience file methods
    // these read/write a single value from/to the registry object for LW that we are reading and writing today
    public static string ReadSingleValue(string name)
    {
        // key starts null so the finally block can tell whether a key was opened before closing
        // it.
        RegistryKey key = null;
        try
        {
            // CreateSubKey opens the subkey and creates it if absent, so a first run gets an empty
            // key rather than null.
            key = Registry.CurrentUser.CreateSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
            // Returns null when the value is absent. A value that is not a string makes the cast
            // throw, and the catch turns that into null too, so callers cannot tell a missing
            // value from a failure.
            return (string)key.GetValue(name);
        }
        catch { return null; }
        finally { if (key != null) key.Close(); }
    }

    /// <summary>
    /// Loads every table entry from the registry in one pass and returns true when the whole pass
    /// completes. Strings fall back to initS when missing or empty, integers to initI when missing,
    /// and dates become 0 when missing. Any exception ends the pass and returns false, leaving
    /// later entries as they were; on a first call that means null strings and zero integers.
    /// </summary>
    public static bool Read()
    {
        try
        {
            // CreateSubKey leaves the subkey in place after this call. Write below only opens the
            // key, so it succeeds only once the subkey exists.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
            foreach (SetObj set in m_settings)
            {
                // When key is null, every entry takes its defaults through the else branch
                // instead.
                if (key != null)
                {
                    string name = set.name.ToString();
                    if (set.type == SetType.String)
                    {
                        string val = (string)key.GetValue(name);
                        // An empty stored string counts as missing, so an entry with a non-empty
                        // default never reads back empty. For LanguageCulture, a stored empty
                        // string reads back as "en-EN".
                        set.valS = (string.IsNullOrEmpty(val)) ? set.initS : val;
                    }
                    else if (set.type == SetType.Int)
                    {
                        // The cast to Int32? succeeds for a stored 32-bit value or a missing one.
                        // A value of another kind, such as a string, throws InvalidCastException
                        // and ends the whole Read.
                        Int32? val = (Int32?)key.GetValue(name);
                        set.valI = (Int32)((val == null) ? set.initI : val);
                    }
                    else if (set.type == SetType.Date)
                    {
                        Int64? val = (Int64?)key.GetValue(name);
                        // A missing date becomes 0, which GetD reports as LwDataDate.Default1970.
                        // A stored value that is not a 64-bit integer throws, as with integers
                        // above.
                        set.valL = (Int64)((val == null) ? 0 : val);
                    }
                }
                else
                {
                    // Only valS and valI are reset here; valL keeps whatever it held before.
                    set.valS = set.initS;
                    set.valI = set.initI;
                }
            }
            // Closing here releases the registry handle once every entry has been read.
            if (key != null)
                key.Close();
            return true;
        }
        catch { }
        // Reached only through the catch; the caller gets false and never sees the exception.
        return false;
    }

    /// <summary>
    /// Writes one string value straight to the registry, skipping the table. If the name matches a
    /// table entry, the next Write overwrites it with the table's value.
    /// </summary>
    public static bool WriteSingleValue(string name, string val)
    {
        RegistryKey key = null;
        try
        {
            // OpenSubKey returns null when the subkey does not exist, and the SetValue call then
            // throws, which the catch reports as false. A prior Read creates the subkey.
            key = Registry.CurrentUser.OpenSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
            key.SetValue(name, val);
            // The finally block closes the key on both the success path and the failure path.
            return true;
        }
        catch { return false; }
        finally { if (key != null) key.Close(); }
    }

    /// <summary>
    /// Saves every table entry to the registry and returns true only when the subkey exists and
    /// each value is written. Strings are written as string values, integers as 32-bit values and
    /// dates as 64-bit QWord values. Any exception stops the loop after the earlier values are
    /// already written and returns false.
    /// </summary>
    public static bool Write()
    {
        try
        {
            // OpenSubKey does not create the key. Where Read has never run, key is null and Write
            // returns false without writing anything.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(m_location, RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (key != null)
            {
                foreach (SetObj set in m_settings)
                {
                    string name = set.name.ToString();
                    // SetValue rejects a null value with ArgumentNullException. A string entry
                    // that is still null, as every string entry is before the first Read, stops
                    // the loop and makes Write return false.
                    if (set.type == SetType.String)
                        key.SetValue(name, set.valS);
                    else if (set.type == SetType.Int)
                        key.SetValue(name, set.valI);
                    else if (set.type == SetType.Date)
                    {
                        // The explicit QWord kind keeps the date as a 64-bit number. Without it,
                        // SetValue would store a long as text, and the Int64? cast in Read would
                        // then throw.
                        long val = (long)set.valL;
                        key.SetValue(name, val, RegistryValueKind.QWord);
                    }
                }
                key.Close();
                return true;
            }
        }
        catch { }
        // Reached when the key is missing or an exception was caught; in the second case, some
        // values may already have been written.
        return false;
    }

    /// <summary>
    /// Finds the entry by linear search and replaces its current string. A name with no entry
    /// leaves the table untouched and reports nothing. No type check is made, so calling this on an
    /// Int entry sets valS, which Write then ignores for that entry.
    /// </summary>
    public static void SetS(Name name,string value)
    {
        foreach (SetObj p in m_settings)
        {
            if (p.name == name)
            {
                p.valS = value;
                return;
            }
        }
    }

    /// <summary>
    /// Same search as SetS, for the integer slot; bool properties pass 1 or 0, and the value stays
    /// in memory until Write.
    /// </summary>
    public static void SetI(Name name, int value)
    {
        foreach (SetObj p in m_settings)
        {
            if (p.name == name)
            {
                p.valI = value;
                return;
            }
        }
    }

    /// <summary>
    /// Converts the DateTime with LwDataDate.GetSpan1970. The cast to long truncates the returned
    /// double toward zero, so any fractional part is dropped before the value is kept.
    /// </summary>
    public static void SetD(Name name, DateTime value)
    {
        foreach (SetObj p in m_settings)
        {
            if (p.name == name)
            {
                double span = LwDataDate.GetSpan1970(value);
                p.valL = (long)span;
                return;
            }
        }
    }

    /// <summary>
    /// Returns the matching entry's valS, which can be null before Read; "" comes back only when no
    /// entry has that name.
    /// </summary>
    public static string GetS(Name name)
    {
        foreach (SetObj p in m_settings)
        {
            if (p.name == name)
                return p.valS;
        }
        return "";
    }
    
    /// <summary>
    /// Returns the matching entry's valI, or 0 when none matches, so a missing entry and a stored 0
    /// look the same to the caller.
    /// </summary>
    public static int GetI(Name name)
    {
        foreach (SetObj p in m_settings)
        {
            if (p.name == name)
                return p.valI;
        }
        return 0;
    }

    /// <summary>
    /// Converts a nonzero valL back to DateTime with LwDataDate.GetDateTime. A stored 0 counts as
    /// unset and gives LwDataDate.Default1970, the same result as a name with no entry.
    /// </summary>
    public static DateTime GetD(Name name)
    {
        foreach (SetObj p in m_settings)
        {
            if (p.name == name)
            {
                // The zero check sits inside the name match, so a matching entry holding 0 does
                // not return here; the loop goes on through the rest of the table before the
                // default is returned.
                if (p.valL != 0)
                {
                    DateTime val = LwDataDate.GetDateTime((double)p.valL);
                    return (DateTime)val;
                }
            }
        }
        // Reached when no entry matched or the matching entry held 0.
        return LwDataDate.Default1970;
    }
}
