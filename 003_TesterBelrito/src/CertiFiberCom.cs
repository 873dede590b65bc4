/*
 * Wraps a native CertiFiber utility object, reached through Module1 calls on the m_certi pointer,
 * behind the tester, importer and utility interfaces. A caller picks a port with SetSerial or
 * Connect. FindAttachedTesters opens that port only long enough to read the serial number and
 * software version, while Connect leaves it open and remembers the tester for later calls.
 * ReadImportRecInfo builds a catalog entry for each record summary the native side returns,
 * tagging each entry with its index, and ReadTestRecord later fetches the raw bytes for one such
 * index. Most utility members return fixed values, and Dispose closes the port and frees the
 * native object.
 */
namespace TesterBelrito {
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;

using TesterBelrito;

public unsafe class CertiFiberCom: ITester, IImporter, ITesterUtility, IDisposable  {

	private int m_recordCount;

	/// <summary>
	/// Native utility object owned by this instance. It is created in the constructor, released
	/// only through Dispose, and null if allocation failed or after cleanup. Its first int is read
	/// directly as a status flag: zero makes the import paths report a lost connection and makes
	/// delete and info calls return false or null.
	/// </summary>
	private CertiFiberUtil* m_certi;

	/// <summary>
	/// Port number passed to Open and TestPort. It is -1 until SetSerial or Connect sets it, and
	/// that value makes FindAttachedTesters return null.
	/// </summary>
	private int m_iPort;

	/// <summary>
	/// Tester from the last successful Connect. Its serial number and display name label import
	/// logs, catalogs and errors, and Disconnect clears it.
	/// </summary>
	private TesterConnectInfo m_connectedTester;

	public CertiFiberCom()
	{
		// Allocates raw native memory and constructs the object in place. If construction throws,
		// the memory is freed before rethrowing, and a null allocation leaves m_certi null.
		CertiFiberUtil* ptr = (CertiFiberUtil*)Module1.CertiFiberUtil_New(56u);
		CertiFiberUtil* util;
		try
		{
			if (ptr != null)
			{
				util = Module1.CertiFiberUtil_Construct(ptr);
			}
			else
			{
				util = null;
			}
		}
		catch
		{
			Module1.CertiFiberUtil_Delete((void*)ptr);
			throw;
		}
		m_certi = util;
		m_iPort = -1;
		// Keeps this instance reachable until the native calls on m_certi have returned.
		GC.KeepAlive(this);
	}

	private void Cleanup()
	{
		CertiFiberUtil* ptr = m_certi;
		if (ptr != null)
		{
			// The port is closed before the native object is destroyed and freed. m_certi is then
			// cleared, so a second Cleanup does nothing.
			Module1.CertiFiberUtil_Close(ptr);
			ptr = m_certi;
			if (ptr != null)
			{
				Module1.CertiFiberUtil_Destruct(ptr);
				Module1.CertiFiberUtil_Delete((void*)ptr);
				m_certi = null;
			}
		}
		GC.KeepAlive(this);
	}

	public TesterConnectInfo[] FindAttachedTesters()
	{
		TesterConnectInfo[] array = null;
		int iPort = m_iPort;
		int num = 0;
		TesterConnectInfo testerConnectInfo;
		// The port is opened only once one has been set; with m_iPort at -1 or a failed open, the
		// result is null rather than an empty array.
		if (iPort >= 0 && Module1.CertiFiberUtil_Open(m_certi, iPort) != 0)
		{
			testerConnectInfo = GetTesterInfo();
			if (testerConnectInfo != null)
			{
				// For example, m_iPort 3 gives "COM3", which is the form that Connect parses back.
				testerConnectInfo.Port = string.Format("COM{0}", m_iPort);
				num = 1;
			}
			// The port is closed again whether or not info was read, and the returned array then
			// holds zero or one entries.
			Module1.CertiFiberUtil_Close(m_certi);
			array = new TesterConnectInfo[num];
			if (num > 0)
			{
				array[0] = testerConnectInfo;
			}
		}
		GC.KeepAlive(this);
		return array;
	}

