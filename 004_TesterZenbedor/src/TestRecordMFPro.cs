/*
 * Turns a tester's native result records into the managed result model by reading unmanaged memory
 * at fixed byte offsets. There are two sources: a summary record reached through GetMFProRec and a
 * 12-fiber bundle reached through GetMFProBundle; where both could supply a value, the summary is
 * preferred. ExtractMetaDataFromResult and GetTestMetaData build record-level and tester-level
 * metadata. The Has* methods report the test kind from the first two bytes of a record, and
 * GetMultiTest walks the bundle to build per-fiber loss or power measurements. Dispose releases
 * the native buffer held in m_pRecBuf.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TesterInterfaceBase;

namespace TesterZenbedor
{
    public unsafe partial class TestRecordMFPro : TestRecord, IFiberResult, IDisposable
    {
        /// <summary>
        /// Summary record. The Has* methods need its byte 0 to be positive, and its byte 1 selects
        /// loss (zero) or power (positive).
        /// </summary>
        private MFPRO_SUMMARY* m_pRec;
        /// <summary>
        /// Bundle record. GetMultiTest treats it as 12 consecutive 36-byte fiber blocks, and its
        /// first two bytes gate the loss or power branch.
        /// </summary>
        private MFPRO_BUNDLE * m_pBundle;
        /// <summary>
        /// Native buffer owned by this object and released only through FreeRecordBuffer.
        /// </summary>
        private sbyte * m_pRecBuf;
        /// <summary>
        /// Tester-level data (site, operator, cable, serial number, software version, first-use
        /// time). When it is null, ExtractMetaDataFromResult leaves those fields unset and
        /// GetTestMetaData returns null.
        /// </summary>
        private TesterGeneric m_tGen;
        /// <summary>
        /// Filled by the first successful GetTestMetaData call and returned unchanged by every
        /// later call.
        /// </summary>
        private TestMetaData m_testMetaData;

        #region Constructors

        /// <summary>
        /// With every pointer null, FreeRecordBuffer does nothing until a buffer is attached.
        /// </summary>
        public TestRecordMFPro()
        {
            m_pRec = null;
            m_pBundle = null;
            m_pRecBuf = null;
        }

        #endregion

        #region Destructors
        /// <summary>
        /// Reached from Dispose(true); its only work is releasing the native buffer.
        /// </summary>
        private void Destroy()
        {
            FreeRecordBuffer();
        }

        /// <summary>
        /// Can be called more than once: the pointer is nulled after Module1.delete, so a repeated
        /// Dispose finds null and skips the delete.
        /// </summary>
        private void FreeRecordBuffer()
        {
            sbyte * recBuf = m_pRecBuf;
            if ((nint)recBuf != 0)
            {
                Module1.delete(recBuf);
                m_pRecBuf = null;
            }
            // Keeps this object reachable until after the native call, so the collector cannot
            // reclaim it while its raw pointer is still in use.
            GC.KeepAlive(this);
        }

        #endregion

        #region Override

        /// <summary>
        /// Uses the summary record if present, otherwise the bundle, and returns null when both are
        /// null.
        /// </summary>
        protected override RecordMetaData ExtractMetaDataFromResult()
        {
            uint testTime;
            sbyte * cableId;
            MFPRO_SUMMARY * rec = GetMFProRec();
            MFPRO_BUNDLE * bundle = GetMFProBundle();
            TesterGeneric testerGeneric;
            if ((nint)rec == 0)
            {
                if ((nint)bundle == 0)
                {
                    return null;
                }
                else
                {
                    // Bundle path: the test time is the 32-bit value at offset 20 (the same offset
                    // as in the summary), and the cable ID is the null-terminated string starting
                    // at offset 432.
                    testTime = (uint)*((int *)((nint)bundle + 20));
                    cableId = (sbyte *)((nint)bundle + 432);
                }
            }
            else
            {
                // Summary path: the cable ID string starts at offset 36 instead of 432.
                testTime = (uint)*((int *)((nint)rec + 20));
                cableId = (sbyte *)((nint)rec + 36);
            }
            // Status is set to Pass regardless of the per-measurement statuses built in
            // GetMultiTest. The test time counts seconds after LwDataDate.Default1970, so testTime
            // = 86400 gives one day after that base.
            RecordMetaData recordMetaData = new RecordMetaData();
            ((RecordSummary)recordMetaData).Platform = ResultPlatform.MultiFiberPro;
            ((RecordSummary)recordMetaData).CableID = new string(cableId);
            ((RecordSummary)recordMetaData).Status = ResultStatus.Pass;
            ((RecordSummary)recordMetaData).TestDate = LwDataDate.Default1970.AddSeconds(testTime);
            ((RecordSummary)recordMetaData).Media = MediaType.Fiber;
            // Project, operator and cable type come only from m_tGen; without it they stay unset.
            testerGeneric = m_tGen;
            if (testerGeneric != null)
            {
                ((RecordSummary)recordMetaData).Project = testerGeneric.Site;
                recordMetaData.Operator = m_tGen.Operator;
                recordMetaData.CableType = m_tGen.Cable;
            }
            return recordMetaData;
        }

        /// <summary>
        /// Returns this object as the copper interface when IsCopper is true, otherwise null.
        /// </summary>
        public override ICopperResult GetCopperInterface()
        {
            ICopperResult result;
            if (IsCopper())
            {
                result = (ICopperResult)this;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Hands out this object as IFiberResult only when IsFiber is true; callers must treat null
        /// as having no fiber data.
        /// </summary>
        public override IFiberResult GetFiberLossPowerInterface()
        {
            TestRecordMFPro result;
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
        /// The result does not depend on testType. One TestMetaData is built from whichever record
        /// exists and then cached for all later calls.
        /// </summary>
        public override TestMetaData GetTestMetaData(TestID testType)
        {
            TestMetaData result;
            if (m_testMetaData != null)
            {
                result = m_testMetaData;
            }
            else
            {
                MFPRO_SUMMARY * rec = GetMFProRec();
                MFPRO_BUNDLE * pBundle = GetMFProBundle();
                // Nothing is cached on this path, so a later call made after m_tGen or a record
                // becomes available will build the metadata then.
                if (((nint)rec == 0 && (nint)pBundle == 0) || m_tGen == null)
                {
                    result = null;
                }
                else
                {
                    uint testTime;
                    uint calTime;
                    // The test time and calibration time are the 32-bit values at offsets 20 and
                    // 28, taken from the summary when it is present.
                    if ((nint)rec != 0)
                    {
                        testTime = *((uint *)((nint)rec + 20));
                        calTime = *((uint *)((nint)rec + 28));
                    }
                    else
                    {
                        testTime = *((uint *)((nint)pBundle + 20));
                        calTime = *((uint *)((nint)pBundle + 28));
                    }
                    // A calibration time of 0 leaves both the calibration date and the calibration
                    // start date at the 1970 base.
                    DateTime calDate = LwDataDate.Default1970;
                    DateTime calStartDate = LwDataDate.Default1970;
                    if (calTime > 0)
                    {
                        calDate = LwDataDate.GetDateTime(calTime);
                        long firstUse = m_tGen.FirstUseTimeSpan1970;
                        // The start date becomes the first-use date capped at calibration plus one
                        // year, and this happens only when first use falls after calibration.
                        // First use three months after calibration gives that first-use date, two
                        // years after gives calibration plus one year, and first use before
                        // calibration leaves the 1970 base.
                        if (firstUse > 0)
                        {
                            DateTime firstUseDate = LwDataDate.GetDateTime(firstUse);
                            if (firstUseDate > calDate)
                            {
                                DateTime oneYearAfterCal = calDate.AddYears(1);
                                if (firstUseDate > oneYearAfterCal)
                                {
                                    calStartDate = oneYearAfterCal;
                                }
                                else
                                {
                                    calStartDate = firstUseDate;
                                }
                            }
                        }
                    }
                    TestMetaData testMetaData = new TestMetaData();
                    DateTime baseDate = LwDataDate.Default1970;
                    DateTime testDate = baseDate.AddSeconds(testTime);
                    testMetaData.TestTime = testDate;
                    testMetaData.OperatorFromResult = m_tGen.Operator;
                    Tester tester = new Tester();
                    tester.ModelID = TesterModel.MultiFiberPro;
                    tester.IsMain = true;
                    tester.TesterSerialNumber = m_tGen.SerNum;
                    tester.TesterSoftwareVersion = m_tGen.SwVer;
                    tester.TesterCalDate = calDate;
                    tester.TesterCalStartDate = calStartDate;
                    // The module calibration date is set to the 1970 base on every path through
                    // this method.
                    DateTime moduleCalDate = LwDataDate.Default1970;
                    tester.ModuleCalDate = moduleCalDate;
                    testMetaData.Tester1 = tester;
                    Cable cable = new Cable();
                    cable.Media = MediaType.Fiber;
                    cable.CableTypeFromResult = m_tGen.Cable;
                    testMetaData.CableInfo = cable;
                    m_testMetaData = testMetaData;
                    result = testMetaData;
                }
            }
            return result;
        }

        #endregion

        
        /// <summary>
        /// Reports a loss test only for End1: the summary's byte 0 must be positive and byte 1 must
        /// be zero. U1 marshals the bool as a single byte for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasLossTest(FiberEnd end)
        {
            bool result;
            MFPRO_SUMMARY * rec = GetMFProRec();
            if ((nint)rec != 0 && end == FiberEnd.End1 && *(sbyte *)rec > 0 && *(sbyte *)((nint)rec + 1) == 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        

        /// <summary>
        /// Applies the same byte checks as the FiberEnd overload, but without the End1 restriction.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasLossTest()
        {
            MFPRO_SUMMARY * rec = GetMFProRec();
            int result;
            if ((nint)rec != 0 && *(sbyte *)rec > 0 && *(sbyte *)((nint)rec + 1) == 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result != 0;
        }

        

        /// <summary>
        /// Gated like HasLossTest except that byte 1 must be positive. A negative byte 1 makes both
        /// HasLossTest and HasPowerTest false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasPowerTest(FiberEnd end)
        {
            bool result;
            MFPRO_SUMMARY * rec = GetMFProRec();
            if ((nint)rec != 0 && end == FiberEnd.End1 && *(sbyte *)rec > 0 && *(sbyte *)((nint)rec + 1) > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        

        /// <summary>
        /// End-independent form of HasPowerTest(FiberEnd).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasPowerTest()
        {
            MFPRO_SUMMARY * rec = GetMFProRec();
            int result;
            if ((nint)rec != 0 && *(sbyte *)rec > 0 && *(sbyte *)((nint)rec + 1) > 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result != 0;
        }

        

        /// <summary>
        /// A multi-fiber result exists whenever the bundle record is present, and only End1 can
        /// have one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasMultiTest(FiberEnd end)
        {
            bool result;
            if ((nint)GetMFProBundle() != 0 && end == FiberEnd.End1)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasMultiTest()
        {
            int result;
            if ((nint)GetMFProBundle() == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result != 0;
        }

        /// <summary>
        /// Builds a 12-fiber test for End1 only, and requires bundle byte 0 to be positive. Byte 1
        /// of zero yields MpoLossEnd1 loss measurements, a positive byte 1 yields PowerEnd1 power
        /// measurements, and every other case returns null. Each 36-byte block holds its
        /// measurement count at offset 0 and its two wavelengths at offsets 2 and 4.
        /// </summary>
        public virtual MultiFiberTest GetMultiTest(FiberEnd end)
        {
            MultiFiberTest multiFiberTest = null;
            // Stays MpoLossEnd1 unless the power branch runs, and selects which ResultBrief entry
            // is attached at the end.
            TestIDFiber testIDFiber = TestIDFiber.MpoLossEnd1;
            MFPRO_BUNDLE* bundle = this.GetMFProBundle();
            if ((nint)bundle != 0 && end == FiberEnd.End1 && *(sbyte *)bundle > 0)
            {
                if (*(sbyte *)((nint)bundle + 1) == 0)
                {
                    // The test-level status starts at Pass, and the per-measurement statuses below
                    // do not change it.
                    multiFiberTest = new MultiFiberTest(TestIDFiber.MpoLossEnd1, 12, GetValidConfigs());
                    multiFiberTest.Status = ResultStatus.Pass;
                    short startWl1 = 0;
                    short startWl2 = 0;
                    int fiberNo = 1;
                    // First pass over the blocks: ptr sits at block offset 2, so ptr+4 and ptr+6
                    // are the slot-0 and slot-1 readings at offsets 6 and 8, and ptr-2 is the
                    // count byte.
                    MFPRO_BUNDLE* ptr = (MFPRO_BUNDLE*)((nint)bundle + 2);
                    uint fibersLeft = 12;
                    do
                    {
                        // A reading of -9990 marks that fiber slot as missing (fiber numbers
                        // 1-based, slot 0 or 1). This runs for all 12 blocks whatever their count.
                        if (*(short *)((nint)ptr + 4) == -9990)
                        {
                            multiFiberTest.AddMissingFiber(fiberNo, 0);
                        }
                        else if (startWl1 == 0)
                        {
                            // The first non-missing fiber supplies wavelength 1; a stored zero
                            // counts as not found yet, so scanning continues.
                            startWl1 = *(short *)ptr;
                        }
                        if (*(short *)((nint)ptr + 6) == -9990)
                        {
                            multiFiberTest.AddMissingFiber(fiberNo, 1);
                        }
                        else if (startWl2 == 0 && *(sbyte *)((nint)ptr - 2) > 1)
                        {
                            // Wavelength 2 is taken only from a fiber whose count is above 1.
                            startWl2 = *(short *)((nint)ptr + 2);
                        }
                        fiberNo++;
                        ptr = (MFPRO_BUNDLE*)((nint)ptr + 36);
                        fibersLeft--;
                    }
                    while (fibersLeft > 0);
                    // Fallback when no fiber supplied a value: use fiber 1's fields at bundle
                    // offsets 2 and 4, the second only if fiber 1's count exceeds 1.
                    if (startWl1 == 0)
                    {
                        startWl1 = *(short *)((nint)bundle + 2);
                    }
                    if (startWl2 == 0 && *(sbyte *)bundle > 1)
                    {
                        startWl2 = *(short *)((nint)bundle + 4);
                    }
                    // Second pass: ptr sits at block offset 15. Relative to the block, the code
                    // reads the count at 0 and the slot statuses at 14 and 15. Slot 0 uses 6
                    // (reference), 10 (limit) and 16 (power); slot 1 uses 8, 12 and 18. The 32-bit
                    // reference time is at 24 and the polarity byte at 32.
                    ptr = (MFPRO_BUNDLE*)((nint)bundle + 15);
                    uint fiberCount = 12;
                    do
                    {
                        int msmtIdx = 0;
                        // Blocks with a count of 0 or less add no measurements. Index 0 reads the
                        // first slot, and every later index reads the second slot.
                        if (0 < *(sbyte *)((nint)ptr - 15))
                        {
                            do
                            {
                                SingleMeasurement singleMeasurement = new SingleMeasurement(TestID.MpoLossEnd1);
                                singleMeasurement.MeasurementType = 1;
                                sbyte statusFlag;
                                if (msmtIdx == 0)
                                {
                                    statusFlag = *(sbyte *)((nint)ptr - 1);
                                }
                                else
                                {
                                    statusFlag = *(sbyte *)ptr;
                                }
                                // Status byte 1 maps to Warning, 2 to Fail, and any other value to
                                // Pass.
                                switch ((int)statusFlag)
                                {
                                case 1:
                                    singleMeasurement.Status = ResultStatus.Warning;
                                    break;
                                case 2:
                                    singleMeasurement.Status = ResultStatus.Fail;
                                    break;
                                default:
                                    singleMeasurement.Status = ResultStatus.Pass;
                                    break;
                                }
                                float wavelength;
                                if (msmtIdx == 0)
                                {
                                    wavelength = startWl1;
                                }
                                else
                                {
                                    wavelength = startWl2;
                                }
                                singleMeasurement.Wavelength = wavelength;
                                short refPower;
                                short power;
                                if (msmtIdx == 0)
                                {
                                    refPower = *(short *)((nint)ptr - 9);
                                    power = *(short *)((nint)ptr + 1);
                                }
                                else
                                {
                                    refPower = *(short *)((nint)ptr - 7);
                                    power = *(short *)((nint)ptr + 3);
                                }
                                // Values are in hundredths: power 350 and reference 120 give a
                                // loss of 230, reported as 2.30 dB.
                                short loss = (short)(power - refPower);
                                // A missing reference forces the loss to 9990 (99.90 dB) and marks
                                // it TestNotRun; the margin below checks for the same value.
                                if (refPower == -9990)
                                {
                                    loss = 9990;
                                }
                                MeasParam lossParam = new MeasParam(1);
                                lossParam.Value = loss / 100.0;
                                lossParam.Units = MeasUnits.Db;
                                lossParam.Precision = 2;
                                if ((int)loss == 9990)
                                {
                                    lossParam.Qualify = MeasParam.ValueQualify.TestNotRun;
                                }
                                singleMeasurement.AddParam(lossParam);
                                short limit;
                                if (msmtIdx == 0)
                                {
                                    limit = *(short *)((nint)ptr - 5);
                                }
                                else
                                {
                                    limit = *(short *)((nint)ptr - 3);
                                }
                                // Limit and margin are added only for a positive limit, and the
                                // margin is limit minus loss. A limit of 300 with the 2.30 dB loss
                                // above gives 3.00 - 2.30 = 0.70 dB; with the 9990 value the
                                // margin is flagged CantMeasure.
                                if (limit > 0)
                                {
                                    MeasParam limitParam = new MeasParam(3);
                                    limitParam.Value = limit / 100.0;
                                    limitParam.Units = MeasUnits.Db;
                                    limitParam.Precision = lossParam.Precision;
                                    singleMeasurement.AddParam(limitParam);
                                    MeasParam marginParam = new MeasParam(5);
                                    marginParam.Value = limitParam.Value - lossParam.Value;
                                    if ((int)loss == 9990)
                                    {
                                        marginParam.Qualify = MeasParam.ValueQualify.CantMeasure;
                                    }
                                    marginParam.Units = MeasUnits.Db;
                                    marginParam.Precision = lossParam.Precision;
                                    singleMeasurement.AddParam(marginParam);
                                }
                                // Power is in hundredths of dBm, so -1850 becomes -18.50 dBm.
                                MeasParam powerParam = new MeasParam(13);
                                powerParam.Value = power / 100.0;
                                powerParam.Units = MeasUnits.Dbm;
                                powerParam.Precision = 2;
                                singleMeasurement.AddParam(powerParam);
                                DateTime baseDate = LwDataDate.Default1970;
                                // The reference time counts seconds after the 1970 base.
                                DateTime refDate = baseDate.AddSeconds(*(uint *)((nint)ptr + 9));
                                singleMeasurement.LossReferenceDate = refDate;
                                // Any non-zero polarity byte overwrites the test-wide polarity, so
                                // the last one seen across all fibers and slots wins. Codes other
                                // than the five handled leave it unchanged.
                                MFProPolarity mfproPolarity = (MFProPolarity)(*(sbyte *)((nint)ptr + 17));
                                if ((int)mfproPolarity != 0)
                                {
                                    if (mfproPolarity == MFProPolarity.nLnR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.A;
                                    }
                                    else if (mfproPolarity == MFProPolarity.nLfR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.B;
                                    }
                                    else if (mfproPolarity == MFProPolarity.fLnR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.C;
                                    }
                                    else if (mfproPolarity == MFProPolarity.fLfR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.ASameRow;
                                    }
                                    else if (mfproPolarity == MFProPolarity.tone)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.BSameRow;
                                    }
                                }
                                // The second measurement of each fiber is passed to AddMsmt with
                                // the flag set; the first and any later ones are passed without
                                // it.
                                bool isRef = msmtIdx == 1;
                                multiFiberTest.AddMsmt(singleMeasurement, isRef);
                                msmtIdx++;
                            }
                            while (msmtIdx < *(sbyte *)((nint)ptr - 15));
                        }
                        ptr = (MFPRO_BUNDLE*)((nint)ptr + 36);
                        fiberCount--;
                    }
                    while (fiberCount > 0);
                }
                else if (*(sbyte *)((nint)bundle + 1) > 0)
                {
                    // In the power branch, the brief attached at the end is the PowerEnd1 entry.
                    testIDFiber = TestIDFiber.PowerEnd1;
                    multiFiberTest = new MultiFiberTest(TestIDFiber.PowerEnd1, 12, GetValidConfigs());
                    multiFiberTest.Status = ResultStatus.Pass;
                    int powerWl1 = 0;
                    int powerWl2 = 0;
                    // The wavelength scan uses the same block offsets as the loss scan but has no
                    // fallback. A wavelength stays 0 if every fiber's reading in that slot is
                    // -9990.
                    MFPRO_BUNDLE* scanPtr = (MFPRO_BUNDLE*)((nint)bundle + 2);
                    uint fibersToScan = 12;
                    do
                    {
                        if (powerWl1 == 0 && *(short *)((nint)scanPtr + 4) != -9990)
                        {
                            powerWl1 = *(short *)scanPtr;
                        }
                        if (powerWl2 == 0 && *(sbyte *)((nint)scanPtr - 2) > 1 && *(short *)((nint)scanPtr + 6) != -9990)
                        {
                            powerWl2 = *(short *)((nint)scanPtr + 2);
                        }
                        scanPtr = (MFPRO_BUNDLE*)((nint)scanPtr + 36);
                        fibersToScan--;
                    }
                    while (fibersToScan > 0);
                    int i = 0;
                    do
                    {
                        int powerIdx = 0;
                        // fiberPtr addresses block i directly: count at offset 0, slot readings at
                        // 6 and 8, polarity at 32.
                        MFPRO_BUNDLE* fiberPtr = (MFPRO_BUNDLE*)((nint)bundle + i * 36);
                        if (0 < *(sbyte *)fiberPtr)
                        {
                            MFPRO_BUNDLE* polarityPtr = (MFPRO_BUNDLE*)((nint)fiberPtr + 32);
                            do
                            {
                                SingleMeasurement powerMeasurement = new SingleMeasurement(TestID.PowerEnd1);
                                powerMeasurement.MeasurementType = 1;
                                // Power blocks are read without a status byte, so every power
                                // measurement is Pass.
                                powerMeasurement.Status = ResultStatus.Pass;
                                float powerWavelength;
                                if (powerIdx == 0)
                                {
                                    powerWavelength = powerWl1;
                                }
                                else
                                {
                                    powerWavelength = powerWl2;
                                }
                                powerMeasurement.Wavelength = powerWavelength;
                                MeasParam fiberPowerParam = new MeasParam(1);
                                short rawPower;
                                if (powerIdx == 0)
                                {
                                    rawPower = *(short *)((nint)fiberPtr + 6);
                                }
                                else
                                {
                                    rawPower = *(short *)((nint)fiberPtr + 8);
                                }
                                short fiberPower = rawPower;
                                // A -9990 reading is recorded as missing fiber i + 1 in slot
                                // powerIdx and reported as 99.90 with TestNotRun. Any other value
                                // is divided by 100, so -1850 becomes -18.50 dBm.
                                if ((int)rawPower == -9990)
                                {
                                    fiberPowerParam.Qualify = MeasParam.ValueQualify.TestNotRun;
                                    fiberPower = 9990;
                                    multiFiberTest.AddMissingFiber(i + 1, powerIdx);
                                }
                                fiberPowerParam.Value = fiberPower / 100.0;
                                fiberPowerParam.Units = MeasUnits.Dbm;
                                fiberPowerParam.Precision = 2;
                                powerMeasurement.AddParam(fiberPowerParam);
                                // Polarity handling matches the loss branch: the last non-zero
                                // code wins.
                                MFProPolarity powerPolarity = (MFProPolarity)(*(sbyte *)polarityPtr);
                                if ((int)powerPolarity != 0)
                                {
                                    if (powerPolarity == MFProPolarity.nLnR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.A;
                                    }
                                    else if (powerPolarity == MFProPolarity.nLfR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.B;
                                    }
                                    else if (powerPolarity == MFProPolarity.fLnR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.C;
                                    }
                                    else if (powerPolarity == MFProPolarity.fLfR)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.ASameRow;
                                    }
                                    else if (powerPolarity == MFProPolarity.tone)
                                    {
                                        multiFiberTest.TestPolarity = Polarity.BSameRow;
                                    }
                                }
                                bool isPowerRef = powerIdx == 1;
                                multiFiberTest.AddMsmt(powerMeasurement, isPowerRef);
                                powerIdx++;
                            }
                            while (powerIdx < *(sbyte *)fiberPtr);
                        }
                        i++;
                    }
                    while (i < 12);
                }
            }
            // The brief is looked up by testIDFiber and attached only when both a brief and a test
            // exist; with no test the method returns null.
            ResultBrief resultBriefRaw = GetResultBriefRaw();
            if ((resultBriefRaw != null) && (multiFiberTest != null))
            {
                multiFiberTest.Brief = resultBriefRaw[(TestID)testIDFiber];
            }
            return multiFiberTest;
        }

        /// <summary>
        /// Each call creates a new config manager for ResultPlatform.MultiFiberPro, which is handed
        /// to each MultiFiberTest built here.
        /// </summary>
        public static MultiFiberConfigMgr GetValidConfigs()
        {
            return new MultiFiberConfigMgr(ResultPlatform.MultiFiberPro);
        }

        /// <summary>
        /// Both branches end in FreeRecordBuffer: disposing goes through Destroy, and the other
        /// branch calls it directly.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                Destroy();
            }
            else
            {
                FreeRecordBuffer();
            }
        }

        /// <summary>
        /// Frees the buffer, then tells the GC not to run this object's finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
