/*
 * Builds sections of an autotest report: power measurement tables or multi-fiber results,
 * full-page OTDR trace plots, the text-report header boxes with project and location lines, and
 * twisted-pair text sections that start with a wire map. Each section opens a strip on m_page with
 * StartHorzStrip or StartVertStrip, adds tables, text or a graph writer, and closes it with
 * FinishTopHorzStrip or FinishLeftVertStrip. Test data is always read from the shared m_testRec.
 * When needed data is missing, the method logs an error and reports PartFailed instead of drawing.
 */
using DevComponents.DotNetBar;
using Rebex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using TesterArroyo;
using TesterInterfaceBase;
using TextLib;
using ZedGraph;

namespace LinkWare
{
  public partial class RepGenAutotest : ReportGenerator
  {
    /// <summary>
    /// Writes the power section for one fiber end. Only PowerEnd1 and PowerEnd2 are accepted. A
    /// multi-fiber test for that end takes precedence and produces a header, a polarity line and
    /// the multi-fiber results. Otherwise the single-fiber power table is built. Error exits return
    /// 1, and the missing-data ones also set rptGenRes to PartFailed. Because result starts true, a
    /// strip that fails to start still yields 1.
    /// </summary>
    private int AddPower(TestID testID, ref RptGenResult rptGenRes)
    {
      using (Log.StartContext("Generating power graphical report"))
      {
        // The ref result is reset first, so it shows only this call's failures.
        rptGenRes = RptGenResult.OK;

        if (testID != TestID.PowerEnd1 && testID != TestID.PowerEnd2) {
          Log.ErrMsg(string.Format("Invalid power test type: {0}", testID));
          return 1;
        }

        ResultBrief resultBrief = m_testRec?.GetBrief();
        if (resultBrief == null) {
          Log.ErrMsg("missing result brief");
          rptGenRes = RptGenResult.PartFailed;
          return 1;
        }

        // Only PowerEnd1 maps to End1; any other ID reaching here is PowerEnd2 and maps to End2.
        FiberEnd testEnd = (testID == TestID.PowerEnd1) ? FiberEnd.End1 : FiberEnd.End2;
        TestBrief brief = resultBrief[testID];
        if (brief == null) {
          Log.ErrMsg("missing test brief");
          rptGenRes = RptGenResult.PartFailed;
          return 1;
        }

        IFiberResult fiberLossPower = m_testRec.GetFiberLossPowerInterface();
        PowerTest powerTest = fiberLossPower?.GetPowerTest(testEnd);
        // Either interface call may yield null. A non-null multi-fiber test decides the branch
        // before the single power test is checked.
        MultiFiberTest multifiberTest = fiberLossPower?.GetMultiTest(testEnd);

        bool result = true;

        // MPO
        if (multifiberTest != null) {
          if (this.StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes)) {
            FiberTestHeaderArgs ehTstArgs = new FiberTestHeaderArgs() {
              Brief = brief,
              BriefNotToDuplicate = null,
              IsFirstColumn = true,
            };
            this.FiberTestHdrSide(ehTstArgs, true);

            // polarity
            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
            if (tbl == null)
              return 1;

            tbl.NewColumn(4.1f, ReportUnits.Inches);
            tbl.Column[0].DefaultTextFont = m_arialSmall;
            tbl.Column[0].SetLeftMargin(0.2f, ReportUnits.Inches);
            // Four empty rows come first, so the polarity text lands in the fifth row (index 4).
            // Polarity None leaves that row blank.
            tbl.NewRow();
            tbl.NewRow();
            tbl.NewRow();
            tbl.NewRow();
            int row = tbl.NewRow();

            if (multifiberTest.TestPolarity != Polarity.None) {
              tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.POLARITY, EnumString.Text(multifiberTest.TestPolarity)));
            }

            // The header strip is closed before MultiFiberResults writes its own content. Result
            // is then overwritten, so only MultiFiberResults decides the return.
            result = this.FinishTopHorzStrip(false, ref rptGenRes);
            // gif
            result = this.MultiFiberResults(multifiberTest, ref rptGenRes, true);
          }
        }
        else {
          if (powerTest == null) {
            Log.ErrMsg("missing power test");
            rptGenRes = RptGenResult.PartFailed;
            return 1;
          }

          // Example: End2 when End1 also has a power test gives a 0.3 in gap. End1, or End2 alone,
          // gives 0.05 in.
          float spacingInches = (testEnd == FiberEnd.End2) && fiberLossPower.HasPowerTest(FiberEnd.End1)
            ? 0.3f // If both directions, leave extra space under the 1st table
            : 0.05f;

          if (this.StartHorzStrip(spacingInches, ReportUnits.Inches, ref rptGenRes)) {
            m_page.SetOpenStripElementSpacing(0.3f, ReportUnits.Inches);
            FiberTestHeaderArgs ehTstArgs = new FiberTestHeaderArgs() {
              Brief = brief,
              HideLimit = true,
              IsFirstColumn = true,
              BriefNotToDuplicate = null,
            };
            this.FiberTestHdrSide(ehTstArgs, false);

            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
            if (tbl == null)
              return 0;
            // Column 0 holds the row labels. Columns 1 and 2 receive the first and second
            // measurements, since FillPowerTable starts at column 1.
            tbl.DefaultBorders(m_borderPen, true, false, false);
            tbl.DefaultTextFont = m_arialSmall;
            tbl.NewColumn(1.35f, ReportUnits.Inches);
            tbl.Column[0].SetLeftMargin(0.05f, ReportUnits.Inches);
            tbl.NewColumn(0.5f, ReportUnits.Inches);
            tbl.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
            tbl.Column[1].SetRightMargin(0.1f, ReportUnits.Inches);
            tbl.NewColumn();
            // The second value column gets a 0 to 0.5 in width range instead of a fixed width.
            tbl.Column[2].SetColWidthRange(0.0f, 0.5f, ReportUnits.Inches);
            tbl.Column[2].SetRightMargin(0.1f, ReportUnits.Inches);
            tbl.Column[2].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

            FillPowerTable(tbl, powerTest);

            result = this.FinishTopHorzStrip(false, ref rptGenRes);
          }
        }