	public unsafe TesterConnectInfo GetTesterInfo()
	{
		// Reads the first int of the native object; zero yields null without querying the serial
		// number or version.
		if (*(int*)m_certi != 0)
		{
			TesterConnectInfo obj = new TesterConnectInfo
			{
				Model = TesterModel.CertiFiber,
				Main = true,
				Platform = ResultPlatform.Certifiber
			};
			// The native calls return char strings that are copied into managed strings here.
			obj.SerialNumber = new string(Module1.CertiFiberUtil_GetSerialNumber(m_certi));
			obj.SoftwareVersion = new string(Module1.CertiFiberUtil_GetSoftwareVersion(m_certi));
			GC.KeepAlive(this);
			return obj;
		}
		GC.KeepAlive(this);
		return null;
	}

	public virtual void SetSerial(SerialPort port, SerialSpeed speed)
	{
		// Stores only the port's integer value for later Open and TestPort calls; speed is not
		// kept.
		m_iPort = (int)port;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool SerialPortTest()
	{
		int num3 = ((Module1.CertiFiberUtil_TestPort(m_certi, m_iPort) != 0) ? 1 : 0);
		GC.KeepAlive(this);
		return (byte)num3 != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool Connect(TesterConnectInfo tester)
	{
		if (tester != null)
		{
			// The Port string is copied to ANSI so that atoi can parse it. Skipping three
			// characters drops the "COM" prefix, so "COM12" yields 12, and the copy is freed
			// before the port is opened.
			IntPtr intPtr = Marshal.StringToHGlobalAnsi(tester.Port);
			sbyte* portName = (sbyte*)intPtr.ToPointer();
			m_iPort = Module1.atoi(portName + 3);
			Marshal.FreeHGlobal(new IntPtr((void*)portName));
			// The tester is recorded only after a successful open; on failure, m_iPort still holds
			// the parsed number.
			if (Module1.CertiFiberUtil_Open(m_certi, m_iPort) != 0)
			{
				m_connectedTester = tester;
				GC.KeepAlive(this);
				return true;
			}
		}
		GC.KeepAlive(this);
		return false;
	}

	public virtual unsafe void Disconnect()
	{
		// Closes the port but keeps the native object, so Connect can reopen it later; Cleanup is
		// what frees it.
		CertiFiberUtil* util = m_certi;
		if (util != null)
		{
			Module1.CertiFiberUtil_Close(util);
		}
		m_connectedTester = null;
		GC.KeepAlive(this);
	}

	public virtual IImporter GetImporter()
	{
		return this;
	}

	public virtual ITesterUtility GetTesterUtilities()
	{
		return this;
	}

	public virtual ITesterProjectSetup GetProjectSetupInterface()
	{
		return null;
	}

	public virtual ITesterRegInfo GetRegistrationInfoInterface()
	{
		return null;
	}

	public virtual void LockScreen([MarshalAs(UnmanagedType.U1)] bool locked)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsBraindead()
	{
		return false;
	}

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

	public virtual int GetRecordCount()
	{
		int num3 = Module1.CertiFiberUtil_GetRecordCount(m_certi);
		GC.KeepAlive(this);
		return num3;
	}

	public virtual RecordSourceType GetSourceType()
	{
		return RecordSourceType.Tester;
	}

	public virtual unsafe ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatalog, [MarshalAs(UnmanagedType.U1)] bool includeSelectInfo, TaskManager taskMgr)
	{
		// With no connected tester, the log shows "???" in place of the serial number.
		TesterConnectInfo connectedTester = m_connectedTester;
		string serialNumber;
		if (connectedTester != null)
		{
			serialNumber = connectedTester.SerialNumber;
		}
		else
		{
			serialNumber = "???";
		}
		Log.StartContext(string.Format("Reading record information for importing from Certifiber, sn {0}", serialNumber));
		try
		{
			if (importRecCatalog == null)
			{
				Err.DisplayInternalErrorLater("Null import rec catalog argument");
				return ImportStatus.ProcessError;
			}
			importRecCatalog.RecordSourceName = m_connectedTester.DisplayName;
			// A zero first int in the native object is reported as a fatal lost connection, and
			// this stops the import before any record is read.
			if (*(int*)m_certi == 0)
			{
				Err.DisplayLater(ErrorID.TesterCommunicateProb, ErrSeverity.FatalNoRetry, m_connectedTester.DisplayName, "Lost Connection");
				return ImportStatus.ProcessError;
			}
			int recordCount = GetRecordCount();
			if (taskMgr != null)
			{
				// The task manager is told the full count up front. Null summaries are skipped
				// below, so the catalog can end up with fewer entries than recordCount.
				taskMgr.StartingTask(recordCount, 1);
			}
			for (int index = 0; index < recordCount; index++)
			{
				SCertiFiberRecSummary* summary = Module1.CertiFiberUtil_GetRecordSummary(m_certi, index);
				if (summary == null)
				{
					continue;
				}
				// The summary is read by raw byte offsets: the project string at 0, the cable ID
				// at 12, int fields for month, day, year, hour, minute and second at 32 through
				// 52, and the status at 56.
				byte* fields = (byte*)summary;
				ImportRecInfo recInfo = new ImportRecInfo();
				recInfo.Platform = ResultPlatform.Certifiber;
				recInfo.RecordSize = 2000;
				recInfo.CableID = new string((sbyte*)(fields + 12));
				recInfo.Node606APath.Root = m_connectedTester.DisplayName;
				recInfo.Node606APath.Project = new string((sbyte*)fields);
				// The record's index is stored in the access key, and ReadTestRecord later passes
				// recordKey.RecordIndex back to the native call.
				recInfo.RecAccessKey = new RecordAccessByProject(recInfo.Node606APath.Project, index);
				int month = *(int*)(fields + 32);
				// When the month is negative, no date is built and TestDate keeps its default.
				if (month >= 0)
				{
					int year = *(int*)(fields + 40);
					// Two-digit years are split at 92, so 95 becomes 1995 and 7 becomes 2007.
					int century = (year >= 92) ? 1900 : 2000;
					recInfo.TestDate = new DateTime(year + century, month, *(int*)(fields + 36), *(int*)(fields + 44), *(int*)(fields + 48), *(int*)(fields + 52));
				}
				int status = *(int*)(fields + 56);
				// Native status 2 maps to Fail, 1 to Pass and 0 to NotSet; any other value maps to
				// Invalid.
				if (status == 2)
				{
					recInfo.TestStatus = ResultStatus.Fail;
				}
				else if (status == 1)
				{
					recInfo.TestStatus = ResultStatus.Pass;
				}
				else if (status == 0)
				{
					recInfo.TestStatus = ResultStatus.NotSet;
				}
				else
				{
					recInfo.TestStatus = ResultStatus.Invalid;
				}
				importRecCatalog.AddImportRecInfo(recInfo);
			}
			return ImportStatus.OK;
		}
		finally
		{
			// Runs on every exit, including the early error returns, so each StartContext is
			// paired with an EndContext.
			Log.EndContext();
		}
	}

	public virtual void FinishImport()
	{
	}

	/// <summary>
	/// Reads the record at the key's position on the tester into a new TestRecordCertiFiber.
	/// </summary>
	public virtual unsafe ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
	{
		// Uses the same lost-connection check as ReadImportRecInfo, on the first int of the native
		// object.
		if (*(int*)m_certi == 0)
		{
			Err.DisplayLater(ErrorID.TesterCommunicateProb, ErrSeverity.FatalNoRetry, m_connectedTester.DisplayName, "Lost Connection");
			return ImportStatus.ProcessError;
		}
		byte[] rec = new byte[recordSize];
		int size;
		// The managed buffer is pinned only for the native copy, which returns the number of bytes
		// it wrote.
		fixed (byte* buf = rec)
		{
			size = Module1.CertiFiberUtil_GetRecord(m_certi, recordKey.RecordIndex, buf, recordSize);
		}
		GC.KeepAlive(this);
		if (size <= 0)
		{
			return ImportStatus.DataError;
		}
		// Trims the buffer to the bytes actually written: with a recordSize of 2000 and a return
		// of 1500, SerializedResult holds 1500 bytes. A zero or negative return leaves testRec
		// unchanged and reports DataError.
		Array.Resize(ref rec, size);
		testRec = new TestRecordCertiFiber();
		testRec.SerializedResult = rec;
		return ImportStatus.OK;
	}

	public virtual int QueueMemSize()
	{
		return 0;
	}

	public virtual int QueueRecSize()
	{
		return 0;
	}

	public virtual ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TaskManager taskMgr)
	{
		return ImportStatus.OK;
	}

