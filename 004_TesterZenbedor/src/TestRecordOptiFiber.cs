using System;
using System.Linq;
using TesterInterfaceBase;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Diagnostics;

namespace TesterZenbedor {
    public partial class TestRecordOptiFiber : TestRecord, IFiberResult, IOtdrResult, IFiberImageResult, IDisposable {
        #region Fields

        /// <summary>
        /// pointer to the OptiFiber representation of the contents of this test record
        /// </summary>
        private unsafe ValteVikResult* m_pResult;

        /// <summary>
        /// Set to true after this client has transfered responsibility for freeing the underlying F-Net
        /// data to someone else. Setting this value to true prevents this object from freeing the
        /// underlying F-Net data on destruction.
        /// </summary>
        private bool m_ownResult;

        /// <summary>
        /// Pointer to the OtdrEnd1 results within the instrument state.
        /// This pointer is only used as argument for "Get..." functions and will
        /// never be modified so there is no need to release them.
        /// </summary>
        private unsafe ValteVikOTDRResultDataRecord* m_pOtdrEnd1;

        /// <summary>
        /// Pointer to the OtdrEnd2 results within the instrument state.
        /// This pointer is only used as argument for "Get..." functions and will
        /// never be modified so there is no need to release them.
        /// </summary>
        private unsafe ValteVikOTDRResultDataRecord* m_pOtdrEnd2;

        /// <summary>
        /// the ValteVik factory is not reference counting, so there is no need to
        ///	call Terminate(). It also means, that we must not try to call 
        ///	Terminate(), because the static variable might already have been 
        ///	destroyed if the dll at terminate.
        /// </summary>
        private static unsafe ValteVikObjectFactory* m_pValteVikFactory;
        #endregion

        static unsafe TestRecordOptiFiber() {
            m_pValteVikFactory = null;
        }

        #region Methods

