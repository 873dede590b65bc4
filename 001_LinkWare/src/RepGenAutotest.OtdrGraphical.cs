/*
 * Lays out the OTDR part of an autotest report page by page. It covers an optional event map and a
 * fault map, and for each fiber end a summary header, trace plots, a measurement table and event
 * modifications. Each section starts a horizontal strip on m_page, fills it with tables or
 * drawers, and then finishes the strip. When content does not fit, the section removes strips and
 * returns 0 so the caller retries on a new page; it returns 1 when done or when it cannot be
 * produced. Progress across pages lives in fields: m_bottomEventMapIdx and m_bottomFaultMapIdx
 * remember where a truncated map stopped, and m_otdrReportState records which OTDR parts of the
 * current end are already printed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using TesterInterfaceBase;

using TextLib;

namespace LinkWare
{
  public partial class RepGenAutotest : ReportGenerator
  {
    //*********************************************************
    /// <summary>Generate report for eventMap test</summary>
    /// <param name="topOfPage">state of page, true if top of page, false in continuation</param>
    /// <param name="result">report generation status, updated by this method</param>
    /// <returns>0 if the report must be continued on another page,
    ///     1 if the report is completed or can not be generated</returns>
    private int AddEventMap(bool topOfPage, ref RptGenResult result)
    {
      // With the setting off nothing is added, and the return value depends only on the current
      // m_bottomEventMapIdx.
      if (MySettings.OtdrReportEventMap == true)
      {
        IOtdrResult otdrRes = m_testRec as IOtdrResult;
        if (otdrRes == null)
        {
          Log.ErrMsg("expected otdr result is missing");
          result = RptGenResult.PartFailed;
          return 1;
        }

        OtdrTest evtRes = otdrRes.GetEventMapTest();
        if (evtRes == null)
        {
          Log.ErrMsg("event map test object is missing");
          result = RptGenResult.PartFailed;
          return 1;
        }

        TestBrief testBrief = evtRes.Brief;
        // A title that cannot be placed returns 0, so the caller tries the whole section again on
        // a new page.
        if (!AddTestTitle(testBrief, ref result, 0.1f, ReportUnits.Inches, " EventMap"))
          return 0;

        bool eventMapFits = true;
        RptGenResult hTopRes = RptGenResult.OK;
        // Strip problems are collected in hTopRes and merged into result at the end, so they mark
        // the report status without stopping the section.
        if (StartHorzStrip(0.3f, ReportUnits.Inches, ref hTopRes))
        {
          float avail = m_page.AvailableHeight();
          ReportEventMap graph = m_page.NewEventMapDrawer(ReportPageStrip.Corner.TopLeft);
          // The helper is created only while the field is null, so later pages reuse the one built
          // on the first call.
          if (m_eventMapInfo == null)
            m_eventMapInfo = EventMapInfo.CreateForReport(new ReportWriter.TextMeasurer(m_page.MeasureText),
                new ReportWriter.ConvertToReportUnits(m_page.ConvertX),
                new ReportWriter.ConvertToReportUnits(m_page.ConvertY), false);

          // m_bottomEventMapIdx works as a page cursor. A positive value is a BottomEventIndex
          // saved from a truncated page, and zero makes the method return 1 right here. Any other
          // value lets the map start with -1 as its bottom index.
          int bottomEvtIndex = -1;
          if (m_bottomEventMapIdx == 0)
            return 1;
          else if (m_bottomEventMapIdx > 0)
          {
            // Example: a page truncated with BottomEventIndex 7 stores 7. On the next page SetData
            // receives 6, and the field is set to 0 until the height check below assigns it again.
            bottomEvtIndex = m_bottomEventMapIdx - 1;
            m_bottomEventMapIdx = 0;
          }

          graph.SetData(evtRes.EventMapTbl, null, null, m_eventMapInfo, m_graphTools, bottomEvtIndex);
          graph.SelectedEvent = -1;
          // The height is compared with the space measured before the drawer was added. When the
          // whole map fits, the cursor becomes -1, which AddFaultMapGraphical reads as the event
          // map being finished.
          if (graph.GetSize().Height > avail)
          {
            // At the top of a page no better place exists, so the map is cut to the available
            // height and its stopping point is kept for the next page.
            if (topOfPage)
            {
              graph.Truncate(avail);
              m_bottomEventMapIdx = graph.BottomEventIndex;
            }
            else
            {
              // Mid-page, both the map strip and the title strip before it are removed, so the
              // title and map move together to the next page.
              m_page.RemoveCurrentStrip();
              m_page.RemoveLastStrip();
              return 0;
            }
          }
          else
            m_bottomEventMapIdx = -1;

          if (FinishTopHorzStrip(topOfPage, ref hTopRes) == false)
            eventMapFits = false;

          // If finishing the strip failed away from the top of the page, the preceding strip is
          // dropped as well.
          if (!eventMapFits && !topOfPage)
            m_page.RemoveLastStrip();
        }
        result = result.Update(hTopRes);
      }
      // Returns 0 only while a truncated map still has events left for another page.
      if (m_bottomEventMapIdx > 0)
        return 0;
      else
        return 1;
    }

    //*********************************************************
    /// <summary>Generate report for fault map Graphical test</summary>
    /// <param name="topOfPage">state of page, true if top of page, false in continuation</param>
    /// <param name="result">report generation status, updated by this method</param>
    /// <returns>0 if the report must be continued on another page,
    ///     1 if the report is completed or can not be generated</returns>
    private int AddFaultMapGraphical(bool topOfPage, ref RptGenResult result)
    {
      IOtdrResult otdrRes = m_testRec as IOtdrResult;
      if (otdrRes == null)
      {
        Log.ErrMsg("expected otdr result is missing");
        result = RptGenResult.PartFailed;
        return 1;
      }

      FaultMapTest fmResult = otdrRes.GetFaultMapTest();
      if (fmResult == null)
      {
        Log.ErrMsg("fault map test object is missing");
        result = RptGenResult.PartFailed;
        return 1;
      }

      TestBrief testBrief = fmResult.Brief;
      if (testBrief == null)
      {
        Log.ErrMsg("missing fault map brief...can not generate test header");
        result = RptGenResult.PartFailed;
        return 1;
      }

      // The fiber test header is printed only while m_bottomEventMapIdx is -1. If FiberTestHdrTop
      // cannot place it, the section returns 0 for a new page.
      bool startFiberTst = m_bottomEventMapIdx == -1;
      if (startFiberTst && !FiberTestHdrTop(testBrief, false, ref result))
        return 0;

      bool faultMapFits = true;
      RptGenResult hTopRes = RptGenResult.OK;
      if (StartHorzStrip(0.3f, ReportUnits.Inches, ref hTopRes))
      {
        float avail = m_page.AvailableHeight();
        ReportEventMap graph = m_page.NewEventMapDrawer(ReportPageStrip.Corner.TopLeft);
        // Built like m_eventMapInfo but with true as the last argument, and kept in its own field
        // so each map reuses its own helper.
        if (m_faultMapInfo == null)
          m_faultMapInfo = EventMapInfo.CreateForReport(new ReportWriter.TextMeasurer(m_page.MeasureText),
              new ReportWriter.ConvertToReportUnits(m_page.ConvertX),
              new ReportWriter.ConvertToReportUnits(m_page.ConvertY), true);

        int bottomEvtIndex = -1;
        // Uses the same cursor scheme as the event map, but with m_bottomFaultMapIdx. A continued
        // map does not reprint the fiber header, so startFiberTst is cleared.
        if (m_bottomFaultMapIdx == 0)
          return 1;
        else if (m_bottomFaultMapIdx > 0)
        {
          bottomEvtIndex = m_bottomFaultMapIdx - 1;
          startFiberTst = false;
          m_bottomFaultMapIdx = 0;
        }

        graph.SetData(fmResult.Table, null, null, m_faultMapInfo, m_graphTools, bottomEvtIndex);
        graph.SelectedEvent = -1;
        if (graph.GetSize().Height > avail)
        {
          if (topOfPage)
          {
            graph.Truncate(avail);
            m_bottomFaultMapIdx = graph.BottomEventIndex;
          }
          else
          {
            // Only when this call printed the fiber header are the map strip and the two strips
            // before it removed. A continued map returns 0 without removing anything.
            if (startFiberTst)
            {
              m_page.RemoveCurrentStrip();
              m_page.RemoveLastStrip();
              m_page.RemoveLastStrip();
            }
            return 0;
          }
        }
        else
          m_bottomFaultMapIdx = -1;

        if (FinishTopHorzStrip(topOfPage, ref hTopRes) == false)
          faultMapFits = false;

        // When finishing fails away from the top of the page, the two strips before the map are
        // removed.
        if (!faultMapFits && !topOfPage)
        {
          m_page.RemoveLastStrip();
          m_page.RemoveLastStrip();
        }
      }
      result = result.Update(hTopRes);

      // As with the event map, 0 means truncated fault map events remain for the next page.
      if (m_bottomFaultMapIdx > 0)
        return 0;
      else
        return 1;
    }

    //*********************************************************
    /// <summary>display result for OTDR test summary</summary>
    /// <param name="end">test end to generate report for</param>
    /// <param name="topOfPage">state of page, true if top of page, false in continuation</param>
    /// <param name="result">report generation status, updated by this method</param>
    /// <param name="otdrRes">OTDR result of the test record</param>
    /// <param name="otdr">OTDR test for the given end</param>
    /// <param name="hasEnd2">set true if end 1 is reported and an end 2 test exists</param>
    /// <param name="res">status of the header strip</param>
    /// <returns>OK if the rest of the report can follow, otherwise the reason it can not</returns>
    private RptGenResult AddOtdrSummary(FiberEnd end, bool topOfPage, ref RptGenResult result,
        out IOtdrResult otdrRes, out OtdrTest otdr, out bool hasEnd2, out RptGenResult res)
    {
      // The shared progress flags are created on the first call for an OTDR end. They persist
      // across pages until AddOtdrGraphical sets the field back to null.
      if (m_otdrReportState == null)
        m_otdrReportState = new OtdrReportState();

      // The out values get defaults first, because each early return below leaves them unchanged.
      otdr = null;
      hasEnd2 = false;
      res = RptGenResult.OK;

      otdrRes = m_testRec as IOtdrResult;
      if (otdrRes == null)
      {
        Log.ErrMsg("Test record does not have OTDR result");
        result = RptGenResult.PartFailed;
        return result;
      }

      otdr = otdrRes.GetOtdrTest(end);
      // hasEnd2 is set only when End1 is being reported and an End2 test exists; the caller uses
      // it to choose strip spacing.
      if ((end == FiberEnd.End1) && otdrRes.HasOtdrTest(FiberEnd.End2))
        hasEnd2 = true;

      if (otdr == null)
      {
        Log.ErrMsg("otdr test object is missing");
        result = RptGenResult.PartFailed;
        return result;
      }

      TestBrief testBrief = otdr.Brief;
      if (testBrief == null)
      {
        Log.ErrMsg("missing otdr brief...can not generate test header");
        result = RptGenResult.PartFailed;
        return result;
      }

      // hasEnd3 tells AddTestTitle that a bidirectional average exists, except when that average
      // is itself the end being reported.
      bool hasEnd3 = (end != FiberEnd.BidirAvg) && otdrRes.HasOtdrTest(FiberEnd.BidirAvg);
      if (otdr.IsSpan)
      {
        // Span tests use a cloned brief, so the mapped test type changes only the copy used for
        // this title and header.
        testBrief = testBrief.Clone();
        testBrief.TestType = EnumMapper.OtdrTestID(testBrief.TestType, true);
      }

      // In text output the title is printed once per end. In graphical output it is added again on
      // every page the end spans, since only the header below is guarded by TestHeaderDisplayed.
      if (!TextOutputType || !m_otdrReportState.TestHeaderDisplayed)
      {
        if (!AddTestTitle(testBrief, ref result, TextOutputType ? 0 : 3f, ReportUnits.ReportPageUnits, "", hasEnd3))
        {
          // A mid-page failure asks for a new page. At the top of a page there is no more room to
          // gain, so the page is reported as failed.
          if (!topOfPage)
            return RptGenResult.FitProblems;
          else
            return RptGenResult.PageFailed;
        }
      }

      if (!m_otdrReportState.TestHeaderDisplayed)    // summary for only one of multi-row test report
      {
        if (StartHorzStrip(0.1f, ReportUnits.Inches, ref res))
        {
          int headerRows = 0;
          ReportTable summTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
          if (summTbl != null)
          {
            summTbl.DefaultTextFont = m_arialSmall;
            // Text output uses two columns: tester details on the left and launch settings in
            // column 1 on the right.
            if (TextOutputType)
            {
              int col1 = summTbl.NewColumn(3.9f, ReportUnits.Inches);
              summTbl.Column[col1].SetRightMargin(3f, ReportUnits.Characters);

              float availWidth = m_page.AvailableWidth();
              summTbl.NewColumn(availWidth, ReportUnits.ReportPageUnits);

              // LaunchSettings returns the row after the last one it wrote. When that is 2 or
              // less, TestHdrOtdr is called with multiColumn true.
              int launchRows = LaunchSettings(summTbl, otdr, 1);
              TestHdrOtdr(summTbl, testBrief, (launchRows <= 2));
            }
            else
            {
              // Graphical output builds single-column tables, each at most 2.2 inches wide.
              // headerRows counts how many are made before the settings table.
              summTbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
              summTbl.NewColumn();
              summTbl.Column[0].SetColWidthRange(0f, 2.2f, ReportUnits.Inches);
              TestHdrOtdr(summTbl, testBrief);
              ++headerRows;

              ReportTable launchSettingTbl = summTbl;
              // With launch compensation or macrobend thresholds and fewer than four wavelengths,
              // launch settings get their own table. Otherwise they continue below the header in
              // summTbl.
              if (otdr.LaunchCompensationUsed || otdr.UsingMacrobendThresholds)
              {
                if (otdr.GetWavelengthCount() < 4)
                {
                  launchSettingTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
                  launchSettingTbl.DefaultTextFont = m_arialSmall;
                  launchSettingTbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
                  launchSettingTbl.NewColumn();
                  launchSettingTbl.Column[0].SetColWidthRange(0f, 2.2f, ReportUnits.Inches);
                  ++headerRows;
                }
              }
              LaunchSettings(launchSettingTbl, otdr);
            }
          }

          if (!TextOutputType)
          {
            // Create a table for OTDR settings with method specialized for OTDR
            ReportTable otdrSettingTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
            // headerRows is 1 when launch settings share the header table and 2 when they have
            // their own, so true is passed only in the shared case.
            OtdrSettingsTable(otdrSettingTbl, otdr, (headerRows < 2));
          }

          bool retH0 = FinishTopHorzStrip(topOfPage, ref res);
          result = result.Update(res);

          if (retH0)
            m_otdrReportState.TestHeaderDisplayed = true;
          else
          {
            if (!topOfPage)
            {
              // Mid-page, the header strip is removed so that the caller's retry rebuilds it on a
              // new page.
              m_page.RemoveLastStrip();
              return RptGenResult.FitProblems;
            }
            else
            {
              // At the top of a page the header is marked as shown anyway, so the next call does
              // not attempt it again.
              m_otdrReportState.TestHeaderDisplayed = true;
              return RptGenResult.PageFailed;
            }
          }
        }
      }
      return RptGenResult.OK;
    }

    //*********************************************************
    /// <summary>Generate report for OTDR graphical test</summary>
    /// <param name="end">test end for OTDR graphical test</param>
    /// <param name="topOfPage">state of page, true if top of page, false in continuation</param>
    /// <param name="result">report generation status, updated by this method</param>
    /// <returns>0 if the report must be continued on another page,
    ///     1 if the report is completed or can not be generated</returns>
    private int AddOtdrGraphical(FiberEnd end, bool topOfPage, ref RptGenResult result)
    {
      IOtdrResult otdrRes;
      bool hasEnd2;
      OtdrTest otdr;
      RptGenResult res;

      // The summary fills the out values used below. FitProblems means retry on the next page, OK
      // continues, and any other result ends this end's report with 1.
      RptGenResult r = AddOtdrSummary(end, topOfPage, ref result, out otdrRes, out otdr, out hasEnd2, out res);
      switch (r)
      {
        case RptGenResult.FitProblems:
          return 0;
        case RptGenResult.OK:
          break;
        default:
          return 1;
      }

      // Trace plots are drawn once per end and are skipped for the bidirectional average.
      if (!m_otdrReportState.PlotsDisplayed && (end != FiberEnd.BidirAvg))
      {
        if (StartHorzStrip(0.1f, ReportUnits.Inches, ref res))
        {
          OtdrPlotData plotData = otdrRes.GetOtdrPlotData(end, false);
          OtdrPlotsHorizontal(plotData);
          bool retH1 = FinishTopHorzStrip(topOfPage, ref res);
          result = result.Update(res);

          if (retH1)
            m_otdrReportState.PlotsDisplayed = true;
          else
          {
            // Mid-page, the plots are retried on the next page. At the top of a page the end is
            // abandoned and its state cleared.
            if (!topOfPage)
              return 0;
            m_otdrReportState = null;
            return 1;
          }
        }
      }

      // The state is cleared here, so the later BidirAvg pass starts with fresh flags and prints
      // its own header.
      if ((end != FiberEnd.BidirAvg) && otdrRes.HasOtdrTest(FiberEnd.BidirAvg))
      {
        m_otdrReportState = null;
        return 1;   // skip the detailed pieces for 2-end tests
      }

      // Strip spacing is 0.1 inch when event modifications follow, else 0.2 when an End2 report
      // exists, else 0.3.
      float msmtsWidth = otdr.HasModifiedEvents ? 0.1f : hasEnd2 ? 0.2f : 0.3f;
      if (StartHorzStrip(msmtsWidth, ReportUnits.Inches, ref res))
      {
        ReportElementVerticalContainer otdrMsmtTable = m_page.NewVerticalContainer(ReportPageStrip.Corner.TopLeft);
        ReportTable tbl = otdrMsmtTable.NewTable(ReportPageStrip.Corner.TopLeft);

        // OtdrTable checks its growth against the usable page height returned by GetUsableRect.
        float availHeight = m_page.GetUsableRect().Size.Height;
        if (OtdrTable(tbl, otdr, availHeight))
        {
          tbl.AutoTextFit();

          // The legend appears only after OtdrMeasurementRow has marked some limit with '*' as a
          // minimum limit.
          if (m_otdrReportState.MinLimitDisplayed)
          {
            ReportText limitLegend = otdrMsmtTable.NewText(false, ReportPageStrip.Corner.TopLeft);
            limitLegend.Font = m_arialSmall;
            limitLegend.AddTextRow("* " + Txt.LIMIT_MIN);
          }

          FinishTopHorzStrip(true);

          // Without event modifications this end is complete, so the state is cleared for the next
          // end.
          if (!otdr.HasModifiedEvents)
          {
            m_otdrReportState = null;
            return 1;
          }
        }
        else
        {
          result = result.Update(RptGenResult.FitProblems);
          // If the overall rows were already placed, the partial table is kept and the state flags
          // skip those parts on the next page. Otherwise the whole strip is dropped and rebuilt
          // there.
          if (m_otdrReportState.OverallMeasurementsDisplayed)
            FinishTopHorzStrip(true);
          else
            m_page.RemoveCurrentStrip();
          return 0;
        }
      }

      if (otdr.HasModifiedEvents && !m_otdrReportState.EventModificationsDisplayed)
      {
        msmtsWidth = hasEnd2 ? 0.2f : 0.3f;
        if (StartHorzStrip(msmtsWidth, ReportUnits.Inches, ref res))
        {
          ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
          tbl.DefaultTextFont = m_arialSmall;
          // Event modifications go into a single column 80 percent of the usable width, sized by
          // the usable page height.
          tbl.NewColumn(m_page.GetUsableRect().Size.Width * .8f, ReportUnits.ReportPageUnits);

          if (OtdrEventModifications(tbl, otdr, m_page.GetUsableRect().Size.Height))
          {
            // The flag is set and then the whole state is discarded, because the end is now
            // finished.
            m_otdrReportState.EventModificationsDisplayed = true;
            m_otdrReportState = null;
            FinishTopHorzStrip(true);
            return 1;
          }
          else
          {
            result = result.Update(RptGenResult.FitProblems);
            m_page.RemoveCurrentStrip();
            return 0;
          }
        }
      }

      // Reached when no further strip was started or modifications were already shown. The state
      // is cleared so the next end does not inherit these flags.
      m_otdrReportState = null;
      return 1;
    }

    //*********************************************************
    /// <summary>Generate test header for OTDR test</summary>
    private void TestHdrOtdr(ReportTable tbl, TestBrief testBrief, bool multiColumn = false)
    {
      // Nothing is written unless both a table and a brief are given.
      if (tbl == null || testBrief == null)
        return;

      int row = 0;

      // extra meta data
      TestMetaData meta = testBrief.MetaData;
      if (meta != null)
      {
        // Row 0 is made bold before the limit name goes into it; each helper advances row through
        // its ref parameter.
        tbl.Row[row].DefaultTextFont = m_arialSmallBold;
        DataString.setValueInCell(ref tbl, ref row, 0, Txt.TEST_LIMIT, meta.LimitName, 0, ":");
        DataString.setValueInCell(ref tbl, ref row, 0, Txt.TEST_LIMIT_VER, meta.LimitVersion);
      }

      DateTime testTime = testBrief.TestTime;
      DataString.setValueInCell(ref tbl, ref row, 0, Txt.DATE_TIME_LABEL, LWDate.DateTimeString(testTime));

      // The operator line is written only when metadata exists, through the optional-cell helper.
      if (meta != null)
        DataString.setOptionalInCell(ref tbl, ref row, 0, Txt.OPERATOR, meta.OperatorName, 0, ":");

      DataString.reportTesterInfo(ref tbl, ref row, meta, false, Indent, 0, multiColumn);
    }

    //*********************************************************
    private int LaunchSettings(ReportTable tbl, OtdrTest otdrTest, int col = 0)
    {
      if (tbl == null || otdrTest == null)
        return 0;

      // Writing starts at the first empty row of the column, so settings can follow rows already
      // present, as when the graphical summary shares summTbl with the header.
      int row = tbl.topEmptyRow(col);

      // quick test span location and ignore all other info except wavelengths
      if (otdrTest.IsSpan)
      {
        // Span start and stop are converted to the current length units before being formatted.
        MeasParam start = UnitMgr.LengthParam(otdrTest.SpanLocation.Start);
        MeasParam stop = UnitMgr.LengthParam(otdrTest.SpanLocation.Stop);
        DataString.setValueInCell(ref tbl, ref row, col, Txt.SPAN_START_FORMATTED, DataString.Text(start, true));
        DataString.setValueInCell(ref tbl, ref row, col, Txt.SPAN_STOP_FORMATTED, DataString.Text(stop, true));
      }
      else
      {
        DataString.setValueInCell(ref tbl, ref row, col, null, DataString.OtdrCompTypeText(otdrTest));
        // Launch fiber, launch and tail lengths, manual-entry note and compensation date are
        // indented under the type, and appear only when some compensation is used.
        if (otdrTest.CompensationType != OtdrTest.Compensation.NoComp)
        {
          DataString.setOptionalInCell(ref tbl, ref row, col, null, DataString.OtdrLaunchFiberTypeText(otdrTest, true), Indent);
          DataString.setOptionalInCell(ref tbl, ref row, col, null, DataString.OtdrLaunchLengthText(otdrTest, true, false), Indent);
          DataString.setOptionalInCell(ref tbl, ref row, col, null, DataString.OtdrTailLengthText(otdrTest, true, false), Indent);
          if (otdrTest.LaunchLengthManuallyEntered)
            DataString.setOptionalInCell(ref tbl, ref row, col, null, Txt.MANUAL_ENTRY, Indent);
          DataString.setOptionalInCell(ref tbl, ref row, col, null, DataString.OtdrCompDateText(otdrTest, true), Indent);
        }
      }

      if (otdrTest.HasPonSettings) // report PON information for PON test
      {
        DataString.setOptionalInCell(ref tbl, ref row, col, null, DataString.OtdrSplitterSetup(otdrTest, true));
        List<OtdrSettings.MacrobendThreshold> span1A2A = otdrTest.BendThresholdSettings;
        // Thresholds are shown only when a non-empty list exists. With detection on, each non-null
        // entry gets an indented row of wavelength and threshold; with detection off, a single
        // disabled row is written.
        if (span1A2A != null && span1A2A.Count > 0)
        {
          if (otdrTest.BendDetectionEnabled)
          {
            DataString.setValueInCell(ref tbl, ref row, col, null, Txt.MACROBEND_THRESHOLDS);
            foreach (OtdrSettings.MacrobendThreshold threshold in span1A2A)
            {
              if (threshold != null)
                DataString.setValueInCell(ref tbl, ref row, col, EnumString.Text(threshold.bendWavelength),
                    DataString.Text(threshold.thresholdParam, true), Indent, " :");
            }
          }
          else
          {
            DataString.setValueInCell(ref tbl, ref row, col, Txt.MACROBEND_DETECTION, Txt.DISABLED, 0f, ":");
          }
        }
      }

      // The returned row is the one after the last row written in this column.
      return row;
    }

    //*********************************************************
    /// <summary>generate report output table for otdr measurement results</summary>
    /// <param name="tbl">table object to add OTDR report info to</param>
    /// <param name="otdr">OTDR test result</param>
    /// <param name="availHeight">avaialable height for report</param>
    /// <returns>true if table fits status not set if false</returns>
    private bool OtdrTable(ReportTable tbl, OtdrTest otdr, float availHeight)
    {
      using (Log.StartContext("Generating otdr report table"))
      {
        // sanity checks
        if (otdr == null || tbl == null)
        {
          // Missing objects and zero wavelengths return true, so the caller treats the table as
          // fitting and finishes the strip.
          Log.ErrMsg(otdr == null ? "missing otdr test object" : "missing table object");
          return true;
        }

        int otdrWvlCount = otdr.GetWavelengthCount();
        if (otdrWvlCount == 0)
          return true;

        tbl.DefaultBorders(m_borderPen, true, false, false);
        tbl.DefaultTextFont = m_arialSmall;
        tbl.DefaultCellMargins(0.05f, 0f, ReportUnits.Inches);

        // The first three columns are a 0.59 inch label, a second label column up to 2.29 inches,
        // and a 0.45 inch status column.
        int col = tbl.NewColumn(0.59F, ReportUnits.Inches);
        tbl.Column[col].SetLineBorder(m_borderPen, true, false);

        col = tbl.NewColumn();
        tbl.Column[col].SetColWidthRange(0f, 2.29F, ReportUnits.Inches);
        tbl.Column[col].SetLineBorder(m_borderPen, false, true);

        col = tbl.NewColumn(0.45f, ReportUnits.Inches);
        // Each wavelength, up to four, adds four columns: value, fail marker, limit, and a narrow
        // '*' column for minimum limits. Wavelength i spans columns 3+4i to 6+4i, so three
        // wavelengths give 15 columns.
        for (int iOtdrWvl = 0; iOtdrWvl < otdrWvlCount; ++iOtdrWvl)
        {
          if (iOtdrWvl >= 4)
            break;

          col = tbl.NewColumn(0.45f, ReportUnits.Inches);
          tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
          tbl.Column[col].SetLineBorder(m_borderPen, true, false);
          tbl.Column[col].SetRightMargin(0f, ReportUnits.Inches);

          col = tbl.NewColumn(0.17f, ReportUnits.Inches);
          tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
          tbl.Column[col].SetLineBorder(m_borderPen, false, true);
          tbl.Column[col].SetLeftMargin(0f, ReportUnits.Inches);

          col = tbl.NewColumn(0.4f, ReportUnits.Inches);
          tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
          tbl.Column[col].SetLineBorder(m_borderPen, true, false);
          tbl.Column[col].SetRightMargin(0F, ReportUnits.Inches);

          col = tbl.NewColumn(0.12f, ReportUnits.Inches);
          tbl.Column[col].SetLineBorder(m_borderPen, false, true);
          tbl.Column[col].SetLeftMargin(0f, ReportUnits.Inches);
        }

        // In the first header row, each wavelength label is merged across its four columns and
        // centered.
        int row = tbl.NewRow();
        tbl.Row[row].SetTopMargin(0.02f, ReportUnits.Inches);
        tbl.Row[row].SetBottomMargin(0.01f, ReportUnits.Inches);
        tbl.Row[row].SetLineBorder(m_borderPen, true, false);

        col = 3;
        for (int iOtdrWvl = 0; (iOtdrWvl < otdrWvlCount) && (iOtdrWvl < 4); ++iOtdrWvl)
        {
          tbl.Row[row].MergeCells(col, 4);
          tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
          float wavelength = otdr.GetWavelength(iOtdrWvl);
          tbl.Cell[row, col].SetText(DataString.Text(wavelength, 0, MeasUnits.Nm));
          col += 4;
        }

        // In the second header row, the measurements caption spans both label columns. The value
        // caption covers value and marker, and the limit caption sits in the limit column.
        row = tbl.NewRow();
        tbl.Row[row].SetTopMargin(0.02f, ReportUnits.Inches);
        tbl.Row[row].SetBottomMargin(0.01f, ReportUnits.Inches);
        tbl.Row[row].SetLineBorder(m_borderPen, false, true);

        tbl.Row[row].MergeCells(0, 2);
        tbl.Cell[row, 0].SetText(Txt.MEASUREMENTS);

        tbl.Cell[row, 2].SetText(Txt.STATUS);

        col = 3;
        for (int iOtdrWvl = 0; iOtdrWvl < otdrWvlCount && iOtdrWvl < 4; ++iOtdrWvl)
        {
          tbl.Row[row].MergeCells(col, 2);
          tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
          tbl.Cell[row, col].SetText(Txt.VALUE);
          col += 2;

          tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
          tbl.Cell[row, col].SetText(Txt.LIMIT_PNT);
          col += 2;
        }

        // Overall rows are added once per end. If they push the table past availHeight, the flag
        // stays false and false is returned, so the caller drops the strip and retries on the next
        // page.
        if (!m_otdrReportState.OverallMeasurementsDisplayed)
        {
          if (OtdrOverallResults(tbl, otdr))
            tbl.NewRow();

          if (tbl.GetHeight() <= availHeight)
            m_otdrReportState.OverallMeasurementsDisplayed = true;
          else
            return false;
        }

        if (!m_otdrReportState.EventsDisplayed)
        {
          // OtdrEvents is given availHeight and reports whether the events fit. Once it succeeds,
          // the flag stops later pages from adding events again.
          if (OtdrEvents(tbl, otdr, availHeight))
            m_otdrReportState.EventsDisplayed = true;
          else
            return false;
        }

        if (otdr.GetWarningCount() > 0)
        {
          if (OtdrWarnings(tbl, otdr, availHeight))
            m_otdrReportState.WarningsDisplayed = true;
          else
            return false;
        }

        // WarningsDisplayed is also set when there are no warnings at all.
        m_otdrReportState.WarningsDisplayed = true;
        return true;
      }
    }

    //*********************************************************
    /// <summary>text for overall results of OTDR measurements</summary>
    /// <param name="tbl">table object to add OTDR report info to</param>
    /// <param name="otdr">OTDR test result</param>
    /// <returns>true if rows added else false</returns>
    private bool OtdrOverallResults(ReportTable tbl, OtdrTest otdr)
    {
      // Each valid measurement adds one row. Its label is merged over columns 0 and 1, its
      // per-wavelength values start at column 3, and the combined status goes into column 2.
      bool added = false;
      int row = 0;
      string measStr = "";

      if (otdr.HasValidOverallLength)
      {
        added = true;
        row = tbl.NewRow();
        tbl.Row[row].MergeCells(0, 2);
        // Only the length row gets a top margin, which separates the overall block from the header
        // rows.
        tbl.Row[row].SetTopMargin(0.05f, ReportUnits.Inches);

        measStr = EnumString.Text(OtdrTest.OtdrMsmtType.Length, otdr.IsSpan);
        // The length label carries the current length unit name; the other rows use fixed dB or
        // dB/km.
        tbl.Cell[row, 0].SetText(string.Format("{0} ({1})", measStr, UnitMgr.LengthUnitsString()));

        // isLength true makes OtdrMeasurementRow convert both values and limits to the current
        // length units.
        ResultStatus status = OtdrMeasurementRow(tbl, row, otdr.GetOverallLengtheMeasurements(), true);
        OtdrTableStatus(status, tbl, row, 2);
      }

      if (otdr.HasValidOverallLoss)
      {
        added = true;
        row = tbl.NewRow();
        tbl.Row[row].MergeCells(0, 2);

        measStr = EnumString.Text(OtdrTest.OtdrMsmtType.LossOverall, otdr.IsSpan);
        tbl.Cell[row, 0].SetText(string.Format("{0} (dB)", measStr));

        ResultStatus status = OtdrMeasurementRow(tbl, row, otdr.GetOverallLossMeasurements());
        OtdrTableStatus(status, tbl, row, 2);
      }

      if (otdr.HasValidOrl)
      {
        added = true;
        row = tbl.NewRow();
        tbl.Row[row].MergeCells(0, 2);

        tbl.Cell[row, 0].SetText(string.Format("{0} (dB)", Txt.ORL));

        ResultStatus status = OtdrMeasurementRow(tbl, row, otdr.GetOrlMeasurements());
        OtdrTableStatus(status, tbl, row, 2);
      }

      if (otdr.HasValidAttenCoeff)
      {
        added = true;
        row = tbl.NewRow();
        tbl.Row[row].MergeCells(0, 2);

        measStr = EnumString.Text(OtdrTest.OtdrMsmtType.AttnCoeff, otdr.IsSpan);
        tbl.Cell[row, 0].SetText(string.Format("{0} (dB/km)", measStr));

        ResultStatus status = OtdrMeasurementRow(tbl, row, otdr.GetAttenCoeffMeasurements());
        OtdrTableStatus(status, tbl, row, 2);
      }

      // True tells OtdrTable to add an empty spacer row after this block.
      return added;
    }

    //*********************************************************
    /// <summary>add row to report table for fiber length or loss</summary>
    /// <param name="tbl">table object to add OTDR report info to</param>
    /// <param name="row">summary row in table</param>
    /// <param name="msmts">list of OTDR measurements</param>
    /// <param name="isLength">set to true when measurements are fiber length, not normal or converted fiber length</param>
    /// <returns>overall status for measurements</returns>
    private ResultStatus OtdrMeasurementRow(ReportTable tbl, int row, List<SingleMeasurement> msmts, bool isLength = false)
    {
      // Starting from NotSet, any status that sorts lower replaces the running value. The result
      // is therefore the lowest-valued status in the list, or NotSet if none sorts below it.
      ResultStatus overall = ResultStatus.NotSet;
      // Measurements map to wavelengths in list order: the k-th entry writes columns 3+4k to 6+4k.
      int col = 3;
      foreach (SingleMeasurement msmt in msmts)
      {
        if (msmt != null)
        {
          MeasParam value = msmt.Measured;
          if (isLength && (value != null))
            value = UnitMgr.LengthParam(value);
          // A missing measured value shows the not-applicable text instead.
          string valStr = value != null ? DataString.Text(value) : Txt.NOT_APPLICABLE_PNT;
          tbl.Cell[row, col].SetText(valStr);
          if (msmt.Status < overall)
            overall = msmt.Status;

          // A failing status turns the value and marker red, and puts the fail text in the marker
          // column.
          if (EnumMapper.IsFailing(msmt.Status))
          {
            tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
            tbl.Cell[row, col + 1].OverrideDefaultTextBrush(m_redBrush);
            tbl.Cell[row, col + 1].SetText(EnumString.Text(ResultStatus.Fail, true));
          }

          // Only the high default limit is shown; for length it is converted the same way as the
          // value.
          MeasParam lim = isLength ? UnitMgr.LengthParam(msmt.LimitDefaultHi) : msmt.LimitDefaultHi;
          string limStr = lim != null ? DataString.Text(lim) : "";
          if (limStr != "")
          {
            tbl.Cell[row, col + 2].SetText(limStr);
            // A limit qualified as a minimum gets '*' in the fourth column and sets
            // MinLimitDisplayed, which makes AddOtdrGraphical print the legend under the table.
            if (lim.Qualify == MeasParam.ValueQualify.MinLimit)
            {
              tbl.Cell[row, col + 3].SetText("*");
              if (m_otdrReportState != null)
                m_otdrReportState.MinLimitDisplayed = true;
            }
          }
        }
        // The column advances even for a null entry, so later measurements stay under their own
        // wavelength.
        col += 4;
      }

      return overall;
    }
  }
}