	public virtual void CloseImport()
	{
	}

	public virtual string SendCommand(string cmd)
	{
		return null;
	}

	public virtual string SendCommand2(string cmd, int delayMiliSec)
	{
		return null;
	}

	public virtual string SendCommandQuick(string cmd)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsConnected()
	{
		return false;
	}

	public virtual byte[] RetrieveDisplayImage()
	{
		return null;
	}

	public virtual int RotateImage()
	{
		return 0;
	}

	public virtual ImageFormat DisplayFormat()
	{
		return ImageFormat.RGB565;
	}

	public virtual UpdateStat UpdateFirmware(byte[] firmwareData, [MarshalAs(UnmanagedType.U1)] bool force, UpdateUIProgress progressUI, UpdateUIProgressInfo progInfo)
	{
		// The update methods report success without sending anything to the tester.
		return UpdateStat.Good;
	}

	public virtual List<SwUpdatePackage> ReadSwUpdateList(byte[] firmwareData)
	{
		return null;
	}

	public virtual UpdateStat SendSwUpdateList(byte[] firmwareData, List<SwUpdatePackage> list, UpdateUIProgress progressUI)
	{
		return UpdateStat.Good;
	}

	public virtual UpdateStat UpdateLimit(LimitType type, byte[] limitUpdate)
	{
		return UpdateStat.Good;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool RevertLimit(LimitType type)
	{
		return false;
	}

	public virtual byte[] RetrieveLimit(LimitType type)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool UpdateSettings(byte[] settings)
	{
		return false;
	}

	public virtual byte[] RetrieveSettings()
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool UpdateSettingsZip(byte[] settings)
	{
		return false;
	}

	public virtual byte[] RetrieveSettingsZip()
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool UpdateCableIDList(CableIDList cblIdList)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool DoesIDListExist(CableIDList cblIdList)
	{
		return false;
	}

	public virtual string[] GetCableIDListFolders()
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool DeleteCableIdList(string idList)
	{
		return false;
	}

	public virtual UpdateStat UpdateCustomLogo(byte[] customLogo, [MarshalAs(UnmanagedType.U1)] bool png, string version)
	{
		return UpdateStat.Good;
	}

	public virtual void RestoreDefaultLogo()
	{
	}

	public virtual byte[] RetrieveLogDataZip([MarshalAs(UnmanagedType.U1)] bool lockScreen)
	{
		return null;
	}

	public virtual string RetrieveLogDataText()
	{
		return null;
	}

	public virtual string RetrieveSwVers()
	{
		return null;
	}

	public virtual Tester RetrieveTesterInfo()
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool DeleteAllRecords()
	{
		CertiFiberUtil* util = m_certi;
		// Deletion reaches the native side only when the first int of the native object is
		// nonzero; otherwise false is returned.
		if (*(int*)util != 0)
		{
			// Any nonzero native result counts as success.
			int num3 = ((Module1.CertiFiberUtil_DeleteAllRecords(util) == 0) ? 0 : 1);
			GC.KeepAlive(this);
			return (byte)num3 != 0;
		}
		GC.KeepAlive(this);
		return false;
	}

	public virtual int RecsCantDelete()
	{
		return 0;
	}

	public virtual int RecsCanDelete()
	{
		// Reports one deletable record and none undeletable; these are fixed values, not counts
		// read from the tester.
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool PLIsSalsaNose()
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool PLMainOnly()
	{
		return true;
	}

	public virtual void PLSetDate(int month, int day, int year)
	{
	}

	public virtual PLCalStatus PLRunStep(PLCalStep step)
	{
		return PLCalStatus.GoodTest;
	}

	public virtual void SetPinCode(string pin)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool SendPingList(byte[] list)
	{
		return false;
	}

	public virtual byte[] RetrievePingList()
	{
		return null;
	}

	public virtual DateTime TesterCalDate()
	{
		// No calibration date is read, and both calibration methods return DateTime.MinValue.
		return DateTime.MinValue;
	}

	public virtual DateTime ModuleCalDate(ref string moduleName, ref string moduleSN)
	{
		return DateTime.MinValue;
	}

	public virtual dirEntry[] Dir(string testerPath)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool WriteFileToTester(string pcPath, string testerPath)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool ReadFileFromTester(string testerPath, string pcPath)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool DeleteFile(string testerPath)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool Mkdir(string testerPath)
	{
		return false;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Cleanup runs only when disposing is true, so a call with false releases nothing.
		if (disposing)
		{
			Cleanup();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		// Called after cleanup so that the runtime skips finalization for this instance.
		GC.SuppressFinalize(this);
	}
}
}
