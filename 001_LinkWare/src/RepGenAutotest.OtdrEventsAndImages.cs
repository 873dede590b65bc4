using System;
using System.Collections.Generic;
using System.Drawing;
using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// For generating graphical reports.
    /// </summary>
    public partial class RepGenAutotest : ReportGenerator
    {
        /// <summary>
        /// updates OTDR condition table with OTDR settings for Autotest reports
        /// </summary>
        /// <param name="tbl">the report table to use</param>
        /// <param name="otdr">the otdr test object to generate settings for</param>
        /// <param name="extraWidth">allocate extra width in column 0 (leftmost column)
        /// to widen column beyond 1.3inch to accommodate wide header strings (CRM#29997)</param>
        private void OtdrSettingsTable(ReportTable tbl,
            OtdrTest otdr, bool extraWidth)
        {
            using (Log.StartContext("Generating otdr settings table"))
            {
                List<OtdrSettings> setList = otdr.GetSettingsList();

                // format table
                tbl.DefaultBorders(m_borderPen, false, false, false);
                tbl.DefaultTextFont = m_arialSmall;
                tbl.DefaultCellMargins(0.05f, 0, ReportUnits.Inches);
                if (!TextOutputType)
                {
                    tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
                }

                // first column holds the setting names
                int c = tbl.NewColumn();
                // first column takes up the width of the wavelength columns that are not present
                const float baseWidth = 1.3f;
                // The first column absorbs the width of the absent wavelength columns, 0.6 inch
                // each, so the table keeps one total width. With two wavelengths and no extra
                // width the result is 1.3 + 1 × 0.6 = 1.9 inches. With one wavelength and extra
                // width it is 2.3 + 2 × 0.6 = 3.5 inches. With three wavelengths it stays at the
                // base of 1.3 inches.
                float csize = (extraWidth ? baseWidth + 1 : baseWidth) + (3 - setList.Count) * 0.6f;

                tbl.Column[c].SetColWidthRange(0, csize, ReportUnits.Inches);
                // one additional column per wavelength
                for (int i = 0; i < setList.Count; i++)
                {
                    c = tbl.NewColumn(0.6f, ReportUnits.Inches);
                    tbl.Column[c].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                }

                // also add a wavelength header row, with column headings
                int r = tbl.NewRow();
                c = 0;
                string str = "";
                // setList must hold at least one entry, because index 0 is read here without a
                // count check; an empty list throws. A null first entry falls back to the generic
                // heading.
                if (setList[0] != null)
                {
                    str = EnumString.Text(setList[0].TestType);
                }
                // This also covers a test type whose display text is empty, not only a null first
                // entry.
                if (str == "")
                {
                    str = Txt.OTDR_SETTING;
                }
                tbl.Cell[r, c].OverrideDefaultFont(m_arialSmallBold);
                tbl.Cell[r, c++].SetText(str);
                for (int i = 0; i < setList.Count; i++)
                    tbl.Cell[r, c++].SetText(string.Format("{0} nm", (int)otdr.GetWavelength(i)));

                // add all the rows!
                SettingsParam iRange = delegate(OtdrSettings settings)
                {
                    return settings.Range;
                };
                SettingsMode gRange = delegate(OtdrSettings settings)
                {
                    return settings.RangeMode;
                };
                SettingsParamExtraText eRange = delegate(OtdrSettings settings)
                {
                    return ""; // no extra text for Range setting;
                };
                // eRange returns no text and is reused for every setting that has no extra text to
                // append.
                OtdrSettingsRow(tbl, Txt.RANGE, setList, iRange, gRange, eRange, true);
                SettingsParam iRes = delegate(OtdrSettings settings)
                {
                    return settings.Resolution;
                };
                SettingsMode gRes = delegate(OtdrSettings settings)
                {
                    return settings.ResolutionMode;
                };
                OtdrSettingsRow(tbl, Txt.RESOLUTION, setList, iRes, gRes, eRange, true);
                SettingsParam iPW = delegate(OtdrSettings settings)
                {
                    return settings.PulseWidth;
                };
                SettingsMode gPW = delegate(OtdrSettings settings)
                {
                    return settings.PulseWidthMode;
                };
                SettingsParamExtraText ePW = delegate(OtdrSettings settings)
                {
                    // The gain is appended only when it is present and greater than zero; a zero
                    // or negative gain shows the plain pulse width.
                    if ((settings.PulseWidthGain != null) && ((int)settings.PulseWidthGain > 0))
                    {
                        // the '+' prefix is hard coded as extra text
                        return string.Format(" +{0}", DataString.Text(settings.PulseWidthGain,
                                                                      true, false));
                    }
                    return ""; // no extra text unless a gain is set
                };
                // Pulse width is emitted as two rows, one per mode, so that wavelengths in
                // different modes are each labelled correctly. A row whose filter matches nothing
                // is skipped.
                OtdrSettingsRow(tbl, Txt.PULSE_WIDTH, setList, iPW, gPW, ePW, false,
                    OtdrSettings.OtdrMode.Auto);
                OtdrSettingsRow(tbl, Txt.PULSE_WIDTH, setList, iPW, gPW, ePW, false,
                    OtdrSettings.OtdrMode.Manual);
                SettingsParam iAT = delegate(OtdrSettings settings)
                {
                    return settings.AveragingTime;
                };
                SettingsMode gAT = delegate(OtdrSettings settings)
                {
                    return settings.AveragingTimeMode;
                };
                OtdrSettingsRow(tbl, Txt.AVERAGING_TIME, setList, iAT, gAT, eRange, false);
                SettingsParam iLT = delegate(OtdrSettings settings)
                {
                    return settings.LossThreshold;
                };
                SettingsMode gLT = delegate(OtdrSettings settings)
                {
                    return settings.LossThresholdMode;
                };
                OtdrSettingsRow(tbl, Txt.LOSS_THRESH, setList, iLT, gLT, eRange, false);
                SettingsParam iET = delegate(OtdrSettings settings)
                {
                    return settings.EndThreshold;
                };
                SettingsMode gET = delegate(OtdrSettings settings)
                {
                    return settings.EndThresholdMode;
                };
                OtdrSettingsRow(tbl, Txt.END_THRESHOLD, setList, iET, gET, eRange, false);

            }
        }

        /// <summary>
        /// Adds an OTDR setting row.
        /// </summary>
        /// <param name="tbl">ReportTable</param>
        /// <param name="settingName">Name of the setting</param>
        /// <param name="settingsList">List of OtdrSettings</param>
        /// <param name="getSettingsParam">Parameter definition for this setting</param>
        /// <param name="getSettingsMode">Mode definition for this setting</param>
        /// <param name="getExtraText">Extra text definition for this setting</param>
        /// <param name="lengthUnits">true: length units applies to this setting</param>
        /// <param name="modeFilter">If set, use to filter modes</param>
        private void OtdrSettingsRow(ReportTable tbl, string settingName,
            List<OtdrSettings> settingsList, SettingsParam getSettingsParam,
            SettingsMode getSettingsMode, SettingsParamExtraText getExtraText,
            bool lengthUnits, OtdrSettings.OtdrMode modeFilter = OtdrSettings.OtdrMode.NotSet)
        {
            bool isSettingValid = false;
            List<MeasParam> paramList = new List<MeasParam>();
            List<string> extraText = new List<string>();
            OtdrSettings.OtdrMode mode = OtdrSettings.OtdrMode.NotSet;
            foreach (OtdrSettings oset in settingsList)
            {
                MeasParam param = getSettingsParam(oset);
                if (lengthUnits)
                    param = UnitMgr.LengthParam(param);
                if ((param != null) && (param.IsValid) && (!double.IsNaN(param.Value)))
                {
                    // With no filter every valid value is kept. With a filter, a value is kept
                    // when its mode matches. A value whose mode is None is kept only under the On
                    // filter, so it shows in the On row and never in the Off row.
                    if ((modeFilter == OtdrSettings.OtdrMode.NotSet) ||
                        (getSettingsMode(oset) == modeFilter) ||
                        ((getSettingsMode(oset) == OtdrSettings.OtdrMode.NotSet) &&
                            (modeFilter == OtdrSettings.OtdrMode.Auto)))
                    {
                        isSettingValid = true;
                        paramList.Add(param);
                        extraText.Add(getExtraText(oset));
                        // The first kept value that has a mode decides the mode suffix for the
                        // whole row. Later wavelengths with a different mode do not change the
                        // label.
                        if (mode == OtdrSettings.OtdrMode.NotSet)
                            mode = getSettingsMode(oset);
                    }
                    else
                    {
                        // A null placeholder keeps each value under its own wavelength column.
                        // Without it, later values would shift one column to the left.
                        paramList.Add(null);
                        extraText.Add("");
                    }
                }
                else
                {
                    paramList.Add(null);
                    extraText.Add("");
                }
            }
            // A row is only added when at least one wavelength has a kept value, so a setting that
            // no wavelength reports leaves no empty row.
            if (isSettingValid)
            {
                int r = tbl.NewRow();
                if (mode != OtdrSettings.OtdrMode.NotSet)
                    settingName += string.Format(" ({0})", EnumString.Text(mode));
                tbl.Cell[r, 0].SetText(settingName);
                int c = 1;
                MeasParam unusedParam;
                for (int i = 0; i < paramList.Count; i++)
                {
                    unusedParam = paramList[i];
                    if (unusedParam != null)
                    {
                        string text = DataString.Text(unusedParam, true, false);
                        string extra = extraText[i];
                        if (!string.IsNullOrEmpty(extra))
                            text += extra;
                        tbl.Cell[r, c].SetText(text);
                    }
                    c++;
                }
            }
        }

        private bool OtdrEvents(ReportTable tbl,
            OtdrTest otdr, float availHeight)
        {
            int r;
            // loop through events backwards to improve CRM#26487
            // if report generator is continuing a table that was split up on a previous
            // page, resume at the recorded event index, otherwise start at the last event
            r = tbl.NewRow();
            tbl.Cell[r, 0].SetText(otdr.IsSpan ? Txt.SPAN_EVENTS : Txt.M_EVENTS);
            int dataCol;
            // When a table continues from an earlier page, the work resumes at the event index
            // where that page stopped. Otherwise it starts from the last event, because events are
            // listed in reverse.
            int endIdx = m_otdrReportState.IsEventTableSplit ?
                m_otdrReportState.NextEventIndex : otdr.GetMergedEventCount() - 1;
            for (int i = endIdx; i >= 0; i--)  // display events in reverse order
            {
                MergedEvent evt = otdr.GetMergedEvent(i);
                if (evt == null)
                    continue;

                int incompleteRowCount = 0; // for measurement types of a given event
                float indentation = 0.5f;
                if (!evt.IsDeleted)
                {
                    r = tbl.NewRow();
                    tbl.Row[r].SetTopMargin(0.02f, ReportUnits.Inches);
                    tbl.Row[r].SetBottomMargin(0.01f, ReportUnits.Inches);
                    tbl.Row[r].SetLineBorder(m_launchPen, true, false);
                    dataCol = 0;

                    tbl.Cell[r, dataCol].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                    MeasParam lp = evt.Location; // try scaling to traditional units first
                    lp = UnitMgr.LengthParam(lp);
                    double iParam = (double)lp;
                    if ((lp != null) && (!double.IsNaN(iParam)))
                    {
                        // Precision drops as the location grows so the column width stays bounded.
                        // For example, 12345.6 is shown with one decimal, 123456 with none, and
                        // values under 10000 keep the precision they already have.
                        if ((iParam >= 10000) && (iParam < 100000))
                            lp.Precision = 1;
                        else if (iParam >= 100000)
                            lp.Precision = 0;
                    }
                    string locDist = DataString.Text(lp, true);
                    tbl.Cell[r, dataCol].SetText(locDist);
                    dataCol++;
                    tbl.Cell[r, dataCol].SetText(TesterInterfaceBase.EnumString.Text(evt.Type, evt.SplitterRatio));
                    dataCol++;

                    OtdrTableStatus(evt.Status, tbl, r, dataCol);

                    // This counts the event row itself, so the overflow path can remove every row
                    // this event added.
                    incompleteRowCount = 1;
                    if ((evt.HasValidLoss))
                    {
                        r = tbl.NewRow();
                        tbl.Row[r].MergeCells(0, 2);
                        tbl.Cell[r, 0].SetIndent(indentation, ReportUnits.Inches);
                        tbl.Cell[r, 0].SetText(string.Format("{0} (dB)", Txt.LOSS_PNT));

                        List<SingleMeasurement> lossMeasurements = evt.GetLossMeasurements();
                        OtdrMeasurementRow(tbl, r, lossMeasurements, false);
                        incompleteRowCount++;
                    }

                    if ((evt.HasValidReflectance))
                    {
                        r = tbl.NewRow();
                        tbl.Row[r].MergeCells(0, 2);
                        tbl.Cell[r, 0].SetIndent(indentation, ReportUnits.Inches);
                        tbl.Cell[r, 0].SetText(string.Format("{0} (dB)", Txt.REFLECTANCE_SHORT));

                        List<SingleMeasurement> reflectanceMeasurements = evt.GetReflectanceMeasurements();
                        OtdrMeasurementRow(tbl, r, reflectanceMeasurements, false);
                        incompleteRowCount++;
                    }

                    if ((evt.HasValidAttenCoeff))
                    {
                        r = tbl.NewRow();
                        tbl.Row[r].MergeCells(0, 2);
                        tbl.Cell[r, 0].SetIndent(indentation, ReportUnits.Inches);
                        tbl.Cell[r, 0].SetText(string.Format("{0} (dB/km)", Txt.ATTN_COEFF_ABBRV));

                        List<SingleMeasurement> attenCoeffMeasurements = evt.GetAttenCoeffMeasurements();
                        OtdrMeasurementRow(tbl, r, attenCoeffMeasurements, false);
                        incompleteRowCount++;
                    }

                    if (evt.IsModified)
                    {
                        m_otdrReportState.IncrementEventModNumber();

                        r = tbl.NewRow();
                        tbl.Row[r].MergeCells(0, 2);
                        tbl.Cell[r, 0].SetIndent(indentation, ReportUnits.Inches);
                        tbl.Cell[r, 0].SetText(string.Format("* " + Txt.SEE_NOTE_NUMBER, m_otdrReportState.EventModificationsFound));
                        incompleteRowCount++;
                    }

                    // if graphical report(s), see if adding rows forced table to a new page
                    // if so, remove rows just added, set up for this event on next page
                    if ((!float.IsNaN(availHeight)) && (tbl.GetHeight() > availHeight))
                    {
                        // This removes exactly the rows added for this event, so the event is
                        // redrawn whole on the next page.
                        while (incompleteRowCount-- > 0)
                            tbl.RemoveLastRow();
                        // When the first event handled on this page already overflows, the heading
                        // row is removed too, so no heading is left without events under it.
                        if (i == endIdx)
                            tbl.RemoveLastRow();

                        // The note number is taken back so the event gets the same number when it
                        // is redrawn on the next page.
                        if (evt.IsModified)
                            m_otdrReportState.DecrementEventModNumber();
                        // The next call resumes at this same event.
                        m_otdrReportState.NextEventIndex = i;
                        return false;
                    }
                }
                else
                {
                    // A deleted event adds no row, but it still advances the note counter.
                    m_otdrReportState.IncrementEventModNumber();
                }
            }
            return true;
        }

        private void OtdrTableStatus(ResultStatus status, ReportTable tbl,
            int row, int col)
        {
            // Failing results are shown in red and Info results in blue. Both checks run
            // independently, and a status that is neither keeps the default brush.
            if (EnumMapper.IsFailing(status))
            {
                tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
            }
            if (status == ResultStatus.Info)
            {
                tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
            }
            // A status that is unset or invalid shows an empty cell rather than enum text.
            if (EnumMapper.IsSetAndValid(status))
            {
                tbl.Cell[row, col].SetText(EnumString.Text(status));
            }
            else
            {
                tbl.Cell[row, col].SetText("");
            }
        }

        /// <summary>
        /// Event modifications show analysis changes made by the user to AOR and loss 
        /// values typically via the event table on the RTU.  This function will add 
        /// these details to the report.
        /// </summary>
        /// <param name="tbl">Report Table</param>
        /// <param name="otdr">OTDR test</param>
        /// <param name="availHeight">
        /// Typical value ~34cm / for graphical reports - determines if/when the 
        /// report generator needs to move uncompleted rows to the next page.
        /// Will be passPageHeight for text reports - determines if/when the 
        /// report generator need to split large tables across multiple pages
        /// </param>
        /// <returns>true if all event modifications were added to ReportTable</returns>
        private bool OtdrEventModifications(ReportTable tbl, 
            OtdrTest otdr, float availHeight)
        {
            if ((tbl == null) || (otdr == null) || (!otdr.HasModifiedEvents))
                return true;
            int r = tbl.NewRow();
            tbl.Cell[r, 0].SetText(string.Format("* {0}", Txt.NOTES));

            int modNumber = 0;
            for (int i = otdr.GetMergedEventCount() - 1; i >= 0; i--)  // display events in reverse order
            {
                MergedEvent evt = otdr.GetMergedEvent(i);
                // LinkWare appears to output modifications in reverse order. so output 
                // modifications in reverse order here to match
                if ((evt != null) && (evt.IsModified))
                {
                    modNumber++;
                    r = tbl.NewRow();
                    if (!TextOutputType)
                        tbl.Row[r].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                    tbl.Cell[r, 0].SetIndent(0.05f, ReportUnits.Inches);
                    tbl.Cell[r, 0].SetText(string.Format("{0}. {1}", modNumber,
                        DataString.Text(evt.Modification,evt.Location,false,DataString.EventModDisplayOption.ModDescAndNote)));
                }
            }
            // signal report generator loop when this can't fit on this page
            return tbl.GetHeight() <= availHeight;
        }

        /// <summary>
        /// Event warnings shown below/as-part-of otdr event table on autotest report (if any)
        /// </summary>
        /// <param name="tbl">Report Table</param>
        /// <param name="otdr">OTDR test</param>
        /// <param name="availHeight">
        /// Typical value ~34cm / for graphical reports - determines if/when the 
        /// report generator needs to move uncompleted rows to the next page.
        /// Will be passPageHeight for text reports - determines if/when the 
        /// report generator need to split large tables across multiple pages
        /// </param>
        /// <returns>true if all warnings were added to ReportTable</returns>
        private bool OtdrWarnings(ReportTable tbl, 
            OtdrTest otdr, float availHeight)
        {
            // rowCount only counts warning rows. On overflow the border row added next stays in
            // the table while all the warning rows are taken back.
            int rowCount = 0; // this is only incremented if report row is completed, for
            // ease of deleting rows if graphical report generator can't fit all rows

            int gridRow = tbl.NewRow();
            tbl.Row[gridRow].SetLineBorder(m_borderPen, true, false);
            tbl.Row[gridRow].MergeCells(0, tbl.ColumnCount);
            for (int i = 0; i < otdr.GetWarningCount(); i++)
            {
                string warn = EnumString.Text(otdr.GetWarning(i));
                if (!string.IsNullOrEmpty(warn))
                {
                    gridRow = tbl.NewRow();
                    tbl.Row[gridRow].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                    tbl.Row[gridRow].MergeCells(0, tbl.ColumnCount);
                    string warnText = otdr.IsFailWarning(i) ? Txt.FAIL_PNT : Txt.CAPWARN_PNT;
                    tbl.Cell[gridRow, 0].OverrideDefaultTextBrush(otdr.IsFailWarning(i) ?
                        m_redBrush : m_blueBrush);
                    tbl.Cell[gridRow, 0].SetText(string.Format("-{0}: {1}", warnText, warn));

                    rowCount++;
                    // A NaN height means no page limit applies, so no overflow check is made.
                    if ((!float.IsNaN(availHeight)) && (tbl.GetHeight() > availHeight))
                    {
                        while (rowCount-- > 0)
                            tbl.RemoveLastRow();
                        return false;  // signal report generator loop, this can't fit on this page
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Plots OTDR data for an ini page with up to 4 graphs (one for each wavelength)
        /// </summary>
        /// <param name="plotData"></param>
        private void OtdrPlotsHorizontal(OtdrPlotData plotData)
        {
            if (plotData != null)
            {
                // plot up to four wavelengths, stacked
                for (int i = 0; (i < plotData.Count) && (i < 4); i++)
                {
                    OtdrPlotData(plotData, i);
                }
            }
        }

        /// <summary>
        /// Plots OTDR data for an ini page with up to 4 graphs (one for each wavelength)
        /// </summary>
        /// <param name="plotData">OTDR data index by wavelength index</param>
        /// <param name="wlIdx">wavelength index</param>
        private void OtdrPlotData(OtdrPlotData plotData, int wlIdx)
        {
            // if there is only one wavelength, skip correct wavelength index
            // common cases, 1300 only, 1550 only, or 1625 only.
            if ((plotData.Count == 1) && (wlIdx != 0))
                return;

            // Index 0 maps to the first flag and index 3 to the last, so exactly one flag is true
            // for indices 0 to 3.
            bool wl1310 = wlIdx == 0;
            bool wl1550 = wlIdx == 1;
            bool wl1625 = wlIdx == 2;
            bool wl1650 = wlIdx == 3;

            // 1490-1625/1650 is not plotted on this graph
            bool wl1490_1650 = false;

            ReportGraphWriter graph = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft, true);
            // mimic text based format inches for graphical part
            graph.SetSize(new SizeF(2.2f, 1.35f), ReportUnits.Inches);
            graph.GraphingTools = m_graphTools;
            GraphConfig.SetupOtdrReportGraph(graph, (OtdrPlotData)plotData,
                wl1310, wl1550, wl1490_1650, wl1625, wl1650);
        }

        #region Channel map graphs

        private int AddChannelMapGraphical(ref ReportGenerator.RptGenResult rptGenRes)
        {
            rptGenRes = ReportGenerator.RptGenResult.OK;
            // object result cast to derived type to call method found in derived type
            IOtdrResult otdrResult = m_testRec as IOtdrResult;
            if (otdrResult == null)
            {
                Log.ErrMsg("missing channelmap result");
                rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                // Returning 1 on missing data lets the caller go on; the problem is reported
                // through PartFailed, not by asking for a page break.
                return 1;
            }
            ChannelMapTest cmTest = otdrResult.GetChannelMapTest();
            if (cmTest == null)
            {
                Log.ErrMsg("missing channelmap test");
                rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                return 1;
            }
            ResultBrief brief = m_testRec.GetBrief();
            // A null brief gives a null result here, which is then handled by the check below.
            TestBrief cmBrief = brief?[TestID.ChannelMap];
            if (cmBrief == null)
            {
                Log.ErrMsg("missing channelmap brief");
                rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                return 1;
            }
            // A return of 0 means nothing was placed on this page, so the caller retries on a
            // later page.
            if (!FiberTestHdrTop(cmBrief, false, ref rptGenRes))
                return 0; // may have been split across pages . . .
            bool ok = true;
            ReportGenerator.RptGenResult res = ReportGenerator.RptGenResult.OK;
            // add channel map
            if (StartHorzStrip(0.3f, ReportUnits.Inches, ref res))
            {
                ReportChannelMap cmTable =
                    m_page.NewChannelMapDrawing(ReportPageStrip.Corner.TopLeft, true);
                cmTable.TestData = cmTest;
                cmTable.SetSize(new SizeF(6.5f, 0.7f), ReportUnits.Inches);
                cmTable.SetIndent(0.5f, ReportUnits.Inches);

                cmTable.HideLaunchFibers = MySettings.FiberHideLaunchCMap;

                ok = FinishTopHorzStrip(false, ref res);
                // don't continue without a channelmap . . .
                if (!ok)
                {
                    // Both of the last two strips are removed, so nothing from this result stays
                    // on the page without its channel map.
                    m_page.RemoveLastStrip();
                    m_page.RemoveLastStrip();
                }
            }
            // error logging done in RptGenResultExtension.Update
            rptGenRes = RptGenResultExtension.Update(rptGenRes, res);
            if (!ok)
                return 0;
            return 1;
        }

        #endregion // Channel map graphs

        #region Endface image drawing

        /// <summary>
        /// Add endface image(s) to graphical report
        /// </summary>
        /// <param name="rptGenRes">receives success or failure status</param>
        /// <returns>Number of endface results added. 0:Failed to add images because there wasn't enough 
        ///   room on report.
        /// </returns>
        private int AddEndfaceImages(ref ReportGenerator.RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating Graphical Endface Image report"))
            {
                rptGenRes = ReportGenerator.RptGenResult.OK;
                ResultBrief futureResultBrief = m_testRec?.GetBrief();
                if (futureResultBrief == null)
                {
                    Log.ErrMsg("missing result brief");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }
                TestBrief[] fiBrief = new TestBrief[2];
                fiBrief[0] = futureResultBrief[TestID.ImageEnd1];
                fiBrief[1] = futureResultBrief[TestID.ImageEnd2];
                if ((fiBrief[0] == null) && (fiBrief[1] == null))
                {
                    Log.ErrMsg("missing test brief");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }
                IFiberImageResult iface = m_testRec.GetFiberImageInterface();
                FiberImageTest[] imageTest = new FiberImageTest[2];
                // true if both end1 & 2 present
                bool per_End = false;
                if (iface != null)
                {
                    imageTest[0] = iface.GetImageTest(FiberEnd.End1);
                    imageTest[1] = iface.GetImageTest(FiberEnd.End2);
                    // End labels are only drawn when both ends have an image test. A single image
                    // is placed without a label.
                    per_End = ((imageTest[0] != null) && 
                               (imageTest[1] != null));
                }
                if ((imageTest[0] == null) && (imageTest[1] == null))
                {
                    Log.ErrMsg("missing imageTest");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }
                int linesShown = 0;
                bool ok = true;
                // add test identification information to graphical report
                // and add endface image(s), one per side into graphical report
                if (StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes))
                {
                    ReportTable tbl = null;
                    for (int i = 0; i < 2; i++)
                    {
                        if (fiBrief[i] != null)
                        {
                            FiberTestHeaderArgs fargs = new FiberTestHeaderArgs();
                            fargs.Brief = fiBrief[i];
                            fargs.BriefNotToDuplicate = null;
                            fargs.IsFirstColumn = true;
                            // An image test whose status is unset or invalid is marked as not
                            // graded in the header.
                            if ((imageTest[i] != null) && !EnumMapper.IsSetAndValid(imageTest[i].Status))
                                fargs.StatusIsNotGraded = true;
                            tbl = FiberTestHdrSide(fargs, true, tbl,
                                true);
                            if ((imageTest[i] != null) && (imageTest[i].Warning != FiberImageTest.WarningType.NotSet))
                            {
                                int r = tbl.NewRow();
                                tbl.Row[r].DefaultTextBrush = m_redBrush;
                                tbl.Row[r].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                                tbl.Cell[r, 0].SetText(EnumString.Text(imageTest[i].Warning));
                            }
                            if ((imageTest[i] != null) && (MySettings.FiberShowImages))
                            {
                                if (per_End)
                                {
                                    ReportElementVerticalContainer vContainer = m_page.NewVerticalContainer
                                        (ReportPageStrip.Corner.TopLeft, true);
                                    if (vContainer != null)
                                    {
                                        ReportText transText = vContainer.NewText(false, ReportPageStrip.Corner.TopLeft);
                                        transText.Font = m_arialBigBold;
                                        transText.AddTextRow(i == 0 ? Txt.END1 : Txt.END2);
                                        ReportImage rptImg = vContainer.NewImage(imageTest[i].Image, ReportPageStrip.Corner.TopLeft);
                                        // The last argument tells whether this is end 2, which
                                        // selects the ring-settings key for that end.
                                        ConfigureEndfaceImage(rptImg, imageTest[i], i == 1);
                                    }
                                }
                                else
                                {
                                    ReportImage rptImg = m_page.NewImage(imageTest[i].Image, ReportPageStrip.Corner.TopLeft, true);
                                    ConfigureEndfaceImage(rptImg, imageTest[i], i == 1);
                                }
                            }
                            // One line is counted for each brief shown, whether or not an image
                            // was drawn.
                            linesShown++;
                        }
                    }
                    ok = FinishTopHorzStrip(false, ref rptGenRes);
                }
                // A return of 0 means the strip did not fit, so the caller places the images on
                // another page.
                if (!ok)
                    return 0;
                return linesShown;
            }
        }

        private void ConfigureEndfaceImage(ReportImage rptImg, FiberImageTest imageTest,
            bool end2)
        {
            // Earlier versions tried to use rptImg.Image property but this returns a copy of the embedded
            // image in rptImg, which defeats the purpose of embellishing the image  in LW because LW 
            // never reads the image from the report at image render time (only at read or write).
            if (rptImg == null)
                return;
            // actual size 200x200 pixels.
            rptImg.SetWidth(2.2f, ReportUnits.Inches);
            // Drawing only takes place when the test has a valid center.
            if ((imageTest != null) && (imageTest.ValidCenter))
            {
                // embellish fiber image
                try
                {
                    Image productImage = rptImg.ImageItem;
                    Graphics g = Graphics.FromImage(productImage);
                    if (g != null)
                    {
                        bool shRings = MySettings.ShowImageRingsOnReport;
                        bool shGrid = MySettings.ShowImageGridOnReport;
                        bool shDefects = MySettings.ShowImageDefectsOnReport;

                        // A single drawer is kept and reset between images, so settings from an
                        // earlier image do not carry over.
                        if (m_imageEmbellisher == null)
                        {
                            m_imageEmbellisher = new ImageEmbellishmentDrawer(shRings, shGrid,
                                shDefects);
                        }
                        else
                            m_imageEmbellisher.Reset();

                        // load user ring settings when the test has no rings of its own
                        if (!imageTest.HasRings)
                        {
                            RecordMetaData mdata = m_testRec?.GetMetaData();
                            if (mdata != null)
                            {
                                // ring settings are looked up by a key consisting of cableid and 
                                // test datetime
                                string key = mdata.GetCableID() + "|" + mdata.TestDate.ToString();
                                if (end2)
                                    key += "|2";
                                m_imageEmbellisher.UserRingSettings =
                                    EndImageForm.FindRingSettings(key);
                            }
                        }

                        m_imageEmbellisher.ImageTest = imageTest;
                        // The drawing is scaled to the actual pixel size of the embedded image,
                        // not to its printed width.
                        m_imageEmbellisher.RenderSize = productImage.Size;

                        m_imageEmbellisher.Draw(g);
                    }
                }
                catch (Exception ex)
                {
                    Log.ErrMsg(string.Format("Exception while embellishing fiber image: {0}",
                        ex.Message));
                }
            }
        }

        #endregion // endface (grid/defect/ring) image drawing

        #region Loss/length graphs

        private int AddLossLength(TestID testType, ref ReportGenerator.RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating graphical loss/length report"))
            {
                // object result cast to derived type to call method found in derived type
                rptGenRes = ReportGenerator.RptGenResult.OK;
                // Only Loss and Power are accepted. Any other test type is logged and marked as
                // PartFailed, and the caller goes on.
                if ((testType != TestID.LossEnd1) && (testType != TestID.LossEnd2))
                {
                    Log.ErrMsg(string.Format("Invalid loss/length test type specified: {0}",
                        testType.ToString()));
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }
                ResultBrief brief = m_testRec.GetBrief();
                TestBrief testBrief = brief?[testType];

                IFiberResult ilp = m_testRec.GetFiberLossPowerInterface();
                if (ilp == null)
                {
                    Log.ErrMsg("missing fiber interface");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return 1;
                }
                // Loss results are read from end one and Power results from end two.
                FiberEnd testEnd = (testType == TestID.LossEnd1)?FiberEnd.End1 : FiberEnd.End2;

                LossTest lossTest = ilp.GetLossTest(testEnd);
                MultiFiberTest multiTest = ilp.GetMultiTest(testEnd);

                bool ok = true;

                if (multiTest != null)
                {
                    // multifiber loss test
                    if (StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes))
                    {
                        FiberTestHeaderArgs fargs = new FiberTestHeaderArgs();
                        fargs.Brief = testBrief;
                        fargs.BriefNotToDuplicate = null;
                        fargs.IsFirstColumn = true;
                        // no separate statusResult in fargs is cleared
                        FiberTestHdrSide(fargs, true, null,
                            true); // normal (not endface or fail tabbed)
                        ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (tbl == null)
                            return 1; // no availHeight exceeded conditions apply to caller.
                        tbl.NewColumn(4.1f, ReportUnits.Inches);
                        tbl.Column[0].DefaultTextFont = m_arialSmall;
                        tbl.Column[0].SetLeftMargin(0.2f, ReportUnits.Inches);
                        // The blank rows leave space in the table before the polarity line.
                        tbl.NewRow();
                        tbl.NewRow();
                        tbl.NewRow();
                        tbl.NewRow();
                        int r = tbl.NewRow();
                        if (multiTest.TestPolarity != Polarity.None)
                            tbl.Cell[r, 0].SetText(string.Format("{0} {1}", Txt.POLARITY, EnumString.Text(multiTest.TestPolarity)));
                        // add reference date row if it is set
                        DateTime refDate = multiTest.ReferenceDate;
                        // The reference date row is only added when a date is set.
                        if (refDate != LwDataDate.DateTimeNotSet)
                        {
                            r = tbl.NewRow();
                            tbl.Row[r].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                            tbl.Cell[r, 0].SetText(string.Format("{0}: {1}", Txt.REFERENCE_DATE,
                                LWDate.DateTimeString(refDate)));
                        }
                        ok = FinishTopHorzStrip(false, ref rptGenRes);
                        // add multifiber results table.
                        if (ok)
                            ok = MultiFiberResults(multiTest, ref rptGenRes, true);
                    }
                }
                else
                {
                    if ((lossTest == null) && (multiTest == null))
                    {
                        Log.ErrMsg("missing brief or loss test object");
                        rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                        return 1;
                    }
                    // These flags are true when the other end also holds a loss test. With end two
                    // present on an end-one report the strip is indented less, at 0.05 inch
                    // instead of 0.2.
                    bool hasEnd1OnEnd2 = ((testEnd == FiberEnd.End1) && (ilp.HasLossTest(FiberEnd.End2)));
                    bool hasEnd2OnEnd1 = ((testEnd == FiberEnd.End2) && (ilp.HasLossTest(FiberEnd.End1)));

                    float indent = (hasEnd1OnEnd2) ? 0.05f : 0.2f;
                    if (StartHorzStrip(indent, ReportUnits.Inches, ref rptGenRes))
                    {

                        FiberTestHeaderArgs fargs = new FiberTestHeaderArgs();
                        fargs.Brief = testBrief;
                        // For end two, the Loss brief is passed so its header details are not
                        // printed twice.
                        fargs.BriefNotToDuplicate = hasEnd2OnEnd1? 
                            brief?[TestID.LossEnd1] : null;
                        fargs.IsFirstColumn = true;
                        // no separate statusResult in fargs is cleared
                        FiberTestHdrSide(fargs, true, null, 
                            true); // normal (not endface or fail tabbed)
                        LossTest loss1;
                        // The end-one loss test is only passed when both ends exist, so the
                        // results for the two ends can be shown together.
                        loss1 = (hasEnd2OnEnd1)? ilp.GetLossTest(FiberEnd.End1) : null;

                        LossResults(lossTest, loss1);
                        ok = FinishTopHorzStrip(false, ref rptGenRes);
                    }
                }
                if (!ok)
                    return 0;

                // The second section number selects the extra descriptive-text page.
                int[] secs = (m_sections.Count >= 2) ? m_sections.ToArray() : null;
                // if report section 508 specified, add additional page with 
                // 508 descriptive text added
                if ((secs != null) && (secs[1] == 508))
                {
                    // render 508 descriptive text 
                    ReportGenerator.RptGenResult res = RptGenResult.OK;
                    int new508PageLinesUsed = AddCompliantFibNetStds(ref res, true);

                    // maximum/worst-case status ends up in rptGenRes which is 
                    // passed to PartPack caller
                    rptGenRes = RptGenResultExtension.Update(rptGenRes, res);

                    // remove the unused frame(s)
                    if (new508PageLinesUsed == 0)
                    {
                        // When the descriptive page used no lines, its strip is removed and 0 is
                        // returned so the caller retries on a new page.
                        m_page.RemoveLastStrip();
                        return 0;
                    }
                    // 2 tells the caller that lines were also used on the following page.
                    return 2; // rows used on next page
                }
                return 1;   // report lines used
            }
        }
        #endregion // Loss/length graphs
    }
}