        return result ? 1 : 0;
      }
    }


    /// <summary>
    /// Lays up to two power measurements side by side, one per column, with labels in column 0.
    /// Rows are created on demand: wavelength, power, optional min and max, then optional
    /// reference-loss rows. Example: two measurements that each have power, min and max. The first
    /// creates rows 0 to 3 in column 1. The second restarts at row 0 and fills the same rows in
    /// column 2.
    /// </summary>
    private void FillPowerTable(ReportTable tbl, PowerTest powerTest)
    {
      if (tbl == null || powerTest == null)
        return;

      const int flhChartColumn = 0;
      const int tslChartColumn = 1;
      // Column 0 is reserved for labels. Each non-null measurement takes the next column, even one
      // whose zero wavelength writes nothing.
      int col = flhChartColumn + 1;

      MeasUnits powerUnits = UnitMgr.PowerUnits();
      string powerUnitsText = EnumString.Text(powerUnits);
      // Measurements are requested at indexes 0 and 1 in the current power units. A null one is
      // skipped and takes no column.
      SingleMeasurement[] singles = {
        powerTest.GetPowerMsmt(flhChartColumn, powerUnits, true, true),
        powerTest.GetPowerMsmt(tslChartColumn, powerUnits, true, true)
      };

      int row = 0;
      for (int chart = 0; chart < 2; chart++) {
        if (singles[chart] != null) {
          // Row restarts per measurement so values line up across columns. Labels are written only
          // when a row is first added, so each label comes from whichever measurement first
          // reaches that row index.
          row = 0;
          float wl = singles[chart].Wavelength;
          // A zero wavelength skips every row for that measurement.
          if (wl != 0) {
            // wavelength
            if (row == tbl.RowCount) {
              tbl.NewRow();
              tbl.Row[row].SetTopMargin(0.05f, ReportUnits.Inches);
            }
            tbl.Cell[row, col].SetText(DataString.Text(wl, 0, MeasUnits.Nm));
            row++;

            // power
            if (row == tbl.RowCount) {
              tbl.NewRow();
              tbl.Cell[row, 0].SetText(string.Format("{0} ({1})", Txt.POWER_PNT, powerUnitsText));
            }
            MeasParam power = singles[chart].Measured;
            tbl.Cell[row, col].SetText(DataString.Text(power));

            // min
            MeasParam min = singles[chart].MinimumPower;
            if (min != null) {
              row++;
              if (row == tbl.RowCount) {
                tbl.NewRow();
                tbl.Cell[row, 0].SetText(string.Format("{0} ({1})", Txt.MIN, powerUnitsText));
              }
              tbl.Cell[row, col].SetText(DataString.Text(min));
            }

            // max
            MeasParam max = singles[chart].MaximumPower;
            if (max != null) {
              row++;
              if (row == tbl.RowCount) {
                tbl.NewRow();
                tbl.Cell[row, 0].SetText(string.Format("{0} ({1})", Txt.MAX, powerUnitsText));
              }
              tbl.Cell[row, col].SetText(DataString.Text(max));
            }

            // reference power loss
            MeasParam refLoss = singles[chart].ReferencePowerLoss;
            if (refLoss != null) {
              // Loss rows are labelled in dB, while the power and reference-power rows use the
              // current power units.
              string refLossUnits = "(dB)";

              // One row is stepped over before the loss row to leave a blank line. Example: with
              // power, min and max in rows 1 to 3, row 4 stays blank and the loss goes in row 5.
              row++;
              if (row == tbl.RowCount)
                tbl.NewRow();

              row++;
              if (row == tbl.RowCount) {
                tbl.NewRow();
                tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.LOSS_PNT, refLossUnits));
              }
              tbl.Cell[row, col].SetText(DataString.Text(refLoss));

              // reference power loss min
              MeasParam refLossMin = singles[chart].ReferencePowerLossMin;
              if (refLossMin != null) {
                row++;
                if (row == tbl.RowCount) {
                  tbl.NewRow();
                  tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.MIN, refLossUnits));
                }
                tbl.Cell[row, col].SetText(DataString.Text(refLossMin));
              }

              // reference power loss max
              MeasParam refLossMax = singles[chart].ReferencePowerLossMax;
              if (refLossMax != null) {
                row++;
                if (row == tbl.RowCount) {
                  tbl.NewRow();
                  tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.MAX, refLossUnits));
                }
                tbl.Cell[row, col].SetText(DataString.Text(refLossMax));
              }
            
              // reference power
              MeasParam refPower = singles[chart].ReferencePower;
              if (refPower != null) {
                row++;
                if (row == tbl.RowCount) {
                  tbl.NewRow();
                  tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.REFERENCE_PNT, powerUnitsText));
                }
                tbl.Cell[row, col].SetText(DataString.Text(refPower));
              }
            }
            ++col;
          }
        }
      }

      // polarity
      if(powerTest.TestPolarity != Polarity.None)
      {
        row = tbl.NewRow();
        tbl.Cell[row, 0].SetText(Txt.POLARITY);
        tbl.Cell[row, 1].SetText(EnumString.Text(powerTest.TestPolarity));
      }

      // The margin goes on the polarity row if one was added. Otherwise it goes on the last row
      // reached by the last measurement drawn.
      tbl.Row[row].SetBottomMargin(0.05f, ReportUnits.Inches);
    }



    /// <summary>
    /// Maps a full-page section, OTDR or real-time trace, to its fiber end. Any other section
    /// yields None.
    /// </summary>
    private FiberEnd FullPageOtdrPlotSectionToEnd(FiberExtraSections whichPlot)
    {
      FiberEnd testEnd = FiberEnd.None;
      switch (whichPlot) {
        case FiberExtraSections.FullPageOtdrEnd1WL1:
        case FiberExtraSections.FullPageOtdrEnd1WL2:
        case FiberExtraSections.FullPageRttEnd1WL1:
        case FiberExtraSections.FullPageRttEnd1WL2:
        case FiberExtraSections.FullPageOtdrEnd1WL3:
        case FiberExtraSections.FullPageOtdrEnd1WL4:
          testEnd = FiberEnd.End1;
          break;
        case FiberExtraSections.FullPageOtdrEnd2WL1:
        case FiberExtraSections.FullPageOtdrEnd2WL2:
        case FiberExtraSections.FullPageRttEnd2WL1:
        case FiberExtraSections.FullPageRttEnd2WL2:
        case FiberExtraSections.FullPageOtdrEnd2WL3:
        case FiberExtraSections.FullPageOtdrEnd2WL4:
          testEnd = FiberEnd.End2;
          break;
      }
      return testEnd;
    }

    private void FullPageOtdrPlotSectionToWavelength(FiberExtraSections whichPlot,
      ref bool wl1, ref bool wl2, ref bool wl3, ref bool wl4)
    {
      // All flags are cleared first, so a known section sets exactly one flag and an unmatched
      // section leaves all four false. Real-time trace sections exist only for WL1 and WL2.
      wl1 = wl2 = wl3 = wl4 = false;
      switch (whichPlot) {
        case FiberExtraSections.FullPageOtdrEnd1WL1:
        case FiberExtraSections.FullPageOtdrEnd2WL1:
        case FiberExtraSections.FullPageRttEnd1WL1:
        case FiberExtraSections.FullPageRttEnd2WL1:
          wl1 = true; break;
        case FiberExtraSections.FullPageOtdrEnd1WL2:
        case FiberExtraSections.FullPageOtdrEnd2WL2:
        case FiberExtraSections.FullPageRttEnd1WL2:
        case FiberExtraSections.FullPageRttEnd2WL2:
          wl2 = true; break;
        case FiberExtraSections.FullPageOtdrEnd1WL3:
        case FiberExtraSections.FullPageOtdrEnd2WL3:
          wl3 = true; break;
        case FiberExtraSections.FullPageOtdrEnd1WL4:
        case FiberExtraSections.FullPageOtdrEnd2WL4:
          wl4 = true; break;
      }
    }

    /// <summary>
    /// True only for the four real-time trace sections.
    /// </summary>
    private bool FullPageOtdrPlotSectionIsRealTimeTrace(FiberExtraSections whichPlot)
    {
      bool result = false;
      switch (whichPlot) {
        case FiberExtraSections.FullPageRttEnd1WL1:
        case FiberExtraSections.FullPageRttEnd1WL2:
        case FiberExtraSections.FullPageRttEnd2WL1:
        case FiberExtraSections.FullPageRttEnd2WL2:
          result = true;
          break;
      }
      return result;
    }

    /// <summary>
    /// Decodes the section into fiber end, wavelength flags and trace kind. It takes real-time or
    /// stored plot data for that end and fills a vertical strip with a graph drawn with the
    /// big-graph tools. A missing OTDR interface or missing plot data returns PartFailed. A strip
    /// that fails to start returns what StartVertStrip left in result.
    /// </summary>
    protected virtual RptGenResult AddFullPageOtdrPlot(FiberExtraSections whichPlot)
    {
      using (Log.StartContext("Generating full page otdr graph")) {
        IOtdrResult otdrResult = m_testRec?.GetOtdrInterface();
        if (otdrResult == null) {
          Log.ErrMsg("missing otdr result");
          return RptGenResult.PartFailed;
        }

        FiberEnd testEnd = FullPageOtdrPlotSectionToEnd(whichPlot);
        bool wl1=false, wl2=false, wl3=false, wl4=false;
        FullPageOtdrPlotSectionToWavelength(whichPlot, ref wl1, ref wl2, ref wl3, ref wl4);

        OtdrPlotData plotData = FullPageOtdrPlotSectionIsRealTimeTrace(whichPlot)
          ? otdrResult.GetRealTimeOtdrPlotData(testEnd)
          : otdrResult.GetOtdrPlotData(testEnd, false);
        if (plotData == null) {
          Log.ErrMsg("missing plot data");
          return RptGenResult.PartFailed;
        }
      
        RptGenResult result = RptGenResult.OK;
        if (this.StartVertStrip(ref result)) {
          ReportGraphWriter gw = m_page.NewGraphWriter(ReportPageStrip.Corner.TopLeft);
          gw.GraphingTools = m_graphToolsBigGraph;
          GraphConfig.SetupOtdrReportGraph(gw, plotData, wl1, wl2, true, wl3, wl4);
          // The graph is sized to the page's whole usable rectangle, so the plot fills the page.
          gw.SetSize(m_page.GetUsableRect().Size, ReportUnits.ReportPageUnits);
          result = FinishLeftVertStrip();
        }
        return result;
      }
    }

    /// <summary>
    /// Sets m_isTextReport before any check, so the flag stays set even when this returns
    /// PartFailed. It writes an optional company-text box and then an information box whose layout
    /// depends on the report type.
    /// </summary>
    private RptGenResult TextPageHeader()
    {
      m_isTextReport = true;

      using (Log.StartContext("Generating text record header")) {
        TesterInterfaceBase.RecordMetaData meta = m_testRec?.GetMetaData();
        ResultBrief brief = m_testRec?.GetBrief();
        if (meta == null) {
          Log.ErrMsg("missing record meta data");
          return RptGenResult.PartFailed;
        }
        if (brief == null) {
          Log.ErrMsg("missing brief data");
          return RptGenResult.PartFailed;
        }

        RptGenResult rptGenRes = RptGenResult.OK;
        /*
        First Box
        */
        //check to see if either use custom text is selected or the custom co text is not empty
        string custCoTxt = MySettings.CustCoText;
        // With custom text disabled a fixed label is used. With it enabled but empty, the first
        // box is skipped entirely.
        if (!MySettings.UseCustText) {
          custCoTxt = "Contoso Instruments LinkWare™ PC";
        }
        if (!string.IsNullOrEmpty(custCoTxt)) {
          if (this.StartHorzStrip(0, ReportUnits.Inches, ref rptGenRes)) {
            m_page.SetOpenStripBackground(this.m_borderBrush);
            //box start - in text page
            ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
            if (tbl == null)
              return RptGenResult.Aborted;

            tbl.DefaultTextFont = this.m_arialBiggestBold;
            //place name and version number in row 1-Rgt
            float tableWidthLimit = m_page.AvailableWidth();
            // A single column as wide as the available width lets the text span the strip.
            int tableColumn = tbl.NewColumn(tableWidthLimit, ReportUnits.ReportPageUnits);
            int tableRow = tbl.NewRow();
            tbl.Cell[tableRow, tableColumn].SetText(custCoTxt);

            // The ref result is replaced by the finish outcome here and again after the second
            // box, so the second box decides the return.
            rptGenRes = this.FinishTopHorzStrip(true);
          }
        }

        //2nd box
        if (this.StartHorzStrip(0.2f, ReportUnits.Inches, ref rptGenRes)) {
          m_page.SetOpenStripBackground(this.m_borderBrush);
          //box start - in text page
          ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
          if (tbl == null)
            return RptGenResult.Aborted;

          tbl.DefaultTextFont = this.m_arialSmall;
          // Fiber text reports get the fiber header. Export text reports from the platform checked
          // below get TxtReportHeaderPage. Everything else gets the copper header.
          if (m_autoTestRptType == AutoTestReportType.FiberText) {

            GraphicalFiberPageHeader(tbl, meta, brief);


          }
          else {
            if ((meta.Platform == ResultPlatform.LinkIQ) && (m_autoTestRptType == AutoTestReportType.ExportTxtReport)) {
              TxtReportHeaderPage(tbl, meta, brief);
            }
            else {
              GraphcialCopperPageHeader(tbl, meta, brief);
            }
          }
          // Fitting runs after the header rows are filled, so it covers all of them.
          tbl.AutoTextFit();

          rptGenRes = this.FinishTopHorzStrip(true);
        }
        return rptGenRes;
      }
    }

    /// <summary>
    /// Builds "label value" strings for the project and, when Show606Info is set, five location
    /// fields plus patch. A value equal to "NOT-SET" is shown as the localized Txt.NOT_SET, and
    /// empty values are dropped. The list is then padded and laid into tbl by ConvertFromStringList
    /// with maxColumns columns from startRow and startColumn.
    /// </summary>
    private void insert606(ref ReportTable tbl, RecordMetaData metaData,
      int startRow = 0, int startColumn = 0, int maxColumns = 2)
    {
      if (tbl == null || metaData == null)
        return;

      var lst = new List<string>(8);

      cm(ref lst, Txt.PROJECT, metaData.Project == "NOT-SET" ? Txt.NOT_SET : metaData.Project);
      // True only when the project produced an entry.
      bool needsEvenColumn = lst.Count > 0;
      if (MySettings.Show606Info) {
        cm(ref lst, Txt.SITE, metaData.Site == "NOT-SET" ? Txt.NOT_SET : metaData.Site);
        cm(ref lst, Txt.BUILDING, metaData.Building == "NOT-SET" ? Txt.NOT_SET : metaData.Building);
        cm(ref lst, Txt.FLOOR, metaData.Floor == "NOT-SET" ? Txt.NOT_SET : metaData.Floor);
        cm(ref lst, Txt.ROOM, metaData.Room == "NOT-SET" ? Txt.NOT_SET : metaData.Room);
        cm(ref lst, Txt.RACK, metaData.Rack == "NOT-SET" ? Txt.NOT_SET : metaData.Rack);
        cm(ref lst, Txt.PATCH, metaData.Patch == "NOT-SET" ? Txt.NOT_SET : metaData.Patch);
      }

      // add an empty string if odd number of items in column 0, but even number in column 1.
      if (needsEvenColumn && ((lst.Count % maxColumns) == 1)) {
        for (int i = 1; i < maxColumns; ++i)
          lst.Insert(1, string.Empty);
      }

      tbl.ConvertFromStringList(lst, maxColumns, startRow, startColumn);
    }

    // Adds "label value" to lst when there is a value.
    private static void cm(ref List<string> lst, string label, string value)
    {
      // Null and empty values are both skipped; a whitespace-only value is still added.
      if (!string.IsNullOrEmpty(value))
        lst.Add(string.Format("{0} {1}", label, value));
    }

    /// <summary>
    /// Puts the project and location lines below the content already in the header table, always
    /// starting at column 0. The col value is passed as insert606's column count, not as a start
    /// column. It becomes 2 only when the table has a second column whose top empty row is not
    /// below column 0's.
    /// </summary>
    private void AddProjectToHeaderTable(ref ReportTable tbl, RecordMetaData metaData, ResultBrief brief)
    {
      int row = tbl.topEmptyRow(0);
      int col = 1;

      if (tbl.ColumnCount > 1 && tbl.topEmptyRow(1) <= row) {
        col = 2;
      }

      insert606(ref tbl, metaData, row, 0, col);
    }

    /// <summary>
    /// Writes the standard twisted-pair text sections in order: wire map, scalar tests, frequency
    /// tests, and a margin warning line when m_star is set.
    /// </summary>
    private RptGenResult TextTwpMediaTests()
    {
      using (Log.StartContext("Generating TWP media text report")) // Copper report
      {
        // The record itself is cast to ICopperResult. A non-copper record returns PartFailed
        // before any output.
        ICopperResult copperRes = m_testRec as ICopperResult;
        if (copperRes == null) {
          Log.ErrMsg("result is not twp");
          return RptGenResult.PartFailed;
        }

        RptGenResult result = RptGenResult.OK;
        // Text version of graphical report headers
        RptGenResult wmRptResult = AddTextWireMap(copperRes);
        // Every section runs even if an earlier one failed; each outcome is folded into result
        // with Update.
        result = result.Update(wmRptResult);

        wmRptResult = AddTextScalarTestsTwp(copperRes, false);
        result = result.Update(wmRptResult);

        wmRptResult = AddTextTwpFrequencyTests(copperRes, false);
        result = result.Update(wmRptResult);

        // The warning strip's outcome is folded in like the sections before it.
        if (m_star) {
          if (StartHorzStrip(ref wmRptResult)) {
            ReportText rptText = m_page.NewText(false, ReportPageStrip.Corner.TopLeft);
            rptText?.AddTextRow(Txt.MARGIN_WARN_PNT);
            wmRptResult = FinishTopHorzStrip(true);
          }
          result = result.Update(wmRptResult);
        }
        return result;
      }
    }

    /// <summary>
    /// Same flow as TextTwpMediaTests, but passes true to the scalar and frequency writers and has
    /// no wire map.
    /// </summary>
    private RptGenResult TextTwpMediaExtraTests()
    {
      using (Log.StartContext("Generating TWP media extra text report")) // Copper report
      {
        ICopperResult copperRes = m_testRec as ICopperResult;
        if (copperRes == null) {
          Log.ErrMsg("result is not twp");
          return RptGenResult.PartFailed;
        }

        RptGenResult result = RptGenResult.OK;
        RptGenResult extraRptResult = AddTextScalarTestsTwp(copperRes, true);
        result = result.Update(extraRptResult);

        extraRptResult = AddTextTwpFrequencyTests(copperRes, true);
        result = result.Update(extraRptResult);

        if (m_star) {
          if (StartHorzStrip(ref extraRptResult)) {
            ReportText rptText = m_page.NewText(false, ReportPageStrip.Corner.TopLeft);
            rptText?.AddTextRow(Txt.MARGIN_WARN_PNT);
            extraRptResult = FinishTopHorzStrip(true);
          }
          result = result.Update(extraRptResult);
        }
        return result;
      }
    }

    /// <summary>
    /// Writes the wire map as a three-column table: labels and status, the map lines, and an
    /// optional bad-patch note. Missing test data, missing map text or a strip that will not start
    /// leaves the page untouched. In that case result is returned as StartHorzStrip left it.
    /// </summary>
    private RptGenResult AddTextWireMap(ICopperResult copperRes)
    {
      using (Log.StartContext("Generating text wire map"))
      {
        if (copperRes == null) {
          Log.ErrMsg("missing copper result");
          return RptGenResult.PartFailed;
        }

        WireMapTest wmRes = copperRes?.GetWireMapTest();
        TestBrief brief = this.m_testRec.GetBrief()?[TestID.WireMap];
        List<string> maps = copperRes?.GetWireMapText();
        // With no wire-map brief the status falls back to NotSet.
        ResultStatus status = brief?.GetTestStatus() ?? ResultStatus.NotSet;
        RptGenResult result = RptGenResult.OK;
        bool badPatch = false;

        if (wmRes != null && maps != null && StartHorzStrip(ref result)) {
          // isQ6000 and isQ7000 test the first tester's model against two model families. Either
          // one triggers the two-line reformat below.
          bool isQ6000 = (wmRes.Brief.Tester1.ModelID == TesterModel.OmniScanner ||
            wmRes.Brief.Tester1.ModelID == TesterModel.OmniScanner2 ||
            wmRes.Brief.Tester1.ModelID == TesterModel.OmniScannerLt);
          bool isQ7000 = ((wmRes.Brief.Tester1.ModelID == TesterModel.PentaScanner) ||
            (wmRes.Brief.Tester1.ModelID == TesterModel.PentaScannerPlus));

          badPatch = (wmRes.BadPatchFar || wmRes.BadPatchNear);

          // Clean up maps
          if (isQ6000 || isQ7000) {
            // Only a two-line map is rebuilt, into three lines: a header, the first map prefixed
            // by the family tag, and the second prefixed by "Rem.:". Each prefix is right-aligned
            // in a 7-character field.
            if (maps.Count == 2) {
              string s = isQ6000 ? "OMNI:" : "Penta:";
              // The four listed languages get narrower field widths (5, 6, 8 instead of 7, 8, 11).
              // The empty first argument turns into leading spaces of that width.
              string sMsg = string.Format(
                  TxtLang.Language == TxtLang.Lang.ChineseS ||
                  TxtLang.Language == TxtLang.Lang.ChineseT ||
                  TxtLang.Language == TxtLang.Lang.Japanese ||
                  TxtLang.Language == TxtLang.Lang.Korean ? "{0,5} {1,6}{2,8}" : "{0,7} {1,8}{2,11}", // 7 ; 8:11 is good
                  "",
                  Txt.OMNI_EXPECTED,
                  Txt.OMNI_ACTUAL);
              List<string> newmaps = new List<string>(3) { sMsg };
              sMsg = string.Format("{0,7} {1}", s, maps[0]); // 7
              sMsg = sMsg.Replace("S", Txt.SHIELD_AB);
              newmaps.Add(sMsg);
              sMsg = string.Format("{0,7} {1}", "Rem.:", maps[1]); // 7 
              sMsg = sMsg.Replace("S", Txt.SHIELD_AB);
              newmaps.Add(sMsg);
              maps = newmaps;
            }
          }
          else if (maps.Count == 3) {
            // adjust for correct text
            maps[0] = maps[0].Replace("S", Txt.SHIELD_AB);
            // For other models, only a three-line map gets symbol substitutions; maps with any
            // other line count are written as they are. Replace is case-sensitive, so "s" and "S"
            // are handled separately.
            maps[1] = maps[1].Replace("s", Txt.SHORT_CHAR);
            maps[1] = maps[1].Replace("o", Txt.OPEN_CHAR);
            maps[2] = maps[2].Replace("S", Txt.SHIELD_AB);
            maps[2] = maps[2].Replace("9", Txt.SHIELD_AB);
          }

          ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopRight);
          if (tbl == null)
            return RptGenResult.Aborted;

          // Map text uses a monospaced Courier font so the padded fields stay aligned. The third
          // column is kept for the bad-patch note.
          int col = tbl.NewColumn();
          tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
          col = tbl.NewColumn();
          tbl.Column[col].DefaultTextFont = m_courier;
          int badPatchColumn = tbl.NewColumn();

          // Wire Map Type
          int row = tbl.NewRow();
          string sMsgWireChoice = Txt.WIRE_CHOICE_PNT;
          string sMapWireType = wmRes.WireMapTypeText;
          if (!string.IsNullOrEmpty(sMapWireType)) {
            sMsgWireChoice = sMsgWireChoice + " (" + sMapWireType + ")";
          }
          tbl.Cell[row, 0].SetText(sMsgWireChoice);

          // Test Result
          row = tbl.NewRow();
          tbl.Cell[row, 0].OverrideDefaultFont(m_arialBold);
          // The status row is bold, and red only for Fail.
          if (status == ResultStatus.Fail) 
            tbl.Cell[row, 0].OverrideDefaultTextBrush(m_redBrush);
          tbl.Cell[row, 0].SetText(EnumString.Text(status));

          // Wire Map Text
          row = 0;
          col = 1;
          foreach (string map in maps) {
            if (row == tbl.RowCount)
              tbl.NewRow();
            tbl.Cell[row, col].SetText(map);
            ++row;
          }

          // The note shows when either the near or far bad-patch flag is set. It goes in row 0 of
          // the third column, with a left margin.
          if (badPatch) {
            tbl.Column[badPatchColumn].SetLeftMargin(0.2f, ReportUnits.Inches);
            tbl.Cell[0, badPatchColumn].OverrideDefaultFont(m_arial);
            tbl.Cell[0, badPatchColumn].SetText(Txt.BAD_PATCH_PNT);
          }

          result = FinishTopHorzStrip(true);
        }
        return result;
      }
    }
  }
}
