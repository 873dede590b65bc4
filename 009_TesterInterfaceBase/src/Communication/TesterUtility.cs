/*
 * Result and option enums used by ITesterUtility. UpdateStat comes back from firmware, software
 * list, limit and logo updates, and its BadFile is 0, so a default UpdateStat reads as BadFile.
 * LimitType picks which limits to update, revert or retrieve. PLCalStep and PLCalStatus go with
 * PLRunStep.
 */
using System;

namespace TesterInterfaceBase.Communication
{
    public enum UpdateStat
    {
        BadFile = 0,
        NotNeeded,
        Busy,
        Good,
        NoFile,
        MisMatch,
        BatteryLow,
        FailedWritting,
        TooNew,
        NotReleased,
        MemoryFull,
        DbRequiresNewerFirmware,
        GeneralFailure
    }

    // For listing the tester limits by the Type parameter
    public enum LimitType
    {
        TestLimit,
        CableType,
        Custom
    }

    public enum ImageFormat
    {
        None,
        BMP,
        PPM,
        RLE,        // OMNI display (TesterBelrito.OmniCom)
        RGB565      // CertiFiber display (TesterBelrito.CertiFiberCom)
    }

    public enum PLCalStatus
    {
        WrongNose,
        FailedCal,
        CommError,
        FailedWrite,
        GoodTest
    }

    public enum PLCalStep
    {
        Start,
        Start_Remote,
        Open,
        Short,
        Load,
        Save,
        Cancel,
        Finish
    }
}
