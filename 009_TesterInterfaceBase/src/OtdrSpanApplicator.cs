/*
 * Applies an OTDR span selection to test results. It cuts event tables and merged events down to
 * the span, puts per-wavelength span measurements on each test, and rebuilds the record's test
 * briefs and metadata. The record-level ApplyTo drives the flow: it loads or creates the record's
 * OtdrSpan, then either restores the tester's span with its measurements or sets the user's
 * location and measures it from the trace data. It then runs the per-test ApplyTo on each end test
 * and on the BidirAvg test. A deleted tester span makes each step use the whole trace and all
 * events instead of a range.
 */
namespace TesterInterfaceBase
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public class OtdrSpanApplicator
    {
        /// <summary>
        /// The span being applied. The record-level ApplyTo replaces it with the record's span, and
        /// the other public methods do nothing while it is null.
        /// </summary>
        private OtdrSpan m_span;

        //*** OtdrSpanApplicator

        public OtdrSpanApplicator(OtdrSpan span)
        {
            m_span = span;
        }

        public OtdrSpanApplicator()
        {
        }

        public bool Valid => m_span != null;

        public bool ApplyTo(TestRecord testRec, MeasParam startLocation, MeasParam stopLocation, FiberEnd spanEnd)
        {
            IOtdrResult otdrRes = testRec != null ? testRec.GetOtdrInterface() : null;
            if (otdrRes == null) return false;

            OtdrTest otdrTest1 = otdrRes.GetOtdrTestUnmodified(FiberEnd.End1);
            OtdrTest otdrTest2 = otdrRes.GetOtdrTestUnmodified(FiberEnd.End2);
            OtdrTest otdrTest3 = otdrRes.GetOtdrTestUnmodified(FiberEnd.BidirAvg);

            // The BidirAvg test alone is not enough; at least one end test must be present.
            if (otdrTest1 == null && otdrTest2 == null) return false; // They can't both be null

            var newSpan = new OtdrSpanLocation(startLocation, stopLocation, spanEnd);

            m_span = testRec.GetOtdrSpan(); // Get a copy from the testRec
            if (m_span == null)
            {
                m_span = new OtdrSpan();
                // A new span gets both ends and their fiber lengths when the record has tests for
                // both ends, so SetLocation below can mirror the user's location onto the other
                // end.
                if (m_span.NeedsBidirectionalIntialization(otdrRes))
                {
                    m_span.InitializeBidirection(otdrRes);
                }
                testRec.SetOtdrSpan(m_span); // After initializing bidirection, save it as part of the record
            }

            // When the requested span matches the tester's own span, the tester's location and
            // measurements are put back instead of analysing the traces again.
            if (m_span.IsSameAsTester(startLocation, stopLocation, spanEnd))
            {
                m_span.RestoreToTester();

                OtdrSpan testerSpan = otdrRes.GetSpanTester();
                List<OtdrSpanMeasurements> spanMeasurementsEnd1 = testerSpan.GetMeasurements(FiberEnd.End1);
                List<OtdrSpanMeasurements> spanMeasurementsEnd2 = testerSpan.GetMeasurements(FiberEnd.End2);

                if (spanMeasurementsEnd1 != null)
                {
                    m_span.SetSpanMeasurements(spanMeasurementsEnd1, FiberEnd.End1);
                }
                if (spanMeasurementsEnd2 != null)
                {
                    m_span.SetSpanMeasurements(spanMeasurementsEnd2, FiberEnd.End2);
                }
            }
            else
            {
                // Otherwise the user's location is stored, and mirrored if bidirectional, and
                // fresh measurements are computed from each end's trace. These measurements must
                // exist before the per-test ApplyTo below reads them.
                m_span.SetLocation(newSpan);

                if (otdrTest1 != null)
                {
                    OtdrPlotData plotDataEnd1 = otdrRes.GetOtdrPlotData(FiberEnd.End1, true);
                    GenerateSpanMeasurements(plotDataEnd1, otdrTest1, FiberEnd.End1);
                }
                if (otdrTest2 != null)
                {
                    OtdrPlotData plotDataEnd2 = otdrRes.GetOtdrPlotData(FiberEnd.End2, true);
                    GenerateSpanMeasurements(plotDataEnd2, otdrTest2, FiberEnd.End2);
                }
            }

            var metaData = testRec.GetMetaData();
            var minimalResultBrief = metaData.Brief;
            // Null entries are skipped, so a record with a single end test or no BidirAvg test
            // still works.
            var testsToProcess = new OtdrTest[] { otdrTest1, otdrTest2, otdrTest3 };

            foreach (var otdrTest in testsToProcess)
            {
                if (otdrTest != null)
                {
                    ApplyTo(otdrTest);
                    // The BidirAvg test reuses the metadata from its existing brief, which is read
                    // here before the next line clears the brief. Other tests take their metadata
                    // from the record by test type.
                    TestMetaData testMetaData = otdrTest.TestType == TestID.OtdrBidirAvg ? otdrTest.Brief.MetaData : testRec.GetTestMetaData(otdrTest.TestType);
                    otdrTest.Brief = null; // We need to generate fresh TestBrief
                    TestBrief testBrief = TestRecord.GenerateFiberBrief(otdrTest, testMetaData, otdrTest.GetWavelength);
                    if (testBrief != null)
                    {
                        testBrief.TestStatus = ResultStatus.NotSet;
                        testBrief.End1Name = minimalResultBrief.FiberInfo != null ? minimalResultBrief.FiberInfo.End1Name : string.Empty;
                        testBrief.End2Name = minimalResultBrief.FiberInfo != null ? minimalResultBrief.FiberInfo.End2Name : string.Empty;
                    }
                    minimalResultBrief.ReplaceBrief(testBrief);
                }
            }

            // The span is kept in the metadata only when a user location differs from the tester's
            // or the tester span was deleted; a span equal to the tester's is stored as null.
            metaData.OtdrSpan = (m_span.IsValidLocation && !m_span.IsTesterLocation) || m_span.IsDeletedTesterSpan ? m_span : null;
            metaData.Status = minimalResultBrief.Status;
            // Length falls back to 0 when the brief has no length, and the feet value is derived
            // from the meters value.
            metaData.LengthMeters = minimalResultBrief.LengthParamMeters != null ? minimalResultBrief.LengthParamMeters.ValuePrecisionAdjusted : 0;
            metaData.LengthFeet = MeasUnitConverter.ToFeet(metaData.LengthMeters);
            metaData.HeadroomFiberLossValue = minimalResultBrief.FiberHeadroomValue;
            metaData.HeadroomFiberLossMargin = minimalResultBrief.FiberHeadroomMargin;

            return true;
        }

        /// <summary>
        /// Trims one test to the span for its own end. It returns without change unless that end
        /// has a valid location or the tester span was deleted. For a test whose End is BidirAvg,
        /// lookups resolve to End1's span and need both ends to exist.
        /// </summary>
        public void ApplyTo(OtdrTest otdrTest)
        {
            if (otdrTest == null || !Valid || (!m_span.IsValidLocationForEnd(otdrTest.End) && !m_span.IsDeletedTesterSpan)) return; // Only applicable if there is a valid span

            // Apply span location
            OtdrSpanLocation spanLoc = m_span.GetLocation(otdrTest.End, inFeet: false);
            otdrTest.SpanLocation = spanLoc;

            // Do overall length selection
            SingleMeasurement overallLength = otdrTest.GetOverallLength();
            MeasParam firstLossValue = null;
            MeasParam overallLengthSelectedValue = null; // Only needed if there is overall OTDR length

            // Apply span measurements for each wavelength
            for (int idx = 0; idx < otdrTest.GetWavelengthCount(); ++idx)
            {
                var wavelengthData = otdrTest.GetWavelengthData(idx);
                if (wavelengthData != null)
                {
                    // The wavelength is truncated to int, as in GenerateSpanMeasurements, so the
                    // lookup uses the same key the measurements were stored under.
                    int wavelength = (int)wavelengthData.Wavelength;
                    OtdrSpanMeasurements measurements = m_span.GetMeasurements(otdrTest.End, wavelength);
                    OtdrOverallResults overallResults = (OtdrOverallResults)measurements;
                    wavelengthData.OverallResults = overallResults;

                    // The first wavelength with measurements supplies the loss that the event map
                    // uses below.
                    if (measurements != null && firstLossValue == null)
                    {
                        firstLossValue = measurements.Loss;
                    }

                    // The overall length comes from the earliest wavelength whose length is valid.
                    // Later wavelengths are tried only while the chosen value is still invalid.
                    if (measurements != null && MeasParam.Invalid(overallLengthSelectedValue))
                    {
                        overallLengthSelectedValue = measurements.Length;
                        if (overallLength != null)
                        {
                            overallLength.UpdateMeasuredValue(overallLengthSelectedValue);
                        }
                    }

                    // Apply to wavelength eventTable
                    wavelengthData.EventTable = Apply(wavelengthData.EventTable, otdrTest.End);
                }
            }

            // Apply to MergedEvents
            otdrTest.MergedEventTable = Apply(otdrTest.MergedEventTable, otdrTest.End);

            // Apply to EventMap
            if (otdrTest.EventMapTbl != null)
            {
                otdrTest.EventMapTbl.ApplySpan(spanLoc, firstLossValue);
            }

            // Process events outside the selected span
            if (m_span.IsValidLocation || m_span.IsDeletedTesterSpan)
            {
                otdrTest.GradeEventsOutsideTesterSpan(m_span, otdrTest.End);
            }

            // Final clean-up to selected span
            otdrTest.FilterWarnings(m_span);
        }

        /// <summary>
        /// Measures the span on each wavelength trace of one end and replaces that end's
        /// measurement list. BidirAvg is refused because its figures are combined from both ends
        /// rather than measured. A wavelength whose analysis gives no result adds a null entry.
        /// </summary>
        public void GenerateSpanMeasurements(OtdrPlotData plotData, OtdrTest otdrTest, FiberEnd end)
        {
            if (!Valid || plotData == null || otdrTest == null || end == FiberEnd.BidirAvg) return; // Only applicable if there is a valid span

            // Generate only if span is valid
            if (m_span.IsValidLocationForEnd(end) || m_span.IsDeletedTesterSpan)
            {
                var listOfMeasurements = new List<OtdrSpanMeasurements>();
                foreach (SeriesMeasurement traceDataForWavelength in plotData)
                {
                    int wavelength = (int)traceDataForWavelength.Wavelength;
                    OtdrWavelengthData wavelengthData = otdrTest.GetWavelengthData(traceDataForWavelength.Wavelength);
                    OtdrEventTable eventTable = wavelengthData != null ? wavelengthData.EventTable : null;
                    listOfMeasurements.Add(SpanMeasurementsForWavelength(wavelength, end, traceDataForWavelength, eventTable));
                }
                m_span.SetSpanMeasurements(listOfMeasurements, end);
            }
        }

        /// <summary>
        /// Returns a new table holding clones of the events between the start and stop indices
        /// found in the input table; the input table is not changed. A deleted tester span takes
        /// every event. The result is null for a null table or a missing span, but an empty table
        /// when no valid span applies or no index is found.
        /// </summary>
        public OtdrEventTable Apply(OtdrEventTable eventTable, FiberEnd end)
        {
            if (!Valid || eventTable == null) return null;

            var newEventTbl = new OtdrEventTable();

            var spanLocation = m_span.GetLocation(end, inFeet: false);
            bool deletedTesterSpan = m_span.IsDeletedTesterSpan;
            if (OtdrSpanLocation.Valid(spanLocation) || deletedTesterSpan)
            {
                // NaN is used when there is no location, which happens only with a deleted tester
                // span; in that case the indices do not use it.
                var startLoc = spanLocation != null ? spanLocation.Start.Value : double.NaN;
                var stopLoc = spanLocation != null ? spanLocation.Stop.Value : double.NaN;
                var startIdx = deletedTesterSpan ? 0 : eventTable.FindEventIndex(startLoc, true);
                // If FindEventIndex finds no event at the start, FindNextEventIndex supplies the
                // start index.
                if (startIdx == -1) //Temp fix for log review events
                {
                    startIdx = eventTable.FindNextEventIndex(startLoc);
                }
                // For an empty table, a deleted span gives a stopIdx of -1, so the result stays
                // empty.
                var stopIdx = deletedTesterSpan ? eventTable.Count - 1 : eventTable.FindPreviousEventIndex(stopLoc);
                if (startIdx != -1 && stopIdx != -1)
                {
                    for (int i = startIdx; i <= stopIdx; ++i)
                    {
                        var otdrEvent = eventTable[i];
                        if (otdrEvent != null)
                        {
                            newEventTbl.Add(otdrEvent.Clone());
                        }
                    }
                }
            }

            return newEventTbl;
        }

        /// <summary>
        /// Unlike the event-table overload, null input gives an empty list rather than null.
        /// </summary>
        public List<MergedEvent> Apply(List<MergedEvent> mergedEvents, FiberEnd end)
        {
            var newList = new List<MergedEvent>();
            if (!Valid || mergedEvents == null) return newList;

            OtdrSpanLocation spanLoc = m_span.GetLocation(end);
            bool deletedTesterSpan = m_span.IsDeletedTesterSpan;
            if (OtdrSpanLocation.Valid(spanLoc) || deletedTesterSpan)
            {
                foreach (var mergedEvent in mergedEvents)
                {
                    if (!deletedTesterSpan)
                    {
                        // Because of the break, events are expected in ascending location order;
                        // an in-range event placed after one past the stop would be dropped.
                        if (mergedEvent.Location < spanLoc.Start) continue;
                        if (mergedEvent.Location > spanLoc.Stop) break;
                    }
                    newList.Add(mergedEvent.Clone());
                }
            }

            return newList;
        }

        //** Private methods

        private OtdrSpanMeasurements SpanMeasurementsForWavelength(int wavelength, FiberEnd end, SeriesMeasurement traceData, OtdrEventTable et)
        {
            // Analyses the whole trace for a deleted tester span, and otherwise only between the
            // end's start and stop. The result is stamped with the wavelength. Null is returned
            // when the analysis gives nothing or no span applies.
            if (m_span.IsValidLocation || m_span.IsDeletedTesterSpan)
            {
                OtdrTraceSegmentAnalyzer traceSegment = new OtdrTraceSegmentAnalyzer();

                if (m_span.IsDeletedTesterSpan)
                {
                    traceSegment.AnalyzeFullTrace(traceData, et);
                }
                else
                {
                    var spanLocation = m_span.GetLocation(end);
                    traceSegment.Analyze(traceData, et, spanLocation.Start, spanLocation.Stop);
                }

                if (traceSegment.OverallResults != null)
                {
                    traceSegment.OverallResults.Wavelength = wavelength;
                    return new OtdrSpanMeasurements(traceSegment.OverallResults, end);
                }
            }

            return null;
        }
    }
}
