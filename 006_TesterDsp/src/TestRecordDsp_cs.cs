/*
 * Wraps one stored DSP test result in either of two record layouts, chosen by m_GraniteRec, and
 * answers the copper, fiber and re-certification interfaces by reading fields at fixed byte
 * offsets. On the first GetDynaRec or GetGraniteRec call, LoadRecord unpacks the serialized result
 * into native buffers: the record itself and, when the data is a canister, the spec limits and a
 * managed TesterGeneric. These buffers stay until Clean frees them. Most queries start from the
 * test bitmask at offset 2 of the record and reach sub-items through offsets returned by
 * Module1.gi. The spec database used by Recertify is opened by InitSpecDb and closed by
 * CloseSpecDb, under a static flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterDsp
{
	public partial class TestRecordDsp : TestRecord, ICopperResult, IFiberResult, IReCertification, IDisposable
	{
		/// <summary>
		/// Selects which layout the accessors load and parse. It is set by the constructor or by
		/// SetGraniteRec.
		/// </summary>
		private bool m_GraniteRec;

		/// <summary>
		/// Native copy of a non-granite record, created on the first GetDynaRec call and released
		/// by Clean.
		/// </summary>
		private unsafe DYNA_REC* m_pDRec;

		/// <summary>
		/// Native copy of a granite record, created on the first GetGraniteRec call and released by
		/// Clean.
		/// </summary>
		private unsafe GRANITE_REC* m_pGRec;

		/// <summary>
		/// Native copy of the "DspSpec" part, or null when the result is not a canister. The code
		/// reads byte 40 as flags: 4 marks coax, while 8, 16, 32, 64 and 128 gate the skew,
		/// propagation delay, length, impedance and resistance limits.
		/// </summary>
		private unsafe SPECDB_LIMIT_INFO* m_pSpec;

		/// <summary>
		/// Unpacked "TesterGeneric" part. It stays null when the result is not a canister and is
		/// set to null when that part fails to unpack.
		/// </summary>
		private TesterGeneric m_tGen;

		/// <summary>
		/// Cache for GetTestMetaData. Once it is built, it is returned for every testType.
		/// </summary>
		private TestMetaData m_testMetaData;

		/// <summary>
		/// Static, so it is shared by every instance. Only the instance whose InitSpecDb opened the
		/// database holds the matching m_ReCert.
		/// </summary>
		private static bool m_specDbLoaded;

		private byte[] m_ReCertData;

		/// <summary>
		/// Handle returned by Module1.ReCertOpen. It is only set on the instance where InitSpecDb
		/// performed the open.
		/// </summary>
		private unsafe ReCert* m_ReCert;

		public TestRecordDsp()
		{
		}

		/// <summary>
		/// granite chooses the layout used by every later accessor; the record itself is not loaded
		/// until first use.
		/// </summary>
		public unsafe TestRecordDsp([MarshalAs(UnmanagedType.U1)] bool granite)
		{
			this.m_ReCert = null;
			this.m_ReCertData = null;
			this.m_GraniteRec = granite;
			using (TestRecordDsp testRecordDsp = new TestRecordDsp())
			{
			}
		}

		private void DisposeManaged()
		{
			this.DisposeNative();
		}

		private void DisposeNative()
		{
			this.Clean();
		}

		/// <summary>
		/// Both branches end in Clean, so the native buffers are freed on either path.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeNative();
			}
		}

		/// <summary>
		/// Suppressing finalization after Dispose(true) keeps the buffers from being handled a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Each pointer is set to null after Module1.delete, so a second call does nothing. A later
		/// GetDynaRec or GetGraniteRec then reloads from the serialized result. m_tGen,
		/// m_testMetaData and m_ReCert are left as they are.
		/// </summary>
		public unsafe void Clean()
		{
			DYNA_REC* ptr = this.m_pDRec;
			if (ptr != null)
			{
				Module1.delete(ptr);
				this.m_pDRec = null;
			}
			GRANITE_REC* ptr2 = this.m_pGRec;
			if (ptr2 != null)
			{
				Module1.delete(ptr2);
				this.m_pGRec = null;
			}
			SPECDB_LIMIT_INFO* ptr3 = this.m_pSpec;
			if (ptr3 != null)
			{
				Module1.delete(ptr3);
				this.m_pSpec = null;
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only the flag changes. A granite record is loaded on the next access through
		/// GetGraniteRec.
		/// </summary>
		public void SetGraniteRec()
		{
			this.m_GraniteRec = true;
		}

		/// <summary>
		/// Returns this object only when the base class reports a copper result, and null
		/// otherwise.
		/// </summary>
		public override ICopperResult GetCopperInterface()
		{
			TestRecordDsp result;
			if (base.IsCopper())
			{
				result = this;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns this object only when the base class reports a fiber result, and null otherwise.
		/// </summary>
		public override IFiberResult GetFiberLossPowerInterface()
		{
			TestRecordDsp result;
			if (base.IsFiber())
			{
				result = this;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// testType is not read. The first successful call builds the metadata and caches it, so a
		/// failed call (null) tries again on the next call.
		/// </summary>
		public unsafe override TestMetaData GetTestMetaData(TestID testType)
		{
			TestMetaData testMetaData = this.m_testMetaData;
			if (testMetaData != null)
			{
				return testMetaData;
			}
			if (this.m_GraniteRec)
			{
				// GetGraniteRec must run before m_tGen is read, because loading the record is what
				// fills m_tGen and m_pSpec.
				GRANITE_REC* ptr = this.GetGraniteRec(null);
				TesterGeneric testerGeneric = this.m_tGen;
				if (ptr == null || testerGeneric == null)
				{
					return null;
				}
				this.m_testMetaData = new TestMetaData();
				// Bytes 30 to 35 hold second, minute, hour, day, month and year. A year byte below
				// 92 counts from 2000 and any other from 1900, so 7 gives 2007 and 98 gives 1998.
				// A month or day byte of 0 makes the DateTime constructor throw
				// ArgumentOutOfRangeException.
				byte b = *((byte*)ptr + 35);
				DateTime testTime;
				if (b < 92)
				{
					testTime = new DateTime((int)(b + 2000), (int)(*((byte*)ptr + 34)), (int)(*((byte*)ptr + 33)), (int)(*((byte*)ptr + 32)), (int)(*((byte*)ptr + 31)), (int)(*((byte*)ptr + 30)));
				}
				else
				{
					testTime = new DateTime((int)(b + 1900), (int)(*((byte*)ptr + 34)), (int)(*((byte*)ptr + 33)), (int)(*((byte*)ptr + 32)), (int)(*((byte*)ptr + 31)), (int)(*((byte*)ptr + 30)));
				}
				this.m_testMetaData.TestTime = testTime;
				this.m_testMetaData.LimitName = testerGeneric.Limit;
				this.m_testMetaData.LimitVersion = testerGeneric.StdVer;
				this.m_testMetaData.OperatorFromResult = testerGeneric.Operator;
				Tester tester = new Tester();
				tester.ModelID = (TesterModel)testerGeneric.Model;
				tester.IsMain = true;
				tester.TesterSerialNumber = testerGeneric.SerNum;
				tester.TesterSoftwareVersion = testerGeneric.SwVer;
				// True when the top three bits of spec byte 41 equal 0x60 (binary 011). The value
				// is passed to Module1.fu, and the returned characters become the module name.
				bool isAltModule = (*((byte*)this.m_pSpec + 41) & 224) == 96;
				tester.ModuleName = new string(Module1.fu(this.m_pGRec, isAltModule));
				// Appends the low 15 bits of the word at 48 as at least three digits. For example,
				// 0x8005 appends "005" and 1234 appends "1234".
				tester.ModuleName = tester.ModuleName + string.Format("{0:000}", (ushort)(*(ushort*)((byte*)this.m_pGRec + 48) & 32767));
				tester.ModuleCalDate = LwDataDate.Default1970;
				tester.End = End.End1;
				this.m_testMetaData.Tester1 = tester;
				Tester tester2 = null;
				// A second tester exists only when the int at 44 is non-zero. It gets a
				// seven-digit serial, a model one below the main tester's, and a module number
				// from the word at 50.
				if (*(int*)((byte*)this.m_pGRec + 44) != 0)
				{
					tester2 = new Tester();
					tester2.ModelID = (TesterModel)(testerGeneric.Model - 1);
					tester2.IsMain = false;
					string serialNum = string.Format("{0:0000000}", (uint)(*(int*)((byte*)this.m_pGRec + 44)));
					tester2.TesterSerialNumber = serialNum;
					tester2.TesterSoftwareVersion = testerGeneric.SwVer;
					isAltModule = (*((byte*)this.m_pSpec + 41) & 224) == 96;
					tester2.ModuleName = new string(Module1.fu(this.m_pGRec, isAltModule));
					tester2.ModuleName = tester2.ModuleName + string.Format("{0:000}", (ushort)(*(ushort*)((byte*)this.m_pGRec + 50) & 32767));
					tester2.ModuleCalDate = LwDataDate.Default1970;
					tester2.End = End.End2;
					this.m_testMetaData.Tester2 = tester2;
				}
				Cable cable = new Cable();
				// The record is treated as copper when Module1.fw returns 0 and bit 0x20000000 of
				// the test bitmask is clear; otherwise it is fiber. NVP is stored in tenths, so
				// 695 becomes 69.5.
				if (Module1.fw((DYNA_REC*)ptr) == 0 && (*(int*)((byte*)ptr + 2) & 536870912) == 0)
				{
					if ((*((byte*)this.m_pSpec + 40) & 4) != 0)
					{
						cable.Media = MediaType.Coax;
						cable.NVP = (float)(*(ushort*)((byte*)ptr + 42) / 10.0);
					}
					else
					{
						cable.Media = MediaType.TwistedPair;
						cable.NVP = (float)(*(ushort*)((byte*)ptr + 42) / 10.0);
					}
				}
				else
				{
					cable.Media = MediaType.Fiber;
					// This compares against the name just built, which includes the three-digit
					// suffix.
					if (tester.ModuleName == "FTA440")
					{
						cable.CoreType = FiberCoreType.Multimode_62_5;
					}
					// The shadow item is only read when bit 0x20000000 is set. When that bit is
					// clear, the main tester's end becomes End.None.
					SHADOW_ITEM* ptr2 = (SHADOW_ITEM*)((byte*)ptr + Module1.gi(29, (uint)(*(int*)((byte*)ptr + 2)), 1));
					if (ptr2 != null && (*(int*)((byte*)ptr + 2) & 536870912) != 0)
					{
						// When byte 54 equals 2, refraction, adapters and splices are left unset.
						// Refraction is stored in ten-thousandths, so 14820 becomes 1.482.
						if (*((byte*)ptr2 + 54) != 2)
						{
							cable.IndexOfRefraction1 = (float)(*(ushort*)((byte*)ptr2 + 18) / 10000.0);
							cable.Adapters = (int)(*(short*)((byte*)ptr2 + 38));
							cable.Splices = (int)(*(short*)((byte*)ptr2 + 40));
						}
						uint num2 = (uint)(*(int*)((byte*)ptr2 + 2));
						tester.ModuleSerialNumber = string.Format("{0:0000000}", num2);
						if (tester2 != null)
						{
							uint num3 = (uint)(*(int*)((byte*)ptr2 + 6));
							tester2.ModuleSerialNumber = string.Format("{0:0000000}", num3);
						}
					}
					else
					{
						tester.End = End.None;
					}
				}
				cable.CableTypeFromResult = testerGeneric.Cable;
				this.m_testMetaData.CableInfo = cable;
			}
			else
			{
				// The non-granite layout carries no module details. Here only Module1.fw decides
				// fiber, and the cable length comes from m_tGen.
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec == null || this.m_tGen == null)
				{
					GC.KeepAlive(this);
					return null;
				}
				this.m_testMetaData = new TestMetaData();
				byte b = *((byte*)dynaRec + 35);
				DateTime testTime;
				if (b < 92)
				{
					testTime = new DateTime((int)(b + 2000), (int)(*((byte*)dynaRec + 34)), (int)(*((byte*)dynaRec + 33)), (int)(*((byte*)dynaRec + 32)), (int)(*((byte*)dynaRec + 31)), (int)(*((byte*)dynaRec + 30)));
				}
				else
				{
					testTime = new DateTime((int)(b + 1900), (int)(*((byte*)dynaRec + 34)), (int)(*((byte*)dynaRec + 33)), (int)(*((byte*)dynaRec + 32)), (int)(*((byte*)dynaRec + 31)), (int)(*((byte*)dynaRec + 30)));
				}
				this.m_testMetaData.TestTime = testTime;
				this.m_testMetaData.LimitName = this.m_tGen.Limit;
				this.m_testMetaData.LimitVersion = this.m_tGen.StdVer;
				this.m_testMetaData.OperatorFromResult = this.m_tGen.Operator;
				Tester tester = new Tester();
				tester.ModelID = (TesterModel)this.m_tGen.Model;
				tester.IsMain = true;
				tester.TesterSerialNumber = this.m_tGen.SerNum;
				tester.TesterSoftwareVersion = this.m_tGen.SwVer;
				tester.ModuleName = "";
				tester.ModuleSerialNumber = "";
				tester.ModuleSoftwareVersion = "";
				tester.End = End.End1;
				this.m_testMetaData.Tester1 = tester;
				Cable cable = new Cable();
				if (Module1.fw(dynaRec) != 0)
				{
					tester.End = End.None;
					cable.Media = MediaType.Fiber;
				}
				else if ((*((byte*)this.m_pSpec + 40) & 4) != 0)
				{
					cable.Media = MediaType.Coax;
					cable.NVP = (float)(*(ushort*)((byte*)dynaRec + 42) / 10.0);
				}
				else
				{
					cable.Media = MediaType.TwistedPair;
					cable.NVP = (float)(*(ushort*)((byte*)dynaRec + 42) / 10.0);
				}
				cable.CableTypeFromResult = this.m_tGen.Cable;
				cable.Meters = this.m_tGen.LengthM;
				this.m_testMetaData.CableInfo = cable;
			}
			GC.KeepAlive(this);
			return this.m_testMetaData;
		}

		/// <summary>
		/// Returned unconditionally. Whether re-certification can work depends on InitSpecDb having
		/// set m_ReCert on this instance.
		/// </summary>
		public override IReCertification GetReCertInterface()
		{
			return this;
		}

		/// <summary>
		/// True when any bit of the test bitmask at offset 2 is set. It is false when the record
		/// cannot be loaded.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasMediaTests()
		{
			bool result;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* ptr = this.GetGraniteRec(null);
				if (ptr == null)
				{
					GC.KeepAlive(this);
					result = false;
				}
				else
				{
					bool num = *(int*)((byte*)ptr + 2) != 0;
					GC.KeepAlive(this);
					result = num;
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec != null)
				{
					bool num = *(int*)((byte*)dynaRec + 2) != 0;
					GC.KeepAlive(this);
					result = num;
				}
				else
				{
					GC.KeepAlive(this);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// The DSP bit for the test comes from EnumsDsp.DspTestVec. Impedance tests also need spec
		/// flag 4 or 64. Without a spec, the bit test alone decides.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasScalarTest(TestIDScalar testType)
		{
			int num = EnumsDsp.DspTestVec((TestID)testType, false);
			bool flag = this.HasTest(num);
			if (flag && (testType == TestIDScalar.Impedance || testType == TestIDScalar.ImpedanceAnomalyM))
			{
				SPECDB_LIMIT_INFO* ptr = this.m_pSpec;
				if (ptr != null)
				{
					byte b = *((byte*)ptr + 40);
					if ((b & 4) == 0 && (b & 64) == 0)
					{
						flag = false;
					}
				}
			}
			return flag;
		}

		public virtual unsafe ScalarTest GetScalarTest(TestIDScalar testType)
		{
			// These two results are discarded.
			EnumsDsp.DspTestType((TestID)testType, false);
			EnumsDsp.DspTestVec((TestID)testType, false);
			SPECDB_LIMIT_INFO* ptr = this.m_pSpec;
			// A missing spec counts as not coax.
			bool isCoax = ptr != null && (*((byte*)ptr + 40) & 4) != 0;
			if (!this.HasScalarTest(testType))
			{
				return null;
			}
			if (testType == TestIDScalar.DelaySkew && isCoax)
			{
				return null;
			}
			ScalarTest scalarTest = new ScalarTest(testType, isCoax);
			// Holds the lowest raw status seen over the reported pairs, starting from 3. A raw
			// status of 3 means the pair is skipped, so with no reported pair the overall status
			// is EnumsDsp.Status(3, false).
			int worstStatus = 3;
			MeasUnits measUnits;
			switch (testType)
			{
			case TestIDScalar.LengthCopper:
			case TestIDScalar.ImpedanceAnomalyM:
				measUnits = MeasUnits.Meters;
				break;
			case TestIDScalar.PropDelay:
			case TestIDScalar.DelaySkew:
				measUnits = MeasUnits.Ns;
				break;
			default:
				measUnits = MeasUnits.Ohms;
				break;
			}
			TDR_ITEM* ptr2 = null;
			RESIST_ITEM* ptr3 = null;
			ushort num2;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* ptr4 = this.GetGraniteRec(null);
				// The word at 42, also read as NVP in GetTestMetaData, is passed to Module1.ft and
				// Module1.time2len. For the granite layout, gi receives 1 as its last argument;
				// for the other layout it receives 0.
				num2 = *(ushort*)((byte*)ptr4 + 42);
				if (testType == TestIDScalar.Resistance)
				{
					ptr3 = (RESIST_ITEM*)((byte*)ptr4 + Module1.gi(2, (uint)(*(int*)((byte*)ptr4 + 2)), 1));
				}
				else
				{
					ptr2 = (TDR_ITEM*)((byte*)ptr4 + Module1.gi(3, (uint)(*(int*)((byte*)ptr4 + 2)), 1));
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				num2 = *(ushort*)((byte*)dynaRec + 42);
				if (testType == TestIDScalar.Resistance)
				{
					ptr3 = (RESIST_ITEM*)((byte*)dynaRec + Module1.gi(2, (uint)(*(int*)((byte*)dynaRec + 2)), 0));
				}
				else
				{
					ptr2 = (TDR_ITEM*)((byte*)dynaRec + Module1.gi(3, (uint)(*(int*)((byte*)dynaRec + 2)), 0));
				}
			}
			// With neither item present there is nothing to read, so null is returned.
			if (ptr3 == null && ptr2 == null)
			{
				GC.KeepAlive(this);
				return null;
			}
			PairID[] pairs = scalarTest.Pairs;
			for (int num3 = 0; num3 < pairs.Length; num3++)
			{
				PairID pairID = pairs[num3];
				int num4 = EnumsDsp.DspPairIndex(pairID, false);
				float val = float.NaN;
				float val2 = float.NaN;
				bool flag = false;
				bool flag2 = false;
				MeasParam.ValueQualify valueQualify = default(MeasParam.ValueQualify);
				if (pairID == PairID.COAX)
				{
					// Coax reads slot 0, and the average pair (which has no slot) is never reported.
					num4 = 0;
				}
				else if (pairID == PairID.PairAvg)
				{
					continue;
				}
				ptr = this.m_pSpec;
				int num5;
				float val3;
				int dPrec;
				switch (testType)
				{
				case TestIDScalar.LengthCopper:
				{
					byte b = (byte)num4;
					// The status is the top two bits of the pair's word. The pattern `<< 18 >> 18
					// & 16383` keeps the low 14 bits, so 0xC123 gives 0x0123. All 14 bits set
					// (16383) marks the value as under range.
					num5 = (*(ushort*)((byte*)ptr2 + b * 2) >> 14) & 3;
					val3 = Module1.ft(ptr2, b, num2);
					dPrec = 1;
					if ((*(short*)((byte*)ptr2 + b * 2 + 16) << 18 >> 18 & 16383) == 16383)
					{
						valueQualify = MeasParam.ValueQualify.UnderRange;
					}
					// The limits are stored in tenths, so 1000 gives 100.0. The second value is
					// kept only when it differs from the first, for example 900 gives 90.0.
					if (ptr != null && (*((byte*)ptr + 40) & 32) != 0)
					{
						flag2 = true;
						ushort limitRaw = *(ushort*)((byte*)ptr + 36);
						val = (float)(limitRaw / 10.0);
						ushort marginRaw = *(ushort*)((byte*)ptr + 46);
						if (limitRaw != marginRaw)
						{
							val2 = (float)(marginRaw / 10.0);
						}
					}
					// Non-zero top bits in the word at b*2+8 set the second argument passed to
					// EnumsDsp.Status.
					if (((*(ushort*)((byte*)ptr2 + b * 2 + 8) >> 14) & 3) != 0)
					{
						flag = true;
					}
					break;
				}
				case TestIDScalar.PropDelay:
				{
					ushort num10 = *(ushort*)((byte*)ptr2 + (byte)num4 * 2 + 16);
					num5 = (num10 >> 14) & 3;
					// This sign-extends the low 14 bits. Half a unit per count, so 200 gives 100
					// ns when bit 13 is clear. The limit at spec byte 44 is in whole nanoseconds.
					int num9 = (short)num10 << 18 >> 18;
					val3 = (float)((ushort)num9 * 0.5);
					dPrec = 0;
					if ((ushort)(num9 & 16383) == 16383)
					{
						valueQualify = MeasParam.ValueQualify.UnderRange;
					}
					if (ptr != null && (*((byte*)ptr + 40) & 16) != 0)
					{
						flag2 = true;
						val = *(ushort*)((byte*)ptr + 44);
					}
					break;
				}
				case TestIDScalar.DelaySkew:
				{
					byte b = (byte)num4;
					// Status comes from Module1.bd, but top bits equal to 3 in the skew word force
					// 3, which skips the pair. The limit is the whole-nanosecond word at spec 42.
					num5 = Module1.bd(ptr2, b);
					short* skew = (short*)((byte*)ptr2 + b * 2 + 16);
					if (((*(ushort*)skew >> 14) & 3) == 3)
					{
						num5 = 3;
					}
					val3 = Module1.fs(ptr2, b);
					dPrec = 0;
					if ((*skew << 18 >> 18 & 16383) == 16383)
					{
						valueQualify = MeasParam.ValueQualify.UnderRange;
					}
					if (ptr != null && (*((byte*)ptr + 40) & 8) != 0)
					{
						flag2 = true;
						val = *(ushort*)((byte*)ptr + 42);
					}
					break;
				}
				case TestIDScalar.Resistance:
				{
					ushort num10 = *(ushort*)((byte*)ptr3 + (byte)num4 * 2);
					num5 = (num10 >> 14) & 3;
					// The low 14 bits are in tenths of an ohm, so 125 gives 12.5. A raw 9999 marks
					// the value as under range. The limits at spec 32 and 34 are also in tenths.
					val3 = (float)((short)((short)num10 & 16383) / 10.0);
					dPrec = 1;
					if ((ushort)((short)num10 << 18 >> 18 & 16383) == 9999)
					{
						valueQualify = MeasParam.ValueQualify.UnderRange;
					}
					if (ptr != null && (*((byte*)ptr + 40) & 128) != 0)
					{
						flag2 = true;
						ushort limitRaw = *(ushort*)((byte*)ptr + 32);
						val = (float)(limitRaw / 10.0);
						ushort marginRaw = *(ushort*)((byte*)ptr + 34);
						if (limitRaw != marginRaw)
						{
							val2 = (float)(marginRaw / 10.0);
						}
					}
					break;
				}
				case TestIDScalar.Impedance:
				{
					byte b = (byte)num4;
					num5 = Module1.bc(ptr2, b);
					// Only the low 10 bits are kept, so the value runs from 0 to 1023 ohms. The
					// limits are the whole-ohm bytes at spec 38 and 39.
					val3 = (ushort)(*(short*)((byte*)ptr2 + b * 2) << 18 >> 18 & 1023);
					dPrec = 0;
					if (ptr != null && (*((byte*)ptr + 40) & 64) != 0)
					{
						flag2 = true;
						byte limitLow = *((byte*)ptr + 38);
						val = limitLow;
						byte limitHigh = *((byte*)ptr + 39);
						if (limitLow != limitHigh)
						{
							val2 = limitHigh;
						}
					}
					break;
				}
				case TestIDScalar.ImpedanceAnomalyM:
				{
					// A time of 16383 means no anomaly, so the pair is skipped. Otherwise the
					// status is fixed at 1 and the length is the result of Module1.time2len
					// divided by 10.
					ushort time = (ushort)(*(short*)((byte*)ptr2 + (byte)num4 * 2 + 8) << 18 >> 18 & 16383);
					if (time == 16383)
					{
						continue;
					}
					num5 = 1;
					val3 = (float)((short)Module1.time2len(1, time, num2, 0) / 10.0);
					dPrec = 1;
					break;
				}
				// Any other scalar test adds no measurements, and the test is returned empty.
				default:
					continue;
				}
				// A raw status of 3 means not measured. The pair is dropped and does not affect
				// worstStatus.
				if (num5 == 3)
				{
					continue;
				}
				SingleMeasurement singleMeasurement = new SingleMeasurement((TestID)testType);
				// On coax specs every measurement is reported as PairID.COAX, whichever pair is
				// being iterated.
				PairID pair = !isCoax ? pairID : PairID.COAX;
				singleMeasurement.Pair = pair;
				singleMeasurement.Status = EnumsDsp.Status(num5, flag);
				if (num5 < worstStatus)
				{
					worstStatus = num5;
				}
				// Parameter 1 holds the value. With a limit, 3 holds the first limit and 5 holds
				// limit minus value. With a second limit, 2 holds it and 4 holds value minus it.
				// For example, value 80, limit 90 and second 85 give 10 and -5.
				MeasParam measParam = new MeasParam(1);
				measParam.Value = val3;
				measParam.Units = measUnits;
				measParam.Precision = dPrec;
				if (valueQualify != default(MeasParam.ValueQualify))
				{
					measParam.Qualify = valueQualify;
				}
				singleMeasurement.AddParam(measParam);
				if (flag2)
				{
					MeasParam measParam2 = new MeasParam(3);
					measParam2.Value = val;
					measParam2.Units = measUnits;
					measParam2.Precision = measParam.Precision;
					singleMeasurement.AddParam(measParam2);
					MeasParam measParam3 = new MeasParam(5);
					measParam3.Value = measParam2.Value - measParam.Value;
					measParam3.Units = measUnits;
					measParam3.Precision = measParam.Precision;
					singleMeasurement.AddParam(measParam3);
					if (!float.IsNaN(val2))
					{
						MeasParam measParam4 = new MeasParam(2);
						measParam4.Value = val2;
						measParam4.Units = measUnits;
						measParam4.Precision = measParam.Precision;
						singleMeasurement.AddParam(measParam4);
						MeasParam measParam5 = new MeasParam(4);
						measParam5.Value = measParam.Value - measParam4.Value;
						measParam5.Units = measUnits;
						measParam5.Precision = measParam.Precision;
						singleMeasurement.AddParam(measParam5);
					}
				}
				else
				{
					// Without a limit there is nothing to judge against, so the pair status
					// becomes Info.
					singleMeasurement.Status = ResultStatus.Info;
				}
				scalarTest.AddMeasurement(singleMeasurement);
			}
			// The overall status comes from the lowest raw status of any reported pair.
			scalarTest.Status = EnumsDsp.Status(worstStatus, false);
			ResultBrief resultBriefRaw = base.GetResultBriefRaw();
			if (resultBriefRaw != null)
			{
				scalarTest.Brief = resultBriefRaw[(TestID)testType];
			}
			GC.KeepAlive(this);
			return scalarTest;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasFrequencyTest(TestIDFrequency testType)
		{
			// A type whose vector maps to no set bit reports false.
			int num = EnumsDsp.DspTestVec((TestID)testType, false);
			return this.HasTest(num);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasTdrCoaxTest()
		{
			return false;
		}

		public virtual TdrCoaxTest GetTdrCoaxTest()
		{
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasWireMapTest()
		{
			// Wire map presence is bit 2 of the test bitmask.
			return this.HasTest(2);
		}

		public virtual unsafe WireMapTest GetWireMapTest()
		{
			if (!this.HasWireMapTest())
			{
				return null;
			}
			MAP* ptr = null;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* graniteRec = this.GetGraniteRec(null);
				// The map is read only for non-coax copper, that is, spec flag 4 clear and
				// Module1.fw returning 0.
				if (graniteRec != null && (*((byte*)this.m_pSpec + 40) & 4) == 0 && Module1.fw((DYNA_REC*)graniteRec) == 0)
				{
					ptr = (MAP*)((byte*)graniteRec + Module1.gi(1, (uint)(*(int*)((byte*)graniteRec + 2)), 1));
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec != null && (*((byte*)this.m_pSpec + 40) & 4) == 0 && Module1.fw(dynaRec) == 0)
				{
					ptr = (MAP*)((byte*)dynaRec + Module1.gi(1, (uint)(*(int*)((byte*)dynaRec + 2)), 0));
				}
			}
			if (ptr == null)
			{
				GC.KeepAlive(this);
				return null;
			}
			WireMapTest wireMapTest = new WireMapTest();
			wireMapTest.Status = ResultStatus.Fail;
			// Bits 4 and 5 of byte 9 give the status: 0 is pass, 32 is warning, and 16 or 48 stays
			// fail. Bit 6 flags the near end and bit 7 the far end.
			byte mapStatus = (byte)(*((byte*)ptr + 9) & 48);
			if (mapStatus == 0)
			{
				wireMapTest.Status = ResultStatus.Pass;
			}
			else if (mapStatus == 32)
			{
				wireMapTest.Status = ResultStatus.Warning;
			}
			wireMapTest.BadPatchNear = ((*((byte*)ptr + 9) & 64) >> 6) != 0;
			wireMapTest.BadPatchFar = (*((byte*)ptr + 9) >> 7) != 0;
			wireMapTest.IsAcMap = false;
			// Low nibble values 1 to 6 name the split pair; 0 and 7 to 15 give NotSet.
			switch (*((byte*)ptr + 9) & 15)
			{
			case 1:
				wireMapTest.SplitPair = PairID.Pair12_36;
				break;
			case 2:
				wireMapTest.SplitPair = PairID.Pair12_45;
				break;
			case 3:
				wireMapTest.SplitPair = PairID.Pair12_78;
				break;
			case 4:
				wireMapTest.SplitPair = PairID.Pair36_45;
				break;
			case 5:
				wireMapTest.SplitPair = PairID.Pair36_78;
				break;
			case 6:
				wireMapTest.SplitPair = PairID.Pair45_78;
				break;
			default:
				wireMapTest.SplitPair = PairID.NotSet;
				break;
			}
			ResultBrief resultBriefRaw = base.GetResultBriefRaw();
			if (resultBriefRaw != null)
			{
				wireMapTest.Brief = resultBriefRaw[TestID.WireMap];
			}
			GC.KeepAlive(this);
			return wireMapTest;
		}

		public virtual byte[] GetWireMapBitmap(WireMapTest wmTest)
		{
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasNoise()
		{
			bool result;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* ptr = this.GetGraniteRec(null);
				if (ptr == null)
				{
					GC.KeepAlive(this);
					result = false;
				}
				else
				{
					byte b = (byte)((*((byte*)ptr + 29) >> 3) & 1);
					GC.KeepAlive(this);
					result = (b != 0);
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec != null)
				{
					byte b = (byte)((*((byte*)dynaRec + 29) >> 3) & 1);
					GC.KeepAlive(this);
					result = (b != 0);
				}
				else
				{
					GC.KeepAlive(this);
					result = false;
				}
			}
			return result;
		}

		public virtual TwistedPairLabels GetPairLabels(TestID testType)
		{
			return new TwistedPairLabels(testType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasLossTest(FiberEnd end)
		{
			SHADOW_ITEM* ptr = null;
			OPTO_ITEM* ptr2 = null;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* graniteRec = this.GetGraniteRec(null);
				if (graniteRec == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num = (uint)(*(int*)((byte*)graniteRec + 2));
				if ((num & 262144u) != 0u)
				{
					ptr2 = (OPTO_ITEM*)((byte*)graniteRec + Module1.gi(18, num, 1));
				}
				uint num2 = (uint)(*(int*)((byte*)graniteRec + 2));
				if ((num2 & 536870912u) != 0u)
				{
					ptr = (SHADOW_ITEM*)((byte*)graniteRec + Module1.gi(29, num2, 1));
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num3 = (uint)(*(int*)((byte*)dynaRec + 2));
				if ((num3 & 262144u) == 0u)
				{
					GC.KeepAlive(this);
					return false;
				}
				ptr2 = (OPTO_ITEM*)((byte*)dynaRec + Module1.gi(18, num3, 0));
			}
			// An optical item with byte 15 equal to 0 decides from byte 16: 1 means End1 and 0
			// means End2. Any end other than End1 is treated like End2 here.
			if (ptr2 != null && *((byte*)ptr2 + 15) == 0)
			{
				GC.KeepAlive(this);
				if (end == FiberEnd.End1)
				{
					return *((byte*)ptr2 + 16) == 1;
				}
				return *((byte*)ptr2 + 16) == 0;
			}
			// On the shadow path, byte 57 must be 0. When byte 54 is 2, byte 58 decides as above;
			// otherwise Module1.fo is asked with 1 for End1 and 0 for End2.
			if (ptr != null && *((byte*)ptr + 57) == 0)
			{
				bool result;
				if (*((byte*)ptr + 54) == 2)
				{
					result = (end == FiberEnd.End1 && *((byte*)ptr + 58) == 1) || (end == FiberEnd.End2 && *((byte*)ptr + 58) == 0);
				}
				else
				{
					result = (end == FiberEnd.End1 && Module1.fo(ptr, 1)) || (end == FiberEnd.End2 && Module1.fo(ptr, 0));
				}
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasLossTest()
		{
			SHADOW_ITEM* ptr = null;
			OPTO_ITEM* ptr3 = null;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* ptr2 = this.GetGraniteRec(null);
				if (ptr2 == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num = (uint)(*(int*)((byte*)ptr2 + 2));
				if ((num & 262144u) != 0u)
				{
					ptr3 = (OPTO_ITEM*)((byte*)ptr2 + Module1.gi(18, num, 1));
				}
				uint num2 = (uint)(*(int*)((byte*)ptr2 + 2));
				if ((num2 & 536870912u) != 0u)
				{
					ptr = (SHADOW_ITEM*)((byte*)ptr2 + Module1.gi(29, num2, 1));
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num5 = (uint)(*(int*)((byte*)dynaRec + 2));
				if ((num5 & 262144u) == 0u)
				{
					GC.KeepAlive(this);
					return false;
				}
				ptr3 = (OPTO_ITEM*)((byte*)dynaRec + Module1.gi(18, num5, 0));
			}
			if (ptr3 != null && *((byte*)ptr3 + 15) == 0)
			{
				GC.KeepAlive(this);
				return true;
			}
			if (ptr != null)
			{
				byte b = *((byte*)ptr + 57);
				if (b == 0)
				{
					if (*((byte*)ptr + 54) == 2)
					{
						// b is 0 here, so this path returns true.
						bool num3 = b == 0;
						GC.KeepAlive(this);
						return num3;
					}
					bool num4 = Module1.fo(ptr, 0) || Module1.fo(ptr, 1);
					GC.KeepAlive(this);
					return num4;
				}
			}
			GC.KeepAlive(this);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasPowerTest(FiberEnd end)
		{
			SHADOW_ITEM* ptr = null;
			OPTO_ITEM* ptr2 = null;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* graniteRec = this.GetGraniteRec(null);
				if (graniteRec == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num = (uint)(*(int*)((byte*)graniteRec + 2));
				if ((num & 524288u) != 0u)
				{
					ptr2 = (OPTO_ITEM*)((byte*)graniteRec + Module1.gi(18, num, 1));
				}
				uint num2 = (uint)(*(int*)((byte*)graniteRec + 2));
				if ((num2 & 536870912u) != 0u)
				{
					ptr = (SHADOW_ITEM*)((byte*)graniteRec + Module1.gi(29, num2, 1));
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num3 = (uint)(*(int*)((byte*)dynaRec + 2));
				if ((num3 & 524288u) == 0u)
				{
					GC.KeepAlive(this);
					return false;
				}
				ptr2 = (OPTO_ITEM*)((byte*)dynaRec + Module1.gi(18, num3, 0));
			}
			bool result;
			if (ptr2 != null && *((byte*)ptr2 + 15) == 1)
			{
				if (end == FiberEnd.End1)
				{
					GC.KeepAlive(this);
					result = (*((byte*)ptr2 + 16) == 1);
				}
				else
				{
					GC.KeepAlive(this);
					result = (*((byte*)ptr2 + 16) == 0);
				}
			}
			else if (ptr != null && *((byte*)ptr + 54) == 2 && *((byte*)ptr + 57) == 1)
			{
				if (end == FiberEnd.End1)
				{
					GC.KeepAlive(this);
					result = (*((byte*)ptr + 58) == 1);
				}
				else
				{
					GC.KeepAlive(this);
					result = (*((byte*)ptr + 58) == 0);
				}
			}
			else
			{
				GC.KeepAlive(this);
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool HasPowerTest()
		{
			SHADOW_ITEM* ptr = null;
			OPTO_ITEM* ptr3 = null;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* ptr2 = this.GetGraniteRec(null);
				if (ptr2 == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num = (uint)(*(int*)((byte*)ptr2 + 2));
				if ((num & 524288u) != 0u)
				{
					ptr3 = (OPTO_ITEM*)((byte*)ptr2 + Module1.gi(18, num, 1));
				}
				uint num2 = (uint)(*(int*)((byte*)ptr2 + 2));
				if ((num2 & 536870912u) != 0u)
				{
					ptr = (SHADOW_ITEM*)((byte*)ptr2 + Module1.gi(29, num2, 1));
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec == null)
				{
					GC.KeepAlive(this);
					return false;
				}
				uint num4 = (uint)(*(int*)((byte*)dynaRec + 2));
				if ((num4 & 524288u) == 0u)
				{
					GC.KeepAlive(this);
					return false;
				}
				ptr3 = (OPTO_ITEM*)((byte*)dynaRec + Module1.gi(18, num4, 0));
			}
			if (ptr3 != null && *((byte*)ptr3 + 15) == 1)
			{
				GC.KeepAlive(this);
				return true;
			}
			if (ptr != null)
			{
				byte b = *((byte*)ptr + 57);
				if (b == 1 && *((byte*)ptr + 54) == 2)
				{
					GC.KeepAlive(this);
					return true;
				}
			}
			GC.KeepAlive(this);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasMultiTest(FiberEnd end)
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasMultiTest()
		{
			return false;
		}

		public virtual MultiFiberTest GetMultiTest(FiberEnd end)
		{
			return null;
		}

		/// <summary>
		/// A stored result is either the raw record, or the canister LinkWareData's DbConvert writes:
		/// "RecordData" (the raw record), "TesterGeneric" and "DspSpec" (the limits of the record's
		/// standard). Each part is copied once into native memory and then read by byte offset.
		/// </summary>
		private unsafe DYNA_REC* GetDynaRec()
		{
			// A failed load leaves the pointer null, so the load is attempted again on each call.
			if (this.m_pDRec == null)
			{
				this.m_pDRec = (DYNA_REC*)this.LoadRecord(null);
			}
			return this.m_pDRec;
		}

		/// <summary>
		/// recData, when given, is loaded instead of the stored result.
		/// </summary>
		private unsafe GRANITE_REC* GetGraniteRec(byte[] recData)
		{
			// recData is only read on the first successful load; once a record is cached, it is
			// ignored.
			if (this.m_pGRec == null)
			{
				this.m_pGRec = (GRANITE_REC*)this.LoadRecord(recData);
			}
			return this.m_pGRec;
		}

		private unsafe void* LoadRecord(byte[] recData)
		{
			// If the data does not unpack as a canister, the whole buffer is copied as the record,
			// and m_tGen and m_pSpec are not touched.
			byte[] result = recData ?? base.GetSerializedResult();
			DataCanister dc = new DataCanister();
			if (!dc.UnPack(result))
			{
				return TestRecordDsp.NativeCopy(result);
			}
			this.m_tGen = new TesterGeneric();
			if (!this.m_tGen.UnPack(dc.FindCanisterData("TesterGeneric")))
			{
				this.m_tGen = null;
			}
			// Any missing part copies to null through NativeCopy.
			this.m_pSpec = (SPECDB_LIMIT_INFO*)TestRecordDsp.NativeCopy(dc.FindCanisterData("DspSpec"));
			return TestRecordDsp.NativeCopy(dc.FindCanisterData("RecordData"));
		}

		private static unsafe void* NativeCopy(byte[] data)
		{
			// Null or empty input gives null rather than a zero-length buffer.
			if (data == null || data.Length == 0)
			{
				return null;
			}
			// The buffer comes from Module1.new, and Clean releases it through Module1.delete.
			void* p = Module1.@new((uint)data.Length);
			Marshal.Copy(data, 0, (IntPtr)p, data.Length);
			return p;
		}

		/// <summary>
		/// Built from GetTestMetaData and the tester's generic data; null without them.
		/// </summary>
		protected override RecordMetaData ExtractMetaDataFromResult()
		{
			TestMetaData testMeta = this.GetTestMetaData(TestID.NotSet);
			if (testMeta == null)
			{
				return null;
			}
			RecordMetaData meta = new RecordMetaData();
			// The platform follows the layout flag, not the content of the data.
			meta.Platform = this.m_GraniteRec ? ResultPlatform.DspGranite : ResultPlatform.DspDyna;
			meta.Media = testMeta.CableInfo.Media;
			// Non-null metadata means m_tGen was present when the metadata was built.
			meta.CableID = this.m_tGen.CableID;
			meta.TestDate = testMeta.TestTime;
			meta.Site = this.m_tGen.Site;
			meta.Operator = this.m_tGen.Operator;
			meta.CableType = this.m_tGen.Cable;
			meta.LimitDbVersion = this.m_tGen.StdVer;
			return meta;
		}

		/// <summary>
		/// Fills the summary from the bytes of a record file (memory card).
		/// </summary>
		public static bool LoadSummary(RecordSummary summary, byte[] data)
		{
			// Always reads the data as the granite layout. The metadata is managed, so it stays
			// usable after Dispose frees the native buffers.
			TestRecordDsp rec = new TestRecordDsp(true);
			rec.SerializedResult = data;
			RecordMetaData meta = rec.GetMetaData();
			rec.Dispose();
			if (meta == null)
			{
				return false;
			}
			summary.CopyFrom(meta);
			return true;
		}

		// Plots, frequency tests, wire map text and fiber readings are decoded by the missing native
		// half only.
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasPlotData()
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasPlotData(TestID testType, CopperEnd end)
		{
			return false;
		}

		public virtual PlotDataTp GetPlotDataTp(TestID testType, CopperEnd end)
		{
			return null;
		}

		public virtual FrequencyTest GetFrequencyTest(TestIDFrequency testType)
		{
			return null;
		}

		public virtual System.Collections.Generic.List<string> GetWireMapText()
		{
			return null;
		}

		public virtual LossTest GetLossTest(FiberEnd end)
		{
			return null;
		}

		public virtual PowerTest GetPowerTest(FiberEnd end)
		{
			return null;
		}

		/// <summary>
		/// Opens the spec database once for all DSP records; the flag is static (see CloseSpecDb).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool InitSpecDb(string path, string dbVersion)
		{
			// An open already done by another instance is reported as success, but this instance's
			// m_ReCert stays null, so Recertify on it returns SpecEngineError.
			if (!TestRecordDsp.m_specDbLoaded)
			{
				IntPtr pPath = Marshal.StringToHGlobalAnsi(path);
				IntPtr pVer = Marshal.StringToHGlobalAnsi(dbVersion);
				// The ANSI copies of the strings are freed right after the open returns.
				this.m_ReCert = Module1.ReCertOpen((sbyte*)pPath, (sbyte*)pVer);
				Marshal.FreeHGlobal(pPath);
				Marshal.FreeHGlobal(pVer);
				TestRecordDsp.m_specDbLoaded = this.m_ReCert != null;
			}
			GC.KeepAlive(this);
			return TestRecordDsp.m_specDbLoaded;
		}

		/// <summary>
		/// Re-certifies a copy of recData against stdName with the new NVP; the copy is newData.
		/// </summary>
		public virtual unsafe ReCertResult Recertify(byte[] recData, string stdName, float newNVP)
		{
			ReCert* reCert = this.m_ReCert;
			if (reCert == null)
			{
				return new ReCertResult(ReCertStatus.SpecEngineError);
			}
			// The caller's array is left unchanged. The clone is pinned while Module1.ReCertRecord
			// runs and is returned in newData whatever the status. A null recData throws at Clone.
			byte[] newData = (byte[])recData.Clone();
			IntPtr pStd = Marshal.StringToHGlobalAnsi(stdName);
			int status;
			fixed (byte* pRec = newData)
			{
				// The native status value is cast directly to ReCertStatus.
				status = Module1.ReCertRecord(reCert, pRec, newData.Length, (sbyte*)pStd, newNVP);
			}
			Marshal.FreeHGlobal(pStd);
			GC.KeepAlive(this);
			ReCertResult result = new ReCertResult((ReCertStatus)status);
			result.newData = newData;
			return result;
		}

		public virtual unsafe void CloseSpecDb()
		{
			// The static flag is cleared whether or not this instance holds the handle. The handle
			// is released through Module1.ff and then Module1.delete.
			if (TestRecordDsp.m_specDbLoaded)
			{
				ReCert* ptr = this.m_ReCert;
				if (ptr != null)
				{
					Module1.ff(ptr);
					Module1.delete(ptr);
					this.m_ReCert = null;
				}
				TestRecordDsp.m_specDbLoaded = false;
			}
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool HasTest(int dspType)
		{
			bool result;
			if (this.m_GraniteRec)
			{
				GRANITE_REC* ptr = this.GetGraniteRec(null);
				if (ptr == null)
				{
					GC.KeepAlive(this);
					result = false;
				}
				else
				{
					int num = *(int*)((byte*)ptr + 2);
					GC.KeepAlive(this);
					int num2;
					if ((num & dspType) == 0)
					{
						num2 = 0;
					}
					else
					{
						num2 = 1;
					}
					result = (num2 != 0);
				}
			}
			else
			{
				DYNA_REC* dynaRec = this.GetDynaRec();
				if (dynaRec != null)
				{
					int num3;
					if ((*(int*)((byte*)dynaRec + 2) & dspType) == 0)
					{
						num3 = 0;
					}
					else
					{
						num3 = 1;
					}
					GC.KeepAlive(this);
					result = (num3 != 0);
				}
				else
				{
					GC.KeepAlive(this);
					result = false;
				}
			}
			return result;
		}
	}
}
