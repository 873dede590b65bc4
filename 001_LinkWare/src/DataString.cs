/*
 * Turns test results, tester details and fiber, OTDR and MPO settings into the display strings
 * used in reports. The core is Text(MeasParam, units, abbreviation). It maps a value's qualifier
 * to a fixed word, or it formats the number and adds a range or laser prefix, the unit and a
 * manual-entry tag. The BriefSummaryText overloads and the fiber and OTDR helpers pick which
 * measurement or setting to show, then pass it to that core or to EnumString. The report helpers
 * write label and value pairs into a ReportTable through a row counter passed by ref. Each call
 * adds rows as needed and moves the counter down. Null or missing inputs mostly give an empty
 * string.
 */
using System;
using System.Collections.Generic;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    public static class DataString
    {
        /// <summary>
        /// Plain number with no unit: the value is wrapped in a MeasParam whose units are NotSet,
        /// and units=false is passed, so no unit text can be added.
        /// </summary>
        public static string Text(double val, int digitsPrecision)
        {
            return Text(new MeasParam(0, val, MeasUnits.NotSet, digitsPrecision), false);
        }
        /// <summary>
        /// Same wrapping, but with the given unit and units=true, so the unit name follows the
        /// number unless the unit is NotSet.
        /// </summary>
        public static string Text(double val, int digitsPrecision, MeasUnits units)
        {
            return Text(new MeasParam(0, val, units, digitsPrecision), true);
        }
        public static string Text(MeasParam measParam, bool units)
        {
            return Text(measParam, units, false);
        }
        // With units, e.g. "2.6 km".
        public static string Text(MeasParam measParam)
        {
            return Text(measParam, true);
        }

        /// <summary>
        /// Works in four steps. Fixed-word qualifiers return at once. Otherwise it converts the
        /// value to text, adds a range or laser prefix, adds the unit, and adds the manual-entry
        /// tag last. Example: value 2.6, unit km, qualifier UnderRange gives "&lt; 2.6 km", with
        /// the unit name coming from EnumString. With qualifier ManualEntry it gives "2.6 km (" +
        /// MANUAL_ENTRY + ")".
        /// </summary>
        public static string Text(MeasParam measParam, bool units, bool useAbbrevation)
        {
            if (measParam == null) return "";

            // The NaN check comes before the qualifier switch, so a NaN value shows as not
            // applicable whatever its qualifier is.
            if (Double.IsNaN(measParam.Value))
                return Txt.NOT_APPLICABLE_PNT;

            string s;

            // These qualifiers replace the number entirely, so no prefix, unit or tag is ever
            // added to them.
            switch (measParam.Qualify)
            {
                case MeasParam.ValueQualify.TestNotRun:
                case MeasParam.ValueQualify.CantMeasure:
                    return Txt.NOT_APPLICABLE_PNT;
                case MeasParam.ValueQualify.Questionable:
                case MeasParam.ValueQualify.PoorQuality:
                    return "---";
                case MeasParam.ValueQualify.Open:
                    return Txt.OPEN_PNT;
                case MeasParam.ValueQualify.NoReflection:
                    // The abbreviated form is a single "?" for narrow columns; the full form is
                    // the localized no-reflection text.
                    if (!useAbbrevation)
                        return Txt.NO_REFLECTION_PNT;
                    else
                        return "?";
                case MeasParam.ValueQualify.TooHigh:
                    return Txt.TOO_HIGH;
                case MeasParam.ValueQualify.TooLow:
                    return Txt.TOO_LOW;
                case MeasParam.ValueQualify.TooShort:
                    return Txt.TOO_SHORT;
            }

            // The shared number style is set from the user's dot or comma setting right before the
            // value is converted to text. It is assigned on Param rather than passed in, so it
            // stays set after this call returns.
            if (MySettings.NumberFormat == (int)LinkWareApp.NumberFormat.DOT)
                Param.NumberFormat = PeriodStyle.Period;
            else
                Param.NumberFormat = PeriodStyle.Comma;

            // Relies on MeasParam's conversion to string; the prefixes, unit and
            // manual-entry tag are added around that text in this order.
            s = (string)measParam;

            // Only these four qualifiers add a prefix. ManualEntry and any other remaining
            // qualifier leave the number bare at this point.
            switch (measParam.Qualify)
            {
                case MeasParam.ValueQualify.UnderRange:
                    s = "< " + s;
                    break;
                case MeasParam.ValueQualify.OverRange:
                    s = "> " + s;
                    break;
                case MeasParam.ValueQualify.LaserFP:
                    s = "FP " + s;
                    break;
                case MeasParam.ValueQualify.LaserVCSEL:
                    s = "VCSEL " + s;
                    break;
            }

            // The unit is added only when the caller asks for it and the parameter actually has a
            // unit.
            if (units && measParam.Units != MeasUnits.NotSet)
                s = s + " " + EnumString.Text(measParam.Units);

            if (measParam.Qualify == MeasParam.ValueQualify.ManualEntry)
                s += $" ({Txt.MANUAL_ENTRY})";

            return s;
        }

        /// <summary>
        /// Chooses margin or measured value by test category and reports the choice through
        /// paramType. Copper scalar and fiber power tests show their margin and set MarginHi. Every
        /// other category shows the measured value and sets MeasValue.
        /// </summary>
        public static string Text(SingleMeasurement msmt, bool units, bool useAbbreviation, ref SingleMeasurement.ParamID paramType)
        {
            if (msmt == null) return "";

            TestIDCategory testCat = EnumMapper.TestTypeToCategory(msmt.TestType);

            if (testCat == TestIDCategory.CopperScalar || testCat == TestIDCategory.FiberPower)
            {
                paramType = SingleMeasurement.ParamID.MarginHi;
                return Text(msmt.Margin, units, useAbbreviation);
            }
            else
            {
                paramType = SingleMeasurement.ParamID.MeasValue;
                return Text(msmt.Measured, units, useAbbreviation);
            }
        }

        public static string CalDateLabelText(bool isStartCycleDate)
        {
            return (isStartCycleDate) ? Txt.CAL_START_DATE : Txt.CAL_DATE;
        }

        /// <summary>
        /// Convenience overloads: they supply a throwaway isMargin flag and/or a null MPO result.
        /// The MPO loss cases then return null unless an MPO result is supplied.
        /// </summary>
        public static string BriefSummaryText(TestBrief brief)
        {
            bool isMargin = true;
            return BriefSummaryText(brief, ref isMargin);
        }

        public static string BriefSummaryText(TestBrief brief, IMpoLossResult mpoLossResult)
        {
            bool isMargin = true;
            return BriefSummaryText(brief, ref isMargin, mpoLossResult);
        }

        public static string BriefSummaryText(TestBrief brief, ref bool isMargin)
        {
            return BriefSummaryText(brief, ref isMargin, null);
        }

        /// <summary>
        /// Builds the one-line summary for a test brief. The test type decides the text. Some types
        /// show only the test status. Some show the worst margin, some show the worst or best
        /// measured value. MPO loss types look up their fiber end in mpoLossResult. isMargin is
        /// reset to true first, and it is set to false only in the branches that show a value by
        /// design.
        /// </summary>
        public static string BriefSummaryText(TestBrief brief, ref bool isMargin, IMpoLossResult mpoLossResult)
        {
            if (brief == null) return "";

            SingleMeasurement msmt = null;
            MeasParam measParam = null;
            isMargin = true;

            switch (brief.TestType)
            {
                case TestID.ImageEnd1:
                case TestID.FiberAutoStopLossLength:
                case TestID.FiberAutoStopLoss:
                case TestID.ImageEnd2:
                    return EnumString.Text(brief.GetTestStatus());
                case TestID.PowerEnd1:
                case TestID.PowerEnd2:
                    int measIdx = EnumMapper.TestTypeToCategory(brief.TestType) == TestIDCategory.FiberPower ? 1 : 1;
                    // The user headroom setting decides between two views. One is the worst
                    // measured value, with isMargin false. The other is the worst margin.
                    if (MySettings.FiberHeadroomUseValue)
                    {
                        isMargin = false;
                        msmt = brief.GetWorstValueMeasurement(measIdx);
                        measParam = (msmt != null) ? msmt.Measured : null;
                    }
                    else
                    {
                        msmt = brief.GetWorstMarginMeasurement(measIdx);
                        measParam = (msmt != null) ? msmt.Margin : null;
                    }
                    return Text(measParam, true);
                case TestID.MpoLossEnd1:
                case TestID.MpoLossEnd2:
                    // MpoLossEnd1 maps to End1 and anything else in this case maps to End2. With
                    // no MPO result, or no test for that end, the method returns null rather than
                    // an empty string, so callers must handle null here.
                    FiberEnd fiberEnd = brief.TestType == TestID.MpoLossEnd1 ? FiberEnd.End1 : FiberEnd.End2;
                    MpoLossTest mpoLossTest = mpoLossResult?.GetMpoLossTest(fiberEnd);
                    if (mpoLossTest != null)
                    {
                        // isMargin follows the headroom setting, so the same setting picks both
                        // the measurement search and which of its parameters is shown.
                        isMargin = !MySettings.FiberHeadroomUseValue;
                        msmt = isMargin ? mpoLossTest.GetMpoWorstMarginMeasurement() : mpoLossTest.GetMpoWorstValueMeasurement();
                        measParam = (msmt != null) ? (isMargin ? msmt.Margin : msmt.Measured) : null;
                        // An Open result is shown as "Open" in value mode and "--" in margin mode,
                        // instead of the localized open text that Text would return.
                        if (measParam != null && measParam.Qualify == MeasParam.ValueQualify.Open)
                        {
                            if (!isMargin)
                                return "Open";
                            else
                                return "--";
                        }
                        return Text(measParam, true);
                    }
                    return null;
                case TestID.WireMap:
                case TestID.CopperPoePortCheck:
                    isMargin = false;
                    // These tests show the best value at index 0, converted by
                    // UnitMgr.PowerMeasurement. If either the lookup or the conversion gives null,
                    // the result is an empty string.
                    msmt = brief.GetBestValueMeasurement(0);
                    if (msmt != null)
                        msmt = UnitMgr.PowerMeasurement(msmt);
                    if (msmt == null)
                        return "";
                    else
                        return Text(msmt.Measured, true);

                case TestID.Tdr:
                case TestID.PropDelay:
                case TestID.DelaySkew:
                case TestID.CopperT568:
                case TestID.LossEnd1:
                case TestID.LengthOnlyFiber:
                case TestID.FiberPMDAuto:
                    msmt = brief.GetWorstValueMeasurement(0);
                    if (msmt == null)
                        return "";
                    else
                        return Text(msmt.Measured, true);
                case TestID.OTDRFiberLength:
                case TestID.OTDRFiberLoss:
                    // The length conversion runs before the null check; msmt?.Measured passes null
                    // through when there is no measurement, and the check below then returns an
                    // empty string.
                    msmt = brief.GetWorstValueMeasurement(0);
                    measParam = UnitMgr.LengthParam(msmt?.Measured);
                    if (msmt == null)
                        return "";
                    else
                        return Text(measParam, true);
                case TestID.Next:
                case TestID.PsNext:
                case TestID.AcrF:
                case TestID.PsAcrF:
                case TestID.InsertionLoss:
                case TestID.AcrN:
                case TestID.PsAcrN:
                case TestID.ReturnLoss:
                case TestID.LengthCopper:
                    // For these copper tests the worst margin is shown. A margin flagged OverRange
                    // is shown as not applicable instead of with a "> " prefix.
                    msmt = brief.GetWorstMarginMeasurement(0);
                    if (msmt != null)
                    {
                        if (msmt.Margin.Qualify == MeasParam.ValueQualify.OverRange)
                            return Txt.NOT_APPLICABLE_PNT;
                        else
                            return Text(msmt.Margin, true);
                    }
                    else
                        return "";

                case TestID.CopperPoeDetect:
                case TestID.FiberAutoStopOpticalPower:
                case TestID.FiberAutoStopRlLength:
                case TestID.FiberRL:
                case TestID.FiberRLLength:
                    return EnumString.Text(brief.GetTestStatus());
                default: return "";
            }
        }

        public static string OtdrCompTypeText(OtdrTest otdrTest)
        {
            if (otdrTest == null)
                return "";

            return EnumString.Text(otdrTest.CompensationType);
        }

        /// <summary>
        /// Needs a test with some compensation. The label is the launch-plus-tail text or the
        /// launch-only text, chosen by compensation type, and the fiber mode name fills its {0}
        /// slot. Any multimode core type counts as multimode. Core types other than multimode or
        /// singlemode give an empty string.
        /// </summary>
        public static string OtdrLaunchFiberTypeText(OtdrTest otdrTest, bool includeLabelText = true)
        {
            if (otdrTest != null && otdrTest.CompensationType != OtdrTest.Compensation.NoComp)
            {
                string labelText = otdrTest.CompensationType == OtdrTest.Compensation.LaunchTail
                    ? Txt.LAUNCH_TAIL_TYPE
                    : Txt.LAUNCH_TYPE;

                switch (otdrTest.LaunchCoreType)
                {
                    case FiberCoreType.Multimode:
                    case FiberCoreType.Multimode_50:
                    case FiberCoreType.Multimode_62_5:
                        if (!includeLabelText)
                            return Txt.MULTIMODE;
                        else
                            return string.Format(labelText, Txt.MULTIMODE);
                    case FiberCoreType.Singlemode:
                        if (!includeLabelText)
                            return Txt.SINGLEMODE;
                        else
                            return string.Format(labelText, Txt.SINGLEMODE);
                }
            }

            return "";
        }

        /// <summary>
        /// The manual-entry tag is asked for only when the caller wants it and a test exists. With
        /// a null test, both the value and the flag fall back, so the helper returns an empty
        /// string.
        /// </summary>
        public static string OtdrLaunchLengthText(OtdrTest otdrTest, bool showLabel, bool displayManualEntered)
        {
            var val = otdrTest?.LaunchLength;
            var entered = otdrTest != null && displayManualEntered ? otdrTest.LaunchLengthManuallyEntered : false;
            string label = showLabel ? Txt.LAUNCH_LENGTH : "";

            return OtdrLaunchOrTailText(val, label, entered);
        }

        public static string OtdrTailLengthText(OtdrTest otdrTest, bool showLabel, bool displayManualEntered)
        {
            var val = otdrTest?.TailLength;
            var entered = otdrTest != null && displayManualEntered ? otdrTest.LaunchLengthManuallyEntered : false;
            string label = showLabel ? Txt.TAIL_LENGTH : "";

            return OtdrLaunchOrTailText(val, label, entered);
        }

        /// <summary>
        /// Converts the length with UnitMgr.LengthParam and writes nothing unless the result exists
        /// and is valid. Any literal "({0}): {1}" in the label is removed, then ": " is appended,
        /// so the label reads as a plain caption before the value.
        /// </summary>
        private static string OtdrLaunchOrTailText(MeasParam valMeasParam, string labelText, bool manuallyEntered)
        {
            string clmn = "";

            valMeasParam = UnitMgr.LengthParam(valMeasParam);
            if (valMeasParam != null && valMeasParam.IsValid)
            {
                if (!string.IsNullOrEmpty(labelText))
                {
                    labelText = labelText.Replace("({0}): {1}", "");
                    clmn = labelText + ": ";
                }

                string val = Text(valMeasParam, true);

                clmn += val;
                // The manual-entry tag is added only after a non-empty value, so it never appears
                // on its own after a bare label.
                if (manuallyEntered && !string.IsNullOrEmpty(val))
                {
                    clmn += $" ({Txt.MANUAL_ENTRY})";
                }
            }

            return clmn;
        }

        public static string OtdrCompDateText(OtdrTest otdrTest, bool includeLabelText = true)
        {
            // A null test maps to the DateTimeNotSet sentinel, so a missing test and an unset date
            // both give an empty string.
            System.DateTime compDate = otdrTest?.CompensationDate ?? LwDataDate.DateTimeNotSet;
            if (compDate != LwDataDate.DateTimeNotSet)
            {
                if (includeLabelText)
                    return string.Format(Txt.COMPENSATION_DATE, LWDate.DateTimeNoSecString(compDate));
                else
                    return LWDate.DateTimeNoSecString(compDate);
            }
            return "";
        }

        public static string OtdrSplitterSetup(OtdrTest otdrTest, bool includeLabelText = true)
        {
            // Each splitter ratio is turned into text and joined with ", ". An empty or missing
            // list gives an empty string, even when the label is wanted.
            List<OtdrSettings.SplitterRatio> ratios = otdrTest?.SplitterSettings;
            if (ratios != null && ratios.Count > 0)
            {
                string val = "";

                foreach (OtdrSettings.SplitterRatio ratio in ratios)
                {
                    if (!string.IsNullOrEmpty(val))
                        val += ", ";

                    val += EnumString.Text(ratio);
                }

                if (includeLabelText)
                    return string.Format("{0}: {1}", Txt.SPLITTER_SETTINGS, val);
                else
                    return val;
            }
            return "";
        }

        /// <summary>
        /// Both wrapper overloads get the cable info from their source, passing null through, and
        /// hand it to the Cable overload. That overload fills all nine outputs.
        /// </summary>
        public static void FiberWavelengthParams(ResultBrief brief, ref string ir1Text, ref string ir2Text, ref string ir3Text, ref string mbw1Text, ref string mbw2Text, ref string mbw3Text, ref string bs1Text, ref string bs2Text, ref string bs3Text)
        {
            FiberWavelengthParams(brief?.FiberInfo, ref ir1Text, ref ir2Text, ref ir3Text, ref mbw1Text, ref mbw2Text, ref mbw3Text, ref bs1Text, ref bs2Text, ref bs3Text);
        }

        public static void FiberWavelengthParams(TestMetaData testMetaData, ref string ir1Text, ref string ir2Text, ref string ir3Text, ref string mbw1Text, ref string mbw2Text, ref string mbw3Text, ref string bs1Text, ref string bs2Text, ref string bs3Text)
        {
            FiberWavelengthParams(testMetaData?.CableInfo, ref ir1Text, ref ir2Text, ref ir3Text, ref mbw1Text, ref mbw2Text, ref mbw3Text, ref bs1Text, ref bs2Text, ref bs3Text);
        }

        public static void FiberWavelengthParams(Cable cableInfo, ref string ir1Text, ref string ir2Text, ref string ir3Text, ref string mbw1Text, ref string mbw2Text, ref string mbw3Text, ref string bs1Text, ref string bs2Text, ref string bs3Text)
        {
            // All nine outputs are cleared first, so values the caller passed in never survive,
            // even when cableInfo is null.
            ir1Text = ir2Text = ir3Text = mbw1Text = mbw2Text = mbw3Text = bs1Text = bs2Text = bs3Text = "";

            if (cableInfo == null)
                return;

            // The wavelength suffix is added only for positive wavelengths, cut to an integer.
            // Example: 1310.0 gives " (1310 nm)", and 0 gives no suffix.
            string wavelength1Text = (cableInfo.Wavelength1 > 0) ? $" ({(int)cableInfo.Wavelength1} nm)" : "";
            string wavelength2Text = (cableInfo.Wavelength2 > 0) ? $" ({(int)cableInfo.Wavelength2} nm)" : "";
            string wavelength3Text = (cableInfo.Wavelength3 > 0) ? $" ({(int)cableInfo.Wavelength3} nm)" : "";

            float theOneIRval = float.NaN;
            float val1 = cableInfo.IndexOfRefraction1;
            float val2 = cableInfo.IndexOfRefraction2;
            float val3 = cableInfo.IndexOfRefraction3;

            // NaN entries are ignored when the three indices are compared. Example: 1.4682, NaN
            // and 1.4682 count as the same value. Then only ir1Text is filled, with six digits and
            // no wavelength suffix. If they differ, each non-NaN index gets its own line with its
            // wavelength.
            if (AllSameValue(val1, val2, val3, out theOneIRval))
            {
                if (!float.IsNaN(theOneIRval))
                    ir1Text = $"n = {Text(theOneIRval, 6)}";
            }
            else
            {
                if (!float.IsNaN(val1)) ir1Text = $"n = {Text(val1, 6)}{wavelength1Text}";
                if (!float.IsNaN(val2)) ir2Text = $"n = {Text(val2, 6)}{wavelength2Text}";
                if (!float.IsNaN(val3)) ir3Text = $"n = {Text(val3, 6)}{wavelength3Text}";
            }

            int theOneMBval = 0;
            int val4 = cableInfo.ModalBandwidth1;
            int val5 = cableInfo.ModalBandwidth2;
            int val6 = cableInfo.ModalBandwidth3;

            // Zero means no bandwidth here. Example: 2000, 0 and 2000 count as the same value, so
            // only mbw1Text is filled, without a wavelength. If the values differ, each positive
            // one is listed with its wavelength.
            if (AllSameValue(val4, val5, val6, out theOneMBval))
            {
                if (theOneMBval != 0)
                    mbw1Text = $"{Txt.MODAL_BW}: {theOneMBval}{EnumString.Text(MeasUnits.MHzkm)}";
            }
            else
            {
                if (val4 > 0) mbw1Text = $"{Txt.MODAL_BW}: {val4}{EnumString.Text(MeasUnits.MHzkm)}{wavelength1Text}";
                if (val5 > 0) mbw2Text = $"{Txt.MODAL_BW}: {val5}{EnumString.Text(MeasUnits.MHzkm)}{wavelength2Text}";
                if (val6 > 0) mbw3Text = $"{Txt.MODAL_BW}: {val6}{EnumString.Text(MeasUnits.MHzkm)}{wavelength3Text}";
            }

            float theOneBSval = float.NaN;
            float val7 = cableInfo.BackScatter1;
            float val8 = cableInfo.BackScatter2;
            float val9 = cableInfo.BackScatter3;

            if (AllSameValue(val7, val9, val9, out theOneBSval) && !float.IsNaN(theOneBSval))
                bs1Text = $"{Txt.BACKSCATTER}: {Text(val7, 1)}dB";

            // Each non-NaN backscatter value gets its own line. The line uses one decimal digit,
            // "dB" and the matching wavelength suffix.
            if (!float.IsNaN(val7)) bs1Text = $"{Txt.BACKSCATTER}: {Text(val7, 1)}dB {wavelength1Text}";
            if (!float.IsNaN(val8)) bs2Text = $"{Txt.BACKSCATTER}: {Text(val8, 1)}dB {wavelength2Text}";
            if (!float.IsNaN(val9)) bs3Text = $"{Txt.BACKSCATTER}: {Text(val9, 1)}dB {wavelength3Text}";
        }

        /// <summary>
        /// Chooses which parts of an event-modification text are shown: the generated description,
        /// the user note, or both.
        /// </summary>
        public enum EventModDisplayOption
        {
            ModDescAndNote,
            ModDescOnly,
            NoteOnly,
        }

        /// <summary>
        /// Builds the text for an OTDR event edit. The text is made of an optional "* ", then a
        /// description for added, deleted or retyped events, then the note as the option allows. A
        /// null modification, or one with type NotSet, gives an empty string.
        /// </summary>
        public static string Text(OtdrEventModification eventModification, MeasParam location, bool preceedingAsterisk = false, EventModDisplayOption option = EventModDisplayOption.ModDescAndNote)
        {
            if (eventModification == null || eventModification.ModifyType == OtdrEventModification.ModType.NotSet)
                return "";

            string modDateStr = LWDate.DateOnly(eventModification.ModifyDate);

            string eventModDesc = "";
            string asterisk = preceedingAsterisk ? "* " : "";

            switch (eventModification.ModifyType)
            {
                // A note-only edit returns the note as it is. The asterisk and the display option
                // are both ignored.
                case OtdrEventModification.ModType.EditNote:
                    return eventModification.Note;
                case OtdrEventModification.ModType.Add:
                    eventModDesc = string.Format(Txt.EVENT_ADDED, modDateStr);
                    break;
                case OtdrEventModification.ModType.Delete:
                    // The deleted event's location is converted to the length unit before
                    // formatting. The location, type and date fill the three slots of
                    // EVENT_DELETED.
                    string locStr = Text(UnitMgr.LengthParam(location) , true);
                    string typeStr = EnumString.Text(eventModification.EventTypeOriginal, eventModification.SplitterRatioOriginal);
                    eventModDesc = string.Format(Txt.EVENT_DELETED, locStr, typeStr, modDateStr);
                    break;
                case OtdrEventModification.ModType.ChangeType:
                    // A splitter ratio is passed only when that side of the change is a splitter.
                    // Otherwise 0 is passed, so a plain event type gets no ratio text.
                    string originalType = EnumString.Text(eventModification.EventTypeOriginal, eventModification.EventTypeOriginalIsSplitter ? eventModification.SplitterRatioOriginal : 0);
                    string newType = EnumString.Text(eventModification.EventTypeNew, eventModification.EventTypeIsSplitter ? eventModification.SplitterRatioNew : 0);
                    eventModDesc = string.Format(Txt.EVENT_TYPE_CHANGED, originalType, newType, modDateStr);
                    break;
                default:
                    // Other modification types have no description, so the asterisk is dropped and
                    // only the note, if any, is added below.
                    asterisk = "";
                    break;
            }

            switch (option)
            {
                case EventModDisplayOption.ModDescAndNote:
                    // When both parts are present, the description and the note are joined by two
                    // spaces.
                    if (!String.IsNullOrEmpty(eventModification.Note))
                        asterisk += $"{eventModDesc}  {eventModification.Note}";
                    else
                        asterisk += eventModDesc;
                    break;
                case EventModDisplayOption.ModDescOnly:
                    asterisk += eventModDesc;
                    break;
                case EventModDisplayOption.NoteOnly:
                    asterisk += eventModification.Note;
                    break;
            }

            return asterisk;
        }

        /// <summary>
        /// Maps the overlay setting to its button caption. For multi-fiber overlays the caption
        /// depends on how traces are picked. The grouped caption has the group size in it, and
        /// unknown modes give an empty string.
        /// </summary>
        public static string Text(TraceOverlayOptions displayOptions)
        {
            switch (displayOptions.OverlayOption)
            {
                case TraceOverlayOptions.OverlayType.Off:
                    return Txt.TRACE_OVERLAY_OFF_BUTTON;
                case TraceOverlayOptions.OverlayType.Wavelength:
                    return Txt.TRACE_OVERLAY_WAVELENGTHS_BUTTON;
                case TraceOverlayOptions.OverlayType.Bidirectional:
                    return Txt.TRACE_OVERLAY_BIDIR_BUTTON;
                case TraceOverlayOptions.OverlayType.FixedTrace:
                    return Txt.TRACE_OVERLAY_FIXED_BUTTON;
                case TraceOverlayOptions.OverlayType.MultiFiber:
                    switch (displayOptions.MultiFiberMode)
                    {
                        case TraceOverlayOptions.MultiTraceSelectMode.FromList:
                            return Txt.TRACE_OVERLAY_SELECTED_BUTTON;
                        case TraceOverlayOptions.MultiTraceSelectMode.Grouped:
                            return String.Format(Txt.TRACE_OVERLAY_GROUPS_BUTTON, displayOptions.GroupSize);
                        default:
                            return "";
                    }
                default:
                    return "";
            }
        }

        public static string Text(MpoConfig mpoConfig)
        {
            if (mpoConfig == null)
                return "";

            // Example: 2 rows of 12 fibers, with 20 tested, gives "2x12  20 " followed by the
            // fibers word. Dark fibers then add a space and the inner or outer dark-fiber text
            // with their count. Any other grouping adds only the space.
            string configStr = $"{mpoConfig.Rows}x{mpoConfig.FibersPerRow}";

            string mpoConfigStr = $"{configStr}  {mpoConfig.FiberTestedCount} {Txt.FIBERS}";
            if (mpoConfig.HasDarkFibers)
            {
                mpoConfigStr += " ";

                if (mpoConfig.DarkFiberGrouping == MpoConfig.GroupingOnConnector.Inner)
                    mpoConfigStr += string.Format(Txt.INNER_DARK_FIBERS, mpoConfig.FiberDarkCount);
                else if (mpoConfig.DarkFiberGrouping == MpoConfig.GroupingOnConnector.Outer)
                    mpoConfigStr += string.Format(Txt.OUTER_DARK_FIBERS, mpoConfig.FiberDarkCount);
            }

            return mpoConfigStr;
        }

        /// <summary>
        /// Writes one line into a cell and moves the shared row counter down by one, so repeated
        /// calls stack lines in a column. Rows are added until the target row exists. With a label,
        /// the text is the label, then the optional separator, then a space, then the value.
        /// Example: label "S/N", separator ":" and value "123" give "S/N: 123".
        /// </summary>
        public static void setValueInCell(ref ReportTable tbl, ref int row, int column, string label, string value, float indentChars = 0, string labelSeparator = null)
        {
            while (row >= tbl.RowCount)
            {
                tbl.NewRow();
            }

            if (indentChars != 0)
            {
                tbl.Cell[row, column].SetIndent(indentChars, ReportUnits.Characters);
            }

            if (String.IsNullOrEmpty(label))
                tbl.Cell[row, column].SetText(value);
            else
                if (String.IsNullOrEmpty(labelSeparator))
                    tbl.Cell[row, column].SetText($"{label} {value}");
                else
                    tbl.Cell[row, column].SetText($"{label}{labelSeparator} {value}");
            row++;
        }

        /// <summary>
        /// Empty or null values are skipped without moving the row, so missing fields leave no
        /// blank lines.
        /// </summary>
        public static void setOptionalInCell(ref ReportTable tbl, ref int row, int column, string label, string value, float indentChars = 0, string labelSeparator = null)
        {
            if (!String.IsNullOrEmpty(value))
            {
                setValueInCell(ref tbl, ref row, column, label, value, indentChars, labelSeparator);
            }
        }

        /// <summary>
        /// Writes the platform name, serial number, software version and calibration date for end 1
        /// or 2, followed by the module block. end must be 1 or 2, otherwise the call throws. It
        /// returns without writing when there is no metadata, the column is out of range, or the
        /// tester is missing or has model NotSet.
        /// </summary>
        public static void reportTesterInfo(ref ReportTable tbl, ref int row, TestMetaData testMetaData,
            bool isCopper, float indent, int column = 0, bool multiColumn = false, int end = 1, bool showModule = true)
        {
            if (end < 1 || end > 2) throw new ArgumentOutOfRangeException("end");

            if (testMetaData == null || column >= tbl.ColumnCount)
                return;

            Tester tester = (end == 2 ? testMetaData.Tester2 : testMetaData.Tester1);
            if (tester == null || tester.ModelID == TesterModel.NotSet)
                return;

            int _origRow = row;

            string endLabel = null;
            // The main or remote end label is used only when both testers exist and differ in
            // IsMain. Otherwise the platform name is written with no label.
            if (testMetaData.Tester1 != null && testMetaData.Tester2 != null &&
                testMetaData.Tester1.IsMain != testMetaData.Tester2.IsMain)
                    endLabel = (tester.IsMain ? Txt.COPPER_END_MAIN : Txt.COPPER_END_REMOTE);

            ResultPlatform platform = EnumMapper.PlatformToMainframe(EnumMapper.ModelToPlatform(tester.ModelID));

            setValueInCell(ref tbl, ref row, column, endLabel, EnumString.Text(platform), 0, ":");
            // A serial number of "N/A" is hidden rather than printed.
            if (tester.TesterSerialNumber != "N/A")
                setOptionalInCell(ref tbl, ref row, column, Txt.SERIAL_NUMBER_LABEL, tester.TesterSerialNumber, 1);
            setOptionalInCell(ref tbl, ref row, column, Txt.VER_ROM_LABEL_PNT, tester.TesterSoftwareVersion, 1);

            // Whether calibration dates appear is a separate user setting for copper and for
            // fiber.
            bool wantCalText = (isCopper ? MySettings.CopperCalDate : MySettings.FiberCalDate);
            if (wantCalText)
                setOptionalInCell(ref tbl, ref row, column, null, TextMainCalDate(tester, isCopper), 1);

            if (showModule && !string.IsNullOrEmpty(tester.ModuleName))
            {
                // In multi-column layout the module block starts in the next column at the same
                // first row, so it sits beside the main-unit lines. Without a free column it just
                // continues below them.
                if (multiColumn && column + 1 < tbl.ColumnCount)
                {
                    row = _origRow;
                    column++;
                }

                String moduleText = tester.ModuleName;
                // For VMF50 the model name is put before the module name, and for the second end
                // the remote label is added as well; other Mantis platform models just get the model
                // name.
                if (end == 1 && tester.ModelID == TesterModel.Versiv && tester.ModelID != TesterModel.FI3000)
                    moduleText = EnumString.Text(tester.ModelID) + " ("+ moduleText + ")";
                else if (end == 2 && tester.ModelID == TesterModel.Versiv && tester.ModelID != TesterModel.FI3000)
                    moduleText = EnumString.Text(tester.ModelID) + " " + Txt.COPPER_END_REMOTE + " (" + moduleText + ")";
                else if(platform == ResultPlatform.Mantis && tester.ModelID != TesterModel.FI3000)
                    moduleText = EnumString.Text(tester.ModelID) + " (" + moduleText + ")";

                // The caption is chosen from the module's equipment type, such as adapter, camera
                // or module. If that gives an empty caption, the module line is written with no
                // label.
                setOptionalInCell(ref tbl, ref row, column, TextModuleEquipmentType(tester.ModuleEquipmentType, isCopper),
                                  moduleText, 0, ":");
                if (tester.ModuleSerialNumber != "N/A")
                    setOptionalInCell(ref tbl, ref row, column, Txt.SERIAL_NUMBER_LABEL, tester.ModuleSerialNumber, 1);
                // The module software version is shown only when it differs from the main unit's,
                // to avoid a duplicate line.
                if (tester.ModuleSoftwareVersion != tester.TesterSoftwareVersion)
                    setOptionalInCell(ref tbl, ref row, column, Txt.VER_ROM_LABEL_PNT, tester.ModuleSoftwareVersion, 1);
                // Module calibration dates appear only for fiber. For copper, the module date is
                // used as a fallback in TextMainCalDate.
                if (wantCalText && !isCopper)
                    setOptionalInCell(ref tbl, ref row, column, null, TextModuleCalDate(tester), 1);
            }
        }

        /// <summary>
        /// For copper, an unset tester calibration date falls back to the module's date. The label
        /// always follows the tester's cycle-start flag, even when the module date is the one
        /// shown. If no date is set, the result is an empty string.
        /// </summary>
        public static string TextMainCalDate(Tester tester, bool isCopper)
        {
            System.DateTime calDate = tester.TesterCalDate;
            if( isCopper && 
                tester.TesterCalDate == LwDataDate.DateTimeNotSet)
            {
                calDate = tester.ModuleCalDate;
            }
            
            if (calDate != LwDataDate.DateTimeNotSet)
            {
                string calType = (tester.TesterCalIsCylcleStartDate) ? Txt.CAL_START_DATE : Txt.CAL_DATE;
                return $"{calType} {LWDate.DateOnly(calDate)}";
            }

            return "";
        }

        /// <summary>
        /// Uses the module's own date and cycle-start flag. If the date is unset, the result is an
        /// empty string.
        /// </summary>
        public static string TextModuleCalDate(Tester tester)
        {
            if (tester.ModuleCalDate != LwDataDate.DateTimeNotSet)
            {
                string calType = (tester.ModuleCalIsCylcleStartDate) ? Txt.CAL_START_DATE : Txt.CAL_DATE;
                return $"{calType} {LWDate.DateOnly(tester.ModuleCalDate)}";
            }
            return "";
        }

        /// <summary>
        /// NotSet and Module both read as adapter for copper and as module for fiber. Unknown types
        /// give no caption.
        /// </summary>
        public static string TextModuleEquipmentType(Tester.EquipmentType equipType, bool isCopper)
        {
            switch (equipType)
            {
                case Tester.EquipmentType.Adapter:
                    return Txt.ADAPTER;
                case Tester.EquipmentType.FiberCamera:
                    return Txt.CAMERA;
                case Tester.EquipmentType.NotSet:
                case Tester.EquipmentType.Module:
                    if (isCopper)
                        return Txt.ADAPTER;
                    else
                        return Txt.MODULE;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Formats one defect-size bucket. A negative upper width with a non-negative lower width
        /// gives "&gt; 25 μm: n" (example lower width 25). A lower width of 0 gives "&lt;= L μm:
        /// n". A positive lower width gives the range "G - L μm: n". Anything else, or null, gives
        /// an empty string.
        /// </summary>
        public static string Text(FiberImageDefectCount defectCount)
        {
            if( defectCount != null)
            {
                if(defectCount.LessThanEqualWidth < 0 &&
                    defectCount.GreaterThanWidth >= 0)
                    return $"> {defectCount.GreaterThanWidth} μm: {defectCount.Count}";
                else
                    if( defectCount.GreaterThanWidth == 0)
                    return $"<= {defectCount.LessThanEqualWidth}  μm: {defectCount.Count}";
                else
                if (defectCount.GreaterThanWidth > 0)
                    return $"{defectCount.GreaterThanWidth} - {defectCount.LessThanEqualWidth} μm: {defectCount.Count}";
            }

            return "";
        }

        /// <summary>
        /// Known data-loading exception types are mapped to localized messages. Any other exception
        /// shows its own Message, and null gives an empty string.
        /// </summary>
        public static string Text(Exception e)
        {
            if (e == null)
                return "";
            else if (e is VersionTooNewException)
                return Txt.NEWER_VERSION_REQUIRED;
            else if (e is TestDataCorruptException)
                return Txt.BAD_RESULTS;
            else if (e is InternalErrorException)
                return Txt.SOMETHING_WENT_WRONG;
            else
                return e.Message;
        }

        /// <summary>
        /// Treats NaN as missing. The first non-NaN value becomes theOneValue, and any later
        /// non-NaN value that differs returns false. Example: NaN, 1.47, 1.48 gives false. All NaN
        /// gives true with theOneValue NaN, and callers check for that.
        /// </summary>
        private static bool AllSameValue(float val1, float val2, float val3, out float theOneValue)
        {
            theOneValue = float.NaN;
            float[] valArray = { val1, val2, val3 };

            foreach (float val in valArray)
            {
                if (float.IsNaN(theOneValue)) theOneValue = val;
                else if (!float.IsNaN(theOneValue) && !float.IsNaN(val) && val != theOneValue) return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as the float version, with 0 as the missing marker. Example: 0, 500, 500 gives
        /// true and 500. All zeros give true and 0, and the caller then writes nothing.
        /// </summary>
        private static bool AllSameValue(int val1, int val2, int val3, out int theOneValue)
        {
            theOneValue = 0;
            int[] valArray = { val1, val2, val3 };

            foreach (int val in valArray)
            {
                if (theOneValue == 0) theOneValue = val;
                else if (theOneValue != 0 && val != 0 && val != theOneValue) return false;
            }
            return true;
        }
    }
}
