/*
 * Adapts a native OmniScanner helper, reached through the OmniUtil pointer m_omni, to the tester,
 * importer and tester-utility interfaces. The constructor allocates and constructs the native
 * object, and Dispose disconnects, destroys and frees it. FindAttachedTesters probes the
 * configured COM port and each listed USB device by connecting, reading info through GetTesterInfo
 * and disconnecting again. Connect instead leaves a connection open and remembers the chosen
 * TesterConnectInfo. While connected, ReadImportRecInfo lists record summaries into a catalog,
 * numbering records per project in m_folders, and ReadTestRecord fetches one record's bytes by the
 * key that listing built. Disconnect clears those folder counts, so numbering restarts with each
 * connection.
 */
namespace TesterBelrito;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

public unsafe partial class OmniCom : ITester, IImporter, ITesterUtility, IDisposable {
    /// <summary>
    /// Both m_iPort and m_iBaud start at -1 and are set by SetSerial or by a COM-branch Connect;
    /// FindAttachedTesters probes COM only when the port is at least 0 and the baud is above 0.
    /// </summary>
    private int m_iPort;
    private int m_iBaud;
    private int m_recordCount;
    private OmniUtil* m_omni;
    /// <summary>
    /// Per-project record counters used by GetFolderCount while a listing is built; Disconnect
    /// empties the list.
    /// </summary>
    private List<OmniFolder> m_folders;
    /// <summary>
    /// Set by a successful Connect and cleared by Disconnect; supplies the display name written
    /// into import catalogs and the serial number used in log contexts.
    /// </summary>
    private TesterConnectInfo m_connectedTester;

    public OmniCom () {
        // The raw block is handed to OmniConstructor, whose result becomes m_omni; if @new returns
        // null, m_omni stays null.
        OmniUtil* mem = (OmniUtil*)@new(972u);
        OmniUtil* omni = null;
        bool constructed = false;

        // If OmniConstructor throws, constructed stays false and the finally block frees the raw
        // block, so the allocation is released before the exception propagates.
        try
        {
            if( mem != null )
            {
                omni = OmniConstructor( mem );
            }
            constructed = true;
        }
        finally
        {
            if( !constructed )
            {
                delete( mem );
            }
        }

        m_omni = omni;

        m_iPort = -1;
        m_iBaud = -1;
        m_folders = new List<OmniFolder> ();

        // Keeps this instance reachable until the native calls above have returned; the same call
        // ends most methods below for the same reason.
        GC.KeepAlive( this );
    }

    /// <summary>
    /// Tears the native object down in order: disconnect, destruct, then free the memory. Setting
    /// m_omni to null makes a second call do nothing.
    /// </summary>
    unsafe void Destructor()
    {
        OmniUtil *omni = m_omni;

        if( omni != null )
        {
            OmniDisconnect( omni );
            OmniDestructor( omni );
            delete( omni );
            m_omni = null;
        }

        GC.KeepAlive( this );
    }

