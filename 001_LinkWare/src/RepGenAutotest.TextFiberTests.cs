using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
  //--------------------------------------------------------------------------
  public partial class RepGenAutotest : ReportGenerator
    {
      //--------------------------------------------------------------------------
      private int AddRealTimeTraceText(TestIDFiber testType, ref RptGenResult rptGenRes)
        {
          // Returns 1 when the notice strip was placed and 0 when it was not. A 0 tells the caller
          // to try again elsewhere, for example on a new page.
          using (var ctx = Log.StartContext("Generating real time otdr text report"))
            {
              // It is assumed one time initializations in the constructor have occurred at this point, so
              // the report and mini-graph pages calls ready to be issued.

              if (m_otdrReportState == null)
                  m_otdrReportState = new OtdrReportState();


              // Reset before the header call so a status left over from an earlier section is not
              // carried into this one.
              rptGenRes = RptGenResult.OK;

              ResultBrief brf = m_testRec.GetBrief();
              TestBrief tb = (brf != null) ? brf[(TestID)testType] : null;


              // The fiber header goes in its own strip ahead of the notice. If it cannot be
              // placed, stop with 0 and add nothing else.
              if (TestHeaderFiberText(tb, false, ref rptGenRes) == false)
                  return 0;


              rptGenRes = RptGenResult.OK;
              bool result = true;
              // Height, in character lines, held back for the strip. Any later fit checks against
              // the page use this same allowance.
              float titleAllowance = 3.0f;      // This is arbitrarily selected, you must track any resize of the table.

              // The title lines are now limited in size

              if (StartHorzStrip(titleAllowance, ReportUnits.Characters, ref rptGenRes) == true)
                  {
                    ReportText text = m_page.NewText(false, ReportPageStrip.Corner.TopLeft);

                    if (text != null)
                        {
                          text.AddTextRow(
                              string.Format("{0}: {1}", Txt.RESULTS, Txt.NOT_APPLICABLE_PNT)
                              );

                          // Finishing the strip is what decides whether it fit. A false result
                          // triggers the rollback below.
                          result = FinishTopHorzStrip(false, ref rptGenRes);
                        }

                  } // if (StartHorzStrip...


              if (result == false)
                {
                  // Removes the unfinished strip so the page holds no half-built notice.
                  m_page.RemoveLastStrip();
                  return 0;
                }


              // Prepare for the next strip.
                {
                  // Dropping the OTDR state makes the next OTDR section build a fresh one. Flags
                  // such as MinLimitDisplayed are not shared between sections.
                  m_otdrReportState = null;
                }

              return 1;
            }
        }


      //--------------------------------------------------------------------------
      private void AddOtdrBidirAvgTblEntryText(ReportTable tbl, SingleMeasurement[] msmts, int row)
        {
          // Expected layout: three measurements per direction. Each group holds three values, then
          // the limit, then the status. With 6 entries the row fills columns 1-5 for the first
          // direction and 6-10 for the second.
          if (tbl == null || msmts == null) return;

          // Example of 4 columns created by calls to the various methods
          //         dB0.7  dB1  dB1.5 status
          // A-B      pause
          //
          // The msmts array layout is dir1_dB0.7, dir1_dB1.0, dir1_dB1.5, dir2_dB0.7, dir2_dB1.0, dir2_dB1.5

          int numMsmts = msmts.Length;

          // Only 3 or 6 measurements are rendered. Any other length leaves the row empty.
          switch (numMsmts)
          {
            case 3:
            case 6:
              {
                // 3 measurements give one direction group and 6 give two. Each pass of the loop
                // consumes three entries.
                int avgCount     = (numMsmts == 3) ? 1 : 2;  // always 2 wave lengths 1310 and 1550
                     int col     = 1;                        // start at col 1 and set cell text accordingly
                     int msmtIdx = 0;

                for (int i=0; i < avgCount; i++)
                {
                  ResultStatus status = ResultStatus.NotSet;
                  MeasParam    limit  = null;

                  // The column still moves on for a null measurement. This keeps the later values,
                  // limit and status under their headers.
                  for (int j = msmtIdx; j < (msmtIdx + 3); j++)
                    {
                    if (msmts[j] != null)
                        {
                          MeasParam val = msmts[j].Measured;
                          tbl.Cell[row, col].SetText(DataString.Text(val));

                          // loss limit is the same for every "end" in this test type so only need to capture once
                          if (j == (msmtIdx + 2))
                            {
                              // The status and limit come only from the third entry of each group.
                              // If that entry is null, the limit cell stays blank and the status
                              // prints as NotSet.
                              status = msmts[j].Status;
                              limit  = msmts[j].LimitHi;
                            }
                        }
                      col++;
                   }

                  tbl.Cell[row, col++].SetText(DataString.Text(limit));  // add limit

                  // loss status may override default color with red
                  if (EnumMapper.IsFailingOrWarning(status))  
                    {
                      // Failed is shown in red. Any other failing-or-warning status is shown in
                      // blue.
                      Brush b = (status == ResultStatus.Fail) ? m_redBrush : m_blueBrush;
                      tbl.Cell[row, col].OverrideDefaultTextBrush(b);
                    }
                   tbl.Cell[row, col++].SetText(EnumString.Text(status));  // add text

                   // Move to the next direction's three entries. With 6 measurements the second
                   // group starts at index 3.
                   msmtIdx += 3;
               }

              } // case 3..

              break;

          } // switch (numMsmts)
      }


      //--------------------------------------------------------------------------
      private void AddOtdrTableEntryText(ReportTable tbl, List<SingleMeasurement> msmts, int row, bool isLength)
        {
          if (tbl == null || msmts == null) return;
          // Each measurement takes four columns: value, status, limit, typical marker.
          // Measurements start at column 2, after the number and description. For example, the
          // second measurement's value goes in column 6.
          int col = 2;    // assumes "num" and "description" are filled in

          for (int j=0; j < msmts.Count; j++)
            {
              if (msmts[j] != null)
                {
                  MeasParam val    = msmts[j].Measured;
                  MeasParam limit  = msmts[j].LimitDefaultHi;
                  ResultStatus stat = msmts[j].Status;

                  // LengthParam is applied to both value and limit so they are shown in the same
                  // display units.
                  if (isLength)  // assume limit and msmt are in same units, will not double convert
                    {
                      val   = UnitMgr.LengthParam(val);
                      limit = UnitMgr.LengthParam(limit);
                    }

                  if (EnumMapper.IsFailingOrWarning(stat))  
                    {
                      Brush b = (stat == ResultStatus.Fail) ? m_redBrush : m_blueBrush;
                      tbl.Cell[row, col  ].OverrideDefaultTextBrush(b);
                      tbl.Cell[row, col+1].OverrideDefaultTextBrush(b);
                      // Status text appears only for a failure or warning, in the column right
                      // after the value. A passing result leaves that cell empty.
                      tbl.Cell[row, col+1].SetText(EnumString.Text(stat, true)); // add text/only abbreviate undefined
                    }

                  // has limit and/or value
                  if (val != null)
                    tbl.Cell[row, col].SetText(DataString.Text(val));

                  // Skip past the value and status columns to reach the limit column.
                  col += 2;

                  if (limit != null && limit.IsValid)
                    {
                      tbl.Cell[row, col].SetText(DataString.Text(limit));
                      // A typical limit is marked with " *". The state flag records that at least
                      // one was shown, presumably so a footnote can explain the marker.
                      if (limit.Qualify == MeasParam.ValueQualify.MinLimit)
                      {
                       tbl.Cell[row, col+1].SetText(" *");
                       if (m_otdrReportState != null)
                           m_otdrReportState.MinLimitDisplayed = true;
                      }
                    }

                  // Skip past the limit and marker columns to reach the next measurement.
                  col += 2;
                }
              else
                  col += 4;
            }
        }


      //--------------------------------------------------------------------------
      private int AddChannelMapText(ref RptGenResult rptGenRes)
        {
          rptGenRes = RptGenResult.OK;

          ResultBrief brf = m_testRec.GetBrief();
          TestBrief tb = (brf != null) ? brf[TestID.ChannelMap] : null;

          if (tb == null)
            {
              Log.ErrMsg("missing brief");
              rptGenRes = RptGenResult.PartFailed;
              // A missing brief counts as a partial failure but returns 1. The report moves on
              // instead of retrying this section on a new page.
              return 1;
            }

          // A 0 from the header means it did not fit. The caller is expected to retry.
          if (TestHeaderFiberText(tb, false, ref rptGenRes) == false)
              return 0;

          IOtdrResult orec   = m_testRec as IOtdrResult;
          ChannelMapTest test = (orec != null) ? orec.GetChannelMapTest() : null;

          if (test == null)
            {
              Log.ErrMsg("missing chmap test object");
              rptGenRes = RptGenResult.PartFailed;
              return 1;
            }


          // Build the table output for display
          RptGenResult localStatus     = RptGenResult.OK;

          bool result = true;

          float  titleAllowance = 3.0f;	   // This is arbitrarily selected, you must track any resize of the table.

          if (StartHorzStrip((float)titleAllowance , ReportUnits.Characters, ref localStatus) == true)
            {
              // Half the usable width for each of the two columns. The end labels sit in the left
              // and right halves, and the length line and map span both.
              float cmapColWidth  = m_page.AvailableWidth() / 2.0f;  // really two columns in one

              ReportTable cmapTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

              if (cmapTbl == null)
                  return 0;

              int col;
              int row; 

              cmapTbl.DefaultTextFont = m_courier;


              ChannelMapDrawer drawer = new ChannelMapDrawer(test);    // this object is defined in common
              drawer.HideLaunchFibers = MySettings.FiberHideLaunchCMap;

              string overallLengthText = drawer.GetOverallLengthText();

              string leftSideText      = drawer.GetEndText(true)  + " ";  // used to be one character, now add a space
              string rightSideText     =   " " + drawer.GetEndText(false);

              string leftSideNameText  = drawer.GetEndNameText(true)  + " ";  // used to be one character, now add a space
              string rightSideNameText =   " " + drawer.GetEndNameText(false);


              // Calc max chars in length to ensure all pieces/parts are at least centered in map
              int numLinks = test.GetLinkCount();
              // The map text is drawn wide enough for the widest line above it. Example: an
              // overall length text of 8 characters with end texts of 5 and 6 gives 11, so the map
              // is drawn 11 characters wide.
              int numChars = overallLengthText.Length;


              // check end A vs end B, pick the longest line
              if (leftSideText.Length + rightSideText.Length > numChars)
                {
                  numChars = leftSideText.Length + rightSideText.Length;
                }


              // check end ID vs end ID, pick the longest line
              if (leftSideNameText.Length + rightSideNameText.Length > numChars)
                {
                  numChars = leftSideNameText.Length + rightSideNameText.Length;
                }


              // The width is set by the text lines above, so they stay centered over the map.
              string mapText = drawer.DrawText(numChars, true, true);  // use max length for overall map text


              col = cmapTbl.NewColumn();  // must define col var to keep in scope
              cmapTbl.Column[col].SetColWidthRange(0, cmapColWidth, ReportUnits.ReportPageUnits);

              col = cmapTbl.NewColumn();  // must define col var to keep in scope
              cmapTbl.Column[col].SetColWidthRange(0, cmapColWidth, ReportUnits.ReportPageUnits);

              row = 0;

              // Note map column only spans the col's "defined" within the table
              if (String.IsNullOrEmpty(overallLengthText) == false)
                {
                  row = cmapTbl.NewRow();

                  // first content row, so align stack top with cell top side
                  cmapTbl.Row[row].VerticalAlignment = ReportTableRow.VerticalAlign.Top;

                  // Spans both columns so the length text centers across the full table width.
                  cmapTbl.Row[row].MergeCells(0, 2);  // merging must happen before content is filled in to cell
                  
                  cmapTbl.Cell[row, 0].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Center);
                  cmapTbl.Cell[row, 0].SetText(overallLengthText);
                }


              if (String.IsNullOrEmpty(leftSideText) == false || String.IsNullOrEmpty(rightSideText) == false)
                {
                  row = cmapTbl.NewRow();

                  if (String.IsNullOrEmpty(leftSideText) == false)
                      cmapTbl.Cell[row, 0].SetText(leftSideText);

                  if (String.IsNullOrEmpty(rightSideText) == false)
                    {
                      // Right-aligned so the B-end label sits at the far right edge, above the
                      // map's end.
                      cmapTbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                      cmapTbl.Cell[row, 1].SetText(rightSideText);
                    }

                } // end content

            
              // id line above drawing 
              if (String.IsNullOrEmpty(leftSideNameText) == false || String.IsNullOrEmpty(rightSideNameText) == false)
                {
                  row = cmapTbl.NewRow();

                  // this column stack is the preferred alignment
                  cmapTbl.Row[row].VerticalAlignment = ReportTableRow.VerticalAlign.Top;


                  if (String.IsNullOrEmpty(leftSideNameText) == false)
                      cmapTbl.Cell[row, 0].SetText(leftSideNameText);

                  if (String.IsNullOrEmpty(rightSideNameText) == false)
                    {
                      cmapTbl.Cell[row, 1].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Right);
                      cmapTbl.Cell[row, 1].SetText(rightSideNameText);
                    }
                } // end content


              if (String.IsNullOrEmpty(mapText) == false)
                {
                  row = cmapTbl.NewRow();

                  // first content row, so align stack top with cell top side
                  cmapTbl.Row[row].VerticalAlignment = ReportTableRow.VerticalAlign.Top;

                  // The map spans both columns, like the length line, so it lines up under both
                  // end labels.
                  cmapTbl.Row[row].MergeCells(0, 2);   // merging must happen before content is filled in to cell
                  cmapTbl.Cell[row, 0].SetText(mapText);
                }


              // here is where we determine if table is render able in region
              float available  = m_page.GetUsableRect().Size.Height;
              // Reserves the strip allowance plus one character line. Example: an allowance of 3
              // reserves the height of 4 lines.
              float titleSpace = m_page.ConvertY((int) (titleAllowance + 1.0f), ReportUnits.Characters);

              available -= titleSpace;

              // If the table is taller than a page region can hold, the whole section is dropped.
              // This includes the header strip finished earlier.
              if (cmapTbl.GetHeight() > available)
                {
                  // No room, remove everything.

                  // Rollback to beginning.  
                  m_page.RemoveCurrentStrip();
                  // After the current strip is removed, this removes the previously finished
                  // strip, the fiber header. That prevents a header with no body.
                  m_page.RemoveLastStrip();

                  rptGenRes = rptGenRes.Update(localStatus);

                  // 0 signals that nothing was placed for the channel map.
                  return 0;
                }
              else // the horz strip works, finish it
                {
                    // A strip that is too wide is still kept. It is only reported as a fit
                    // problem.
                    if (m_page.FinishStrip(ReportPage.Side.Top, true, true) == ReportPage.Fit.TooWide)
                        rptGenRes = rptGenRes.Update(RptGenResult.FitProblems);
                }

            } // if (StartHorzStrip(...

          rptGenRes = rptGenRes.Update(localStatus);
          if (result == false) 
            return 0;

          return 1;
        }


      //--------------------------------------------------------------------------
      private int AddFaultMapText(bool topOfPage, ref RptGenResult rptGenRes)
        {
          // This method can be called more than once per test. m_bottomFaultMapIdx carries the
          // place to resume when the map was split across pages.
          using (var ctx = Log.StartContext("Generating FaultMap text report"))
            {
              // Displays a table in text format. If it will not fit, indicates so the caller can
              // use the graphics version.
              rptGenRes = RptGenResult.OK;

              ResultBrief brf = m_testRec.GetBrief();
              TestBrief tb    = (brf != null) ? brf[TestID.FaultMap] : null;

              if (tb == null)
                {
                  Log.ErrMsg("missing brief");
                  rptGenRes = RptGenResult.PartFailed;
                  // Missing data is logged and skipped with 1, so the caller does not retry.
                  return 1;
                }

              // -1 means a fresh map. Any other value means a continuation from an earlier page,
              // which gets no header.
              bool isNormalText = (m_bottomFaultMapIdx == -1);

              if (isNormalText)    // if true, not processing partial table, schema is the normal text output
                if (TestHeaderFiberText(tb, false, ref rptGenRes) == false)
                    return 0;

              IOtdrResult orec    = m_testRec as IOtdrResult;
              FaultMapTest fmTest = (orec != null) ? orec.GetFaultMapTest() : null;

              // sanity check
              if (fmTest == null || fmTest.Table == null)
                {
                  Log.ErrMsg("missing FaultMap test object");
                  rptGenRes = RptGenResult.PartFailed;
                  return 1;
                }
            
              FaultMapTextDrawer textDrawer = new FaultMapTextDrawer(fmTest.Table);

              if (textDrawer.EventCount == 0)
                  return 1; // nothing to display


              // Here is where we build the output for display, don't want above to startup header stuff
              // Do not need message if none
              RptGenResult localStatus = RptGenResult.OK;

              bool result = true;

              float  titleAllowance    = 3.0f;	  // This is arbitrarily selected, you must track any resize of the table.

              if (StartHorzStrip((float)titleAllowance, ReportUnits.Characters, ref localStatus) == true)
                {
                  // Reserves the strip allowance plus one character line, as in the channel map.
                  float  titleSpace        = m_page.ConvertY((int) (titleAllowance + 1.0f) , ReportUnits.Characters);
                  float  available         = m_page.GetUsableRect().Size.Height;
                  int    row               = 0;
                  float  faultMapColWidth  = m_page.AvailableWidth() / 2.0f;  // really two columns in one

                  available -= titleSpace;


                  // We need to determine which side is the best fit given the column width limit
                  ReportTable faultMapTbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

                  // this table size is defined in widths
                  int  col;

                  if (faultMapTbl == null)
                      return 0;

                  faultMapTbl.DefaultTextFont = m_courier;

                  // Create output columns and specify the listing column's width...
                  col = faultMapTbl.NewColumn();
                  faultMapTbl.Column[col].SetColWidthRange(0, faultMapColWidth, ReportUnits.ReportPageUnits);


                  // for first pass of bottom of page, don't display chevron
                  bool addDownChevronToFirstIcon = !isNormalText;

                  if (m_bottomFaultMapIdx == -1)   // we need to be defined at this point
                      m_bottomFaultMapIdx = textDrawer.EventCount;


                  // ->-> this is main loop 
                  for (int idx = (m_bottomFaultMapIdx - 1); idx >= 0; idx--)
                    {
                      List<string> icon = textDrawer.IconText(idx, addDownChevronToFirstIcon);
                      // Only the first icon drawn in this pass can get the chevron.
                      addDownChevronToFirstIcon = false;

                      foreach (string str in icon)
                        {
                          row = faultMapTbl.NewRow();

                          // set icon line, let end of map be left aligned
                          faultMapTbl.Cell[row, col].SetText(str);
                        }

                      // Height is checked after each whole icon is added, so an overflow is caught
                      // on the icon that caused it.
                      if (faultMapTbl.GetHeight() > available)
                        {
                          // At the bottom of a page no part of the map is kept. The header strip
                          // is also removed and the index is reset, so the next page starts the
                          // map over.
                          if (topOfPage == false)  // this is bottom of page, must have one full icon or remove icon from both pages
                            { 
                              m_page.RemoveCurrentStrip();
                              m_page.RemoveLastStrip();
                              m_bottomFaultMapIdx = -1;

                              return 0; 
                            }

                          // special case: split cursor/icon in two, this is top of page and we did not fit
                          textDrawer.RemoveLastIcon(faultMapTbl, idx);

                          // next page will start where we left off minus what the last icon displayed
                          m_bottomFaultMapIdx    = (idx + 1);
                          // The last icon kept gets a down chevron to show the map continues.
                          textDrawer.AddDownChevronToLastIcon(faultMapTbl, m_bottomFaultMapIdx);

                          // Returns 0 with m_bottomFaultMapIdx still set. The caller is expected
                          // to call again on a new page to draw the rest.
                          result = false;

                          break;
                        }

                    } // for (int idx = (m_bottomFe...


                  // The strip is finished even after a split, so the part that fit stays on this
                  // page.
                  FinishTopHorzStrip(true, ref localStatus);

                    // To be here means everything fit within the strip, reset the index
                    // if return value is true
                    if (result == true)
                        m_bottomFaultMapIdx = -1; 

                } // if (StartHorzStrip(...

              rptGenRes = rptGenRes.Update(localStatus);

              if (result == false)
                  return 0;


              return 1; // success
            }
        }


      //--------------------------------------------------------------------------
      // Displays the endface images in a two images on a row format. This format
      // is used regardless of the page size and the graphics toggle setting.
      private int AddEndfaceImagesText(TestID testType, ref RptGenResult rptGenRes)
        {
          rptGenRes = RptGenResult.OK;

          ResultBrief brf         = m_testRec.GetBrief();
          TestBrief tb            = (brf != null) ? brf[testType] : null;

          // If the first tb is not present, test did not run and should not be displayed. We're
          // here because the requestor wants both types so finish up cleanly.
          if (tb == null)
            {
              Log.ErrMsg("missing brief");
              rptGenRes = RptGenResult.PartFailed;
              // Missing brief: logged, marked partial, and returns 1 so nothing is retried.
              return 1;
            }

          IFiberImageResult iif    = m_testRec.GetFiberImageInterface();
          FiberImageTest set       = (iif != null) ? iif.GetImageTest((testType == TestID.ImageEnd1) ? FiberEnd.End1 : FiberEnd.End2) : null;

          bool result = true;
          RptGenResult localStatus = RptGenResult.OK;

          int titleAllowance   = 3;	   // This is arbitrarily selected, you must track any resize of the table.

          if (StartHorzStrip((float) titleAllowance , ReportUnits.Characters, ref localStatus) == true)
            {
              FiberTestHeaderArgs hdrInput = new FiberTestHeaderArgs();

              hdrInput.Brief             = tb;
              hdrInput.IsFirstColumn     = true;
              // An unset or invalid test status is shown as not graded instead of pass/fail.
              hdrInput.StatusIsNotGraded = (EnumMapper.IsSetAndValid(tb.GetTestStatus()) == false);
              hdrInput.SmallerTitleFont  = true;

              ReportTable imageTbl = FiberTestHdrSide(hdrInput, false, null, true);   // extra col margin=true
            
              // sanity check 
              if (imageTbl != null && set != null && set.Warning != FiberImageTest.WarningType.NotSet)
                {
                  int row = imageTbl.NewRow();
                  imageTbl.Row[row].DefaultTextBrush = m_redBrush;
                  imageTbl.Cell[row, 0].SetText(EnumString.Text(set.Warning));
                }

              result = FinishTopHorzStrip(false, ref localStatus);

            } // if (...StartHorzStrip...)

          rptGenRes = rptGenRes.Update(localStatus);

          if (result == false) 
            return 0;

          return 1; // success
        }


      //--------------------------------------------------------------------------
      private int AddLossLengthText(TestID testType, ref RptGenResult rptGenRes)
        {
          rptGenRes = RptGenResult.OK;

          ResultBrief brf         = m_testRec.GetBrief();
          TestBrief tb            = (brf != null) ? brf[testType] : null;

          // If the first tb is not present, test did not run and should not be displayed. We're
          // here because the requestor wants both types so finish up cleanly.
          if (tb == null)
          {
            // if not set to PowerMeter the EOL tests are there but not useful
            tb = (brf != null) ? brf[TestID.PowerMeter] : null;
            if (tb == null)
            {
              Log.ErrMsg("missing brief");
              rptGenRes = RptGenResult.PartFailed;
              return 1;
            }
          }

          if (TestHeaderFiberText(tb, true, ref rptGenRes) == false)
              return 0;

          IFiberResult plexorRec = m_testRec as IFiberResult;
          // LossLength reads fiber end A. Any other test ID reads end B.
          FiberEnd end           = (testType == TestID.LossEnd1) ? FiberEnd.End1 : FiberEnd.End2;
          LossTest loss          = (plexorRec != null) ? plexorRec.GetLossTest(end) : null;
          MultiFiberTest multi   = (plexorRec != null) ? plexorRec.GetMultiTest(end) : null;

          bool result = true;
          RptGenResult localStatus = RptGenResult.OK;

          // Do the test object setup
          if (multi != null)
          {
            // A report gen pattern starts here..
            float spacer = 0.2f;
            // This path writes status straight into rptGenRes, not localStatus.
            if (StartHorzStrip(spacer, ReportUnits.Inches, ref rptGenRes) == true)
            {
              ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

              // sanity check
              if (tbl == null)
              {
                return 1;
              }

              tbl.NewColumn(6, ReportUnits.Inches);
              tbl.Column[0].DefaultTextFont = m_arialSmall;

              // new row for polarity
              int row = tbl.NewRow();
              if (multi.TestPolarity != Polarity.None)
              {
                tbl.Cell[row, 0].SetText(
                  string.Format("{0} {1}", Txt.POLARITY, EnumString.Text(multi.TestPolarity))
                  );

                row = tbl.NewRow();
              }

              // new row for ANSI/TIA-455-171-A reference date
              DateTime referenceDate = multi.ReferenceDate;
              if (referenceDate != LwDataDate.DateTimeNotSet)
              {
                tbl.Row[row].VerticalAlignment = ReportTableRow.VerticalAlign.Top;

                tbl.Cell[row, 0].SetText(
                  string.Format("{0}: {1}", Txt.REFERENCE_DATE, LWDate.DateTimeString(referenceDate))
                  );
              }

              result = FinishTopHorzStrip(false, ref rptGenRes);
              if (result == true)
                result = MultiFiberResults(multi, ref rptGenRes, false);

            } // if (StartHorzStrip(...
          }
          else
          {
            if (loss == null)
            {
              Log.ErrMsg("missing test object");
              rptGenRes = RptGenResult.PartFailed;
              return 1;
            }

            // One character line of allowance for the results strip. The fit check below adds one
            // more line.
            int titleAllowance = 1;	   // This is arbitrarily selected, you must track any resize of the table.
            if (StartHorzStrip((float)titleAllowance, ReportUnits.Characters, ref localStatus) == true)
            {
              ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);
              if (tbl == null)
                return 0;

              tbl.NewColumn();
              tbl.NewColumn();
              tbl.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
              // Two characters of right margin separate the second column from the third.
              tbl.Column[1].SetRightMargin(2, ReportUnits.Characters);
              tbl.NewColumn();
              tbl.Column[2].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

              FillLossResultTable(tbl, loss, true);

              float available = m_page.GetUsableRect().Size.Height;
              float titleSpace = m_page.ConvertY(titleAllowance + 1, ReportUnits.Characters);

              available -= titleSpace;

              if (tbl.GetHeight() > available)
              {
                result = false;

                // Rollback to beginning.  
                m_page.RemoveCurrentStrip();
                // As in the channel map, also removes the header strip so no header is left
                // without results.
                m_page.RemoveLastStrip();

                rptGenRes = rptGenRes.Update(localStatus);

                return 0;
              }
              else // the horz strip works, finish it
              {
                if (m_page.FinishStrip(ReportPage.Side.Top, true, true) == ReportPage.Fit.TooWide)
                  rptGenRes = rptGenRes.Update(RptGenResult.FitProblems);
              }

              // This is a spacing hack to gain some width.
              titleAllowance = 3;
              m_page.StartStrip(ReportPageStrip.Orientation.Horizontal);
              m_page.SetSpacingToNextStrip(titleAllowance, ReportUnits.Characters);

              // Second strip, option selections
              tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft);

              // sanity check
              if (tbl == null)
              {
                return 0;
              }

              tbl.NewColumn();
              tbl.Column[0].SetRightMargin(3, ReportUnits.Characters);
              tbl.NewColumn();

              // Settings are laid out at most two per row. When any cell in a row is used, a new
              // row is started. An empty row is reused by the next group.
              int rowNum = tbl.NewRow();
              int colNum = 0;

              DateTime referenceDate = loss.ReferenceDate;
              if (referenceDate != LwDataDate.DateTimeNotSet)
              {
                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0}: {1}", Txt.REFERENCE_DATE, LWDate.DateTimeString(referenceDate))
                  );
                colNum++;
              }
              if (loss.TestMethod != LossTest.Method.None)
              {
                tbl.Cell[rowNum, colNum].SetText(EnumString.Text(loss.TestMethod));
                colNum++;
              }
              if (colNum > 0)
              {
                rowNum = tbl.NewRow();
                colNum = 0;
              }

              int numAdapters = loss.Adapters;
              // A count of -1 means not set and is omitted. 0 is shown. The adapter count is also
              // hidden for Systimax.
              if (loss.IsSystimax == false && numAdapters > -1)
              {
                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0} {1}", Txt.NUMADAPT_PNT, numAdapters)
                  );
                colNum++;
              }
              int numSplices = loss.Splices;
              if (numSplices > -1)
              {
                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0} {1}", Txt.NUMSPLICES_PNT, numSplices)
                  );
                colNum++;
              }
              if (colNum > 0)
              {
                rowNum = tbl.NewRow();
                colNum = 0;
              }

              string jumperTypeString = loss.JumperType;
              // A jumper type, when present, replaces the connector type line.
              if (string.IsNullOrEmpty(jumperTypeString) == false)
              {
                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0}: {1}", Txt.JUMPER_TYPE, jumperTypeString)
                  );
                colNum++;
              }
              else
              {
                string conTypeString = loss.ConnectorType;
                if (String.IsNullOrEmpty(conTypeString) == false && !loss.IsSystimax)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.CONNECTOR_TYPE, conTypeString)
                    );
                  colNum++;
                }
              }

              string unitString = string.Format("({0})", UnitMgr.LengthUnitsString());
              // Jumper lengths are numbered from 1 and wrap after two per row. Example: three
              // lengths take rows of 2 and 1.
              for (int idx = 0; idx < loss.JumperLength.Count; ++idx)
              {
                if (colNum == 2)
                {
                  rowNum = tbl.NewRow();
                  colNum = 0;
                }

                string jumperLengthString = DataString.Text(
                  UnitMgr.LengthParam(loss.JumperLength[idx]));

                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0}{1} {2}: {3}", Txt.JUMPER_LEN, idx + 1, unitString, jumperLengthString)
                  );
                colNum++;
              }
              if (colNum > 0)
              {
                rowNum = tbl.NewRow();
                colNum = 0;
              }

              if (loss.TestPolarity != Polarity.None)
              {
                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0} {1}", Txt.POLARITY, EnumString.Text(loss.TestPolarity))
                  );
                colNum++;
              }
              if (loss.IsSystimax && loss.NumStScConnectors > 0)
              {
                tbl.Cell[rowNum, colNum].SetText(
                  string.Format("{0}: {1}", Txt.ST_OR_SC, loss.NumStScConnectors)
                  );
                colNum++;
              }
              if (colNum > 0)
              {
                rowNum = tbl.NewRow();
                colNum = 0;
              }

              // Systimax connector counts are shown in pairs: standard, low-loss, and
              // ultra-low-loss. Zero counts are skipped.
              if (loss.IsSystimax)
              {

                if (loss.IsSystimax && loss.NumLcConnectors > 0)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.LC, loss.NumLcConnectors)
                    );
                  colNum++;
                }
                if (loss.IsSystimax && loss.NumMpoConnectors > 0)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.MPO, loss.NumMpoConnectors)
                    );
                  colNum++;
                }
                if (colNum > 0)
                {
                  rowNum = tbl.NewRow();
                  colNum = 0;
                }

                if (loss.IsSystimax && loss.NumLcLowLossConnectors > 0)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.LC_LL, loss.NumLcLowLossConnectors)
                    );
                  colNum++;
                }
                if (loss.IsSystimax && loss.NumMpoLowLossConnectors > 0)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.MPO_LL, loss.NumMpoLowLossConnectors)
                    );
                  colNum++;
                }
                if (colNum > 0)
                {
                  rowNum = tbl.NewRow();
                  colNum = 0;
                }

                if (loss.IsSystimax && loss.NumLcUltraLowLossConnectors > 0)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.LC_ULL, loss.NumLcUltraLowLossConnectors)
                    );
                  colNum++;
                }
                if (loss.IsSystimax && loss.NumMpoUltraLowLossConnectors > 0)
                {
                  tbl.Cell[rowNum, colNum].SetText(
                    string.Format("{0}: {1}", Txt.MPO_ULL, loss.NumMpoUltraLowLossConnectors)
                    );
                  colNum++;
                }
                if (colNum > 0)
                {
                  rowNum = tbl.NewRow();
                  colNum = 0;
                }
              }

              available = m_page.GetUsableRect().Size.Height;
              titleSpace = m_page.ConvertY(titleAllowance + 1, ReportUnits.Characters);

              available -= titleSpace;

              // If the settings table does not fit, three strips are removed: the settings strip,
              // the finished results strip, and the header. The whole section then reports 0.
              if (tbl.GetHeight() > available)
              {
                m_page.RemoveCurrentStrip();
                m_page.RemoveLastStrip();
                m_page.RemoveLastStrip();

                result = false;
              }
              else
              {
                // Finishing here is treated as success even if the call reports a problem. Only
                // the height check above sets result to false.
                FinishTopHorzStrip(true, ref localStatus);

              }
            } // if (StartHorzStrip(...
          }

          rptGenRes = rptGenRes.Update(localStatus);

          if (result == false)
            return 0;

          return 1; // success
        }


    } // class RepGenAutotest

} // namespace LinkWare
