/*
 * Chooses the single measurement that stands for a test record's headroom and formats it for
 * display. Coax gives no value. Twisted pair uses the copper test picked by the Headroom setting.
 * MPO results from one tester type use the worse end. Other fiber uses the loss value or margin
 * depending on FiberHeadroomUseValue. Wi-Fi uses the latest signal-strength sample. The margin,
 * failure flag, display string and test-type name all call GetMeasurement again or read the same
 * settings, so every call reflects the current settings rather than a stored result.
 */
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public class Headroom
    {
        public Headroom(TestRecord testRec)
        {
            m_testRec = testRec;
        }

        /// <summary>
        /// Returns null when the record or its brief is missing, for coax, and for any media type
        /// not matched below.
        /// </summary>
        public SingleMeasurement GetMeasurement()
        {
            var brief = m_testRec?.GetBrief();
            var mpoTest = mpoWorstValueMeasurement(brief);
            if (brief == null) return null;

            if (m_testRec.IsCoax())
            {
                return null;
            }
            if (m_testRec.IsTwistedPair())
            {
                var test = GetCopperTestType();
                return brief.GetCopperHeadroomMsmt(test);
            }
            else if (mpoTest != null && m_testRec.GetMetaData().TesterType == "CertiFiberMax")//show the proper mpo headroom value
            {
                // The MPO branch comes before the plain fiber branch, so matching MPO records
                // never use the brief's fiber headroom.
                return MySettings.FiberHeadroomUseValue ? mpoTest.GetMpoWorstValueMeasurement() : mpoTest.GetMpoWorstMarginMeasurement();
            }
            else if (m_testRec.IsFiber())
            {
                return MySettings.FiberHeadroomUseValue ? brief.FiberHeadroomValueMeasurment : brief.FiberHeadroomMarginMeasurment;
            }
            else if (m_testRec.IsWifi() && (brief[0].wifiConnectTest != null))
            {
                var sigStrengthObj = brief[0].wifiConnectTest.lstTesterData.Find(
                    (TesterDataInfo item) => { return item.Label == "signalStrengthGraph"; });
                if (sigStrengthObj != null)
                {
                    //  comma delimited list of values
                    var vals = sigStrengthObj.Value.Split(',');
                    return new SingleMeasurement()
                    {
                        SignalValue = vals[vals.Length - 1],
                        Unit = Txt.ELROY_SIGNAL_STRENGTH_UNIT
                    };

                }
            }
            return null;
        }

        /// <summary>
        /// Chooses which end's MPO loss test represents the record. When both ends exist,
        /// DetermineWorstLoss decides. When only one exists, that end is used. When neither exists,
        /// the lookup is made with FiberEnd.None.
        /// </summary>
        public MpoLossTest mpoWorstValueMeasurement(ResultBrief brief)
        {
            var mpoResult = m_testRec?.GetMpoLossInterface();
            FiberEnd worst = FiberEnd.None;
            var t1 = mpoResult?.GetMpoLossTest(FiberEnd.End1);
            var t2 = mpoResult?.GetMpoLossTest(FiberEnd.End2);
            if ((t1 != null) && (t2 != null))
            {
                var loss1 = t1.GetMpoWorstLossValue();
                var loss2 = t2.GetMpoWorstLossValue();
                var margin1 = t1.GetMpoWorstMarginValue();
                var margin2 = t2.GetMpoWorstMarginValue();
                if (DetermineWorstLoss(loss1, loss2, margin1, margin2))
                {
                    worst = FiberEnd.End1;
                }
                else
                {
                    worst = FiberEnd.End2;
                }
            }
            else if (t1 != null)
            {
                worst = FiberEnd.End1;
            }
            else if (t2 != null)
            {
                worst = FiberEnd.End2;
            }
            return mpoResult?.GetMpoLossTest(worst);
        }

        /// <summary>
        /// Returns true to select End1 and false for End2, applying rules in order. An end with a
        /// NaN loss wins over a numeric one. Next, an end with negative margin wins, then an end
        /// with negative loss. If both ends fall in the same category, both-failing and
        /// neither-negative pick the larger loss, while both-negative picks the smaller; ties and
        /// double NaN go to End1. For example, losses 1.2 and 0.8 with margins 0.5 and 0.9 pick
        /// End1.
        /// </summary>
        bool DetermineWorstLoss(double end1Loss, double end2Loss, double end1Margin, double end2Margin)
        {
            var end1NaN = double.IsNaN(end1Loss);
            var end2Nan = double.IsNaN(end2Loss);
            //  If the loss value is not a number look at the margin
            if (end1NaN && !end2Nan)
            {
                return true;
            }
            if (end2Nan && !end1NaN)
            {
                return false;
            }
            if (end1NaN && end2Nan)
            {
                return true;
            }
            //  At this point lets see if the there is a failing margin.  If there is use the loss value
            bool end1Fail = end1Margin < 0;
            bool end2Fail = end2Margin < 0;
            if (end1Fail && !end2Fail)
            {
                return true;
            }
            if (end2Fail && !end1Fail)
            {
                return false;
            }
            if (end1Fail && end2Fail)
            {
                return end1Loss >= end2Loss;
            }
            //  If we got to hear both ends are good so choose the lowest margin
            bool end1Found = end1Loss < 0;
            bool end2Found = end2Loss < 0;
            if (end1Found && !end2Found)  // end1 margin found, end2 not found 
            {
                return true;
            }
            if (end2Found && !end1Found)  // end1 margin not found, end2 found 
            {
                return false;
            }
            if (end1Found && end2Found)
            {
                return end1Loss <= end2Loss;
            }
            return end1Loss >= end2Loss;
        }
        /// <summary>
        /// NaN signals that there is no measurement or no margin, so callers must test with
        /// double.IsNaN rather than compare for equality.
        /// </summary>
        public double GetMarginValue()
        {
            var msmt = GetMeasurement();
            var margin = msmt?.Margin;
            if (margin != null)
            {
                return (double)margin;
            }
            return double.NaN;
        }

        /// <summary>
        /// A missing measurement counts as not failing.
        /// </summary>
        public bool IsFailing
        {
            get
            {
                var msmt = GetMeasurement();
                if (msmt == null) return false;
                return EnumMapper.IsFailing(msmt.Status);
            }
        }

        /// <summary>
        /// Returns "" when there is no measurement or no value. For fiber with the value setting
        /// on, the measured loss replaces the margin. With showTestType, the test name is appended
        /// in parentheses. The pair label is added only when showPair is set, the pair is known and
        /// the record supplies a non-empty label.
        /// </summary>
        public string GetString(bool showUnits, bool showTestType, bool showPair)
        {
            var state = GetMeasurement();
            if (state == null) return "";
            var margin = state?.Margin;
            bool isFiber = EnumMapper.IsFiber(state.TestType);
            // Wi-Fi ignores all three flags, because its measurement carries only SignalValue and
            // Unit.
            if (m_testRec.IsWifi())
            {
                return state.SignalValue + " " + state.Unit;
            }
            if (isFiber && MySettings.FiberHeadroomUseValue)
            {
                margin = state?.Measured;
            }
            if (margin == null) return "";
            string txt = DataString.Text(margin, showUnits);
            if (showTestType)
            {
                txt += " (";
                if (isFiber)
                {
                    txt += MySettings.FiberHeadroomUseValue ? Txt.LOSS_VALUE : Txt.LOSS_MARGIN;
                }
                else
                {
                    txt += EnumString.Text(state.TestType);
                }
                if (showPair)
                {
                    var pair = state.Pair;
                    if (pair != PairID.NotSet)
                    {
                        var cpr = m_testRec.GetCopperInterface();
                        var pairLabels = cpr?.GetPairLabels(state.TestType);
                        var pr = pairLabels != null ? pairLabels[pair] : "";
                        if (pr != "")
                        {
                            txt += " " + pr;
                        }
                    }
                }
                txt += ")";
            }
            return txt;
        }

        /// <summary>
        /// Returns "" for a null record and for coax or Wi-Fi records.
        /// </summary>
        public string GetTestTypeName()
        {
            var name = "";
            if (m_testRec != null)
            {
                if (m_testRec.IsTwistedPair())
                {
                    name = EnumString.Text(GetCopperTestType());
                }
                else if (m_testRec.IsFiber())
                {
                    name = MySettings.FiberHeadroomUseValue ? Txt.LOSS_VALUE : Txt.LOSS_MARGIN;
                }
            }
            return name;
        }
        /// <summary>
        /// Setting values other than 1, 2 or 3 (including 0) fall back to Next.
        /// </summary>
        public TestID GetCopperTestType()
        {
            var tst = TestID.Next;
            // Setting 1 selects ReturnLoss, 2 selects AcrN and 3 selects PsAcrN.
            switch (MySettings.Headroom)
            {
                case 2:
                    tst = TestID.AcrN;
                    break;
                case 3:
                    tst = TestID.PsAcrN;
                    break;
                case 1:
                    tst = TestID.ReturnLoss;
                    break;
            }
            return tst;
        }

        /// <summary>
        /// May be null; GetMeasurement returns before any direct use when the brief is missing, and
        /// GetTestTypeName checks it explicitly.
        /// </summary>
        TestRecord m_testRec;
    }

}