    /// <summary>
    /// Only the disposing path releases the native object; a call with false does nothing.
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
        if( disposing )
        {
            Destructor();
        }
    }

    public void Dispose()
    {
        Dispose( true );
        GC.SuppressFinalize( this );
    }

    // Find/test any attached client testers
    public unsafe TesterConnectInfo[] FindAttachedTesters () {
        TesterConnectInfo tstrInfoCOM = null;
        TesterConnectInfo tstrInfo;
        int i;

        int tstrCntCOM = 0;
        // The COM port is tested only after SetSerial or Connect has supplied a port and a baud
        // rate.
        if( m_iPort >= 0 && m_iBaud > 0 )
        {
            // Each probe connects only long enough to read the tester info, then disconnects, so
            // the object is not left connected.
            if (OmniTestConnectCOM(m_omni, m_iPort, m_iBaud)!=0) {
                tstrInfoCOM = GetTesterInfo();

                if (tstrInfoCOM!=null) {
                    tstrInfoCOM.Port= string.Format ("COM{0}", m_iPort);
                    tstrInfoCOM.Parameter= string.Format ("{0}", m_iBaud);
                    tstrCntCOM = 1;
                }
                // Go back to non-connected state
                OmniDisconnect( m_omni );
            }
        }
            // USB devices
        int tstrCountUSB = OmniGetUSBDevList(m_omni);
        // For example, 2 USB devices plus a responding COM tester give an array of 3, with the COM
        // entry at index 0.
        int tstrCountTotal = tstrCountUSB + tstrCntCOM;

        TesterConnectInfo[] tstrArray = new TesterConnectInfo[tstrCountTotal];
        int destIdx = 0;

        // Add COM device if needed
        if ( tstrInfoCOM != null )
        {
            tstrArray[0] = tstrInfoCOM;
            destIdx = 1;
        }

        // destIdx advances only for USB devices that connect and return info. Because the array is
        // sized for every listed device, slots for devices that do not respond stay null at the
        // end.
        for( i=0; i<tstrCountUSB; i++ )
        {
            sbyte *devSer = OmniGetUSBDevInfo( m_omni, i );
            if (devSer!=null && OmniTestConnectUSB( m_omni, devSer )!=0)
            {
                tstrInfo = GetTesterInfo();

                if( tstrInfo != null )
                {
                    tstrInfo.Port = "USB";
                    // The USB serial string stored here is what Connect later uses to reopen this
                    // device.
                    tstrInfo.Parameter = new string( devSer );
                    tstrArray[destIdx++] = tstrInfo;
                }
                // Go back to non-connected state
                OmniDisconnect( m_omni );
            }
        }
        GC.KeepAlive( this );
        return tstrArray;
    }

    /// <summary>
    /// Returns null unless the native object reports a connection. Otherwise it maps OmniScanPro to
    /// OmniScanner2, MxPro to OmniScannerLt and every other type to OmniScanner, and reads the
    /// serial and software version from the device.
    /// </summary>
    public unsafe TesterConnectInfo GetTesterInfo () {
        if (m_omni->connected!=0) {
            TesterConnectInfo tstrInfo = new TesterConnectInfo ();
            OMNI_TYPE oType = OmniType (m_omni);
            // Model
            if (oType == OMNI_TYPE.OmniScanPro) {
                tstrInfo.Model= TesterModel.OmniScanner2;
            } else if (oType == OMNI_TYPE.MxPro) {
                tstrInfo.Model= TesterModel.OmniScannerLt;
            } else {
                tstrInfo.Model= TesterModel.OmniScanner;
            }
            // Main
            tstrInfo.Main= true;
            // Platform
            tstrInfo.Platform= ResultPlatform.OmniScanner;
            // SerialNumber
            tstrInfo.SerialNumber= new string(OmniSerNum(m_omni));
            // SoftwareVersion
            tstrInfo.SoftwareVersion= new string(OmniSWVer(m_omni));

            GC.KeepAlive( this );
            return tstrInfo;
        }
        GC.KeepAlive( this );
        return null;
    }

    /// <summary>
    /// Only stores the settings; no port is opened here. For example, SerialSpeed.fast sets the
    /// baud to 57600. A speed outside the three cases leaves m_iBaud unchanged, while the port is
    /// always taken as the enum's integer value.
    /// </summary>
    public virtual void SetSerial (SerialPort port, SerialSpeed speed)
    {
        switch( speed )
        {
            case SerialSpeed.fast:
                m_iBaud = 57600;
                break;
            case SerialSpeed.medium:
                m_iBaud = 38400;
                break;
            case SerialSpeed.slow:
                m_iBaud = 9600;
                break;
        }
        m_iPort = (int)port;
    }

    /// <summary>
    /// Tests whatever port and baud are currently stored, which are -1 if neither SetSerial nor
    /// Connect has run yet.
    /// </summary>
    public virtual bool SerialPortTest ()
    {
        if( OmniTestCOMPort( m_omni, m_iPort, m_iBaud ) != 0 )
        {
            GC.KeepAlive( this );
            return true;
        }
        GC.KeepAlive( this );
        return false;
    }

    /// <summary>
    /// A Port of "USB" connects by the serial string in Parameter. Any other Port is read as a COM
    /// port name and Parameter as its baud rate. A successful connection is kept open and recorded
    /// in m_connectedTester.
    /// </summary>
    public virtual bool Connect ( TesterConnectInfo tester )
    {
        if( tester != null )
        {
            sbyte*   devStr;

            if( tester.Port == "USB")
            {
                // The ANSI copy lives in unmanaged memory and is freed on both the success and the
                // failure path.
                IntPtr strPtr = Marshal.StringToHGlobalAnsi( tester.Parameter );
                devStr = (sbyte *) strPtr.ToPointer();

                if (devStr!=null) {
                    if (OmniTestConnectUSB(m_omni, devStr)!=0) {
                        m_connectedTester= tester;
                        Marshal.FreeHGlobal(new IntPtr(devStr));
                        GC.KeepAlive( this );
                        return true;
                    }
                    Marshal.FreeHGlobal(new IntPtr(devStr));
                }
            }
            else
            {
                IntPtr strPtr2 = Marshal.StringToHGlobalAnsi( tester.Port );
                sbyte *portStr = (sbyte*)strPtr2.ToPointer();
                // Skips the first three characters of the name, so a Port of "COM5", as built by
                // FindAttachedTesters, yields port 5.
                m_iPort = atoi(portStr+3);
                Marshal.FreeHGlobal( new IntPtr(portStr));

                IntPtr strPtr3 = Marshal.StringToHGlobalAnsi( tester.Parameter );
                sbyte* baudStr = (sbyte*) strPtr3.ToPointer();
                // A Parameter of "57600" gives m_iBaud 57600. Both m_iPort and m_iBaud stay
                // overwritten even if the connection attempt below fails.
                m_iBaud= atoi(baudStr);
                Marshal.FreeHGlobal( new IntPtr(baudStr));

                if (OmniTestConnectCOM(m_omni, m_iPort, m_iBaud)!=0) {
                    m_connectedTester = tester;
                    GC.KeepAlive( this );
                    return true;
                }
            }
        }
        // Reached for a null tester or a failed connection attempt.
        GC.KeepAlive( this );
        return false;
    }

    /// <summary>
    /// Besides closing the native connection, this forgets the connected tester and resets the
    /// per-project folder counters.
    /// </summary>
    public virtual void Disconnect ()
    {
        OmniUtil *omni= m_omni;
        if( omni != null )
        {
            OmniDisconnect( omni );
        }
        m_connectedTester = null;
        m_folders.Clear();
        GC.KeepAlive( this );
    }

    // Interface retrieval functions
    public virtual IImporter GetImporter ()
    {
        return this;
    }

    public virtual ITesterUtility GetTesterUtilities ()
    {
        return this;
    }

    public virtual ITesterProjectSetup GetProjectSetupInterface ()
    {
        return null;
    }

    public virtual ITesterRegInfo GetRegistrationInfoInterface ()
    {
        return null;
    }

    // Tester functions
    public virtual void LockScreen ( [MarshalAs (UnmanagedType.U1)] bool locked )
    {
    }

    public virtual bool IsBraindead () {
        return false;
    }

    public virtual void SetBDProject ( string proj )
    {

    }

    public virtual void SetBDOperator ( string op )
    {

    }

    public virtual void SetBDCableID ( string id )
    {

    }

    public virtual void SetBDDate ( DateTime date )
    {

    }

    /// <summary>
    /// Reports 0 and logs a connect error when not connected, so a caller cannot tell this from an
    /// empty tester by the return value alone.
    /// </summary>
    public virtual unsafe int GetRecordCount () {
        OmniUtil *omni = m_omni;
        if (omni->connected != 0) {
            int recCount = OmniDataCount( omni );
            GC.KeepAlive( this );
            return recCount;
        }

        Log.StartContext ("Reading record count from OmniScanner, sn " + SerialNumber ());
        Log.ErrMsg ("Connect error");
        Log.EndContext ();
        GC.KeepAlive( this );
        return 0;
    }

    public virtual RecordSourceType GetSourceType()
    {
        return RecordSourceType.Tester;
    }

    // Import functions
    public virtual unsafe ImportStatus ReadImportRecInfo (ImportRecInfoCatalog importRecCatalog, bool includeSelectInfo, TaskManager taskMgr) {
        // The log context opened here is closed in the finally block on every return path.
        Log.StartContext( "Reading record information for importing from OmniScanner, sn " + SerialNumber() );

        try
        {
            if( importRecCatalog == null )
            {
                Err.DisplayInternalErrorLater( "Null import rec catalog argument" );
                return ImportStatus.ProcessError;
            }

            // Requires a prior successful Connect, because m_connectedTester supplies the display
            // name.
            importRecCatalog.RecordSourceName = m_connectedTester.DisplayName;

            OmniUtil *omni = m_omni;

            if (omni->connected != 0) {
                int recCount = GetRecordCount();
                ImportRecInfo importRecInfo;

                if( taskMgr != null )
                {
                    // The task manager is told the total up front, with each record counting as
                    // one step.
                    taskMgr.StartingTask( recCount, 1 );
                }

                // Loop through recordings, waiting for each to be fully read
                for( int i=0; i<recCount; i++)
                {
                    // Get the recording summary of recording i
                    SOmniRecSummary *omniRecSummary = OmniRecordSummary( omni, i );

                    // Summaries the native side cannot return are skipped, so the catalog can hold
                    // fewer entries than recCount.
                    if( omniRecSummary == null )
                    {
                        continue;
                    }

                    importRecInfo = new ImportRecInfo ();
                    importRecInfo.Platform = ResultPlatform.OmniScanner;
                    // Every record is advertised with the same fixed size; ReadTestRecord later
                    // trims the buffer to the real length.
                    importRecInfo.RecordSize = 65536;
                    importRecInfo.CableID = new string( omniRecSummary->rs_cblid );
                    importRecInfo.Node606APath.Root = m_connectedTester.DisplayName;
                    importRecInfo.Node606APath.Project = new string( omniRecSummary->proj );

                    // MMC records get "(MMC)" appended to the project name and are marked as
                    // needing no selection folder; GetFolderCount also returns 1 for them.
                    bool mmc = omniRecSummary->deviceType == (int)TESTER_TYPE.MMC;
                    if( mmc )
                    {
                        importRecInfo.Node606APath.Project = importRecInfo.Node606APath.Project + "(MMC)";
                        importRecInfo.NoSelectionFolder = true;
                    }

                    int fldrCnt;
                    fldrCnt = GetFolderCount( importRecInfo.Node606APath.Project, mmc );

                    byte icon;

                    // The icon flag is 1 when the summary reports any groups, and 0 otherwise.
                    if (omniRecSummary->groups == 0)
                    {
                        icon = 0;
                    }
                    else
                    {
                        icon = 1;
                    }

                    // The access key combines the project, its running folder count and the
                    // tester's own record index; ReadTestRecord later reads that key's RecType.
                    importRecInfo.RecAccessKey = new RecordAccessOMNI( importRecInfo.Node606APath.Project, fldrCnt, omniRecSummary->index, mmc, icon!=0 );

                    // Date/time
                    if (omniRecSummary->month >= 0) {
                        int year = omniRecSummary->year;
                        int century;

                        // Two-digit years below 92 map to the 2000s and the rest to the 1900s. For
                        // example, year 5 becomes 2005 and year 98 becomes 1998.
                        if (year < 92) {
                            century = 2000;
                        }
                        else {
                            century = 1900;
                        }

                        year += century;
                        DateTime dateTime= new DateTime (year, omniRecSummary->month, omniRecSummary->day, omniRecSummary->hour, omniRecSummary->min, omniRecSummary->sec);
                        importRecInfo.TestDate = dateTime;
                    }

                    // Test Status
                    if (omniRecSummary->OK == 2) {
                        importRecInfo.TestStatus = ResultStatus.Fail;
                    }
                    else if (omniRecSummary->OK == 1) {
                        importRecInfo.TestStatus = ResultStatus.Pass;
                    }
                    else if (omniRecSummary->OK == 0) {
                        importRecInfo.TestStatus = ResultStatus.NotSet;
                    }
                    else {
                        importRecInfo.TestStatus = ResultStatus.Invalid;
                    }

                    importRecCatalog.AddImportRecInfo( importRecInfo );
                }

                return ImportStatus.OK;
            }

            // Reached when the native object reports no connection after Connect had succeeded.
            Err.DisplayLater (ErrorID.TesterConnectErr, ErrSeverity.FatalNoRetry, m_connectedTester.DisplayName, "Lost connection to OmniScanner");
            return ImportStatus.ProcessError;
        }
        finally
        {
            Log.EndContext ();
        }
    }

    public virtual void FinishImport () {

    }

    /// <summary>
    /// Reads the record the key names into a new TestRecordOmni. The key's RecType holds the index
    /// the tester listed the record under (see ReadImportRecInfo).
    /// </summary>
    public virtual unsafe ImportStatus ReadTestRecord (ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr) {
        // Returns ProcessError when not connected and DataError when the device returns no bytes.
        OmniUtil *omni = m_omni;
        if (omni->connected == 0) {
            LogConnectError ("Reading record from OmniScanner, sn " + SerialNumber ());
            return ImportStatus.ProcessError;
        }

        byte[] rec = new byte[recordSize];
        int size;
        // The managed buffer is pinned only for the native read, which returns the number of bytes
        // written.
        fixed (byte* buf = rec) {
            size = OmniReadRecord( omni, ((RecordAccessOMNI)recordKey).RecType, buf, recordSize );
        }
        GC.KeepAlive( this );
        if (size <= 0) {
            return ImportStatus.DataError;
        }

        // For example, a recordSize of 65536 with 1200 bytes read leaves a 1200-byte array.
        Array.Resize (ref rec, size);
        TestRecordOmni omniRec = new TestRecordOmni ();
        // The record's type is derived from the bytes themselves before the raw bytes are stored
        // as the serialized result.
        omniRec.SetOmniRecTypeFromMediaType (TestRecordOmni.MediaTypeFromFile (rec));
        omniRec.SerializedResult = rec;
        testRec = omniRec;
        return ImportStatus.OK;
    }

    /// <summary>
    /// The queue, batch and close members below do nothing and report zero or OK.
    /// </summary>
    public virtual int QueueMemSize () {
        return 0;
    }

    public virtual int QueueRecSize () {
        return 0;
    }

    public virtual ImportStatus ReadRecordBatch (ImportRecordBatchDefn batchKey, TaskManager taskMgr) {
        return ImportStatus.OK;
    }

    public virtual void CloseImport () {
    }

    // Command functions
    public virtual string SendCommand (string cmd) {
        return null;
    }

    public virtual string SendCommand2 (string cmd, int delayMiliSec) {
        return null;
    }

    public virtual string SendCommandQuick (string cmd) {
        return null;
    }

    /// <summary>
    /// Returns false regardless of connection state; the methods of this class check
    /// m_omni-&gt;connected instead.
    /// </summary>
    public virtual bool IsConnected () {
        return false;
    }

    public virtual byte[] RetrieveDisplayImage () {
        return null;
    }

    public virtual int RotateImage () {
        return 0;
    }

    public virtual ImageFormat DisplayFormat ()
    {
        return ImageFormat.RLE;
    }

    public virtual UpdateStat UpdateFirmware (byte[] firmwareData, bool force, UpdateUIProgress progressUI, UpdateUIProgressInfo progInfo)
    {
        return UpdateStat.Good;
    }

    public virtual List<SwUpdatePackage> ReadSwUpdateList (byte[] firmwareData)
    {
        return null;
    }

    public virtual UpdateStat SendSwUpdateList (byte[] firmwareData, List<SwUpdatePackage> list,
        UpdateUIProgress progressUI)
    {
        return UpdateStat.Good;
    }

    public virtual UpdateStat UpdateLimit (LimitType type, byte[] limitUpdate)
    {
        return UpdateStat.Good;
    }

    public virtual bool RevertLimit (LimitType type) {
        return false;
    }

    public virtual byte[] RetrieveLimit (LimitType type) {
        return null;
    }

    public virtual bool UpdateSettings(byte[] settings) {
        return false;
    }

    public virtual byte[] RetrieveSettings() {
        return null;
    }

    public virtual bool UpdateSettingsZip(byte[] settings) {
        return false;
    }

    public virtual byte[] RetrieveSettingsZip() {
        return null;
    }

    public virtual bool UpdateCableIDList (CableIDList cblIdList) {
        return false;
    }

    public virtual bool DoesIDListExist (CableIDList cblIdList) {
        return false;
    }

    public virtual string[] GetCableIDListFolders () {
        return null;
    }

    public virtual bool DeleteCableIdList (string idList) {
        return false;
    }

    public virtual UpdateStat UpdateCustomLogo (byte[] customLogo, bool png, string version) {
        return UpdateStat.Good;
    }

    public virtual void RestoreDefaultLogo () {
    }

    public virtual byte[] RetrieveLogDataZip (bool lockScreen) {
        return null;
    }

    public virtual string RetrieveLogDataText () {
        return null;
    }

    public virtual string RetrieveSwVers () {
        return null;
    }

    public virtual Tester RetrieveTesterInfo () {
        return null;
    }

    /// <summary>
    /// The result comes from the native delete call; when not connected, it logs a connect error
    /// and returns false.
    /// </summary>
    public virtual unsafe bool DeleteAllRecords () {
        OmniUtil *omni= m_omni;
        if (omni->connected != 0) {
            bool retStat = OmniDeleteAll( omni ) != 0;
            GC.KeepAlive( this );
            return retStat;
        }

        Log.StartContext ("Deleting all record from OmniScanner, sn " + SerialNumber ());
        Log.ErrMsg ("Connect error");
        Log.EndContext ();
        GC.KeepAlive( this );
        return false;
    }

    /// <summary>
    /// Both record-count methods return the native count when connected, and otherwise log a
    /// connect error and return 0.
    /// </summary>
    public virtual unsafe int RecsCantDelete()
    {
        OmniUtil *omni = m_omni;
        if (omni->connected!=0)
        {
            int retCnt = OmniNoDelCnt( omni );
            GC.KeepAlive( this );
            return retCnt;
        }

        Log.StartContext ("Reading count of non-deletable records  from OmniScanner, sn " + SerialNumber ());
        Log.ErrMsg ("Connect error");
        Log.EndContext ();

        GC.KeepAlive( this );
        return 0;
    }

    public virtual unsafe int RecsCanDelete()
    {
        OmniUtil *omni = m_omni;
        if (omni->connected!=0)
        {
            int retCnt = OmniDelCnt( omni );
            GC.KeepAlive( this );
            return retCnt;
        }

        Log.StartContext ("Reading count of deletable records  from OmniScanner, sn " + SerialNumber ());
        Log.ErrMsg ("Connect error");
        Log.EndContext ();

        GC.KeepAlive( this );
        return 0;
    }

    public virtual bool PLIsSalsaNose()
    {
        return false;
    }

    public virtual bool PLMainOnly() {
        return true;
    }

    public virtual void PLSetDate (int month, int day, int year) {
        /* no op */
    }

    /// <summary>
    /// retStat starts as FailedCal, so a step outside the cases below returns failure without
    /// logging. The log context is closed in the finally block.
    /// </summary>
    public virtual unsafe PLCalStatus PLRunStep (PLCalStep step) {
        OmniUtil *omni = m_omni;
        PLCalStatus retStat = PLCalStatus.FailedCal;
        Log.StartContext ("Running PL Cal step on OmniScanner, sn " + SerialNumber ());

        try
        {
            switch( step )
            {
                case PLCalStep.Start:
                    if (OmniPLCalStart(omni))
                    {
                        retStat = PLCalStatus.GoodTest;
                    }
                    else
                    {
                        Log.ErrMsg ("Failed start step");
                    }
                    break;

                case PLCalStep.Open:
                    // Open, short and load each pass their own step code to OmniPLCalStep and
                    // succeed on any non-zero result.
                    if (OmniPLCalStep(omni, 9) != 0)
                    {
                        retStat = PLCalStatus.GoodTest;
                    }
                    else
                    {
                        Log.ErrMsg ("Failed open step");
                    }
                    break;

                case PLCalStep.Short:
                    if (OmniPLCalStep(omni, 8) != 0)
                    {
                        retStat = PLCalStatus.GoodTest;
                    }
                    else
                    {
                        Log.ErrMsg ("Failed short step");
                    }
                    break;

                case PLCalStep.Load:
                    if (OmniPLCalStep(omni, 7) != 0)
                    {
                        retStat = PLCalStatus.GoodTest;
                    }
                    else
                    {
                        Log.ErrMsg ("Failed Load step");
                    }
                    break;

                case PLCalStep.Save:
                    if (OmniPLCalSave( omni ))
                    {
                        retStat = PLCalStatus.GoodTest;
                    }
                    else
                    {
                        Log.ErrMsg ("Failed Save step");
                    }
                    break;

                case PLCalStep.Finish:
                // Finish and Cancel both end calibration through OmniPLCalRet and always report
                // GoodTest.
                case PLCalStep.Cancel:
                    OmniPLCalRet(omni);
                    retStat = PLCalStatus.GoodTest;
                    break;
            }
        }
        finally
        {
            Log.EndContext();
        }

        return retStat;
    }

    public virtual bool SendPingList(byte[] list) {
        return false;
    }

    public virtual byte[] RetrievePingList() {
        return null;
    }

    public virtual DateTime TesterCalDate () {
        return DateTime.MinValue;
    }

    public virtual DateTime ModuleCalDate (ref string moduleName, ref string moduleSN) {
        return DateTime.MinValue;
    }

    public virtual dirEntry[] Dir (string testerPath) {
        return null;
    }

    public virtual bool WriteFileToTester (string pcPath, string testerPath) {
        return false;
    }

    public virtual bool ReadFileFromTester (string testerPath, string pcPath) {
        return false;
    }

    public virtual bool DeleteFile (string testerPath) {
        return false;
    }

    public virtual bool Mkdir (string testerPath) {
        return false;
    }

    public virtual void SetPinCode (string pin) {
        /* No Op */
    }

    /// <summary>
    /// Counts records per project name while a listing is built. For example, three records in
    /// project "A" get 1, 2 and 3, while MMC records always get 1 and are never counted.
    /// </summary>
    int GetFolderCount (string folder, bool mmc) {
        if (mmc) {
            return 1;
        }

        int count;

        foreach (OmniFolder ofldr in m_folders) {
            if (ofldr.name == folder) {
                count= ofldr.count + 1;
                ofldr.count = count;
                return count;
            }
        }

        OmniFolder newFldr= new OmniFolder ();
        newFldr.name = folder;
        newFldr.count = 1;

        m_folders.Add (newFldr);

        return 1;
    }

    /// <summary>
    /// Falls back to "???" when no tester is connected, so log contexts can still be built.
    /// </summary>
    string SerialNumber () {
        TesterConnectInfo tstrInfo = m_connectedTester;

        if (tstrInfo!=null) {
            return tstrInfo.SerialNumber;
        }

        return "???";
    }

    /// <summary>
    /// Writes the same three-step connect-error log that several methods above write inline.
    /// </summary>
    void LogConnectError (string context) {
        Log.StartContext (context);
        Log.ErrMsg ("Connect error");
        Log.EndContext ();
    }
}
