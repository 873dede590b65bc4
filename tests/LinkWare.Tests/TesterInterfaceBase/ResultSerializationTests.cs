/*
 * Round-trips results through their binary form. A ResultBrief with one test brief is packed and
 * unpacked, and so is a bidirectional OTDR test with one merged event. The tests also check that
 * cutting bytes off the packed data makes unpacking fail. The helpers build the measurements,
 * events and test that these tests pack.
 */
using System;
using System.IO;
using TesterInterfaceBase;
using Xunit;

namespace LinkWare.Tests
{
    public class ResultSerializationTests
    {
        /// <summary>
        /// Builds a loss measurement carrying the status and wavelength that the round trip must
        /// keep.
        /// </summary>
        static SingleMeasurement Loss(double value, ResultStatus status, float wavelength)
        {
            SingleMeasurement sm = new SingleMeasurement(TestID.OtdrBidirAvg);
            sm.UpdateMeasuredValue(value, 2);
            sm.Status = status;
            sm.Wavelength = wavelength;
            return sm;
        }

        /// <summary>
        /// The average reading is the mean of the two ends, so it stays consistent with them.
        /// </summary>
        static OtdrBidirAvgEvent Event(float wavelength, double end1, double end2, ResultStatus status)
        {
            OtdrBidirAvgEvent evnt = new OtdrBidirAvgEvent();
            evnt.Wavelength = wavelength;
            evnt.LossMsmtEnd1 = Loss(end1, status, wavelength);
            evnt.LossMsmtEnd2 = Loss(end2, status, wavelength);
            evnt.LossMsmtAvg = Loss((end1 + end2) / 2, status, wavelength);
            return evnt;
        }

        /// <summary>
        /// One merged event at 125.5 m with two wavelengths: 1310 passing with an average of 0.35,
        /// and 1550 failing with an average of 0.40.
        /// </summary>
        static OtdrBidirAvgTest BidirAvgTest()
        {
            OtdrBidirAvgTest test = new OtdrBidirAvgTest();
            MergedEventBidirAvg merged = new MergedEventBidirAvg();
            merged.Location = new MeasParam(0, 125.5, MeasUnits.Meters, MeasParam.ValueQualify.Good, 1);
            merged.AddWavelengthEvent(Event(1310, 0.30, 0.40, ResultStatus.Pass));
            merged.AddWavelengthEvent(Event(1550, 0.60, 0.20, ResultStatus.Fail));
            test.AddMergedEvent(merged);
            test.SetOverallLossAvg(0, Loss(1.25, ResultStatus.Pass, 1310));
            return test;
        }

        [Fact]
        public void ResultBrief_PackedAndUnpacked_ComesBackEqual()
        {
            TestMetaData meta = new TestMetaData();
            meta.LimitName = "TIA-568.3-D";
            meta.OperatorFromResult = "Ann";
            meta.TestTime = new DateTime(2024, 5, 6, 7, 8, 9);
            TestBrief brief = new TestBrief(TestID.LossEnd1, 4);
            brief.MetaData = meta;
            brief.TestStatus = ResultStatus.Fail;
            brief.WorstMeasurements.Add(Loss(2.5, ResultStatus.Fail, 850));
            ResultBrief results = new ResultBrief();
            results.AddTestBrief(brief);

            SerializeStatus status = SerializeStatus.NotSet;
            // Unpack reports its outcome through the ref status, which starts as NotSet so the
            // test can tell that it was set.
            ResultBrief back = ResultBrief.Unpack(results.Pack(), ref status);

            Assert.Equal(SerializeStatus.OK, status);
            TestBrief backBrief = back[TestID.LossEnd1];
            Assert.Equal(ResultStatus.Fail, backBrief.GetTestStatus());
            Assert.Equal(meta.LimitName, backBrief.MetaData.LimitName);
            Assert.Equal(meta.OperatorName, backBrief.MetaData.OperatorName);
            Assert.Equal(meta.TestTime, backBrief.MetaData.TestTime);
            // The worst measurement is compared field by field through IsSameAs.
            Assert.True(backBrief.WorstMeasurements[0].IsSameAs(brief.WorstMeasurements[0]));
        }

        [Fact]
        public void OtdrBidirAvgTest_MergedEventsRoundTrip()
        {
            OtdrBidirAvgTest test = BidirAvgTest();

            OtdrBidirAvgTest back = new OtdrBidirAvgTest();
            // This overload reads from a BinaryReader positioned at the start of the packed bytes.
            Assert.True(back.Unpack(new BinaryReader(new MemoryStream(test.Pack()))));

            Assert.True(back.IsSameAs(test));
            Assert.Equal(1, back.EventCount);
            Assert.Equal(125.5, back.GetEventLocation(0).Value);
            // Wavelengths keep the order they were added, so index 1 is 1550.
            Assert.Equal(1550f, back.GetWavelength(1));
            Assert.Equal(ResultStatus.Fail, back.GetEventStatus(0));
            // Wavelength index 1 gives the 1550 average (0.60 + 0.20) / 2 = 0.40.
            Assert.Equal(0.40, back.GetBidirAvgLossMsmt(0, 1).Measured.Value, 6);
            // One failing wavelength is enough to make both the event status and the test status
            // Fail.
            Assert.Equal(ResultStatus.Fail, back.Status);
        }

        [Fact]
        public void OtdrBidirAvgTest_TruncatedData_FailsToUnpack()
        {
            byte[] data = BidirAvgTest().Pack();
            // Dropping the last 10 bytes leaves the packed data incomplete.
            Array.Resize(ref data, data.Length - 10);

            Assert.False(new OtdrBidirAvgTest().UnPack(data));
        }
    }
}
