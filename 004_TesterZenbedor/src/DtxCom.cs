/*
 * Adapts the shared Zenbedor communication base to DTX testers and exposes it through the tester,
 * importer and utility interfaces, where many members return fixed replies such as null, false,
 * zero or NoFile. Live work goes through text commands sent with SendCommand, many of whose
 * replies are checked for the "0:Cmd" prompt, and through native folder and file calls of the base
 * class. Import runs in order: GetRecordCount reads the folder table into native memory and totals
 * its record counts, ReadImportRecInfo lists records from that table, and ReadTestRecord fetches
 * each record's raw bytes. Calibration is a sequence of PLRunStep calls that lock the tester
 * screen at start and unlock it on cancel or finish.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;


using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;


namespace TesterZenbedor
{
  public class DtxCom : ZenbedorCom, ITester, IImporter, ITesterUtility
  {
    /// <summary>
    /// Total records over all folders, cached by GetRecordCount; while it is above zero that method
    /// returns it without talking to the tester.
    /// </summary>
    private int m_recordCount;
    /// <summary>
    /// Native block of m_num_folders folder entries filled by ReadFolderInfo; it is freed and
    /// replaced on each reread and handed to ReadFolderRecords when records are listed.
    /// </summary>
    private unsafe ZENBEDOR_OF_FOLDER* m_pFolders;
    /// <summary>
    /// Entry count of m_pFolders, set from the folder count read before the block is allocated.
    /// </summary>
    private int m_num_folders;

    private static int DTX_MAX_DISPLAY_SIZE = 77878;

    public override TesterModel ReadModel()
    {
      TesterModel model = TesterModel.NotSet;

      string cmd = "sysinfo \"instr/model\"";
      string response = SendCommand(cmd);
      // The reply carries the model code ahead of the "0:Cmd" prompt and only the text before the
      // prompt is kept, so a reply of 16 followed by the prompt maps to DtxLt. A null reply gives
      // -1 here and, like an empty one, leaves the model NotSet.
      int promptPos = response == null ? -1 : response.IndexOf("0:Cmd");
      if (promptPos >= 0)
        response = response.Substring(0, promptPos);
      if (!String.IsNullOrEmpty(response))
      {
       
          // Codes whose case has no body, and any code not listed, leave NotSet; Int32.Parse
          // accepts surrounding whitespace but throws on any other text.
          switch (Int32.Parse(response))
          {
            case 11: break;
            case 12: model = TesterModel.DtxClt; break;
            case 13: model = TesterModel.DtxTf6; break;
            case 14: model = TesterModel.Dtx1800; break;
            case 15: model = TesterModel.Dtx1200; break;
            case 16: model = TesterModel.DtxLt; break;
            case 17: break;
            case 18: break;
            case 19: break;
            case 20: break;
            case 21: break;
            case 22: break;
            case 23: break;
            case 24: break;
            case 25: break;
            case 26: break;
            case 27: break;
            case 28: break;
            case 29: break;
            case 30: break;
            case 31: model = TesterModel.Dtx1500R; break;
            case 32: model = TesterModel.DtxCltR; break;
            case 33: model = TesterModel.DtxTf6R; break;
            case 34: model = TesterModel.Dtx1800R; break;
            case 35: model = TesterModel.Dtx1200R; break;
            case 36: model = TesterModel.DtxLtR; break;
            default: model = TesterModel.NotSet; break;
          }
      }

      return model;
    }

    public virtual void SetSerial(SerialPort port, SerialSpeed speed)
    {
      // The port enum's integer value forms the name, so port 3 gives COM3; the line is set up at
      // 115200.
      string comPort = string.Format("COM{0}", (int)port);
       SetupSerial("115200", comPort);
    }

    
    public virtual bool SerialPortTest()
    {
      return TestSerial();
    }

    public virtual bool Connect(TesterConnectInfo tester)
    {
      bool reply = false;
      // Only a non-null tester on the Dtx platform is handed to the base connect; anything else
      // returns false without contacting a device.
      if (tester != null && tester.Platform == ResultPlatform.Dtx)
      {
        reply = ZenbedorConnect(tester);
      }
      return reply;
    }

    
    public virtual void Disconnect()
    {
      Close();
    }


    #region ITesterCommunication


    // return a IImporter object, if not implemented return null;
    public virtual IImporter GetImporter()
    {
      // The same object serves as importer and as utility, so both views share its connection and
      // its cached folder state.
      return this;
    }

    // return a ITesterUtilities object, if not implemented return null;
    public virtual ITesterUtility GetTesterUtilities()
    {
      return this;
    }

    // return a ITesterProjectSetup object, if not implemented return null;
    public virtual ITesterProjectSetup GetProjectSetupInterface()
    {
      return null;
    }

    public virtual ITesterRegInfo GetRegistrationInfoInterface()
    {
      return null;
    }

    #endregion

    #region ITesterUtility


    public virtual void LockScreen(bool locked)
    {
      LockZenbedorScreen(locked);
    }
     
    public virtual bool IsBraindead()
    {
      return false;
    }

    /// <summary>
    /// These setters store nothing, so the values never reach the tester through this class.
    /// </summary>
    public virtual void SetBDProject(string proj)
    {
    }
    public virtual void SetBDOperator(string op)
    {
    }
    public virtual void SetBDCableID(string id)
    {
    }
    public virtual void SetBDDate(DateTime date)
    {
    }
    #endregion

    #region IImporter

    // return the total number of records in the tester
    
    public virtual unsafe int GetRecordCount()
    {
      // A positive cached total short-circuits the read; a total of zero is reread on every call.
      if (this.m_recordCount > 0)
      {
        return this.m_recordCount;
      }
      Log.StartContext( String.Format("Reading record count from {0}", TesterText()));
      try
      {
        // The connect error is reported through ZenbedorComStat before 0 is returned.
        if (!this.CheckConnect(false))
        {
          ZenbedorComStat.ConnectErr();
          return 0;
        }

        // read the number of records for each folder stored in the tester
        int num_folders =  ReadProjectFolderCount();
        // The count is stored before the zero check, so an empty tester leaves m_num_folders at 0.
        m_num_folders = num_folders;
        if (num_folders == 0)
        {
           return 0;
        }
        // One block of native memory holds num_folders ZENBEDOR_OF_FOLDER entries back to back, so the
        // arithmetic on m_pFolders + i stays inside it while i is below m_num_folders. The product
        // is unchecked, so a very large folder count would wrap rather than throw.
        if (m_pFolders != null)
        {
          Marshal.FreeHGlobal(new IntPtr(m_pFolders));
          m_pFolders = null;
        }
        IntPtr available = Marshal.AllocHGlobal(unchecked(sizeof(ZENBEDOR_OF_FOLDER) * num_folders));
        m_pFolders = (ZENBEDOR_OF_FOLDER*)available.ToPointer();
        // On a failed read 0 is returned and the block stays allocated until the next reread frees
        // it.
        if (!ReadFolderInfo(m_pFolders, m_num_folders))
        {
          return 0;
        }
        // The total is rebuilt from zero so it never adds onto an earlier read.
        m_recordCount = 0;
        int i = 0;
        while (i < m_num_folders)
        {
          // The record count of each folder is read as an int at byte offset 256 of its
          // ZENBEDOR_OF_FOLDER entry; a folder of 12 records adds 12 to the running total. Any change
          // to the struct layout must move this offset with it.
          m_recordCount = *(int*)((byte*)(m_pFolders + i) + 256) + m_recordCount;
          i = i + 1;
        }
        return m_recordCount;
      }
      finally
      {
        // The log context opened above is closed on every exit path, including the early returns.
        Log.EndContext();
      }
    }
    

    // return the place where the data came from.
    // If the communications library works across more than one communication device
    // then this method can be used to determine the source of the files.
    
    public virtual RecordSourceType GetSourceType()
    {
      return RecordSourceType.Tester;
    }


    // finish an import - must call even if user cancels import  
    
    public virtual void FinishImport()
    {
    }

    
    public virtual int QueueMemSize()
    {
      return 0;
    }
    
    public virtual int QueueRecSize()
    {
      return 0;
    }
    
    // read from one record folder source into the local queue
    public virtual ImportStatus ReadRecordBatch( ImportRecordBatchDefn batchKey, TaskManager taskMgr)
    {
      return ImportStatus.OK;
    }
 
    // close the tester connection
    public virtual void CloseImport()
    {
      // Ends the import by closing the same connection that Disconnect closes.
      Close();
    }


    #endregion

    #region Tester functions

    public virtual string SendCommand2( string cmd, int delayMiliSec )
    {

      // The given delay is divided by three for the USB timeout, so 3000 ms sets 1000; afterwards
      // the timeout goes back to 1000, the value PLRunStep also restores.
      uint timeout = (uint)(delayMiliSec/3);
      SetUsbTimeout(timeout);

      string ret_string = SendCommand( cmd );

      SetUsbTimeout(1000);
      return ret_string;
    }

    public virtual string SendCommandQuick( string cmd )
    {
      return null;
    }

    /// <summary>
    /// Determine if the communication channel is available.
    /// </summary>
    
    public virtual bool IsConnected()
    {
      // Passes true to CheckConnect, where GetRecordCount passes false.
      return CheckConnect(true);
    }

    public virtual int RotateImage()
    {
      return 0;
    }
    
    public virtual TesterInterfaceBase.Communication.ImageFormat DisplayFormat()
    {
      return TesterInterfaceBase.Communication.ImageFormat.None;
    }
   
    
    public virtual List<SwUpdatePackage> ReadSwUpdateList( byte[] firmwareData)
    {
      return null;
    }
    
    public virtual TesterInterfaceBase.Communication.UpdateStat SendSwUpdateList( byte[] firmwareData, List<SwUpdatePackage> list, UpdateUIProgress progressUI)
    {
      return TesterInterfaceBase.Communication.UpdateStat.NoFile;
    }

    
    public virtual bool UpdateSettingsZip(byte[] settings)
    {
      return false;
    }
    public virtual byte[] RetrieveSettingsZip()
    {
      return null;
    }



    public virtual string[] GetCableIDListFolders()
    {
      return null;
    }

    public virtual bool DeleteCableIdList(string idList)
    {
      return false;
    }
  
    
    public virtual TesterInterfaceBase.Communication.UpdateStat UpdateCustomLogo(byte[] customLogo, bool png, string version)
    {
      return TesterInterfaceBase.Communication.UpdateStat.NoFile;
    }
    
    public virtual void RestoreDefaultLogo()
    {
    }

    
    public virtual string RetrieveLogDataText()
    {
      return null;
    }

    
    public virtual Tester RetrieveTesterInfo()
    {
      return null;
    }

    
    public virtual bool DeleteAllRecords()
    {
      return false;
    }

    public virtual int RecsCantDelete()
    {
      return 0;
    }

    public virtual int RecsCanDelete()
    {
      return 0;
    }

    

    /// <summary>
    /// determine if the nose model of the tester is the Salsa type
    /// </summary>
    
    public virtual bool PLIsSalsaNose()
    {
      Log.StartContext(String.Format("Reading DTX nose model to determine if PL is Salsa ({0})", TesterText()));
      try
      {
        // Status is cleared first so that an error added below comes from this query.
        ZenbedorComStat.Clear();
        string retVal = SendCommand("sysinfo \"instr/hw/name=UluNose/model\"");
        // A null or empty reply records the last Zenbedor error and the method returns false.
        if (!String.IsNullOrEmpty(retVal))
        {
          int pos = retVal.IndexOf("0:Cmd");
          // The prompt must follow at least one character; only a code of 202 before it returns
          // true, so "202" then the prompt gives true and any other code gives false.
          if (pos > 0 && Int32.Parse(retVal.Substring(0, pos)) == 202) 
            return true;
        }
        else
          this.AddLastZenbedorError();
      }
      finally
      {
        Log.EndContext();
      }
      return false;
    }

    
    public virtual bool PLMainOnly()
    {
      return false;

    }

    
    public virtual void PLSetDate(int month, int day, int year)
    {
      // cal clock not required by DTX
    }

    
    public virtual PLCalStatus PLRunStep(TesterInterfaceBase.Communication.PLCalStep step)
    {
      Log.StartContext(String.Format("Running PL Cal Step on {0}", TesterText()));
      try
      {
        ZenbedorComStat.Clear();
        // Starts as CommError, so an empty reply, or a step no case handles, returns that status.
        PLCalStatus retVal = TesterInterfaceBase.Communication.PLCalStatus.CommError;
        string smsgVal = null;
        // Calibration commands get a 6000 ms USB timeout, put back to 1000 after the switch.
        SetUsbTimeout(6000);
        switch (step)
        {
          case TesterInterfaceBase.Communication.PLCalStep.Start:
          case TesterInterfaceBase.Communication.PLCalStep.Start_Remote:
            // Any calibration already running is aborted and given one second to settle before a
            // new one begins.
            SendCommand("cal abort");
            Module1.Delay(1000);
            bool flag;
            if (step == TesterInterfaceBase.Communication.PLCalStep.Start_Remote)
            {
              // The remote start first sets the tester clock from the PC's local time, written as
              // the four-digit year, two-digit month and day, an underscore, then two-digit hour,
              // minute and second.
              string strVal = string.Format("clkset {0,4}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}", new object[]
                {
                  DateTime.Now.Year,
                  DateTime.Now.Month,
                  DateTime.Now.Day,
                  DateTime.Now.Hour,
                  DateTime.Now.Minute,
                  DateTime.Now.Second
                });
              SendCommand(strVal);
            }
            smsgVal = SendCommand("cal begin nose");
            if (!String.IsNullOrEmpty(smsgVal))
            {
              // The screen is locked only when the begin command returns the prompt; a non-empty
              // reply without it is FailedCal rather than CommError.
              flag = smsgVal.Contains("0:Cmd>");
              if (flag)
              {                      
                LockScreen(true);
                retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
              }
              else
                retVal = TesterInterfaceBase.Communication.PLCalStatus.FailedCal;
            }
            break;
          case TesterInterfaceBase.Communication.PLCalStep.Open:
            // Open, Short and Load each send one measure command and succeed only when the reply
            // carries the prompt; otherwise CommError stays.
            smsgVal = SendCommand("cal meas open");
            if (!String.IsNullOrEmpty(smsgVal) && smsgVal.Contains("0:Cmd>"))
            {
              retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
            }
            break;
          case TesterInterfaceBase.Communication.PLCalStep.Short:
            smsgVal = SendCommand("cal meas short");
            if (!String.IsNullOrEmpty(smsgVal) && smsgVal.Contains("0:Cmd>"))
            {
              retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
            }
            break;
          case TesterInterfaceBase.Communication.PLCalStep.Load:
            smsgVal = SendCommand("cal meas 100");
            if (!String.IsNullOrEmpty(smsgVal) && smsgVal.Contains("0:Cmd>"))
            {
              retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
            }
            break;
          case TesterInterfaceBase.Communication.PLCalStep.Save:
            // Save sends the save command and, only when that returns the prompt, queries the
            // calibration status to decide the result.
            smsgVal = SendCommand("cal save 'rl dc'");
            if (!String.IsNullOrEmpty(smsgVal) && smsgVal.Contains("0:Cmd>"))
            {
              smsgVal = SendCommand("cal status");
              if (!String.IsNullOrEmpty(smsgVal) && smsgVal.Contains("Error:"))
              {
                retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
              }
            }
            break;
          case TesterInterfaceBase.Communication.PLCalStep.Cancel:
            // Cancel and Finish always report GoodTest and unlock the screen that Start locked;
            // Cancel also aborts the calibration and waits half a second first.
            SendCommand("cal abort");
            Module1.Delay(500u);
            LockScreen(false);
            retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
            break;
          case TesterInterfaceBase.Communication.PLCalStep.Finish:
            LockScreen(false);
            retVal = TesterInterfaceBase.Communication.PLCalStatus.GoodTest;
            break;
        }
        SetUsbTimeout(1000);
        return retVal;
      }
      finally
      {
        Log.EndContext();
      }
    }

    

    
    public virtual void SetPinCode(string pin)
    {
    }

    
    public virtual dirEntry[] Dir(string testerPath)
    {
      return DirList(testerPath);
    }

    
    public virtual bool WriteFileToTester(string pcPath, string testerPath)
    {
      // Both paths must be non-empty before the base transfer is tried; otherwise false is
      // returned at once.
      if ((string.IsNullOrEmpty(pcPath)) || (string.IsNullOrEmpty(testerPath)))
        return false;

      return WriteFile(pcPath, testerPath);
    }
    
    public virtual bool ReadFileFromTester(string testerPath, string pcPath)
    {
      if ((string.IsNullOrEmpty(pcPath)) || (string.IsNullOrEmpty(testerPath)))
        return false;

      return ReadFile(testerPath, pcPath);
    }

    public virtual unsafe bool DeleteFile(string testerPath)
    {
      bool retVal = false;
      if (!string.IsNullOrEmpty(testerPath))
       {
        // The path is copied into an unmanaged ANSI buffer for the native call and freed right
        // after it; a null or empty path returns false with no call made.
        IntPtr argvVal = Marshal.StringToHGlobalAnsi(testerPath);
        sbyte* pBuff = (sbyte*)argvVal.ToPointer();
        retVal = DelFile(pBuff);
        IntPtr intPtr = new IntPtr((void*)pBuff);
        Marshal.FreeHGlobal(intPtr);
      }
      return retVal;    
    }

    
    public virtual unsafe bool Mkdir(string testerPath)
    {
      bool retVal = false;
      if (!string.IsNullOrEmpty(testerPath))
      {
        // Same buffer handling as DeleteFile: an ANSI copy, the native call, then the free.
        IntPtr argvVal = Marshal.StringToHGlobalAnsi(testerPath);
        sbyte* pBuff = (sbyte*)((void*)argvVal);
        retVal = MkDir(pBuff);
        IntPtr intPtr = new IntPtr((void*)pBuff);
        Marshal.FreeHGlobal(intPtr);
      }
      return retVal;
    }
    #endregion

    public TesterConnectInfo[] FindAttachedTesters()
    {
      // Searches only for devices of the Dtx platform.
      return FindAttachedTesters(ResultPlatform.Dtx);
    }

    public virtual unsafe ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatalog, bool includeSelectInfo, TaskManager taskMgr)
    {
      Log.StartContext(String.Format("Reading record information for importing from {0}", TesterText()));
      try
      {
        // A null catalog is reported as an internal error and returned as a processing failure.
        if (importRecCatalog == null)
        {
          Err.DisplayInternalErrorLater("Null import rec catalog argument");
          return ImportStatus.ProcessError;
        }
        // The catalog is labelled with the tester text before any record is read, even if the
        // folder read then fails.
        importRecCatalog.RecordSourceName = TesterText();
        // GetRecordCount reads the folder table the records are listed from.
        if (GetRecordCount() == 0)
          return ZenbedorComStat.IsOK ? ImportStatus.QueueEmpty : ImportStatus.ProcessError;
        // The folder table and count filled by GetRecordCount are passed on together with
        // TestRecordDtx.LoadSummary as the summary reader.
        return ReadFolderRecords(importRecCatalog, m_pFolders, m_num_folders, ResultPlatform.Dtx, includeSelectInfo, TestRecordDtx.LoadSummary);
      }
      finally
      {
        Log.EndContext();
      }
    }

    public virtual ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
    {
      // A null read records the last Zenbedor error and yields DataError with testRec untouched;
      // on success the raw bytes become the serialized result of a new DTX record.
      byte[] data = ReadRecordFile(recordKey);
      if (data == null)
      {
        AddLastZenbedorError();
        return ImportStatus.DataError;
      }
      testRec = new TestRecordDtx();
      testRec.SerializedResult = data;
      return ImportStatus.OK;
    }

    // What the tester offers beyond records, commands and files is not reached through this link.
    public virtual byte[] RetrieveDisplayImage() { return null; }
    public virtual UpdateStat UpdateFirmware(byte[] firmwareData, bool force, UpdateUIProgress progressUI, UpdateUIProgressInfo progInfo) { return UpdateStat.NoFile; }
    public virtual UpdateStat UpdateLimit(LimitType type, byte[] limitUpdate) { return UpdateStat.NoFile; }
    public virtual bool RevertLimit(LimitType type) { return false; }
    public virtual byte[] RetrieveLimit(LimitType type) { return null; }
    public virtual bool UpdateSettings(byte[] settings) { return false; }
    public virtual byte[] RetrieveSettings() { return null; }
    public virtual bool UpdateCableIDList(CableIDList cblIdList) { return false; }
    public virtual bool DoesIDListExist(CableIDList cblIdList) { return false; }
    public virtual byte[] RetrieveLogDataZip(bool lockScreen) { return null; }
    public virtual bool SendPingList(byte[] list) { return false; }
    public virtual byte[] RetrievePingList() { return null; }
    public virtual DateTime TesterCalDate() { return DateTime.MinValue; }
    public virtual DateTime ModuleCalDate(ref string moduleName, ref string moduleSN) { return DateTime.MinValue; }

    public virtual string RetrieveSwVers()
    {
      // Taken from the connected tester held by the base class; null when none is connected.
      return (m_connectedTester != null) ? m_connectedTester.SoftwareVersion : null;
    }

    #region helper methods
    /// <summary>
    /// Maps a numeric model code to a TesterModel, so 34 gives Dtx1800R; codes with empty cases and
    /// unknown codes both end as NotSet.
    /// </summary>
    private TesterModel ConvertUluShareModel( uint uluModel)
    {
      switch (uluModel)
      {
        case 11:                break;
        case 12:                return TesterModel.DtxClt;
        case 13:                return TesterModel.DtxTf6;
        case 14:                return TesterModel.Dtx1800;
        case 15:                return TesterModel.Dtx1200;
        case 16:                return TesterModel.DtxLt;
        case 17:                return TesterModel.DtxElt;
        case 18:                break;
        case 19:                break;
        case 20:                break;
        case 21:                break;
        case 22:                break;
        case 23:                break;
        case 24:                break;
        case 25:                break;
        case 26:                break;
        case 27:                break;
        case 28:                break;
        case 29:                break;
        case 30:                break;
        case 31:                return TesterModel.Dtx1500R;
        case 32:                return TesterModel.DtxCltR;
        case 33:                return TesterModel.DtxTf6R;
        case 34:                return TesterModel.Dtx1800R;
        case 35:                return TesterModel.Dtx1200R;
        case 36:                return TesterModel.DtxLtR;
        case 37:                return TesterModel.DtxEltR;
        default:                return TesterModel.NotSet;
      }
      return TesterModel.NotSet;
    }
    #endregion
  }
}
