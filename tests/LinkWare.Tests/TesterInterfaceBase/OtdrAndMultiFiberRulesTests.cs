/*
 * Checks OTDR and multi-fiber rules in the shared tester interface. These cover how a
 * bidirectional test rebuilds its average loss, how a general OTDR status picks a specific reason,
 * and when a multi-fiber layout of untested fibers is used. Further tests cover mirroring a span
 * onto the far end, finding the next event in a table, and storing MPO loss readings by fiber and
 * wavelength.
 */
using TesterInterfaceBase;
using Xunit;

namespace LinkWare.Tests
{
    public class OtdrAndMultiFiberRulesTests
    {
        /// <summary>
        /// Shared helper giving a bidirectional-average measurement that holds the given value.
        /// </summary>
        static SingleMeasurement Loss(double value)
        {
            SingleMeasurement sm = new SingleMeasurement(TestID.OtdrBidirAvg);
            sm.UpdateMeasuredValue(value, 2);
            return sm;
        }

        [Fact]
        public void FixOverallLossAvgErrors_RecomputesAverageOfBothEnds()
        {
            OtdrBidirAvgTest test = new OtdrBidirAvgTest();
            test.SetOverallLossEnd1(0, Loss(0.30));
            test.SetOverallLossEnd2(0, Loss(0.40));
            // The stored average 0.50 does not match the two ends, so the repair step has
            // something to correct.
            test.SetOverallLossAvg(0, Loss(0.50));

            // Recomputes the average as (0.30 + 0.40) / 2 = 0.35, and tags the measurements with
            // their type and fiber end.
            test.FixOverallLossAvgErrors();

            Assert.Equal(0.35, test.GetOverallLossAvg(0).Measured.Value, 6);
            Assert.Equal((int)OtdrTest.OtdrMsmtType.LossOverall, test.GetOverallLossAvg(0).MeasurementType);
            Assert.Equal(FiberEnd.End2, test.GetOverallLossEnd2(0).FiberEnd);
        }

        [Fact]
        public void GenStatus_WarningNamesTheReasonAfterAGeneralFailure()
        {
            // The status starts with only the general failure set, so no specific reason is
            // present yet.
            OtdrBidirAvgGenStatus status = new OtdrBidirAvgGenStatus(ErrorID.OtdrBidirAvgFailed);
            Assert.True(status.ErrorIsSet);
            Assert.False(status.SpecificErrorIsSet);

            status.SetError(OtdrTest.OtdrWarnings.Gainer, FiberEnd.End1);   // no reason for this warning
            status.SetError(OtdrTest.OtdrWarnings.NoReceive, FiberEnd.End2);
            status.SetError(OtdrTest.OtdrWarnings.NoFiber, FiberEnd.End1);  // the first reason stays

            // NoReceive on End2 is the first warning with a reason, so it gives the no-tail error
            // and End2; the later NoFiber does not replace it.
            Assert.Equal(ErrorID.OtdrBidirAvgNoTail, status.Error);
            Assert.Equal(FiberEnd.End2, status.End);
            Assert.True(status.SpecificErrorIsSet);
        }

        /// <summary>
        /// Records fibers missing at the first (index 0) and second (index 1) wavelength.
        /// </summary>
        static MultiFiberConfigMgr Mgr(int[] missingWl1, int[] missingWl2)
        {
            MultiFiberConfigMgr mgr = new MultiFiberConfigMgr(ResultPlatform.MultiFiberPro);
            foreach (int f in missingWl1) mgr.AddMissingFiber(f, 0);
            foreach (int f in missingWl2) mgr.AddMissingFiber(f, 1);
            return mgr;
        }

        [Fact]
        public void MultiFiberConfig_AllowedLayoutIsUsed()
        {
            // Fibers 1 and 12 missing at both wavelengths form an accepted layout, so exactly
            // those count as not tested.
            MultiFiberConfigMgr mgr = Mgr(new[] { 1, 12 }, new[] { 1, 12 });
            Assert.True(mgr.FiberNotTested(1));
            Assert.True(mgr.FiberNotTested(12));
            Assert.False(mgr.FiberNotTested(2));
        }

        [Fact]
        public void MultiFiberConfig_LayoutNotAllowed_AllFibersCountAsTested()
        {
            // A single fiber missing at one wavelength forms no accepted layout, so the gap is
            // ignored and fiber 5 counts as tested.
            MultiFiberConfigMgr mgr = Mgr(new[] { 5 }, new int[0]);
            Assert.False(mgr.FiberNotTested(5));
        }

        [Fact]
        public void SpanLocation_FlipWithLengthInFeet_GivesMirroredMeters()
        {
            // Span from 100 m to 250 m measured from End1.
            OtdrSpanLocation span = new OtdrSpanLocation(new MeasParam(0, 100, MeasUnits.Meters, 1),
                new MeasParam(0, 250, MeasUnits.Meters, 1), FiberEnd.End1);

            // The 3280.8 ft fiber length is about 1000 m, so the mirrored span runs from 1000 -
            // 250 = 750 m to 1000 - 100 = 900 m, reported in meters.
            OtdrSpanLocation flipped = span.Flip(new MeasParam(0, 3280.8, MeasUnits.Feet, 1));

            Assert.Equal(750, flipped.Start.Value, 0);
            Assert.Equal(900, flipped.Stop.Value, 0);
            Assert.Equal(MeasUnits.Meters, flipped.Start.Units);
        }

        [Fact]
        public void EventTable_NextEventPastTheLast_IsNull()
        {
            OtdrEventTable table = new OtdrEventTable();
            table.Add(new OtdrEvent { Location = new MeasParam(0, 0, MeasUnits.Meters, 1) });
            table.Add(new OtdrEvent { Location = new MeasParam(0, 500, MeasUnits.Meters, 1) });

            // The search returns the first event strictly after the given distance: from 100 it
            // finds the event at 500, and from 500 there is none.
            Assert.Same(table[1], table.FindNextEvent(100));
            Assert.Null(table.FindNextEvent(500));
        }

        [Fact]
        public void MultiFiberConfig_TwoAllowedLayouts_TheOneWithMoreFibersWins()
        {
            // Both wavelength patterns are accepted layouts; the one missing only fibers 1 and 12
            // keeps more fibers tested than the one missing 5 to 8, so it is used.
            MultiFiberConfigMgr mgr = Mgr(new[] { 5, 6, 7, 8 }, new[] { 1, 12 });
            Assert.True(mgr.FiberNotTested(1));
            Assert.False(mgr.FiberNotTested(5));
        }

        [Fact]
        public void MpoLoss_EveryFiberKeepsItsReadingAtEachWavelength()
        {
            // Each of fibers 1 and 2 gets a reading at 850 and at 1300, with a value of 0.1 times
            // the fiber number.
            MpoLossTest test = new MpoLossTest(TestIDFiber.MpoLossEnd1);
            foreach (byte fiber in new byte[] { 1, 2 })
                foreach (float wl in new[] { 850f, 1300f })
                {
                    SingleMeasurement sm = Loss(0.1 * fiber);
                    sm.Wavelength = wl;
                    test.AddLossMsmt(fiber, sm, false, false);
                }

            // GetLossMsmt takes a fiber number and a wavelength index in the order added, so (2,
            // 1) is the 1300 reading and (2, 0) holds 0.2.
            Assert.Equal(1300f, test.GetLossMsmt(2, 1).Wavelength);
            Assert.Equal(0.2, test.GetLossMsmt(2, 0).Measured.Value, 6);
        }
    }
}
