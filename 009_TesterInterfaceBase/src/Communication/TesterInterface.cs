/*
 * Contracts for working with a connected tester. ITester takes serial settings, connects and
 * disconnects, and hands out the other interfaces: IImporter for reading records, ITesterUtility
 * for commands, files, firmware, limits and settings, and project-setup and registration access. A
 * TestRecord filled by IImporter.ReadTestRecord has the type IRecordStore.AddRecord accepts.
 * GetDefaultImportLocation returns the Node606APath type that AddRecord takes as its location.
 * Progress during firmware and software updates goes back through the two delegates declared at
 * the end.
 */
using System;
using System.Collections.Generic;

namespace TesterInterfaceBase.Communication
{
    public enum ImportingMode
    {
        SelectedRecs,
        AllRecs,
        AllRecsSkip,
        AllRecsReimport
    }

    #region Records Handling Interfaces

    public interface IRecordStore
    {
        /// <summary>
        /// Returns only an ImportStatus, which carries no error detail; GetImportError is the
        /// store's one member that returns an ImportError.
        /// </summary>
        ImportStatus AddRecord(TestRecord trec, Node606APath userSelectedLocation);

        ImportError GetImportError();

        /// <summary>
        /// Takes only an ITestRecID, so a caller can check identity without having a full
        /// TestRecord.
        /// </summary>
        bool IsDuplicate(ITestRecID trecID);

        IRootNode606A Get606ATree();

        /// <summary>
        /// Returns the same Node606APath type that AddRecord's userSelectedLocation takes, so its
        /// result can be passed straight to AddRecord.
        /// </summary>
        Node606APath GetDefaultImportLocation();
    }

    public enum PreConnWarn
    {
        None,
        CFUploadToPcMode
    }

    /// <summary>
    /// Entry point to a tester; each Get method returns one of the other interfaces in this
    /// namespace.
    /// </summary>
    public interface ITester
    {
        void SetSerial(SerialPort port, SerialSpeed speed);

        // Test for existing RS232 ports, <not used in FieldMaster> 
        bool SerialPortTest();

        /// <summary>
        /// Reports the connection outcome as a bool only, with no reason for failure.
        /// </summary>
        bool Connect(TesterConnectInfo testerInfo);

        void Disconnect();

        /// <summary>
        /// Imports data from a memory/folder before (optional) uploading to a cloud.
        /// </summary>
        IImporter GetImporter();

        ITesterUtility GetTesterUtilities();

        ITesterProjectSetup GetProjectSetupInterface();

        ITesterRegInfo GetRegistrationInfoInterface();

        // BraindeadMode functions
        bool IsBraindead();

        void SetBDProject(string proj);

        void SetBDOperator(string op);

        void SetBDCableID(string id);

        void SetBDDate(DateTime date);
    }

    // Way to import something from the tester
    // Exception  may be thrown from this interface
    public interface IImporter
    {
        int GetRecordCount();

        RecordSourceType GetSourceType();

        /// <summary>
        /// testRec is passed by ref, so the implementation can fill it or replace it; the result is
        /// an ImportStatus such as QueueEmpty or DuplicateFound rather than the record itself.
        /// </summary>
        ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey,
            int recordSize, TaskManager taskMgr);

        /// <summary>
        /// Fills the caller's catalog instead of returning one; includeSelectInfo chooses whether
        /// selection data is read as well.
        /// </summary>
        ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatelog, 
            bool includeSelectInfo, TaskManager taskMgr);

        int QueueMemSize();

        int QueueRecSize();
        
        /// <summary>
        /// Reads a batch described by an ImportRecordBatchDefn and, like the single-record read,
        /// takes the TaskManager and returns an ImportStatus.
        /// </summary>
        ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey,
            TaskManager taskMgr);

        void CloseImport();

        void FinishImport();

        // FM153 and modular tester uses this to lock the screen during importing.
        void LockScreen(bool locked);
    }

    #endregion

    /// <summary>
    /// Direct tester operations; most update calls return an UpdateStat or a bool, and most
    /// retrieve calls return raw bytes or text.
    /// </summary>
    public interface ITesterUtility
    {
        string SendCommand(string cmd);

        /// <summary>
        /// Same as SendCommand, but takes an extra delay in milliseconds.
        /// </summary>
        string SendCommand2(string cmd, int delayMiliSec);

        string SendCommandQuick(string cmd);

        bool IsConnected();

        void LockScreen(bool locked);

        void SetPinCode(string pin);

        byte[] RetrieveDisplayImage();

        int RotateImage();

        ImageFormat DisplayFormat();

        /// <summary>
        /// Takes two progress callbacks: UpdateUIProgress gets an int and UpdateUIProgressInfo gets
        /// a text message.
        /// </summary>
        UpdateStat UpdateFirmware(byte[] firmwareData, bool force, UpdateUIProgress uiProg, UpdateUIProgressInfo uiProgInfo);

        List<SwUpdatePackage> ReadSwUpdateList(byte[] firmwareData);

        /// <summary>
        /// Takes the same firmware bytes plus a package list of the type ReadSwUpdateList returns.
        /// </summary>
        UpdateStat SendSwUpdateList(byte[] firmwareData, List<SwUpdatePackage> list, UpdateUIProgress uiProg);

        UpdateStat UpdateLimit(LimitType type, byte[] limitUpdate);

        bool RevertLimit(LimitType type);

        byte[] RetrieveLimit(LimitType type);

        bool UpdateSettings(byte[] setups);

        byte[] RetrieveSettings();

        bool UpdateSettingsZip(byte[] setupsZip);

        byte[] RetrieveSettingsZip();

        bool UpdateCableIDList(CableIDList cblIdList);

        bool DoesIDListExist(CableIDList cblIdList);

        string[] GetCableIDListFolders();

        bool DeleteCableIdList(string idList);

        UpdateStat UpdateCustomLogo(byte[] customLogo, bool png, string version);

        void RestoreDefaultLogo();

        byte[] RetrieveLogDataZip(bool lockScreen);

        string RetrieveLogDataText();

        string RetrieveSwVers();

        Tester RetrieveTesterInfo();

        bool DeleteAllRecords();

        int RecsCantDelete();

        int RecsCanDelete();

        bool PLIsSalsaNose();

        void PLSetDate(int month, int day, int year);

        bool PLMainOnly();

        PLCalStatus PLRunStep(PLCalStep step);

        bool SendPingList(byte[] list);

        byte[] RetrievePingList();

        DateTime TesterCalDate();

        /// <summary>
        /// Returns the module's calibration date and passes its name and serial number back through
        /// the two ref strings.
        /// </summary>
        DateTime ModuleCalDate(ref string moduleName, ref string moduleSN);

        dirEntry[] Dir(string testerPath);

        /// <summary>
        /// The source path comes first: pcPath then testerPath here, and testerPath then pcPath in
        /// ReadFileFromTester.
        /// </summary>
        bool WriteFileToTester(string pcPath, string testerPath);

        bool ReadFileFromTester(string testerPath, string pcPath);

        bool DeleteFile(string testerPath);

        bool Mkdir(string testerPath);
    }

    public interface IUpdateAbleCableID
    {
        void SetCableID(string cableID);

        string GetCableID();
    }

    #region Change the tester

    /// <summary>
    /// Progress callbacks used by UpdateFirmware and SendSwUpdateList.
    /// </summary>
    public delegate void UpdateUIProgress(int prog);

    public delegate void UpdateUIProgressInfo(string info);

    #endregion
}
