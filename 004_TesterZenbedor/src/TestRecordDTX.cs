/*
 * Presents one native tester result block as the copper, fiber, OTDR, network and recertification
 * result interfaces. Most queries get the native block from GetDtxResult, read values at fixed
 * byte offsets or through Module1 helpers, and build managed objects such as FrequencyTest,
 * PlotDataTp, TdrCoaxTest and NetworkTest, scaling raw integers into doubles on the way. OTDR
 * questions are passed to the held TestRecordOptiFiber, or for plot data to a temporary one built
 * from the native OTDR pointer. InitSpecDb loads the spec database once into static state shared
 * by all instances, and CloseSpecDb releases it. Methods that read native memory end with
 * GC.KeepAlive(this) so the finalizer cannot run while a pointer from this record is still being
 * read.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using TesterInterfaceBase;

namespace TesterZenbedor
{
	public partial class TestRecordDtx : TestRecord, ICopperResult, IFiberResult, IOtdrResult, INetworkResult, IReCertification, IDisposable
	{
		/// <summary>
		/// Native result block read at fixed byte offsets: 188 holds an embedded record, and 196,
		/// 204, 212, 216, 232 and 236 hold 32-bit values read as pointers to the map, fiber,
		/// vector, network and OTDR blocks.
		/// </summary>
		private unsafe URESULT* m_pRes;
		private TestMetaData m_testMetaData;
		private static bool m_factoryInit;
		/// <summary>
		/// Static, so one load serves every instance in the process; InitSpecDb sets it and
		/// CloseSpecDb clears it.
		/// </summary>
		private static bool m_specDbLoaded;
		/// <summary>
		/// OTDR queries go to this object; when it is null every OTDR Has method answers false and
		/// the getters return null or an error status.
		/// </summary>
		private TestRecordOptiFiber m_otdrTrec;

		/// <summary>
		/// Calls aac, the same call the finalizer path makes in Dispose(false).
		/// </summary>
		private void DisposeManaged()
		{
			aac();
		}

		/// <summary>
		/// Returns this record only when IsCopper holds, so callers can test the result for null to
		/// learn the media type.
		/// </summary>
		public unsafe override ICopperResult GetCopperInterface()
		{
			TestRecordDtx result;
			if (IsCopper())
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
		/// Gated on IsFiber, the same test GetOtdrInterface uses.
		/// </summary>
		public unsafe override IFiberResult GetFiberLossPowerInterface()
		{
			TestRecordDtx result;
			if (IsFiber())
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
		/// Uses IsFiber rather than a separate OTDR check, so every fiber record exposes this
		/// interface even when HasOtdrTest is false.
		/// </summary>
		public unsafe override IOtdrResult GetOtdrInterface()
		{
			TestRecordDtx result;
			if (IsFiber())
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
		/// Returned unconditionally; callers must still ask HasNetworkTest before reading network
		/// data.
		/// </summary>
		public unsafe override INetworkResult GetNetworkTestInterface()
		{
			return this;
		}

		public unsafe override IReCertification GetReCertInterface()
		{
			return this;
		}

		public unsafe override void CheckSerializedResultValid()
		{
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
		}

		/// <summary>
		/// Returns false when there is no native result; otherwise the answer is Module1.wo on the
		/// result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasMediaTests()
		{
			URESULT* dtxResult;
			bool result;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				result = Module1.wo(dtxResult);
			}
			else
			{
				result = false;
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Applies the same Module1.wx check on the record at offset 188 that GetFrequencyTest
		/// makes before it builds anything, so a true here means the getter returns a test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasFrequencyTest(TestIDFrequency testType)
		{
			byte id;
			URESULT* dtxResult;
			bool result;
			id = EnumConverter.UluShareTestType((TestID)testType);
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				result = Module1.wx((UREC*)((nint)dtxResult + 188), id, 0);
			}
			else
			{
				result = false;
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Builds a FrequencyTest from up to eight measurements per pair: two ends times two
		/// passes. It returns null when there is no native result or the record at offset 188 does
		/// not hold the converted test id.
		/// </summary>
		public unsafe virtual FrequencyTest GetFrequencyTest(TestIDFrequency testType)
		{
			byte id;
			URESULT* dtxResult;

			FrequencyTest result;
			int num;
			id = EnumConverter.UluShareTestType((TestID)testType);
			dtxResult = GetDtxResult();
			if (dtxResult != null && (nint)dtxResult + 188 != 0 && Module1.wx((UREC*)((nint)dtxResult + 188), id, 0))
			{
				int num2;
				FrequencyTest frequencyTest;
				MeasParam measurement;
				MeasParam measurement2;
				MeasParam measurement3;
				MeasParam measurement4;
				int num3;
				PairID pair;
				int num4;
				PairID[] pairs;
				ResultBrief resultBriefRaw;
				short num7;
				short num8;
				uint num9;
				int num10;
				CopperEnd copperEnd;
				byte b;
				byte b2;
				byte statusCode;
				int num11;
				byte b3;
				byte b4;
				bool flag;
				// Byte 0 of the result equal to 2 becomes the second constructor argument; the
				// same test appears in GetPlotDataTp and the wire map methods.
				num2 = ((*(byte*)(void*)dtxResult == 2) ? 1 : 0);
				frequencyTest = new FrequencyTest(testType, (byte)(((int)num2 == 1) ? 1 : 0) != 0);
				// The overall status combines the flag from Module1.wv with the code from
				// Module1.ww, both read for the same id.
				flag = Module1.wv((UREC*)((nint)dtxResult + 188), id, 0);
				b4 = Module1.ww((UREC*)((nint)dtxResult + 188), id, 0);
				frequencyTest.Status = EnumConverter.Status((b4), (flag));
				pairs = frequencyTest.Pairs;
				num4 = 0;
				if (0 < pairs.Length)
				{
					do
					{
						pair = pairs[num4];
						b2 = EnumConverter.UluShareSrcPair(pair);
						b = EnumConverter.UluShareRcvPair(pair);
						// The coax pair is looked up with source and receive both 2 instead of
						// the converted codes. The series readers below follow the same rule, so
						// keep them matched.
						if (pair == PairID.COAX)
						{
							b = 2;
							b2 = 2;
						}
						num3 = 0;
						// First iteration reads the Main end with code 1, the second the Remote
						// end with code 2, the same mapping HasPlotData uses.
						do
						{
							if (num3 == 0)
							{
								copperEnd = CopperEnd.Main;
								num11 = 1;
							}
							else
							{
								copperEnd = CopperEnd.Remote;
								num11 = 2;
							}
							b3 = ((byte)num11);
							num = 0;
							// Pass 0 sets flag true and reads the worst-margin fields at offsets
							// 16, 18 and 20; pass 1 reads offsets 24, 26 and 28.
							do
							{
								flag = (num == 0);
								// This pointer is read from m_pRes at offset 188 + 12 and is
								// re-read on every pass; a zero skips the lookup for that pass.
								num9 = ((uint)(*(int*)(void*)((nint)m_pRes + 188 + 12)));
								if (num9 != 0)
								{
									U_FTEST* test2 = Module1.xe((UFREQ*)num9, id, b3, b2, b);
									// In the worst-margin pass a test for which Module1.pk is true
									// is skipped; the second pass adds it regardless.
									if (test2 != null && (!flag || !Module1.pk(test2)))
									{
										SingleMeasurement singleMeasurement = new SingleMeasurement((TestID)testType);
										singleMeasurement.CopperEnd = copperEnd;
										singleMeasurement.Pair = pair;
										singleMeasurement.IsWorstMarginSpecified = flag;
										// Only the worst-margin measurement gets a status, built
										// from the low three bits at offset 5 and bit 1 of the
										// byte at offset 12; the second measurement keeps its
										// default status.
										if (num == 0)
										{
											num10 = ((*(byte*)(void*)((nint)test2 + 12) >> 1) & 1);
											statusCode = (byte)((uint)(*(byte*)(void*)((nint)test2 + 5)) & 7u);
											singleMeasurement.Status = EnumConverter.Status (statusCode, (byte)num10 != 0);
										}
										measurement3 = new MeasParam(1);
										if (flag)
										{
											num8 = *(short*)(void*)((nint)test2 + 16);
										}
										else
										{
											num8 = *(short*)(void*)((nint)test2 + 24);
										}
										// Raw values are tenths of a dB, so a stored 235 becomes
										// 23.5 with one decimal.
										measurement3.Value = (double)((float)((double)num8 / 10.0));
										measurement3.Units = MeasUnits.Db;
										measurement3.Precision = 1;
										singleMeasurement.AddParam(measurement3);
										// The second and third parameters are added only when
										// Module1.pk is false, so some measurements carry two
										// parameters and others four.
										if (!Module1.pk(test2))
										{
											int paramType;
											// Test id 15 shifts the parameter types from 2 and 4
											// to 3 and 5; the values are read the same way in both
											// cases.
											paramType = ((id != 15) ? 2 : 3);
											measurement = new MeasParam(paramType);
											if (flag)
											{
												num7 = *(short*)(void*)((nint)test2 + 18);
											}
											else
											{
												num7 = *(short*)(void*)((nint)test2 + 26);
											}
											measurement.Value = (double)((float)((double)num7 / 10.0));
											measurement.Units = MeasUnits.Db;
											measurement.Precision = 1;
											singleMeasurement.AddParam(measurement);
											int paramType2;
											paramType2 = ((id != 15) ? 4 : 5);
											measurement2 = new MeasParam(paramType2);
											measurement2.Value = (double)((float)((double)Module1.xg(test2, flag) / 10.0));
											measurement2.Units = MeasUnits.Db;
											measurement2.Precision = 1;
											singleMeasurement.AddParam(measurement2);
										}
										measurement4 = new MeasParam(9);
										if (flag)
										{
											num9 = ((uint)(*(int*)(void*)((nint)test2 + 20)));
										}
										else
										{
											num9 = ((uint)(*(int*)(void*)((nint)test2 + 28)));
										}
										// The raw frequency is divided by 1000 and tagged kHz, so
										// a stored 250000 becomes 250.0.
										measurement4.Value = (double)((float)((float)(double)num9 / 1000.0));
										measurement4.Units = MeasUnits.KHz;
										measurement4.Precision = 1;
										singleMeasurement.AddParam(measurement4);
										frequencyTest.AddMeasurement(singleMeasurement);
									}
								}
								num = num + 1;
							}
							while (num < 2);
							num3 = num3 + 1;
						}
						while (num3 < 2);
						num4 = num4 + 1;
					}
					while (num4 < pairs.Length);
				}

				// The brief is attached only when a raw brief exists; otherwise it keeps whatever
				// the constructor gave it.
				resultBriefRaw = GetResultBriefRaw();
				if (resultBriefRaw != null)
				{
					frequencyTest.Brief = resultBriefRaw[(TestID)testType];
				}
				GC.KeepAlive(this);
				result = frequencyTest;
				return result;
			}
			GC.KeepAlive(this);
			return null;
		}

		/// <summary>
		/// Tdr and Tdx skip the record check at offset 188 and are judged only by the vector block
		/// at offset 216. Other tests need both checks to pass, and the end maps Main to 1 and any
		/// other end to 2 before Module1.wf decides.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasPlotData (TestID testType, CopperEnd end)
		{
			UVEC* ptr;
			URESULT* results;
			byte uluShareTestType;
			bool result;
			uluShareTestType = EnumConverter.UluShareTestType(testType);
			results = GetDtxResult();
			int num;
			switch (testType)
			{
				case TestID.Tdr:
				case TestID.Tdx:
					num = 1;
					break;
				default:
					num = 0;
					break;
			}
			if (results != null)
			{
				URESULT* uRESULT;
				int num2;
				if ((byte)num != 0 || Module1.wx((UREC*)((nint)results + 188), uluShareTestType, 0))
				{
					uRESULT = GetDtxResult();
					ptr = null;
					if (uRESULT != null)
					{
						ptr = (UVEC*)(*(int*)(void*)((nint)uRESULT + 216));
					}
					if (ptr == null)
					{
						GC.KeepAlive(this);
						return false;
					}

					if (end != CopperEnd.Main)
					{
						num2 = 2;
					}
					else
					{
						num2 = 1;
					}
					int num3;
					num3 = num2;
					result = Module1.wf(ptr, uluShareTestType, (byte)num3);
					GC.KeepAlive(this);
					return result;
				}
			}
			GC.KeepAlive(this);
			return false;
		}

		/// <summary>
		/// True when the vector pointer at offset 216 is non-zero, whatever tests it holds;
		/// HasPlotData(testType, end) gives the per-test answer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasPlotData()
		{
			URESULT* myRes = GetDtxResult();
			int num;
			if (myRes != null)
			{
				num = *(int*)(void*)((nint)myRes + 216);
			}
			else
			{
				num = 0;
			}
			GC.KeepAlive(this);
			int num2;
			if (num == 0)
			{
				num2 = 0;
			}
			else
			{
				num2 = 1;
			}
			return (byte)num2 != 0;
		}

		/// <summary>
		/// Frequency plots share one X series across all pairs and get a single limit curve keyed
		/// by PairID.NotSet. Time plots read X and Y per pair and have no limit curve.
		/// </summary>
		public unsafe virtual PlotDataTp GetPlotDataTp (TestID	testType, CopperEnd end)
		{
			PlotDataTp plotData;
			PairID pair;
			URESULT* results = GetDtxResult();
			// HasPlotData repeats the null check on the result and also decides whether any vector
			// data exists for this test and end.
			if (HasPlotData(testType, end) && results != null)
			{
				int num2;
				PlotDataTp plotData2;
				bool[] array;
				SeriesMeasurementLimit limitCurve;
				string text;
				UMAP* ptr2;
				FreqLimitInvalid freqLimitInvalid;
				double[] array2;
				double[] seriesTimeX;
				double[] seriesFreqY;
				int num;
				PairID[] pairs;
				int num3;
				num2 = ((*(byte*)(void*)results == 2) ? 1 : 0);
				plotData2 = (plotData = new PlotDataTp(testType, end, (byte)(((int)num2 == 1) ? 1 : 0) != 0));
				// A map whose type name, as returned by Module1.xh, contains "568A" sets Map568A;
				// a missing map or empty name leaves it false.
				ptr2 = (UMAP*)(*(int*)(void*)((nint)results + 196));
				if (ptr2 != null)
				{
					text = new string((sbyte*)(void*)Module1.xh((UMAP.MAP_TYPE)(*(int*)(void*)((nint)ptr2 + 20))));
					if (!string.IsNullOrEmpty(text) && text.Contains("568A"))
					{
						plotData2.Map568A = true;
					}
				}
				// Holds the shared frequency X series in frequency plots and each pair's own time
				// X series in time plots.
				seriesTimeX = null;
				if (!plotData2.TimeBased)
				{
					seriesTimeX = GetSeriesFreqX(testType);
					// Without a frequency X series no curve can be drawn, so the whole plot is
					// dropped rather than returned half filled.
					if (seriesTimeX == null)
					{
						GC.KeepAlive(this);
						return null;
					}
					array2 = GetSeriesFreqLimit(testType);
					plotData2.AddLimitCurve(array2, seriesTimeX, PairID.NotSet);
				}
				// Advances only when a time curve is actually added, so pairs with no data do not
				// shift the index used to set meters on the X axis.
				num = 0;
				pairs = plotData2.Pairs;
				num3 = 0;
				if (0 < pairs.Length)
				{
					do
					{
						pair = pairs[num3];
						if (plotData2.TimeBased)
						{
							seriesTimeX = GetSeriesTimeX(testType, pair);
							seriesFreqY = GetSeriesTimeY(testType, pair);
						}
						else
						{
							seriesFreqY = GetSeriesFreqY(testType, end, pair);
						}
						// A pair is plotted only when both its X and Y series were found;
						// otherwise it is skipped silently.
						if (seriesFreqY != null && seriesTimeX != null)
						{
							plotData2.AddPairCurve(seriesFreqY, seriesTimeX, pair);
							if (plotData2.TimeBased)
							{
								SeriesMeasurement seriesMeasurement = ((PlotData)plotData2)[num];
								num = num + 1;
								seriesMeasurement.XAxisUnits = MeasUnits.Meters;
							}
						}
						limitCurve = plotData2.GetLimitCurve(PairID.NotSet);
						// Invalid-point flags are added per pair to the single limit curve; time
						// plots have none and skip this.
						if (!plotData2.TimeBased && limitCurve != null)
						{
							array = GetSeriesFreqInvalid(testType, end, pair);
							if (array != null)
							{
								freqLimitInvalid = new FreqLimitInvalid(pair, array);
								limitCurve.AddInvalid(freqLimitInvalid);
							}
						}
						num3 = num3 + 1;
					}
					while (num3 < pairs.Length);
				}
				GC.KeepAlive(this);
				return plotData;
			}
			return null;
		}

		
		/// <summary>
		/// Same check as HasFrequencyTest, applied to a scalar test id.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasScalarTest(TestIDScalar testType)
		{
			byte uluShareTestType;
			URESULT* dtxResult;
			bool result;
			uluShareTestType = EnumConverter.UluShareTestType((TestID)testType);
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				result = Module1.wx((UREC*)((nint)dtxResult + 188), uluShareTestType, 0);
			}
			else
			{
				result = false;
			}
			GC.KeepAlive(this);
			return result;
		}
		
		/// <summary>
		/// Needs a map pointer at offset 196, a result type byte other than 2, and a map byte at
		/// offset 16 other than 5. These are the same conditions under which GetWireMapBitmap
		/// draws.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasWireMapTest ()
		{
			URESULT* dtxResult;
			int num;
			num = 0;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				UMAP* map;
				map = (UMAP*)(*(int*)(void*)((nint)dtxResult + 196));
				if (map != null && (byte)(((int)(*(byte*)(void*)dtxResult) == 2) ? 1 : 0) == 0 && *(byte*)(void*)((nint)map + 16) != 5)
				{
					num = 1;
				}
			}
			GC.KeepAlive(this);
			return (byte)num != 0;
		}

		/// <summary>
		/// Renders the wire map into a 280 by 220 24-bit bitmap and returns it as BMP file bytes.
		/// It returns null when wmTest is null or the conditions checked by HasWireMapTest fail.
		/// </summary>
		public unsafe virtual byte[] GetWireMapBitmap(WireMapTest wmTest)
		{
			Bitmap bitmap;
			WIREMAP_WIDGET* widget;
			MemoryStream memoryStream;
			IntPtr intPtr;
			IntPtr intPtr2;
			byte[] result;
			URESULT* dtxResult;
			WIREMAP_WIDGET* widgetMemory;
			UMAP* map;
			sbyte* ptr;
			sbyte* ptr2;
			Graphics graphics;
			result = null;
			if (wmTest != null)
			{
				dtxResult = GetDtxResult();
				if (dtxResult != null)
				{
					map = (UMAP*)(*(int*)(void*)((nint)dtxResult + 196));
					if (map != null && (byte)(((int)(*(byte*)(void*)dtxResult) == 2) ? 1 : 0) == 0)
					{
						IntPtr hGlobal;
						IntPtr hGlobal2;
						bool isUqId;
						byte b = *(byte*)(void*)((nint)map + 16);
						if (b != 5)
						{
							bitmap = new Bitmap(280, 220, PixelFormat.Format24bppRgb);
							graphics = Graphics.FromImage(bitmap);
							// The flag handed to Module1.qf is true when the int at offset 212 of
							// the result is zero.
							isUqId = (byte)(((*(int*)(void*)((nint)dtxResult + 212)) == 0) ? 1 : 0) != 0;
							// Module1.@new allocates the 440-byte block; if Module1.qf throws
							// before constructed is set, the finally block releases it with the
							// same size.
							widgetMemory = (WIREMAP_WIDGET*)(void*)Module1.@new(440u);
							bool constructed = false;
							try
							{
								if (widgetMemory != null)
								{
									widget = Module1.qf(widgetMemory, 0f, 0f, bitmap.Width, bitmap.Height, map, isUqId);
								}
								else
								{
									widget = null;
								}
								constructed = true;
							}
							finally
							{
								if (!constructed)
								{
									Module1.delete(widgetMemory, 440u);
								}
							}
							*(bool*)(void*)((nint)widget + 4) = wmTest.Meters;
							hGlobal = Marshal.StringToHGlobalAnsi(wmTest.LengthUnit);
							ptr = (sbyte*)hGlobal.ToPointer();
							*(int*)(void*)((nint)widget + 8) = (int)(nint)ptr;
							hGlobal2 = Marshal.StringToHGlobalAnsi(wmTest.MultiError);
							ptr2 = (sbyte*)hGlobal2.ToPointer();
							*(int*)(void*)((nint)widget + 12) = (int)(nint)ptr2;
							// Clears to white first because a new bitmap starts with all pixels
							// zero.
							graphics.FillRectangle(Brushes.White, 0, 0, bitmap.Width, bitmap.Height);
							Module1.qg(widget, graphics, 220f);
							memoryStream = new MemoryStream();
							bitmap.Save(memoryStream, ImageFormat.Bmp);
							// MemoryStream.ToArray still works after Close, so the bytes are
							// copied out once the stream is closed; an empty stream leaves the
							// result null.
							if ((int)memoryStream.Length > 0)
							{
								memoryStream.Close();
								result = memoryStream.ToArray();
							}
							// Frees the two HGlobal strings only after drawing, since the widget
							// still points at them until then.
							intPtr2 = new IntPtr(ptr);
							Marshal.FreeHGlobal(intPtr2);
							intPtr = new IntPtr(ptr2);
							Marshal.FreeHGlobal(intPtr);
						}
					}
				}
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Looks up test 10 with end code 1 and source and receive 2 and 2, the codes the coax rule
		/// in GetFrequencyTest uses for the Main end.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasTdrCoaxTest ()
		{
			bool result;
			uint num;
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				num = ((uint)(*(int*)(void*)((nint)dtxResult + 188 + 12)));
				if (num != 0 && Module1.xe((UFREQ*)num, 10, 1, 2, 2) != null)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			GC.KeepAlive(this);
			return (byte)(result ? 1 : 0) != 0;
		}

		/// <summary>
		/// Unlike HasTdrCoaxTest, this also rejects a test whose low three status bits equal 5, so
		/// it can return null even when HasTdrCoaxTest returned true.
		/// </summary>
		public unsafe virtual TdrCoaxTest GetTdrCoaxTest()
		{
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			if (dtxResult == null)
			{
				return null;
			}
			uint num = ((uint)(*(int*)(void*)((nint)dtxResult + 188 + 12)));
			if (num != 0)
			{
				U_FTEST* fTest = Module1.xe((UFREQ*)num, 10, 1, 2, 2);
				if (fTest != null && (byte)((uint)(*(byte*)(void*)((nint)fTest + 5)) & 7u) != 5)
				{
					SingleMeasurement singleMeasurement = new SingleMeasurement(TestID.Tdr);
					short num2;
					num2 = *(short*)(void*)((nint)fTest + 16);
					// The first value is stored in tenths, so a raw -35 becomes -3.5 dBm.
					MeasParam param1 = new MeasParam(1, (double)((float)((double)num2 / 10.0)), MeasUnits.Dbm, 1);
					singleMeasurement.AddParam(param1);
					if (!Module1.pk(fTest))
					{
						// Reads offset 18 as an unsigned short and casts back to short, which
						// keeps the same 16 bits and so the same sign as a direct short read.
						num2 = (short)(*(ushort*)(void*)((nint)fTest + 18));
						MeasParam param2 = new MeasParam(3, (double)((float)((double)num2 / 10.0)), MeasUnits.Dbm, 1);
						singleMeasurement.AddParam(param2);
					}
					byte b = (byte)((uint)(*(byte*)(void*)((nint)fTest + 5)) & 7u);
					singleMeasurement.Status = EnumConverter.Status(b, false);
					// The length comes from Module1.pl with true and is stored as a meters
					// parameter with two decimals.
					float num3 = Module1.pl((U_TTEST*)(void*)fTest, true);
					MeasParam lengthParam = new MeasParam(21, (double)num3, MeasUnits.Meters, 2);
					singleMeasurement.AddParam(lengthParam);
					TdrCoaxTest obj = new TdrCoaxTest();
					obj.Measurement = singleMeasurement;
					GC.KeepAlive(this);
					TdrCoaxTest result = obj;
					return result;
				}
			}
			GC.KeepAlive (this);
			return null;
		}

		/// <summary>
		/// This record type reports no noise test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasNoise()
		{
			return false;
		}
		/// <summary>
		/// Labels depend only on the test type, not on the stored result.
		/// </summary>
		public virtual TwistedPairLabels GetPairLabels(TestID testType)
		{
			return new TwistedPairLabels(testType);
		}

		/// <summary>
		/// True when Module1.wc(loss, 32) and Module1.wb for the converted end both hold. End1 has
		/// one more route: when the End1 check fails and the same check with end code 2 also fails,
		/// a non-null Module1.xb(loss, 36, 0, 0) still counts as a loss test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasLossTest(FiberEnd end)
		{
			UFIBER* loss;
			int num;
			URESULT* dtxResult = GetDtxResult();
			byte b = EnumConverter.UluShareFiberEnd(end);
			if (dtxResult != null)
			{
				loss = (UFIBER*)(*(int*)(void*)((nint)dtxResult + 204));
				if (loss != null)
				{
					if (Module1.wc(loss, 32) && Module1.wb(loss, b))
					{
						GC.KeepAlive(this);
						return true;
					}
					if (end == FiberEnd.End1)
					{
						if (Module1.wc(loss, 32) && Module1.wb(loss, 2))
						{
							num = 1;
						}
						else
						{
							num = 0;
						}
						if ((byte)num == 0 && Module1.xb(loss, 36, 0, 0) != null)
						{
							GC.KeepAlive(this);
							return true;
						}
					}
				}
			}
			GC.KeepAlive(this);
			return false;
		}

		/// <summary>
		/// Checks the record at offset 188 for code 32 first, and only when that fails falls back
		/// to Module1.xb(loss, 36, 0, 0) on the fiber block.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasLossTest()
		{
			URESULT* dtxResult = GetDtxResult();
			bool hasLoss;
			if (dtxResult != null)
			{
				hasLoss = Module1.wx((UREC*)((nint)dtxResult + 188), 32, 0);
			}
			else
			{
				hasLoss = false;
			}
			bool num2;
			num2 = hasLoss;
			if (!hasLoss && dtxResult != null)
			{
				UFIBER* loss = (UFIBER*)(*(int*)(void*)((nint)dtxResult + 204));
				if (loss != null)
				{
					bool ob;
					if ((nint)Module1.xb(loss, 36, 0, 0) == 0)
					{
						ob = num2;
					}
					else
					{
						ob = true;
					}
					num2 = ob;
				}
			}
			GC.KeepAlive(this);
			return num2;
		}

		/// <summary>
		/// Same shape as the end-specific loss check, using code 34 and no fallback.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasPowerTest(FiberEnd end)
		{
			UFIBER* loss;
			URESULT* results;
			byte fiberEnd;
			results = GetDtxResult();
			fiberEnd = EnumConverter.UluShareFiberEnd(end);
			if (results != null)
			{
				loss = (UFIBER*)(*(int*)(void*)((nint)results + 204));
				if (loss != null && Module1.wc(loss, 34) && Module1.wb(loss, fiberEnd))
				{
					GC.KeepAlive(this);
					return true;
				}
			}
			GC.KeepAlive(this);
			return false;
		}

		/// <summary>
		/// Asks the record at offset 188 for code 34, without looking at the fiber block.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasPowerTest()
		{
			URESULT* results;
			int num;
			results = GetDtxResult();
			if (results != null)
			{
				num = ((Module1.wx((UREC*)((nint)results + 188), 34, 0)) ? 1 : 0);
			}
			else
			{
				num = 0;
			}
			GC.KeepAlive(this);
			return (byte)num != 0;
		}

		/// <summary>
		/// Multi-fiber tests are not reported by this record type: both overloads answer false and
		/// GetMultiTest returns null.
		/// </summary>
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
		/// Passes the question to m_otdrTrec and answers false when it is absent.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasOtdrTest(FiberEnd end)
		{
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			TestRecordOptiFiber testRecordOptiFiber;
			testRecordOptiFiber = m_otdrTrec;
			return (testRecordOptiFiber != null) ? ((byte)(testRecordOptiFiber.HasOtdrTest(end) ? 1 : 0) != 0) : false;
		}

		/// <summary>
		/// Any held OTDR record counts, without asking which ends it covers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasOtdrTest()
		{
			URESULT* dtxResult;
			int num;
			dtxResult = GetDtxResult();
			if (m_otdrTrec != null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			return (byte)num != 0;
		}

		/// <summary>
		/// Gets the OTDR test from m_otdrTrec, attaches the brief for the matching end and, when
		/// applyModifications is true, applies the base record's OTDR modifications.
		/// </summary>
		private unsafe OtdrTest GetOtdrTest(FiberEnd end, [MarshalAs(UnmanagedType.U1)] bool applyModifications)
		{
			// A bidirectional average is never built here; see GenerateOtdrBidirAvgFromResult.
			if (end == FiberEnd.BidirAvg)
			{
				return null;
			}
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			TestRecordOptiFiber optiOtdrTrec;
			OtdrTest otdrTest;
			ResultBrief resultBriefRaw;
			TestBrief brief;
			optiOtdrTrec = m_otdrTrec;
			otdrTest = ((optiOtdrTrec != null) ? optiOtdrTrec.GetOtdrTest(end) : null);
			if (otdrTest == null)
			{
				return null;
			}
			resultBriefRaw = GetResultBriefRaw();
			if (resultBriefRaw != null)
			{
				// Every end other than End1 takes the OtdrEnd2 brief.
				if (end == FiberEnd.End1)
				{
					brief = resultBriefRaw[TestID.OtdrEnd1];
				}
				else
				{
					brief = resultBriefRaw[TestID.OtdrEnd2];
				}
				otdrTest.Brief = brief;
			}
			if (applyModifications)
			{
				base.ApplyOtdrModificationsToTest (otdrTest);
			}
			return otdrTest;
		}

		/// <summary>
		/// The public path always applies modifications; GetOtdrTestUnmodified is the only way to
		/// skip them.
		/// </summary>
		public virtual OtdrTest GetOtdrTest(FiberEnd end)
		{
			return GetOtdrTest (end, true);
		}

		/// <summary>
		/// Builds a temporary TestRecordOptiFiber from the first 32-bit field of the OTDR block at
		/// offset 236 instead of using m_otdrTrec. It returns null when any pointer on that path is
		/// zero.
		/// </summary>
		public unsafe virtual OtdrPlotData GetOtdrPlotData(FiberEnd end, [MarshalAs(UnmanagedType.U1)] bool forceFullData)
		{
			UOTDR* otdr;
			ValteVikFiberResult* valteVikRes;
			URESULT* dtxResult;
			TestRecordOptiFiber optiOtdrTrec;
			OtdrPlotData result;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				otdr = (UOTDR*)(*(int*)(void*)((nint)dtxResult + 236));
				if (otdr != null)
				{
					valteVikRes = (ValteVikFiberResult*)(*(int*)(void*)otdr);
					if (valteVikRes != null)
					{
						optiOtdrTrec = new TestRecordOptiFiber((ValteVikResult*)valteVikRes);
						// The result is taken before the temporary record is disposed.
						result = optiOtdrTrec.GetOtdrPlotData(end, forceFullData);

						((IDisposable)optiOtdrTrec).Dispose();
						GC.KeepAlive(this);
						return result;
					}
				}
			}
			GC.KeepAlive(this);
			return null;
		}
		
		/// <summary>
		/// Reads m_pRes directly rather than calling GetDtxResult and passes the first field of the
		/// OTDR block to the static loader; false when that block pointer is zero.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool LoadBellcoreData(OtdrPlotData plotData, FiberEnd end)
		{
			UOTDR* otdr;
			otdr = (UOTDR*)(*(int*)(void*)((nint)m_pRes + 236));
			if (otdr != null)
			{
				int num;
				num = *(int*)(void*)otdr;
				GC.KeepAlive(this);
				return TestRecordOptiFiber.LoadBellcoreDataStatic((ValteVikResult*)num, plotData, end);
			}
			GC.KeepAlive(this);
			return false;
		}
		
		/// <summary>
		/// This record type has no span tester.
		/// </summary>
		public virtual OtdrSpan GetSpanTester ()
		{
			return null;
		}

		public virtual OtdrTest GetOtdrTestUnmodified(FiberEnd end)
		{
			return GetOtdrTest(end, false);
		}

		/// <summary>
		/// Stored bidirectional average tables and tests are not reported here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasOtdrBidirAvgTable()
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasOtdrBidirAvgTest()
		{
			return false;
		}

		public virtual OtdrBidirAvgTest GetOtdrBidirAvgTable()
		{
			return null;
		}
		
		/// <summary>
		/// Both records must be of exactly this runtime type and both must hold an OTDR record; in
		/// every other case the answer is MergedInconsistentModel.
		/// </summary>
		public unsafe virtual OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult(TestRecord testRecEnd2)
		{
			if (testRecEnd2 != null && !(testRecEnd2.GetType() != base.GetType()))
			{
				TestRecordDtx testRecordDtx;
				URESULT* myRes;
				URESULT* otherRes;
				TestRecordOptiFiber optiOtdrTrec;
				TestRecordOptiFiber otherOptiOtdrTrec;
				
				testRecordDtx = (TestRecordDtx)testRecEnd2;
				myRes = GetDtxResult();
				otherRes = testRecordDtx.GetDtxResult();
				optiOtdrTrec = m_otdrTrec;
				otherOptiOtdrTrec = testRecordDtx.m_otdrTrec;
				if (optiOtdrTrec != null && otherOptiOtdrTrec != null)
				{
					return optiOtdrTrec.GenerateOtdrBidirAvgFromResult((TestRecord)otherOptiOtdrTrec);
				}
			}
			return new OtdrBidirAvgGenStatus(ErrorID.MergedInconsistentModel);
		}
		
		/// <summary>
		/// Without an OTDR record the answer is MergedInconsistentModel.
		/// </summary>
		public unsafe virtual OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult()
		{
			URESULT* dtxResult;
			TestRecordOptiFiber optiOtdrTrec;
			dtxResult = GetDtxResult();
			optiOtdrTrec = m_otdrTrec;
			if (optiOtdrTrec != null)
			{
				return optiOtdrTrec.GenerateOtdrBidirAvgFromResult();
			}
			return new OtdrBidirAvgGenStatus(ErrorID.MergedInconsistentModel);
		}

		/// <summary>
		/// Channel map, fault map, event map and real-time OTDR queries are not supported here: the
		/// Has methods answer false and the getters return null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasChannelMapTest()
		{
			return false;
		}

		public virtual ChannelMapTest GetChannelMapTest()
		{
			return null;
		}

		public virtual OtdrTest GetChannelMapOtdrTest()
		{
			return null;
		}

		public virtual OtdrPlotData GetChannelMapPlotData()
		{
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasFaultMapTest()
		{
			return false;
		}

		public virtual FaultMapTest GetFaultMapTest()
		{
			return null;
		}

		public virtual OtdrTest GetFaultMapOtdrTest()
		{
			return null;
		}

		public virtual OtdrPlotData GetFaultMapPlotData()
		{
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasEventMapTest()
		{
			return false;
		}

		public virtual OtdrTest GetEventMapTest()
		{
			return null;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasRealTimeOtdrTest(FiberEnd end)
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasRealTimeOtdrTest()
		{
			return false;
		}

		public virtual OtdrTest GetRealTimeOtdrTest(FiberEnd end)
		{
			return null;
		}

		public virtual OtdrPlotData GetRealTimeOtdrPlotData(FiberEnd end)
		{
			return null;
		}

		/// <summary>
		/// True when the network block pointer at offset 232 is non-zero.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool HasNetworkTest()
		{
			bool result;
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				int num;
				if (*(int*)(void*)((nint)dtxResult + 232) == 0)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				result = (byte)num != 0;
			}
			else
			{
				result = false;
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Copies the network block at offset 232 into a NetworkTest: eleven ints at offsets 0 to
		/// 40 become enum fields, two IP blocks give the address and mask, and a list of up to 26
		/// pointers from offset 140 becomes ping tests.
		/// </summary>
		public unsafe virtual NetworkTest GetNetworkTest()
		{
			URESULT* dtxResult;
			NET_TEST* res;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				res = (NET_TEST*)(*(int*)(void*)((nint)dtxResult + 232));
				if (res != null)
				{
					NetworkTest networkTest;
					networkTest = new NetworkTest();
					NET_TEST* ptr;
					int num;
					IP_TEST* ptr2;
					IP* ptr3;
					uint num2;
					uint num3;
					IP* ptr4;
					PingTest pingTest;
					ResultBrief resultBriefRaw;
					int num4;
					int num5;
					NET_TEST* ptr5;
					int num6;
					NET_TEST* ptr6;
					// A result type byte of 3 marks the network test as fiber.
					num4 = ((*(byte*)(void*)dtxResult == 3) ? 1 : 0);
					networkTest.Fiber = ((byte)(((int)num4 == 1) ? 1 : 0) != 0);
					networkTest.ConnectionSpeed = (NetworkTest.Speed)(*(int*)(void*)res);
					networkTest.ConnectionStatus = (NetworkTest.ConnectStatus)(*(int*)(void*)((nint)res + 4));
					networkTest.ConnectionStatus10 = (NetworkTest.ConnectStatus)(*(int*)(void*)((nint)res + 8));
					networkTest.ConnectionStatus100 = (NetworkTest.ConnectStatus)(*(int*)(void*)((nint)res + 12));
					networkTest.ConnectionStatus1000 = (NetworkTest.ConnectStatus)(*(int*)(void*)((nint)res + 16));
					networkTest.Mdi = (NetworkTest.MDI)(*(int*)(void*)((nint)res + 20));
					networkTest.Polarity = (NetworkTest.Polar)(*(int*)(void*)((nint)res + 24));
					networkTest.PoeStatus = (NetworkTest.PoeStat)(*(int*)(void*)((nint)res + 28));
					networkTest.PoePairs = (NetworkTest.PoePrs)(*(int*)(void*)((nint)res + 32));
					networkTest.IPAssignment = (NetworkTest.IP_Assignment)(*(int*)(void*)((nint)res + 36));
					networkTest.StatusDHCP = (NetworkTest.DHCPStatus)(*(int*)(void*)((nint)res + 40));
					// Each IP block keeps its address as the int 28 bytes in; the blocks start at
					// offsets 44 and 92.
					ptr3 = (IP*)((nint)res + 44);
					if (ptr3 != null)
					{
						num2 = ((uint)(*(int*)(void*)((nint)ptr3 + 28)));
					}
					else
					{
						num2 = 0u;
					}
					networkTest.IPAddress = ConvertIpAddress(num2);
					ptr4 = (IP*)((nint)res + 92);
					if (ptr4 != null)
					{
						num3 = ((uint)(*(int*)(void*)((nint)ptr4 + 28)));
					}
					else
					{
						num3 = 0u;
					}
					networkTest.SubnetMask = ConvertIpAddress(num3);
					num5 = 0;
					// ptr5 walks the ping pointers from offset 140, and ptr6 begins one slot later
					// so the counting loop can test two slots per step.
					ptr6 = (NET_TEST*)((nint)res + 144);
					ptr5 = (NET_TEST*)((nint)res + 140);
					while (true)
					{
						// Counts the leading non-zero slots from offset 140, capped at 26. With
						// slots 140, 144 and 148 non-zero and 152 zero, the first step adds 2 and
						// the second finds 148 set and 152 zero and adds 1, giving 3 pings.
						num6 = 0;
						ptr = ptr6;
						do
						{
							if (*(int*)(void*)((nint)ptr - 4) == 0)
							{
								break;
							}
							if (*(int*)(void*)ptr == 0)
							{
								num6 = num6 + 1;
								break;
							}
							num6 = num6 + 2;
							ptr = (NET_TEST*)((nint)ptr + 8);
						}
						while (num6 < 26);
						// The count is recomputed on every round, and the loop ends once that many
						// pings have been added.
						if (num5 >= num6)
						{
							break;
						}
						if (num5 < 26)
						{
							ptr2 = (IP_TEST*)(*(int*)(void*)ptr5);
						}
						else
						{
							ptr2 = null;
						}
						pingTest = ConvertIpTest(ptr2);
						networkTest.AddPing(pingTest);
						num5 = num5 + 1;
						ptr5 = (NET_TEST*)((nint)ptr5 + 4);
					}
					resultBriefRaw = GetResultBriefRaw();
					if (resultBriefRaw != null)
					{
						networkTest.Brief = resultBriefRaw[TestID.Network];
					}
					GC.KeepAlive(this);
					return networkTest;
				}
			}
			GC.KeepAlive(this);
			return null;
		}

		/// <summary>
		/// Loads spec.udb and cables.udb from path only when nothing is loaded yet. The names are
		/// appended straight to path, so "C:\db\" gives "C:\db\spec.udb" and path needs its
		/// trailing separator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool InitSpecDb(string path, string dbVersion)
		{
			// When already loaded, dbVersion is not checked again and the call returns true.
			if (!m_specDbLoaded)
			{
				Module1.vp();
				IntPtr hGlobal;
				sbyte* ptr;
				IntPtr hGlobal2;
				hGlobal = Marshal.StringToHGlobalAnsi(path + "spec.udb");
				ptr = (sbyte*)hGlobal.ToPointer();
				hGlobal2 = Marshal.StringToHGlobalAnsi(path + "cables.udb");
				sbyte* ptr2 = (sbyte*)hGlobal2.ToPointer();
				m_specDbLoaded = (byte)((Module1.vo(Module1.SPEC_MgrP, ptr, ptr2) == FILE_STAT.SUCCESS) ? 1 : 0) != 0;
				// After a successful load, the version string read from offset 48524 of SPEC_MgrP
				// must equal dbVersion exactly; on a mismatch the flag goes back to false, so the
				// next call tries to load again.
				if (m_specDbLoaded && new string((sbyte*)(*(int*)(void*)((nint)Module1.SPEC_MgrP + 48524))) != dbVersion)
				{
					m_specDbLoaded = false;
				}
			}
			GC.KeepAlive(this);
			return m_specDbLoaded;
		}

		/// <summary>
		/// Calls Module1.vn only when a load succeeded, then clears the shared flag for every
		/// instance.
		/// </summary>
		public virtual void CloseSpecDb()
		{
			if (m_specDbLoaded)
			{
				Module1.vn();
				m_specDbLoaded = false;
			}
			GC.KeepAlive(this);
		}
		
		/// <summary>
		/// A copper record for which Module1.vz(result, true) is non-null uses Module1.vz for the
		/// name; any other record uses Module1.vy. An empty string means no result.
		/// </summary>
		private unsafe string ModuleName([MarshalAs(UnmanagedType.U1)] bool main)
		{
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				// The test always passes true, whichever end was asked for, and then reads the
				// requested end.
				if (IsCopper() && Module1.vz(dtxResult, true) != null)
				{
					string result;
					result = new string(Module1.vz(dtxResult, main));
					GC.KeepAlive(this);
					return result;
				}
				string result2;
				result2 = new string(Module1.vy(dtxResult, main));
				GC.KeepAlive(this);
				return result2;
			}
			GC.KeepAlive(this);
			return "";
		}

		/// <summary>
		/// Chooses between Module1.vx and Module1.vw by the same copper and Module1.vz test as
		/// ModuleName.
		/// </summary>
		private unsafe string ModuleSerialNumber([MarshalAs(UnmanagedType.U1)] bool main)
		{
			URESULT* dtxResult;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				if (IsCopper() && Module1.vz(dtxResult, true) != null)
				{
					string result;
					result = new string(Module1.vx(dtxResult, main));
					GC.KeepAlive(this);
					return result;
				}
				string result2;
				result2 = new string(Module1.vw(dtxResult, main));
				GC.KeepAlive(this);
				return result2;
			}
			GC.KeepAlive (this);
			return "";
		}

		/// <summary>
		/// The copper branch returns the base date unchanged; other records add the seconds from
		/// Module1.vv, so a count of 86400 gives one day after LwDataDate.Default1970.
		/// </summary>
		private unsafe DateTime ModuleCalDate([MarshalAs(UnmanagedType.U1)] bool main)
		{
			URESULT* dtxResult;
			DateTime result;
			result = LwDataDate.Default1970;
			dtxResult = GetDtxResult();
			if (dtxResult != null)
			{
				if (IsCopper() && Module1.vz(dtxResult, true) != null)
				{
					GC.KeepAlive(this);
					return result;
				}
				result = result.AddSeconds(Module1.vv(dtxResult, main));
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// The reverse of ModuleCalDate: only the copper branch adds seconds, here from Module1.vu;
		/// all other cases return LwDataDate.Default1970.
		/// </summary>
		private unsafe DateTime TesterCalDate([MarshalAs(UnmanagedType.U1)] bool main)
		{
			URESULT* dtxResult;
			DateTime result;
			result = LwDataDate.Default1970;
			dtxResult = GetDtxResult();
			if (dtxResult != null && IsCopper() && Module1.vz(dtxResult, true) != null)
			{
				result = result.AddSeconds(Module1.vu(dtxResult, main));
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// HostToNetworkOrder swaps the bytes, and the uint mask turns a negative int into its
		/// unsigned long value, which IPAddress accepts. On a little-endian host 0xC0A80001 becomes
		/// 0x0100A8C0 and prints as 192.168.0.1.
		/// </summary>
		private IPAddress ConvertIpAddress(uint uluIpAddr)
		{
			return new IPAddress(IPAddress.HostToNetworkOrder((int)uluIpAddr) & 0xFFFFFFFFu);
		}

		/// <summary>
		/// The point count comes from Module1.vt and each value from Module1.xa on the range at
		/// offset 4 of the vector block. It returns null when there is no result or no vector
		/// block.
		/// </summary>
		private unsafe double[] GetSeriesFreqX(TestID testId)
		{
			int num;
			UVEC* seriesPtr;
			double[] array;
			URESULT* results;
			float num2;
			UVEC* seriesPtr2;
			byte btest;
			btest = EnumConverter.UluShareTestType(testId);
			results = GetDtxResult();
			if (results != null)
			{
				seriesPtr = (UVEC*)(*(int*)(void*)((nint)results + 216));
				if (seriesPtr != null)
				{
					num = ((int)Module1.vt(seriesPtr, btest));
					array = new double[num];
					int num3;
					num3 = 0;
					if (0 < num)
					{
						seriesPtr2 = (UVEC*)((nint)seriesPtr + 4);
						do
						{
							// Raw values are divided by 1000 in single precision, so 1000000
							// becomes 1000.0.
							num2 = (float)((float)(double)Module1.xa((VEC_RANGE*)seriesPtr2, (uint)num3) / 1000.0);
							array[num3] = (double)num2;
							num3 = num3 + 1;
						}
						while (num3 < num);
					}
					GC.KeepAlive(this);
					return array;
				}
			}
			GC.KeepAlive(this);
			return null;
		}

		/// <summary>
		/// Always asks for end code 1, whatever end the plot was built for, and applies the coax
		/// codes 2 and 2 as GetFrequencyTest does.
		/// </summary>
		private unsafe double[] GetSeriesTimeX(TestID testId, PairID pair)
		{
			int num;
			RESULT_VEC_DATA* vecData;
			double[] array;
			UVEC* seriesPtr;
			byte bTest;
			byte bsource;
			byte br;
			URESULT* results;
			double num2;
			bTest = EnumConverter.UluShareTestType(testId);
			results = GetDtxResult();
			bsource = EnumConverter.UluShareSrcPair(pair);
			br = EnumConverter.UluShareRcvPair(pair);
			if (pair == PairID.COAX)
			{
				br = 2;
				bsource = 2;
			}
			if (results != null)
			{
				seriesPtr = (UVEC*)(*(int*)(void*)((nint)results + 216));
				if (seriesPtr != null)
				{
					vecData = Module1.vs(seriesPtr, bTest, 1, bsource, br);
					if (vecData != null)
					{
						// The first unsigned short of the vector data holds the point count, so an
						// empty series gives an empty array rather than null.
						num = (int)(*(ushort*)(void*)vecData);
						array = new double[num];
						int num3;
						num3 = 0;
						if (0 < num)
						{
							do
							{
								num2 = Module1.vr(vecData, (uint)num3);
								array[num3] = num2;
								num3 = num3 + 1;
							}
							while (num3 < num);
						}
						GC.KeepAlive(this);
						return array;
					}
				}
			}
			GC.KeepAlive(this);
			return null;
		}

		/// <summary>
		/// Unlike the time series, this one uses the requested end, converted by UluShareCopperEnd,
		/// and reads values with Module1.pu.
		/// </summary>
		private unsafe double[] GetSeriesFreqY(TestID testId, CopperEnd end, PairID pair)
		{
			int num;
			RESULT_VEC_DATA* vecData;
			double[] array;
			UVEC* seriesPtr;
			URESULT* results;
			byte bTest;
			byte br;
			byte bsource;
			byte b;
			double num2;
			bTest = EnumConverter.UluShareTestType(testId);
			b = EnumConverter.UluShareCopperEnd(end);
			bsource = EnumConverter.UluShareSrcPair(pair);
			br = EnumConverter.UluShareRcvPair(pair);
			if (pair == PairID.COAX)
			{
				br = 2;
				bsource = 2;
			}
			results = GetDtxResult();
			if (results != null)
			{
				seriesPtr = (UVEC*)(*(int*)(void*)((nint)results + 216));
				if (seriesPtr != null)
				{
					vecData = Module1.vs(seriesPtr, bTest, b, bsource, br);
					if (vecData != null)
					{
						num = (int)(*(ushort*)(void*)vecData);
						array = new double[num];
						int num3;
						num3 = 0;
						if (0 < num)
						{
							do
							{
								num2 = Module1.pu((VEC_DATA*)vecData, (ushort)num3);
								array[num3] = num2;
								num3 = num3 + 1;
							}
							while (num3 < num);
						}
						GC.KeepAlive(this);
						return array;
					}
				}
			}
			GC.KeepAlive(this);
			return null;
		}
		/// <summary>
		/// Uses the same lookup as GetSeriesTimeX with end code 1, but reads values with Module1.pu
		/// instead of Module1.vr.
		/// </summary>
		private unsafe double[] GetSeriesTimeY(TestID testId, PairID pair)
		{
			int num;
			RESULT_VEC_DATA* vecData;
			double[] array;
			UVEC* seriesPtr;
			URESULT* results;
			byte bTest;
			byte ubsource;
			byte ubr;
			double num2;
			bTest = EnumConverter.UluShareTestType(testId);
			ubsource = EnumConverter.UluShareSrcPair(pair);
			ubr = EnumConverter.UluShareRcvPair(pair);
			if (pair == PairID.COAX)
			{
				ubr = 2;
				ubsource = 2;
			}
			results = GetDtxResult();
			if (results != null)
			{
				seriesPtr = (UVEC*)(*(int*)(void*)((nint)results + 216));
				if (seriesPtr != null)
				{
					vecData = Module1.vs(seriesPtr, bTest, 1, ubsource, ubr);
					if (vecData != null)
					{
						num = (int)(*(ushort*)(void*)vecData);
						array = new double[num];
						int num3;
						num3 = 0;
						if (0 < num)
						{
							do
							{
								num2 = Module1.pu((VEC_DATA*)vecData, (ushort)num3);
								array[num3] = num2;
								num3 = num3 + 1;
							}
							while (num3 < num);
						}
						GC.KeepAlive(this);
						return array;
					}
				}
			}
			GC.KeepAlive(this);
			return null;
		}
		
		/// <summary>
		/// Runs only if Dispose() was never called, since Dispose() suppresses finalization.
		/// </summary>
		~TestRecordDtx()
		{
			Dispose(false);
		}
		
		/// <summary>
		/// Both branches end in aac, directly or through DisposeManaged, so native cleanup happens
		/// on either path.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				aac();
			}
		}
		/// <summary>
		/// Suppressing finalization after Dispose(true) keeps the finalizer from calling aac a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
