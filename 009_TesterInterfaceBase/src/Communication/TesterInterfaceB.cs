namespace TesterInterfaceBase.Communication
{
    public enum SetupPowerFreq
    {
        Pow60Hz,
        Pow50Hz
    }

    public enum SetupLenUnits
    {
        Feet,
        Meters
    }

    public enum SetupNumFmt
    {
        Period,	//Default
        Comma
    }

    public enum SetupTone
    {
        No,	//Default
        Yes
    }

    public enum SetupResultLocation
    {
        Internal,	//Default
        External
    }

    public enum SetupStorePlotData
    {
        /// <summary>
        /// Some values apply to only some platforms, so check the target before sending one.
        /// </summary>
        No,			// N/A for SAS & DSX
        Standard,	// Default. N/A for DSX
        Extended,	// N/A for SAS
        Disable,
        Enable
    }

    public enum SetupDate
    {
        MDYSlash,	//Default
        DMYSlash,
        DMYDot,
        DMYDash,
        YMDSlash,
        YMDDash
    }

    public enum SetupTime
    {
        // For DSP57xx Dtx
        T12Hr,	//Default for Simplifiber-PRO and SimplifiberConf
        T24Hr
    }

    public enum SetupPowerDownTime
    {
        Disabled,	//Default
        PD_10Min,
        PD_20Min,
        PD_30Min
    }

    public enum SetupBacklightTime
    {
        Disabled,

        //Default for Simplifiber and SimplifiberPro
        BL_1Min,
        BL_5Min,

        // Default for DSP, ScanMaster, and VeriFber
        BL_10Min,
        BL_15Min
    }

    public enum SetupIpAssignment
    {
        Dhcp,	//Default
        Static
    }

    public enum SetupAutoIncrement
    {
        Disable,	//Default
        Enable,
        Sequence
    }

    public enum SetupLanguage
    {
        // These values are referred to in Utils.cs but these aren't the 
        // bareboard's language setup index. That's why this setup must 
        // be specified by the platform after connecting.
        English,	//Default
        French,
        German,
        Italian,
        Japanese,
        Portuguese,
        Spanish,
        SimpChinese,
        Korean,
        Russian,
        TradChinese,
        Czech,
        Polish,
        Swedish,
        Hungarian,
        Thai
    }

    /// <summary>
    /// Each member names one tester setting; the enums above hold the values for the ones that are
    /// enums.
    /// </summary>
    public enum SetupType
    {
        StorePlotData,	//Store Plot Data
        ResultLocation, //Results Location
        AudibleTone,    //Audible Touch Screen Tone
        PowerFreq,      //Mains Frequency
        DateFmt,        //Date Format
        TimeFmt,        //Time Format
        NumberFmt,      //Number Format
        LenUnits,       //Length Units
        Language,	//Selected Language
        AutoIncrement,
        StartId,
        EndId,
        PowerDownTime,
        BacklightTime,
        IpAssignment,
        IpAddress,
        Mask,
        Gateway,
        DnsServer,
        DnsServer1,
        DnsServer2,
        DnsServer3,
        DnsServer4,

        //Company Information
        Company,	//Company Name
        Site,       //Site Name
        Operator,   //Operator

        // DSP-4100 family link setups (TesterDsp.DspSetups)
        STYPE_TYPE_OF_LINE,
        STYPE_LINE_NUMBER,
        STYPE_TEST_PATH,
        STYPE_LINE_DRIVE_LEVEL,
        STYPE_START,
        STYPE_OPEN_LINE_CHECK,
        STYPE_REMOTES,
        STYPE_LAST_QUESTION,
        STYPE_SLOT_FILL,
        STYPE_IDLIST_SEPARATOR,
        MLT_ANNOUNCEMENT_LIST,
        MLT_ANNOUNCEMENT_DETAILS,
        GLOBALACCESS_LINE_NUMBER,
        GLOBALACCESS_LINE_NUMBER_SELECT,
        GLOBALACCESS_LINE_ARRAY
    }

    public enum SetupItemFormat
    {
        /// <summary>
        /// Tells whether a setting is a choice from an enum, free text or an IP address.
        /// </summary>
        Enum,
        String,
        IpAddress
    }
}
