namespace LinkWare
{
    // The values of the tester setup items that SetupUtils names, as the tester setups report them
    // (TesterSetups.GetSettingEnum): options counted from 0 in the order the tester lists them.

    public enum StoreDataSetting { AUTO, MANUAL, SCREEN_SHOT, SCREEN_SHOT_DISABLE, SCREEN_SHOT_ENABLE }

    public enum TesterReportStorage { INTERNAL_MEMORY, MEMORY_CARD }

    public enum NoiseToneSetting { OFF, ON }

    public enum AutoIncrementSetting { DISABLED, ENABLED, SEQUENCE }

    public enum PowerLineFreqSetting { _60_HZ, _50_HZ }

    public enum DateFormatSetting { MM_DD_YYYY, DD_MM_YYYY, DD_MM_DOT_YYYY, DD_MM_WITH_DASH_YYYY, YYYY_MM_DD, YYYY_DASH_MM_DASH_DD }

    public enum TimeFormatSetting { _12_HOUR, _24_HOUR }

    public enum NumberFormatSetting { RADIX_PT, RADIX_COMMA }

    public enum LengthUnitsSetting { FEET, METERS }

    /// <summary>
    /// English is 0: the setups read any value out of range as the first option.
    /// </summary>
    public enum LanguageSetting
    {
        ENGLISH, CZECH, FRENCH, GERMAN, HUNGARIAN, ITALIAN, JAPANESE, KOREAN, POLISH, PORTUGUESE, RUSSIAN,
        SIMPLIFIED_CHINESE, SPANISH, SWEDISH, TRADITIONAL_CHINESE, THAI
    }

    /// <summary>
    /// Minutes before the tester powers off; NONE never.
    /// </summary>
    public enum TesterPowerOffTimeoutSetting { NONE, _10, _20, _30 }

    /// <summary>
    /// Minutes before the backlight goes off; NONE never.
    /// </summary>
    public enum TesterLightOffTimeoutSetting { NONE, _1, _5, _10, _15 }

    public enum TesterIpAssignmentSetting { STATIC_IP, DHCP }
}
