/*
 * Declares the shared enums and the interfaces that result classes implement. Most interfaces pair
 * presence checks with getters for one kind of test (copper, fiber loss, OTDR, MPO, network and
 * others), often keyed by fiber end or test ID. Others describe record identity, packing of tests,
 * project setup files and recertification. The enums carry explicit numbers, and ErrorID's own
 * comments require deployed values to stay the same.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Each value packs alpha, red, green and blue bytes into an int. unchecked is needed because
    /// values with full alpha exceed int.MaxValue, so Red's 0xffff0000 is stored as -65536.
    /// </summary>
    public enum ColorARGB
    {
        None = 0,
        Red = unchecked((int)0xffff0000),
        Green = unchecked((int)0xff008000),
        Blue = unchecked((int)0xff0000ff),
        Black = unchecked((int)0xff000000),
    }

    /// <summary>
    /// Copper ends; None is the zero default.
    /// </summary>
    public enum CopperEnd
    {
        None = 0,
        Main = 1,
        Remote = 2,
    }

    /// <summary>
    /// Each name gives the order of the date fields and the separator, so DayMonYrDot puts day,
    /// month and year separated by dots.
    /// </summary>
    public enum DateStyle
    {
        NotSet = 0,

        MonDayYrSlash = 1,
        DayMonYrSlash = 2,
        DayMonYrDot = 3,
        DayMonYrDash = 4,
        YrMonDaySlash = 5,
        YrMonDayDash = 6,
    }

    /// <summary>
    /// Sections listed in order along a dead zone, with NotFound as 0.
    /// </summary>
    public enum DeadZoneSection
    {
        NotFound = 0,
        LeadEdge = 1,
        Peak = 2,
        TrailEdge = 3,
        End = 4
    }

    public enum DefectType
    {
        None = 0,
        Glob = 1,
        Scratch = 2,
    }

    public enum End
    {
        None = 0,
        End1 = 1,
        End2 = 2,
    }

    /// <summary>
    /// NoResponse is 0, the default before a choice is made.
    /// </summary>
    public enum ErrResponse
    {
        NoResponse = 0,
        Continue = 1,
        Ignore = 2,
        Retry = 3,
        Abort = 4,
    }

    /// <summary>
    /// Listed from least to most severe.
    /// </summary>
    public enum ErrSeverity
    {
        Warning = 0,
        NonFatal = 1,
        FatalRetry = 2,
        FatalNoRetry = 3,
    }

    public enum ErrState
    {
        NotDisplayed = 0,
        Ignored = 1,
        Dislayed = 2
    }

    /// <summary>
    /// Numbers run in blocks by area (files, directories, testers, database, results, reports,
    /// merged tests, remote service), with NotSet as 0.
    /// </summary>
    public enum ErrorID
    {
        NotSet = 0,
        InternalErr = 1,
        Exception = 2,

        FileNotFound = 3,
        FileCreateErr = 4,
        FileOpenErr = 5,
        FileReadErr = 6,
        FileWriteErr = 7,
        FileDeleteErr = 8,
        FileRenameErr = 9,
        FileInvalidPath = 10,
        FileMoveErr = 11,
        FileMissingDataFileErr = 12,

        DirNotFound = 13,
        DirCreateErr = 14,
        DirAccessErr = 15,
        DirWriteErr = 16,

        PathInvalid = 17,

        TesterConnectErr = 18,
        TesterWriteErr = 19,
        TesterReadErr = 20,
        TesterCommunicateProb = 21,
        TesterCommandErr = 22,
        TesterMissingData = 23,
        TesterNotFound = 24,

        DatabaseErr = 25,
        DatabaseConnectErr = 26,
        DatabaseOpenErr = 27,
        DatabaseAddRecErr = 28,
        DatabaseDelRecErr = 29,
        DatabaseUpdateErr = 30,
        DatabaseConvertErr = 31,        // The database got the results and could not convert them to TestRecord objects.
        DatabaseQueryErr = 32,

        ResultTooNew = 33,
        ResultBad = 34,
        ResultUnrecognizedFormat = 35,
        ResultBriefErr = 36,
        ResultSummaryReadErr = 37,
        ResultSummaryReadAllErr = 38,
        ResultSummaryBad = 39,
        ResultMetaDataBad = 40,

        ProjFolderTooNew = 41,
        ProjFolderDataBad = 42,

        ReportNoFit = 43,
        ReportPartFail = 44,
        ReportPageFail = 45,
        ReportProgressFail = 46,

        // Here are the error codes to identify the reasons for the various failures to generate an OTDR bidir avg.
        // Note that if these are renumbered any deployed code that uses these error codes must be changed similarly (also any GUI that displays error messages).
        MergedNotDuplicateTestType = 47,
        MergedInconsistentCore = 48,
        MergedInconsistentLength = 49,
        MergedInconsistentLimit = 50,
        MergedInconsistentMBW = 51,
        MergedInconsistentIR = 52,
        MergedInconsistentModel = 53,
        MergedInconsistentModule = 54,
        MergedInconsistentFiberType = 55,
        MergedInconsistentEndName = 56,
        MergedInconsistentFiberMode = 57,
        MergedOlderTestsExcluded = 58,
        MergedRecordAlready = 59,
        OtdrBidirAvgNoEndEvent = 60,
        OtdrBidirAvgMismatchedLengths = 61,
        OtdrBidirAvgMismatchedWaveLens = 62,
        OtdrBidirAvgFailed = 63,
        OtdrBidirAvgOutOfRange = 64,
        OtdrBidirAvgNoFiber = 65,
        OtdrBidirAvgNoSignal = 66,
        OtdrBidirAvgWeakSignal = 67,
        OtdrBidirAvgNoLoopback = 68,
        OtdrBidirAvgNoLaunch = 69,
        OtdrBidirAvgNoTail = 70,
        OtdrBidirAvgEndMismatch = 71,
        OtdrBidirAvgNoLoopbackSplit = 72,
        OtdrBidirAvgFiberMismatch = 73,
        OtdrBidirAvgNoLaunchTailVirtual = 74,
        OtdrBidirAvgNoLaunchVirtual = 75,
        OtdrBidirAvgNoTailVirutal = 76,
        OtdrBidirAvgNoBackscatter = 77,
        OtdrBidirAvgFiberOnOtherPort = 78,
        OtdrBidirAvgPoorConnection = 79,
        OtdrBidirAvgLaunchOnly = 80,

        RemoteServiceProblem = 81,
        RemSvcUnauthorized = 82,
        RemSvcTimedOut = 83,
        RemSvcNoInternet = 84,
        RemSvcNotAvail = 85,
        RemSvcNotFound = 86,
        // For compatibility with deployed code do not renumber above values 

        // New numbers can be added at end. Older apps may not display these well.
        MergedInconsistentFiberCount = 87

    } // End of enum ErrorID

    /// <summary>
    /// Numbers do not follow grade order, since OM5 is 9 after OM1_160 and OM2_400, so the numbers
    /// are not used to compare grades.
    /// </summary>
    public enum FiberCategory
    {
        NotSpecified = 0,
        OM1 = 1,
        OM2 = 2,
        OM3 = 3,
        OM4 = 4, // Also known as THz
        OS1 = 5,
        OS2 = 6,
        OM1_160 = 7,
        OM2_400 = 8,
        OM5 = 9,
    }

    public enum FiberCoreType
    {
        NotSet = 0,
        Multimode = 1,
        Multimode_50 = 2,
        Multimode_62_5 = 3,
        Singlemode = 4
    }

    /// <summary>
    /// Like End, with an extra value for a result averaged over both directions.
    /// </summary>
    public enum FiberEnd
    {
        None = 0,
        End1 = 1,
        End2 = 2,
        BidirAvg = 3
    }

    /// <summary>
    /// Looks up a cable test by a string uuid.
    /// </summary>
    public interface ICableTestResult
    {
        CableTest GetCableTest(string uuid);
    }

    /// <summary>
    /// Most test kinds have a presence check and a getter; plot data can be checked in general or
    /// for a given test ID and copper end.
    /// </summary>
    public interface ICopperResult
    {
        bool HasMediaTests();

        bool HasFrequencyTest(TestIDFrequency testType);
        FrequencyTest GetFrequencyTest(TestIDFrequency testType);

        bool HasPlotData();
        bool HasPlotData(TestID testType, CopperEnd end);
        PlotDataTp GetPlotDataTp(TestID testType, CopperEnd end);

        bool HasScalarTest(TestIDScalar testType);
        ScalarTest GetScalarTest(TestIDScalar testType);

        bool HasWireMapTest();
        WireMapTest GetWireMapTest();
        List<string> GetWireMapText();
        /// <summary>
        /// Takes the wire map test itself rather than looking it up in the result.
        /// </summary>
        byte[] GetWireMapBitmap(WireMapTest wmTest);

        bool HasTdrCoaxTest();
        TdrCoaxTest GetTdrCoaxTest();

        bool HasNoise();

        TwistedPairLabels GetPairLabels(TestID testType);
    }

    public interface IFiberImageResult
    {
        bool HasImageTest();
        bool HasImageTest(FiberEnd end);
        FiberImageTest GetImageTest(FiberEnd end);
    }

    /// <summary>
    /// Each test kind has a general check, a check for one end, and a getter for one end.
    /// </summary>
    public interface IFiberResult
    {
        bool HasLossTest();
        bool HasLossTest(FiberEnd end);
        LossTest GetLossTest(FiberEnd end);

        bool HasPowerTest();
        bool HasPowerTest(FiberEnd end);
        PowerTest GetPowerTest(FiberEnd end);

        bool HasMultiTest();
        bool HasMultiTest(FiberEnd end);
        MultiFiberTest GetMultiTest(FiberEnd end);
    }

    public interface IMpoImageResult
    {
        bool HasMpoFiberImage();
        bool HasMpoFiberImage(FiberEnd end);

        FiberMpoImageTest GetMpoImageTest(FiberEnd end);     
        bool isMpoImageSingle(TestID testType);        // Adapter image test
    }

    public interface IMpoLossResult
    {
        bool HasMpoLossTest();
        bool HasMpoLossTest(FiberEnd end);

        MpoLossTest GetMpoLossTest(FiberEnd end);
        /// <summary>
        /// Same signature as IFiberResult.GetMultiTest, so a class implementing both interfaces can
        /// meet both with one public method.
        /// </summary>
        MultiFiberTest GetMultiTest(FiberEnd end);
       
    }

    public interface IMpoTest
    {
        int PassCount { get; }
        int FailCount { get; }

        TestID TestType { get; }
        TestID TestTypeForLabeling { get; }
    }

    public interface INetworkResult
    {
        bool HasNetworkTest();
        NetworkTest GetNetworkTest();
    }

    /// <summary>
    /// Groups OTDR access by measurement kind: original traces, channel map, fault map, event map
    /// and real-time traces.
    /// </summary>
    public interface IOtdrResult
    {
        // Access for original OTDR measurements
        bool HasOtdrTest();
        bool HasOtdrTest(FiberEnd end);
        OtdrTest GetOtdrTest(FiberEnd end);
        OtdrPlotData GetOtdrPlotData(FiberEnd end, bool forceFullData);
        bool LoadBellcoreData(OtdrPlotData plotData, FiberEnd end);

        // Used tester's link direction processing to create OtdrTest with stitched plotdata.
        OtdrSpan GetSpanTester();

        // Original OTDR test without modifications as specified. Encapsulated by GetOtdrTest function.
        OtdrTest GetOtdrTestUnmodified(FiberEnd end);

        bool HasOtdrBidirAvgTable();
        bool HasOtdrBidirAvgTest();
        OtdrBidirAvgTest GetOtdrBidirAvgTable();
        /// <summary>
        /// The overload without arguments works from this result alone; the other also takes the
        /// End2 record. Both report their outcome as a status value.
        /// </summary>
        OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult();
        OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult(TestRecord trecOtdrEnd2);

        // Access for ChannelMap
        bool HasChannelMapTest();
        ChannelMapTest GetChannelMapTest();
        OtdrTest GetChannelMapOtdrTest();
        OtdrPlotData GetChannelMapPlotData();

        // Access for FaultMap
        bool HasFaultMapTest();
        FaultMapTest GetFaultMapTest();
        OtdrTest GetFaultMapOtdrTest();
        OtdrPlotData GetFaultMapPlotData();

        // Access for Graphical EventMap
        bool HasEventMapTest();
        OtdrTest GetEventMapTest();

        // Real-Time OTDR results
        bool HasRealTimeOtdrTest();
        bool HasRealTimeOtdrTest(FiberEnd end);
        OtdrTest GetRealTimeOtdrTest(FiberEnd end);
        OtdrPlotData GetRealTimeOtdrPlotData(FiberEnd end);
    }

    /// <summary>
    /// Open reports its outcome as an OpenProjRes value; the name getters and Close follow it.
    /// </summary>
    public interface IProjSetupFile
    {
        OpenProjRes Open(string path);
        string GetProjectName();
        string GetFileNameForProject(string projName);
        void Close();
    }

    public interface IReCertification
    {
        bool InitSpecDb(string path, string dbVersion);
        void CloseSpecDb();
        /// <summary>
        /// Takes the record's raw bytes, a standard name and a new NVP value, and returns the
        /// outcome as a ReCertResult.
        /// </summary>
        ReCertResult Recertify(byte[] recData, string stdName, float newNVP);
    }

    /// <summary>
    /// Every accessor is keyed by the same long hash ID.
    /// </summary>
    public interface IResult
    {
        byte[] GetBinary(long hashID);      // this method is used for re-certify.
        ResultPlatform GetPlatform(long hashID);
        string GetCableId(long hashID);
        TestRecord GetTestRecord(long hashID);
    }

    // This root node (but not child nodes) is used for attaching imported result files
    // or results to a "wrapper" node.
    public interface IRootNode606A
    {
        Node606A AddNode(Node606APath nodePath);
    }

    /// <summary>
    /// Pack returns the test as bytes; Unpack reads from a BinaryReader and reports success as a
    /// bool.
    /// </summary>
    public interface ISerializableResultTest
    {
        byte[] Pack();
        bool Unpack(System.IO.BinaryReader br);

        ResultStatus Status { get; }
        TestBrief Brief { get; }
    }

    public interface ISingleFiberImageTest
    {
        ResultStatus Status { get; }
        string LimitName { get; }
        FiberImageTest.WarningType Warning { get; }
        System.Drawing.Image Image { get; }
        System.Drawing.Size ImageSize { get; }
        bool IsMpo { get; }

        /// <summary>
        /// Defect counts are asked for one zone and one defect type at a time.
        /// </summary>
        List<FiberImageDefectCount> DefectCounts(Zone zone, DefectType defectType);
    }
    public interface ISwitchPoETestResult
{
        SwitchPoETest GetSwitchPoETest(string uuid);
    }

    public interface ITelcoPassivePoe
    {
        TelcoPassivePoeTest GetTelcoPassivePoeTest(string uuid);
    }

    /// <summary>
    /// Gives the cable ID in three forms (shown, raw, and the form used to search for duplicates)
    /// alongside the date, size and platform.
    /// </summary>
    public interface ITestRecID
    {
        string CableID { get; }
        string RawCableID { get; }
        Node606APath Node606APath { get; }
        DateTime TestDate { get; }
        int RecordSize { get; }
        ResultPlatform Platform { get; }

        string CableIDForDuplicateSearch { get; }
    }
}   // namespace TesterInterfaceBase
