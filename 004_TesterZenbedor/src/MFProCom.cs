/*
 * Adapts a Zenbedor serial link to the MultiFiberPro tester, importer and utility interfaces.
 * Connect admits only MultiFiberPro testers. GetRecordCount stores the valid count and a native
 * array of invalid record numbers. ReadImportRecInfo walks record numbers and skips the invalid
 * ones, then ReadTestRecord fetches one record's bytes by number. ReadImportRecInfo fails unless
 * GetRecordCount has returned a nonzero count. Serial number and software version reach
 * ReadTestRecord only after ReadImportRecInfo has run, while project, operator and cable ID prefix
 * come from the SetBD setters.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using TesterInterfaceBase;
using TesterInterfaceBase.Communication;
using System.Globalization;


namespace TesterZenbedor
{
    public class MFProCom : ZenbedorCom, ITester, IImporter, ITesterUtility
    {
        /// <summary>
        /// Only an explicit dispose frees the native invalid-record array, and the finally block
        /// still runs base disposal if that release throws; the finalizer path goes straight to the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing){
			if (disposing) {
				try {
					ReleaseInvalidArray();
				} finally {
					base.Dispose(disposing);
				}
			} else {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Valid-record count from the last successful GetRecordCount; ReadImportRecInfo treats
		/// zero as a failed connection.
		/// </summary>
		private int m_recordCount;

		/// <summary>
		/// Native array of m_invalidCount invalid record numbers, filled by SF2GetRecordCount and
		/// owned by this object until ReleaseInvalidArray frees it.
		/// </summary>
		private unsafe short* m_pInvalidArray;

		private int m_invalidCount;

		/// <summary>
		/// Project, operator and cable ID are set through the SetBD setters; serial number and
		/// software version are captured in ReadImportRecInfo; ReadTestRecord stamps all but the
		/// cable ID into each record.
		/// </summary>
		private string m_project;

		private string m_operator;

		private string m_cableID;

		private string m_sn;

		private string m_swVer;

		private DateTime m_firstUseDate;

		public unsafe MFProCom()
		{
			// If anything before the flag assignment throws, the finally block disposes the base,
			// so a half-built object does not keep the base's resources.
			bool constructed = false;
			try
			{
				this.m_recordCount = 0;
				this.m_pInvalidArray = null;
				this.m_firstUseDate = DateTime.MinValue;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Nulling the pointer after deleting lets GetRecordCount and Dispose both call this
		/// without freeing the array twice; KeepAlive holds the object reachable until the free is
		/// done.
		/// </summary>
		private unsafe void ReleaseInvalidArray()
		{
			short* pInvalidArray = this.m_pInvalidArray;
			if (pInvalidArray != null)
			{
				Module1.DeleteArray((void*)pInvalidArray);
				this.m_pInvalidArray = null;
			}
			GC.KeepAlive(this);
		}

		public virtual void SetSerial(SerialPort port, SerialSpeed speed)
		{
		}

		public virtual bool SerialPortTest()
		{
			return false;
		}

		
		public virtual bool Connect(TesterConnectInfo tester)
		{
			bool result;
			// A null tester or any other platform returns false without touching the link.
			if (tester != null && tester.Platform == ResultPlatform.MultiFiberPro)
			{
				result = base.ZenbedorConnect(tester);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual void Disconnect()
		{
			base.Close();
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

		public virtual void LockScreen(bool locked)
		{
		}

		public virtual bool IsBraindead()
		{
			return true;
		}

		public virtual void SetBDProject(string proj)
		{
			this.m_project = proj;
		}

		public virtual void SetBDOperator(string op)
		{
			this.m_operator = op;
		}

		public virtual void SetBDCableID(string id)
		{
			this.m_cableID = id;
		}

		public virtual void SetBDDate(DateTime date)
		{
		}

		public string GetBDCableID()
		{
			return this.m_cableID;
		}

		public TesterConnectInfo[] FindAttachedTesters()
		{
			return FindAttachedTesters(ResultPlatform.MultiFiberPro);
		}

		/// <summary>
		/// The count of valid records; the numbers the tester marks invalid are kept to be skipped.
		/// </summary>
		public virtual unsafe int GetRecordCount()
		{
			// On a failed connection this returns 0 but leaves the stored count and array from the
			// previous call in place.
			if (!CheckConnect(false))
			{
				ZenbedorComStat.ConnectErr();
				return 0;
			}
			// The old array is freed before the native call overwrites the pointer, so repeated
			// counts do not leak.
			ReleaseInvalidArray();
			short* invalid = null;
			int invalidCount = 0;
			this.m_recordCount = SF2GetRecordCount(&invalid, &invalidCount);
			this.m_pInvalidArray = invalid;
			this.m_invalidCount = invalidCount;
			return this.m_recordCount;
		}

		/// <summary>
		/// Lists the valid record numbers, named by the cable ID prefix and filed under the project
		/// set through the SetBD setters, as the SimpliFiberPro does.
		/// </summary>
		public virtual unsafe ImportStatus ReadImportRecInfo(ImportRecInfoCatalog importRecCatalog, bool includeSelectInfo, TaskManager taskMgr)
		{
			if (importRecCatalog == null)
			{
				Err.DisplayInternalErrorLater("Null import rec catalog argument");
				return ImportStatus.ProcessError;
			}
			importRecCatalog.RecordSourceName = this.m_connectedTester.DisplayName;
			// An empty tester and a skipped GetRecordCount both end in this lost-connection error.
			if (!CheckConnect(false) || this.m_recordCount == 0)
			{
				Err.DisplayLater(ErrorID.TesterConnectErr, ErrSeverity.FatalNoRetry, this.m_connectedTester.DisplayName, "Lost connection to MultiFiberPro");
				return ImportStatus.ProcessError;
			}
			this.m_sn = this.m_connectedTester.SerialNumber;
			this.m_swVer = this.m_connectedTester.SoftwareVersion;
			// Record numbers run from 1 to valid plus invalid, and each is checked against the
			// invalid array by a linear scan. Example: 3 valid, array {2,4} gives numbers 1 to 5,
			// and entries 1, 3 and 5 are catalogued.
			for (int i = 1; i <= this.m_invalidCount + this.m_recordCount; i++)
			{
				bool invalid = false;
				for (int j = 0; j < this.m_invalidCount && !invalid; j++)
					invalid = this.m_pInvalidArray[j] == i;
				if (invalid)
					continue;
				ImportRecInfo info = new ImportRecInfo();
				info.Platform = ResultPlatform.MultiFiberPro;
				info.RecordSize = MaxRecordSize;
				// The cable ID is the prefix followed by the record number, e.g. prefix "A" gives
				// "A1", "A3", "A5"; a null prefix gives just the number.
				info.CableID = this.m_cableID + i.ToString();
				info.Node606APath.Root = this.m_connectedTester.DisplayName;
				info.Node606APath.Project = this.m_project;
				// The key carries project, cable ID and record number; ReadTestRecord reads only
				// RecordIndex from it.
				info.RecAccessKey = new RecordAccessByProjFile(info.Node606APath.Project, info.CableID, i);
				importRecCatalog.AddImportRecInfo(info);
			}
			return ImportStatus.OK;
		}

		// A bundle (twelve 36-byte fibre records, then the cable ID at 432) fits in this size.
		private const int MaxRecordSize = 512;

		/// <summary>
		/// Reads record number RecordIndex into a result canister with the tester's generic data.
		/// </summary>
		public virtual unsafe ImportStatus ReadTestRecord(ref TestRecord testRec, RecordAccessKey recordKey, int recordSize, TaskManager taskMgr)
		{
			byte[] record = new byte[MaxRecordSize];
			int read;
			// Pinning keeps the buffer from moving while the native call writes into it; at most
			// record.Length bytes are requested.
			fixed (byte* buf = record)
				read = SF2ReadRecord(recordKey.RecordIndex, buf, record.Length);
			if (read <= 0)
			{
				AddLastZenbedorError();
				return ImportStatus.DataError;
			}
			// The buffer is trimmed to the bytes actually read, so the packed result holds no
			// trailing zeros.
			Array.Resize(ref record, read);
			TesterGeneric tGen = new TesterGeneric();
			tGen.Site = this.m_project;
			tGen.Operator = this.m_operator;
			tGen.SerNum = this.m_sn;
			tGen.SwVer = this.m_swVer;
			// The caller's record is replaced by a new TestRecordMFPro, not filled in place.
			testRec = new TestRecordMFPro();
			testRec.SerializedResult = ResultCanister.Pack(record, tGen);
			return ImportStatus.OK;
		}

		public virtual UpdateStat UpdateFirmware(byte[] firmwareData, bool force, UpdateUIProgress progressUI, UpdateUIProgressInfo progInfo)
		{
			return UpdateStat.NoFile;
		}

		public virtual TesterInterfaceBase.Communication.RecordSourceType GetSourceType()
		{
			return RecordSourceType.Tester;
		}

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

		public virtual ImportStatus ReadRecordBatch(ImportRecordBatchDefn batchKey, TesterInterfaceBase.TaskManager taskMgr)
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
			return ImageFormat.BMP;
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

		public virtual bool RevertLimit(LimitType type)
		{
			return false;
		}

		public virtual byte[] RetrieveLimit(LimitType type)
		{
			return null;
		}

		public virtual bool UpdateSettings(byte[] settings)
		{
			return false;
		}

		public virtual byte[] RetrieveSettings()
		{
			return null;
		}

		public virtual bool UpdateSettingsZip(byte[] settings)
		{
			return false;
		}

		public virtual byte[] RetrieveSettingsZip()
		{
			return null;
		}

		public virtual bool UpdateCableIDList(CableIDList cblIdList)
		{
			return false;
		}

		public virtual bool DoesIDListExist(CableIDList cblIdList)
		{
			return false;
		}

		public virtual string[] GetCableIDListFolders()
		{
			return null;
		}

		public virtual bool DeleteCableIdList(string idList)
		{
			return false;
		}

		public virtual void SetPinCode(string pin)
		{
		}

		public virtual UpdateStat UpdateCustomLogo(byte[] customLogo, bool png, string version)
		{
			return UpdateStat.Good;
		}

		public virtual void RestoreDefaultLogo()
		{
		}

		public virtual byte[] RetrieveLogDataZip(bool lockScreen)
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

		public virtual bool DeleteAllRecords()
		{
			return this.SF2DeleteAllRecords();
		}

		public virtual int RecsCantDelete()
		{
			return 0;
		}

		public virtual int RecsCanDelete()
		{
			return 1;
		}

		public virtual bool PLIsSalsaNose()
		{
			return false;
		}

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
			// The result is the calibration date, moved later to a valid first-use date that falls
			// after it, but never past calibration plus twelve months. Example: first use two
			// months after calibration gives first use; first use twenty months after gives
			// calibration plus twelve months.
			DateTime dateTime = base.MFProGetCalDate();
			DateTime dateTime2;
			// Firmware that fails the version check is not asked; LwDataDate.DateTimeNotSet is
			// used instead.
			if (this.VersionSupportsFirstUseDate(this.m_connectedTester.SoftwareVersion))
			{
				dateTime2 = this.MFProGetFirstUseDate();
			}
			else
			{
				dateTime2 = LwDataDate.DateTimeNotSet;
			}
			// The comparison is strict, so a first-use date on or before the calibration date
			// leaves it unchanged.
			if (LwDataDate.IsValid(dateTime) && LwDataDate.IsValid(dateTime2) && dateTime2 > dateTime)
			{
				DateTime dateTime3 = dateTime.AddMonths(12);
				if (dateTime2 > dateTime3)
				{
					dateTime = dateTime3;
				}
				else
				{
					dateTime = dateTime2;
				}
			}
			return dateTime;
		}

		public virtual DateTime ModuleCalDate(ref string moduleName, ref string moduleSN)
		{
			return DateTime.MinValue;
		}

		public virtual dirEntry[] Dir(string testerPath)
		{
			return null;
		}

		public virtual bool WriteFileToTester(string pcPath, string testerPath)
		{
			return false;
		}

		public virtual bool ReadFileFromTester(string testerPath, string pcPath)
		{
			return false;
		}

		public virtual bool DeleteFile(string testerPath)
		{
			return false;
		}

		public virtual bool Mkdir(string testerPath)
		{
			return false;
		}

		private bool VersionSupportsFirstUseDate(string swVer)
		{
			// A null or empty version gives false.
			bool flag = string.IsNullOrEmpty(swVer);
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				// Every "v0." is removed, so "v0.1.27" becomes "1.27"; a string with further dots
				// such as "1.2.3" fails to parse and gives false.
				swVer = swVer.Replace("v0.", "");
				NumberFormatInfo currentInfo = NumberFormatInfo.CurrentInfo;
				bool flag2 = currentInfo.NumberDecimalSeparator != ".";
				if (flag2)
				{
					// float.TryParse uses the current culture, so the dot is swapped for that
					// culture's decimal separator; otherwise it might be read as a group
					// separator.
					swVer = swVer.Replace(".", currentInfo.NumberDecimalSeparator);
				}
				float num;
				bool flag3 = float.TryParse(swVer, out num);
				// Scaling by 100 with +0.5 rounds away float error, so 1.27 gives 127 (true) even
				// if stored slightly low, while 1.26 gives 126 (false).
				result = (flag3 && (int)(num * 100.0 + 0.5) >= 127);
			}
			return result;
		}
	}
}