        /// <summary>
        /// Both the explicit path and the finalizer path end in FreeResult, so the native result is
        /// freed either way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                this.ReleaseResult();
            } else {
                this.FreeResult();
            }
        }

        public void Dispose() {
            Dispose(true);
            // Called after Dispose(true) so the finalizer does not run Dispose(false) again for a
            // record already freed.
            GC.SuppressFinalize(this);
        }

        ~TestRecordOptiFiber() {
            // Runs only when Dispose() was not called, since Dispose() suppresses finalization.
            Dispose(false);
        }

        #region F-Net Helpers

        /// <summary>
        /// Frees the F-Net result data held by this object.
        /// </summary>
        private void ReleaseResult() {
            this.FreeResult();
        }

        /// <summary>
        /// Gets access to the ValteVikResultData structure for the test data specified by the
        /// vector argument. The result data structure is normally contained within the result
        /// structure. Only in the case of OTDR end 1 and OTDR end 2 test results, these are not
        /// contained within the result structure, but pointed to by a separate pointer.
        /// </summary>
        /// <param name="test">the test vector to retrieve the result data for</param>
        /// <returns>pointer to the result data within the result structure. This pointer must
        /// not be freed or changed in any way, as it is owned by the result structure</returns>
        private unsafe ValteVikResultData* GetValteVikResultData(FiberTestVector test) {
            ValteVikResult* pResult = GetValteVikResult();

            // OTDR end 1 and end 2 come from the separately held record pointers rather than from
            // pResult, so they are null whenever those pointers were not set.
            switch (test) {
                case FiberTestVector.OTDR_END_1:
                    return (ValteVikResultData*)(this.m_pOtdrEnd1);
                case FiberTestVector.OTDR_END_2:
                    return (ValteVikResultData*)(this.m_pOtdrEnd2);
                default:
                    return GetValteVikResultData(test, pResult);
            }
        }
        #endregion

        public static unsafe TestBrief GenerateTestBrief(ValteVikResult* pRes, ValteVikResultData* pResData, ResultTest test) {
            // A null test, or a test without a brief, gives null.
            if (test == null) {
                return null;
            }
            TestBrief result = test.Brief;

            if (result == null) {
                return null;
            }
            // The brief gets metadata only when both native pointers are present. Otherwise it is
            // returned without it.
            if ((pRes != null) && (pResData != null)) {
                result.MetaData = GenerateTestMetaData(pResData, pRes);
            }
            return result;
        }

        /// <summary>
        /// Determines the event type of a merged event from the events of both fiber ends.
        /// </summary>
        /// <param name="pMrgEvtList">merged event list containing the event</param>
        /// <param name="eventIdx">index of the event within the merged list</param>
        /// <returns>the event type, or the default type if no event is available</returns>
        public static unsafe OtdrEvent.EventType ConvertEventType(MergedEventList* pMrgEvtList, uint eventIdx) {
            // A null list gives the default event type instead of failing.
            if (pMrgEvtList == null) {
                return default(OtdrEvent.EventType);
            }
            // Index 0 selects the end-1 event and index 1 the end-2 event. Either may be null when
            // only one end holds the event.
            ValteVikOTDREventNode* pEventEnd1 = VALTEVIK_OTDR.VALTEVIK_GetMergedEvent(pMrgEvtList, 0u, eventIdx);
            ValteVikOTDREventNode* pEventEnd2 = VALTEVIK_OTDR.VALTEVIK_GetMergedEvent(pMrgEvtList, 1u, eventIdx);
            EventTypes eventType;

            // With both ends present, the greater type as decided by getGreaterEventType is taken.
            // With only one end, its type is used as is.
            if ((pEventEnd1 != null) && (pEventEnd2 != null)) {
                eventType = VALTEVIK_OTDR.getGreaterEventType(pEventEnd1->eventType, pEventEnd2->eventType);
            } else if (pEventEnd1 != null) {
                eventType = pEventEnd1->eventType;
            } else if (pEventEnd2 != null) {
                eventType = pEventEnd2->eventType;
            } else {
                return default(OtdrEvent.EventType);
            }
            return OptiEnumConverter.OtdrEventType(VALTEVIK_OTDR.eventTypeToEnum(eventType));
        }

        /// <summary>
        /// Merges the events of the OTDR result and returns them sorted.
        /// </summary>
        /// <param name="pOtdrValtevikData">OTDR result data to get the events from</param>
        /// <returns>the merged event list, <c>null</c> if no OTDR data is available</returns>
        public static unsafe MergedEventList* GetMergedEvents(ValteVikOTDRResultDataRecord* pOtdrValtevikData) {
            if (pOtdrValtevikData == null) {
                return null;
            }
            // Merging must run before the list is fetched. The list is then sorted by distance
            // through the same pointer that is returned, so callers get it ordered.
            VALTEVIK_OTDR.VALTEVIK_MergeEvents(pOtdrValtevikData);
            MergedEventList* pMergedEvents = VALTEVIK_OTDR.VALTEVIK_GetMergedEventList(pOtdrValtevikData);

            VALTEVIK_OTDR.VALTEVIK_SortMergedEvents(pMergedEvents, MergedEventList.SortType.BY_DISTANCE, false);
            return pMergedEvents;
        }
        #endregion

        #region TestRecord
        /// <summary>
        /// get test meta data from the result
        /// </summary>
        /// <param name="testType">test type to get the meta data from</param>
        /// <returns>
        /// <c>TestMetaData</c> object containing meta data for the test type
        /// <c>null</c> if no result or MetaData available for that type of test
        /// </returns>
        public override unsafe TestMetaData GetTestMetaData(TestID testType) {
            // A missing result gives null for every test type before any vector is looked up.
            ValteVikResult* pResult = GetValteVikResult();

            if (pResult == null) {
                return null;
            }
            // Each TestID maps to the FiberTestVector of the same name, and OTDR ends go through
            // the separate end pointers. Any TestID not listed falls through to null.
            switch (testType) {
                case TestID.LossEnd1: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.LOSS_END_1);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.LossEnd2: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.LOSS_END_2);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.PowerEnd1: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.POWER_END_1);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.PowerEnd2: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.POWER_END_2);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.OtdrEnd1: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.OTDR_END_1);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.OtdrEnd2: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.OTDR_END_2);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.ChannelMap: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.CHANNEL_MAP);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.ImageEnd1: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.IMAGE_END_1);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.ImageEnd2: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.IMAGE_END_2);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.RealTimeTraceEnd1: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.OTDR_REAL_TIME_END_1);

                        return GenerateTestMetaData(pResData, pResult);
                    }
                case TestID.RealTimeTraceEnd2: {
                        ValteVikResultData* pResData = this.GetValteVikResultData(FiberTestVector.OTDR_REAL_TIME_END_2);

                        return GenerateTestMetaData(pResData, pResult);
                    }
            }
            return null;
        }

        /// <summary>
        /// The record implements all three result interfaces itself, so each getter returns this.
        /// </summary>
        public override IFiberResult GetFiberLossPowerInterface() {
            return this;
        }

        public override IOtdrResult GetOtdrInterface() {
            return this;
        }

        public override IFiberImageResult GetFiberImageInterface() {
            return this;
        }

        public override unsafe void CheckSerializedResultValid() {
            GetValteVikResult(); // Throws on NULL pointer
        }

        #endregion

        #region IFiberResult

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasLossTest(FiberEnd end) {
            // Bit 8 (0x100) marks the end-1 loss test and bit 9 (0x200) marks end 2. A missing
            // result reads as vector 0, so every check is false.
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            switch (end) {
                case FiberEnd.End1: {
                        // Keeps this record reachable until the native testVector has been read,
                        // so the finalizer cannot free the result during the read. The same holds
                        // for every KeepAlive below.
                        GC.KeepAlive(this);
                        return ((testVector >> 8) & 1) != 0;
                    }
                case FiberEnd.End2: {
                        GC.KeepAlive(this);
                        return ((testVector >> 9) & 1) != 0;
                    }
            }
            // Any end other than End1 or End2, such as None, reports no test.
            GC.KeepAlive(this);
            return false;  // Attempt to get results with invalid 'end'
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasLossTest() {
            uint testVector = (this.GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            GC.KeepAlive(this);
            // 0x304 sets bits 2, 8 and 9. Bits 8 and 9 are the per-end loss bits read above, so a
            // loss test on either end counts.
            return (testVector & 0x304u) != 0;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasPowerTest(FiberEnd end) {
            // Power tests sit at bit 6 (0x40) for end 1 and bit 7 (0x80) for end 2.
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            switch (end) {
                case FiberEnd.End1: {
                        GC.KeepAlive(this);
                        return ((testVector >> 6) & 1) != 0;
                    }
                case FiberEnd.End2: {
                        GC.KeepAlive(this);
                        return ((testVector >> 7) & 1) != 0;
                    }
            }
            GC.KeepAlive(this);
            return false;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasPowerTest() {
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            GC.KeepAlive(this);
            // This mask comes from FiberTestVector while the per-end checks use fixed shifts. Both
            // must name the same bits, and the same holds for the OTDR, real-time and image
            // checks.
            return (testVector & (uint)(FiberTestVector.POWER_END_1 | FiberTestVector.POWER_END_2)) != 0;
        }
        #endregion

        #region IMultiFiberResult
        /// <summary>
        /// OptiFiber doesn't yet support this, so return <c>false</c>
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool HasMultiTest(FiberEnd end) {
            return false;
        }

        /// <summary>
        /// OptiFiber doesn't yet support this, so return <c>false</c>
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool HasMultiTest() {
            return false;
        }

        /// <summary>
        /// OptiFiber doesn't yet support this, so return <c>null</c>
        /// </summary>
        public virtual MultiFiberTest GetMultiTest(FiberEnd end) {
            return null;
        }

        #endregion

        #region IOtdrResult

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasOtdrTest(FiberEnd end) {
            // OTDR tests sit at bit 0 (0x1) for end 1 and bit 1 (0x2) for end 2.
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            switch (end) {
                case FiberEnd.End1: {
                        GC.KeepAlive(this);
                        return ((testVector & 1) != 0);
                    }
                case FiberEnd.End2: {
                        GC.KeepAlive(this);
                        return (((testVector >> 1) & 1) != 0);
                    }
            }
            GC.KeepAlive(this);
            return false;  // Attempt to get results with invalid 'end'
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasOtdrTest() {
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            GC.KeepAlive(this);
            return (testVector & (uint)(FiberTestVector.OTDR_END_1 | FiberTestVector.OTDR_END_2)) != 0;
        }

        public virtual OtdrTest GetOtdrTest(FiberEnd end) {
            // Passes true. GetOtdrTestUnmodified passes false to the same overload, and that flag
            // is the only difference.
            return GetOtdrTest(end, true);
        }

        public virtual unsafe OtdrPlotData GetOtdrPlotData(FiberEnd end, [MarshalAs(UnmanagedType.I1)] bool forceFullData) {
            // None has no OTDR data. Debug builds assert, and release builds return null.
            if (end == FiberEnd.None) {
                Debug.Assert(false);
                return null;
            }

            // Any end other than End1 reaching this point is read as end 2.
            int finalVector = (end == FiberEnd.End1) ? (int)FiberTestVector.OTDR_END_1 : (int)FiberTestVector.OTDR_END_2;
            // Normal OTDR plots get the base record's metadata. Real-time and channel-map plots
            // pass null instead.
            OtdrPlotData result = GetPlotDataForOtdrBasedTest(this.GetValteVikResult(), (FiberTestVector)finalVector, forceFullData, base.GetMetaData());

            // With forceFullData the data is returned without the base record's OTDR
            // modifications.
            if (!forceFullData) {
                base.ApplyOtdrModificationsToPlotData(result);
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool LoadBellcoreData(OtdrPlotData plotData, FiberEnd end) {
            ValteVikResult* pRes = this.GetValteVikResult();

            // A missing result asserts in debug builds and reports false without touching
            // plotData.
            if (pRes == null) {
                Debug.Assert(false);
                return false;
            }
            return LoadBellcoreDataStatic(pRes, plotData, end);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public static unsafe bool LoadBellcoreDataStatic(ValteVikResult* pRes, OtdrPlotData plotData, FiberEnd end) {
            // Both the plot data and the result must be present. Otherwise nothing is loaded and
            // false is returned.
            if ((plotData != null) && (pRes != null)) {
                // Bellcore is only  supported by OTDR tests and the master record will always have them
                FiberTestVector fiberTest = (end == FiberEnd.End1) ? FiberTestVector.OTDR_END_1 : FiberTestVector.OTDR_END_2;
                ValteVikOTDRResultDataRecord* pOtdrValtevikData = (ValteVikOTDRResultDataRecord*)GetValteVikResultData(fiberTest, pRes);

                // No OTDR record for the end means nothing can be loaded.
                if (pOtdrValtevikData == null) {
                    return false;
                }
                // Indices 0 and 1 are the two pulse widths read. Each index is also the index of
                // the series in plotData that supplies test type, wavelength and parameters.
                for (uint pulseWidthIdx = 0; pulseWidthIdx < 2u; ++pulseWidthIdx) {
                    ValteVikOTDRResultDataPoints* pResultPoints = VALTEVIK_OTDR.VALTEVIK_GetResultPoint(pOtdrValtevikData, pulseWidthIdx);

                    // An index with no points, a zero pulse width, no event table or no matching
                    // series is skipped, and the remaining index is still loaded.
                    if (pResultPoints == null || pResultPoints->pulseWidth == 0) {
                        continue;
                    }
                    ValteVikOTDREventTable* pStdEvent = VALTEVIK_OTDR.VALTEVIK_GetResultEvent(pOtdrValtevikData, pulseWidthIdx);

                    if (pStdEvent == null) {
                        continue;
                    }
                    SeriesMeasurement seriesPassed = plotData[(int)pulseWidthIdx];

                    if (seriesPassed == null) {
                        continue;
                    }
                    ParamCollection param = seriesPassed.Params;


                    // Range parameters are written only when the series has a parameter
                    // collection. The samples below are loaded either way.
                    if (param != null) {
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_FIBER_DIST, (int)VALTEVIK_OTDR.VALTEVIK_GetMaxDistance((ValteVikStdEvents*)pStdEvent));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_FIBER_TIME, (int)VALTEVIK_OTDR.VALTEVIK_GetMaxTime((ValteVikStdEvents*)pStdEvent));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_DATA_LENGTH, (int)VALTEVIK_OTDR.VALTEVIK_GetPointPerDistance((ValteVikStdPoints*)pResultPoints));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_DATA_SAMPLE_RES, (int)VALTEVIK_OTDR.VALTEVIK_GetSampleResolution((ValteVikStdPoints*)pResultPoints));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_DATA_SPACING, (int)VALTEVIK_OTDR.VALTEVIK_GetPointOffsetStart((ValteVikStdPoints*)pResultPoints));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_PULSE_WIDTH, (int)VALTEVIK_OTDR.VALTEVIK_GetPulseWidth((ValteVikStdEvents*)pStdEvent));
                        // Unlike the pulse width taken from the event table above, this is the
                        // value stored with the points.
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_PHYSICAL_PW, (int)pResultPoints->pulseWidth);
                        param.SetValue((int)OtdrParams.MEAS_RANGE_DATA_TOTAL_PTS, (int)VALTEVIK_OTDR.VALTEVIK_GetNumberOfPoints((ValteVikStdPoints*)pResultPoints));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_ACAP, (int)VALTEVIK_OTDR.VALTEVIK_GetAcap((ValteVikStdPoints*)pResultPoints));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_WAVELENGTH, (int)VALTEVIK_OTDR.VALTEVIK_GetActWavelength((ValteVikStdEvents*)pStdEvent));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_INFO_DATA_SCALE, (int)VALTEVIK_OTDR.VALTEVIK_GetScalingFactor((ValteVikStdEvents*)pStdEvent));
                        param.SetValue((int)OtdrParams.MEAS_RANGE_DATA_OFFSET, (int)VALTEVIK_OTDR.VALTEVIK_GetDataOffset((ValteVikStdEvents*)pStdEvent));
                    }


                    uint numberOfPoints = VALTEVIK_OTDR.VALTEVIK_GetNumberOfPoints((ValteVikStdPoints*)pResultPoints);
                    ushort* pData = (ushort*)VALTEVIK_OTDR.VALTEVIK_GetDataPointer((ValteVikStdPoints*)pResultPoints);
                    int dataOffset = (int)VALTEVIK_OTDR.VALTEVIK_GetPointOffsetStart((ValteVikStdPoints*)pResultPoints);
                    double[] ys = new double[numberOfPoints];

                    // Samples are 16-bit values read from the point offset onward. With offset 10
                    // and 3 points, pData[10], pData[11] and pData[12] become ys[0..2].
                    for (uint dataIdx = 0; dataIdx < numberOfPoints; ++dataIdx) {
                        double yValue = (double)pData[dataIdx + dataOffset];

                        ys[dataIdx] = yValue;
                    }

                    // A new series carries the passed series' test type and wavelength and is
                    // added through AddSeriesBellcore. The passed series itself only has its
                    // parameters updated.
                    SeriesMeasurement measurement = new SeriesMeasurement(seriesPassed.TestType);

                    measurement.Wavelength = seriesPassed.Wavelength;
                    measurement.SetYPoints(ys);
                    measurement.ForceCount((int)numberOfPoints);
                    plotData.AddSeriesBellcore(measurement);
                }
                // True as soon as the end's OTDR record exists, even when both pulse widths were
                // skipped.
                return true;
            }
            return false;
        }

        public virtual OtdrSpan GetSpanTester() {
            return null;
        }

        public virtual OtdrTest GetOtdrTestUnmodified(FiberEnd end) {
            return GetOtdrTest(end, false);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool HasOtdrBidirAvgTest() {
            return false;
        }

        public virtual OtdrBidirAvgTest GetOtdrBidirAvgTable() {
            return null;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool HasOtdrBidirAvgTable() {
            return false;
        }

        public virtual unsafe OtdrBidirAvgGenStatus GenerateOtdrBidirAvgFromResult() {
            GetValteVikResult();
            // The field is read after GetValteVikResult. A null field yields an OtdrBidirAvgFailed
            // status instead of a call into the generator.
            ValteVikResult* pRes = m_pResult;

            if (pRes != null) {
                return GenerateOtdrBidirAvgFromResult(pRes);
            }
            return new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgFailed);
        }

        #endregion

        #region IRealTimeOtdrResult
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasRealTimeOtdrTest(FiberEnd end) {
            // Real-time OTDR tests sit at bit 12 (0x1000) for end 1 and bit 13 (0x2000) for end 2.
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            switch (end) {
                case FiberEnd.End1: {
                        GC.KeepAlive(this);
                        return (((testVector >> 12) & 1) != 0);
                    }
                case FiberEnd.End2: {
                        GC.KeepAlive(this);
                        return (((testVector >> 13) & 1) != 0);
                    }
            }
            GC.KeepAlive(this);
            return false;  // Attempt to get results with invalid 'end'
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasRealTimeOtdrTest() {
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            GC.KeepAlive(this);
            return (testVector & (uint)(FiberTestVector.OTDR_REAL_TIME_END_1 | FiberTestVector.OTDR_REAL_TIME_END_2)) != 0;
        }

        public virtual unsafe OtdrPlotData GetRealTimeOtdrPlotData(FiberEnd end) {
            // None has no real-time data. Debug builds assert, and release builds return null.
            if (end == FiberEnd.None) {
                Debug.Assert(false);
                return null;
            }

            int finalVector = (end == FiberEnd.End1) ? (int)FiberTestVector.OTDR_REAL_TIME_END_1 : (int)FiberTestVector.OTDR_REAL_TIME_END_2;
            // Real-time plots always get the OTDR modifications and no metadata. There is no
            // full-data option.
            OtdrPlotData result = GetPlotDataForOtdrBasedTest(GetValteVikResult(), (FiberTestVector)finalVector, false, null);

            ApplyOtdrModificationsToPlotData(result);
            return result;
        }
        #endregion

        #region IFiberImageResult
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasImageTest(FiberEnd end) {
            // Image tests sit at bit 4 (0x10) for end 1 and bit 5 (0x20) for end 2.
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            switch (end) {
                case FiberEnd.End1: {
                        GC.KeepAlive(this);
                        return (((testVector >> 4) & 1) != 0);
                    }
                case FiberEnd.End2: {
                        GC.KeepAlive(this);
                        return (((testVector >> 5) & 1) != 0);
                    }
            }
            GC.KeepAlive(this);
            return false;  // Attempt to get results with invalid 'end'
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasImageTest() {
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            GC.KeepAlive(this);
            return (testVector & (uint)(FiberTestVector.IMAGE_END_1 | FiberTestVector.IMAGE_END_2)) != 0;
        }
        #endregion

        #region ChannelMap

        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasChannelMapTest() {
            uint testVector = (GetValteVikResult() != null) ? this.m_pResult->testVector : 0;

            GC.KeepAlive(this);
            // Channel map is a single flag with no per-end variant.
            return (testVector & (uint)FiberTestVector.CHANNEL_MAP) != 0;
        }

        public virtual unsafe OtdrTest GetChannelMapOtdrTest() {
            return GetOtdrTest(GetValteVikResult(), FiberTestVector.CHANNEL_MAP);
        }

        public virtual unsafe OtdrPlotData GetChannelMapPlotData() {
            return GetPlotDataForOtdrBasedTest(GetValteVikResult(), FiberTestVector.CHANNEL_MAP, false, null);
        }
        #endregion

        #region FaultMap

        /// <summary>
        /// Optifiber doesn't support Fault map test. Always return false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool HasFaultMapTest() {
            return false;
        }

        /// <summary>
        /// Optifiber doesn't support Fault map test. Always return null.
        /// </summary>
        public virtual FaultMapTest GetFaultMapTest() {
            return null;
        }

        /// <summary>
        /// Optifiber doesn't support Fault map test. Always return null.
        /// </summary>
        public virtual OtdrTest GetFaultMapOtdrTest() {
            return null;
        }

        /// <summary>
        /// Optifiber doesn't support Fault map test. Always return null.
        /// </summary>
        public virtual OtdrPlotData GetFaultMapPlotData() {
            return null;
        }
        #endregion

        #region EventMap
        /// <summary>
        /// Optifiber doesn't support EventMap test. Always return false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual bool HasEventMapTest() {
            return false;
        }

        /// <summary>
        /// Optifiber doesn't support EventMap test. Always return null.
        /// </summary>
        public virtual OtdrTest GetEventMapTest() {
            return null;
        }
        #endregion
    }
}
