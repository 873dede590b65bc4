/*
 * Builds a paged report of fiber merge results, with one header strip and one test table strip for
 * each selected MergeData record. InitReportData takes a sorted MergeData array from a FiberMerger
 * and resets the resume fields. OutputRecordReport then handles the record at the base class's
 * m_currentIdx: GenerateRecordHeader writes the fiber ID, merge status, location and issue list,
 * and GenerateRecordDetail writes one table row per reported test through GenerateTestDetail. The
 * test type index, same-type test index and pass flag are fields, not locals, so a test table cut
 * short by lack of page height can carry on from the test that did not fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using LinkWareData;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// Reports each MergeData entry as a header strip followed by a test table strip, and keeps its
    /// place in the test list between calls.
    /// </summary>
    public class ReportFiberMerge : ReportRecordProcess
    {
        /// <summary>
        /// Filled only by InitReportData from a FiberMerger. RecordCount reports 0 and both
        /// InitForNewPage and OutputRecordReport stop early while it is null.
        /// </summary>
        MergeData[] m_mergeDataArray; // data source

        //////////////////////////////////////////////////////////////////
        // state info which can report generation can resume from mid-page
        int m_currentRecNum;    // index into mergeDataArray
        /// <summary>
        /// Read by GenerateRecordHeader together with m_currentRecNum to pick the continued-page
        /// header; InitReportData sets it to 0.
        /// </summary>
        int m_currentTestNum;   // index into test table - incremented every time we add a new table row
        /// <summary>
        /// Position in GenerateRecordDetail's validTestTypes array. It is kept across calls so an
        /// unfinished table resumes at the same test type, and is reset to 0 once a record is
        /// finished or a pass ends.
        /// </summary>
        int m_currentTestTypeIdx;   // index of TestIDFiber we're currently processing
        /// <summary>
        /// Position within the current test type's TestTypeMergeInfo list. It returns to 0 after
        /// each test type is fully walked and keeps its value when a row did not fit.
        /// </summary>
        int m_sameTypeTestIdx;  // index of the test to process within the array of tests of the same type
        /// <summary>
        /// Decides which pass GenerateRecordDetail runs and whether it runs two passes or one. It
        /// is set back to true when a record completes.
        /// </summary>
        bool m_processingMergedTests; // if true, we are processing merged tests; false if we have started processing non-merged tests

        ////////////////////////////////////////////////
        // CONSTRUCTOR ////////////////////////////////
        public ReportFiberMerge()
        {
            // The report name shown for this report type comes from the Txt string table.
            m_reportName = Txt.FIBER_MERGE_REPORT;
        }

        /// <summary>
        /// Record count equals the merge array length, so with no FiberMerger data the base class
        /// has nothing to iterate.
        /// </summary>
        protected override int RecordCount()
        {
            // nothing to process if there is no merge data
            if (m_mergeDataArray == null)
            {
                return 0;
            }
            return m_mergeDataArray.Length;
        }

        /// <summary>
        /// Called before generation starts. If the processor is not a FiberMerger, m_mergeDataArray
        /// keeps its prior value, which is null for a new instance, and later steps see no data.
        /// </summary>
        protected override void InitReportData(RecordProcessor recProcessor)
        {
            // save the record data list
            FiberMerger fiberMerger = recProcessor as FiberMerger;
            if (fiberMerger != null)
            {
                // The report walks the array in the order this method returns, so record order on
                // the page follows the merger's sort.
                m_mergeDataArray = fiberMerger.GetSortedMergeDataArray();
            }

            // ensure that the row number in the original record table for each merge record is set
            if ((fiberMerger != null) && !fiberMerger.AreRowPositionsSet)
            {
                // Done before any page is built, because the header prints mergeData.RowPos and
                // RecTblRowPos, and each test row prints its RecTblRow.
                fiberMerger.SetRowPositions();
            }

            // Resets all resume state so a new run starts at the first record, the first test
            // type, the first test of that type, and the merged-test pass.
            m_currentRecNum = 0;
            m_currentTestNum = 0;
            m_currentTestTypeIdx = 0;
            m_sameTypeTestIdx = 0;
            m_processingMergedTests = true;
        }

        protected override bool InitForNewPage()
        {
             // Runs at the start of every page. A null merge array is reported as a fatal error
             // and false is returned so the page is not built.
             using (Log.StartContext("Initializing Fiber Merge report page"))
             {
                // make sure we have data
                if (m_mergeDataArray == null)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.FatalNoRetry, "missing merge data");
                    Err.DisplayLastError();
                    return false;
                }

                return true;
             }
        }

        /// <summary>
        /// No page-level footer or totals are added, so every page finishes as OK.
        /// </summary>
        protected override ReportGenerator.RptGenResult FinalizePage()
        {
            return ReportGenerator.RptGenResult.OK;
        }

        /// <summary>
        /// Returns true when the record is finished, skipped or failed and false when its detail
        /// did not fit. Sub-results are folded into rptGenRes with Update rather than overwriting
        /// it.
        /// </summary>
        protected override bool OutputRecordReport(ref ReportGenerator.RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating Merge Report For Record"))
            {
                // Reused for the header result and then the detail result, and reset to OK before
                // each so one step's status does not leak into the next.
                ReportGenerator.RptGenResult subRes;

                // validate that we have data
                if (m_mergeDataArray == null)
                {
                    // A missing array fails the whole page. A missing single entry further down
                    // only marks the part as failed.
                    Log.ErrMsg("merge data array is null");
                    rptGenRes = ReportGenerator.RptGenResult.PageFailed;
                    return true;
                }
                // An index outside the array produces no output and still returns true, so the
                // record counts as handled.
                if ((m_currentIdx < 0) || (m_currentIdx >= m_mergeDataArray.Length))
                {
                    return true;
                }

                // get the data object
                MergeData mergeData = m_mergeDataArray[m_currentIdx];
                if (mergeData == null)
                {
                    Log.ErrMsg("merge data object is null");
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    return true;
                }
                // Attaches the fiber ID to the current log context so later error messages in this
                // record can be traced to it.
                Log.AddContextDetail(mergeData.FiberID, "FiberID");

                // if this record is not marked for selection, don't process it
                if (!mergeData.Selected)
                {
                    // Unselected records add nothing to the page and count as done.
                    return true;
                }

                bool done;

                // generate the record header (FiberID, etc)
                subRes = ReportGenerator.RptGenResult.OK;
                // The header is written first. If its FinishStrip fails, done is false, the detail
                // is skipped, and the record is reported as not done.
                done = GenerateRecordHeader(mergeData, ref subRes);
                rptGenRes = rptGenRes.Update(subRes);
                if (done)
                {
                    // generate the record test data
                    subRes = ReportGenerator.RptGenResult.OK;
                    // The detail strip may stop part way through. The test position saved in the
                    // resume fields lets the record continue from there on a later call.
                    done = GenerateRecordDetail(mergeData, ref subRes);
                    rptGenRes = rptGenRes.Update(subRes);
                    // After a detail that did not fit, the last strip is removed from the current
                    // page before false is returned.
                    if (!done)
                    {
                        // not enough space for the test info, so remove the header info
                        m_currentPage.RemoveLastStrip();
                    }
                }

                return done;
            }
        }

        // True when a record of the group that is not a merged record is a duplicate or a base record.
        static bool AreNonMergedDuplicatesOrBaseRecords(MergeData mergeData)
        {
            // Scans each record in the group and returns true on the first non-merged one flagged
            // as a duplicate or base record. Null entries are skipped, and a group with zero
            // records gives false. GenerateRecordHeader uses the result to decide whether
            // duplicate-test issues are listed.
            for (int i = 0; i < mergeData.RecordCount; i++)
            {
                RecMergeInfo ri = mergeData.GetRecordMergeInfo(i);
                if (ri != null && !ri.IsMergedRecord && (ri.IsDuplicateRecord || ri.IsBaseRecord))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the five-column test table for one record. Pass one lists the tests the merge
        /// used; pass two lists tests with errors that were left out. It returns false with the
        /// resume fields pointing at the test that did not fit, and true once every test has been
        /// placed, or when StartStrip or NewTable fails.
        /// </summary>
        bool GenerateRecordDetail(MergeData mergeData, ref ReportGenerator.RptGenResult res)
        {
            using (Log.StartContext("Generating Record Report Data"))
            {
                res = ReportGenerator.RptGenResult.OK;

                // create a strip to hold the test list
                if (!StartStrip(ref res))
                {
                    // If StartStrip fails, true is returned so the caller moves on. res holds
                    // whatever StartStrip set.
                    return true;
                }

                // Set the alignment to around test detail strip
                m_currentPage.SetOpenStripElementSpacing(0.25f, ReportUnits.Inches);
                // These margins indent the test table relative to the header strip above it.
                m_currentPage.SetOpenStripMargin(0.2f, 0.1f, 0.05f, 0.05f, ReportUnits.Inches);

                // create a table to hold the test list
                ReportTable tbl = m_currentPage.NewTable(ReportPageStrip.Corner.TopLeft, true);
                // Without a table no rows can be added. The part is marked failed but true is
                // returned so the report does not retry this record forever.
                if (tbl == null)
                {
                    Log.ErrMsg("unable to table for FiberID merge info");
                    res = ReportGenerator.RptGenResult.PartFailed;
                    return true;
                }

                // set the default text font for the table
                tbl.DefaultTextFont = m_arialSmall;

                // set up the columns
                int col = tbl.NewColumn();
                tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                // The test type column is capped at 1.6 inches so long names wrap instead of
                // pushing the other columns off the page.
                tbl.Column[col].SetColWidthRange(0f, 1.6f, ReportUnits.Inches);
                col = tbl.NewColumn();
                tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                col = tbl.NewColumn();
                tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                col = tbl.NewColumn();
                tbl.Column[col].SetRightMargin(0.2f, ReportUnits.Inches);
                col = tbl.NewColumn();
                // The issue column is capped at 3 inches. Its maximum width, read next, drives the
                // wrapping of issue text into extra rows.
                tbl.Column[col].SetColWidthRange(0f, 3f, ReportUnits.Inches);

                // Passed to each GenerateTestDetail call as the width limit for joining issue
                // texts with commas.
                float maxColWidth = tbl.Column[col].GetMaxColWidth();

                // determine if column 1 should be labeled "Failed to Merge" or "Merged Tests"
                bool failedToMerge = mergeData.Failed && !mergeData.AlreadyMerged;

                // column headers
                int row = tbl.NewRow();
                tbl.Row[row].DefaultTextFont = m_arialSmallBold;
                col = 0;
                tbl.Cell[row, col++].SetText((failedToMerge ? Txt.MERGED_NOT_TESTS : Txt.MERGED_TESTS));
                tbl.Cell[row, col++].SetText(Txt.RECORD);
                tbl.Cell[row, col++].SetText(Txt.DATE_TIME_LABEL);
                tbl.Cell[row, col++].SetText(Txt.STATUS);
                // The detail column gets a heading only when some test was not merged, because
                // only then can that column hold issue text.
                if (!mergeData.AllTestsMerged)
                {
                    tbl.Cell[row, col].SetText(Txt.TAB_DETAIL);
                }

                // Only the plain AllTestsMerged state counts. AllTestsMergedWithWarnings and other
                // states go through the non-mergeable branches below.
                bool mergeable = mergeData.MergeState == MergeData.State.AllTestsMerged;

                // now for the test data
                bool done = true;
                Font f = tbl.DefaultTextFont;
                // Fetched once per record and shared by every row, so each test is checked against
                // the same issue set.
                List<TestMergeInfo.Issue> issues = mergeData.GetIssueList();
                // Fixed on entry. When a call resumes in the non-merged pass the flag is already
                // false, so only that pass runs; for example, a table cut off in pass two
                // continues there and does not redo pass one.
                int numPasses = (m_processingMergedTests ? 2 : 1);  // 2 passes when processing merged tests: in first pass, add what was merged;
                                                                    //     the second pass will add errors and warnings for tests not a part of the merge - mainly duplicates
                bool someTestsMerged = false;
                // The order of this array sets the row order on the page. m_currentTestTypeIdx
                // indexes into it across calls, so the order must not change between a cut-off
                // call and its resume.
                TestIDFiber[] validTestTypes = { TestIDFiber.LossEnd1, TestIDFiber.LossEnd2, TestIDFiber.Loss3, TestIDFiber.OtdrEnd1, TestIDFiber.OtdrEnd2,
                                                 TestIDFiber.MpoLossEnd1, TestIDFiber.MpoLossEnd2,TestIDFiber.InspectionSummary, TestIDFiber.DirectionalLoss1, TestIDFiber.DirectionalLoss2,
                                                 TestIDFiber.DirectionalLoss3, TestIDFiber.DirectionalLoss4, TestIDFiber.DirectionalLoss5, TestIDFiber.DirectionalLoss6,
                                                 TestIDFiber.DirectionalLoss7, TestIDFiber.DirectionalLoss8, TestIDFiber.DirectionalLoss9, TestIDFiber.DirectionalLoss10 };
                for (int i = 0; i < numPasses; i++)
                {
                    // No initializer, so the loop starts at the saved test type instead of 0 when
                    // resuming.
                    for ( ; m_currentTestTypeIdx < validTestTypes.Length; m_currentTestTypeIdx++)
                    {
                        // Test types with no merge info for this record are skipped without adding
                        // a row.
                        TestTypeMergeInfo list = mergeData.GetTestTypeInfo(validTestTypes[m_currentTestTypeIdx]);
                        if (list == null)
                        {
                            continue;
                        }

                        // Also starts from the saved value, so a resumed table begins at the exact
                        // test that did not fit before.
                        for ( ; m_sameTypeTestIdx < list.TestInfoCount; m_sameTypeTestIdx++)
                        {
                            TestMergeInfo testInfo = list.GetTestInfo(m_sameTypeTestIdx);
                            if (testInfo == null)
                            {
                                continue;
                            }

                            // addTest decides whether a row is written now. reportLater marks an
                            // error test for the second pass. secondBaseTestInfo holds an optional
                            // second base test to list under the first.
                            bool addTest = false;
                            bool reportLater = false;
                            TestMergeInfo secondBaseTestInfo = null;
                            if (m_processingMergedTests)
                            {
                                // In pass one, a test with an error is held back for pass two
                                // unless a branch below clears this.
                                reportLater = testInfo.HasError;
                                if (mergeable)
                                {
                                    // A test from the most recent merged record is not shown
                                    // itself. The base record test it was built from is listed
                                    // instead, along with a second base test when
                                    // GetBaseRecordTest2 returns one.
                                    if (testInfo.IsFromMergedRecMostRecent)
                                    {
                                        // show the tests the most recent merged record was built from
                                        testInfo = list.GetBaseRecordTest();
                                        if (testInfo != null)
                                        {
                                            addTest = true;
                                            secondBaseTestInfo = list.GetBaseRecordTest2(testInfo);
                                        }
                                    }
                                    else if (testInfo.IsFromBaseOfMostRecentMergedRec)
                                    {
                                        // A test that is already part of the most recent merge is
                                        // neither listed nor held back. Pass two also excludes it
                                        // through the mergeable check.
                                        reportLater = false;
                                    }
                                }
                                else
                                {
                                    // When the record is not mergeable, error-free tests are
                                    // listed in pass one, and tests with errors are left for pass
                                    // two by reportLater.
                                    addTest = !testInfo.HasError;
                                }
                            }
                            else
                            {
                                // only tests with errors that are not already part of the merge
                                addTest = testInfo.HasError && (!mergeable || !testInfo.IsFromBaseOfMostRecentMergedRec);
                            }

                            if (addTest)
                            {
                                // add this test
                                done = GenerateTestDetail(testInfo, tbl, mergeable, issues, maxColWidth, f);
                                // A row that did not fit stops the walk. m_sameTypeTestIdx keeps
                                // pointing at this test so it is tried again first.
                                if (!done)
                                {
                                    break;
                                }

                                if (secondBaseTestInfo != null)
                                {
                                    // The second base test gets its own row. If it does not fit,
                                    // the walk also stops at this index, and a resume will re-add
                                    // the first base test as well.
                                    done = GenerateTestDetail(secondBaseTestInfo, tbl, mergeable, issues, maxColWidth, f);
                                    if (!done)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (reportLater)
                            {
                                someTestsMerged = true;
                            }
                        }

                        // Leaves the test type loop without resetting m_sameTypeTestIdx, so the
                        // saved position survives for the next call.
                        if (!done)
                        {
                            break;
                        }
                        // Reached only after every test of this type is placed, so the next type
                        // starts at its first test.
                        m_sameTypeTestIdx = 0;
                    }

                    // done if we were unable to process all the data, or there is nothing left to report
                    if (!done || !someTestsMerged)
                    {
                        break;
                    }

                    // Switches to pass two by clearing the flag and restarting at the first test
                    // type. The flag stays false if pass two is later cut short, so a resume
                    // continues in pass two.
                    if (m_processingMergedTests)
                    {
                        // finished with the tests which were merged: now look for tests which were not part of the merge
                        //  and which have errors/warnings - these may have been duplicate tests that weren't merged, or from
                        //  a reference recod that duplicates another test type
                        m_processingMergedTests = false;
                        m_currentTestTypeIdx = 0;
                        // A record that failed to merge already carries the not-merged heading in
                        // its first row, so a second heading would repeat it.
                        if (!failedToMerge)
                        {   // don't resume a section
                            // A blank row separates the two sections, then a bold heading row
                            // starts the not-merged list.
                            tbl.NewRow();
                            row = tbl.NewRow();
                            tbl.Row[row].DefaultTextFont = m_arialSmallBold;
                            tbl.Cell[row, 0].SetText(Txt.MERGED_NOT_TESTS);
                        }
                    }
                }

                // done with this record
                if (done)
                {
                    // Resume state is reset only after the whole record is placed. A partial table
                    // keeps it so the next call continues the same record.
                    m_currentTestTypeIdx = 0;
                    m_processingMergedTests = true;
                }
                // If the strip cannot be finished, false is returned regardless of whether all
                // tests were placed.
                if (!FinishStrip(ref res))
                {
                    return false;
                }
                return done;
            }
        }

        /// <summary>
        /// Builds the header table for one record: fiber ID and merge status, then the 606A
        /// location, then the merge issues when not every test merged. It returns false only when
        /// FinishStrip fails.
        /// </summary>
        bool GenerateRecordHeader(MergeData mergeData, ref ReportGenerator.RptGenResult res)
        {
            using (Log.StartContext("Generating header for record"))
            {
                // create a strip to hold the test list
                res = ReportGenerator.RptGenResult.OK;
                if (!StartStrip(ref res))
                {
                    // As in GenerateRecordDetail, a strip that cannot be started is treated as
                    // done and nothing is drawn.
                    return true;
                }
                // Zero spacing keeps the header flush against the test table strip that follows
                // it.
                m_currentPage.SetSpacingToNextStrip(0f, ReportUnits.ReportPageUnits);
                m_currentPage.SetOpenStripMargin(0.05f, 0.1f, 0.05f, 0.05f, ReportUnits.Inches);

                // create a table to hold the record details
                ReportTable tbl = m_currentPage.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (tbl == null)
                {
                    Log.ErrMsg("unable to create fiber ID header strip");
                    res = ReportGenerator.RptGenResult.PartFailed;
                    return true;
                }
                // Splits 99.5% of the usable width 50/15/35 across fiber ID, status and merge
                // text. For example, an available width of 8.0 gives 7.96 in total, with 3.98,
                // 1.194 and 2.786 for the three columns.
                float totWidth = m_currentPage.AvailableWidth() * 0.995f;
                float fiberIdWidth = totWidth * 0.50f;
                float detailWidth = totWidth * 0.15f;
                float textWidth = totWidth * 0.35f;

                // create row for the fiberID
                int col = tbl.NewColumn(fiberIdWidth, ReportUnits.ReportPageUnits);
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                col = tbl.NewColumn(detailWidth, ReportUnits.ReportPageUnits);
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
                col = tbl.NewColumn(textWidth, ReportUnits.ReportPageUnits);
                tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                int row = tbl.NewRow();
                // Draws a line along one edge of the first row to set the fiber ID line apart from
                // the rows under it.
                tbl.Row[row].SetLineBorder(m_blackPen, false, true);
                tbl.Cell[row, 0].OverrideDefaultFont(m_arialBold);
                // When either counter is above zero, the continued-page text replaces the fiber ID
                // and the merge status is not shown.
                if ((m_currentRecNum > 0) || (m_currentTestNum > 0))
                {
                    tbl.Cell[row, 0].SetText(Txt.CONTINUED_PREV_PAGE);
                }
                else
                {
                    // Three cases follow: already merged, merged now, and failed. Each sets the
                    // text and colour of the status cells.
                    tbl.Cell[row, 0].SetText(mergeData.FiberIDAugmented);
                    if (mergeData.AlreadyMerged)
                    {
                        string whenMerged = Txt.MERGED_ALREADY;
                        RecMergeInfo mergedRecInfo = mergeData.GetAlreadyMergedRecInfo();
                        if (mergedRecInfo != null)
                        {
                            // Adds the record table row of the merged record, for example the
                            // merged-already text followed by the record label and row number in
                            // brackets.
                            whenMerged += String.Format(" [{0} {1}]", Txt.RECORD, mergedRecInfo.RecTblRowPos);
                        }

                        // if 'whenMerged' doesn't fit in one row cell, force it to a second row
                        if (m_currentPage.MeasureText(whenMerged, tbl.DefaultTextFont).Width > textWidth)
                        {
                            tbl.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
                            tbl.Row[row].MergeCells(1, 2);
                            tbl.Cell[row, 1].SetText(whenMerged);
                        }
                        else
                        {
                            // The status of the already-merged record goes in cell 1 only when its
                            // merge info and metadata both exist.
                            RecMergeInfo recInfo = mergeData.GetAlreadyMergedRecInfo();
                            RecordMetaData md = (recInfo != null) ? recInfo.MetaData : null;
                            if (md != null)
                            {
                                tbl.Cell[row, 1].SetText(EnumString.Text(md.Status));
                            }
                            tbl.Cell[row, 2].SetText(whenMerged);
                        }
                    }
                    else if (!mergeData.Failed)
                    {
                        if (mergeData.MetaData != null)
                        {
                            tbl.Cell[row, 1].SetText(EnumString.Text(mergeData.MetaData.Status));
                        }

                        // an incomplete merge is shown in blue
                        if (mergeData.MergeState == MergeData.State.AllTestsMergedWithWarnings ||
                            mergeData.MergeState == MergeData.State.SomeTestsNotMerged)
                        {
                            tbl.Cell[row, 2].OverrideDefaultTextBrush(m_blueBrush);
                        }

                        // The brackets show the record row of the merged result, taken from RowPos
                        // as set by SetRowPositions.
                        tbl.Cell[row, 2].SetText(string.Format("{0} [{1} {2}]", Txt.MERGED, Txt.RECORD, mergeData.RowPos));
                    }
                    else
                    {
                        // A failed merge that was not already merged shows only a red not-merged
                        // label.
                        tbl.Cell[row, 2].OverrideDefaultTextBrush(m_redBrush);
                        tbl.Cell[row, 2].SetText(Txt.NOT_MERGED);
                    }
                }

                // create row for the 606A location (site, cable, etc)
                row = tbl.NewRow();
                tbl.Row[row].SetTopMargin(0.05f, ReportUnits.Inches);
                // The location row is one merged cell across the table, so a long path is not
                // squeezed into the fiber ID column.
                tbl.Row[row].MergeCells(0, 3);
                Node606APath location = mergeData.Location606;
                // The row is still created when no location is set, which keeps the same row
                // layout with an empty cell.
                if (location != null && location.IsSet())
                {
                    String fiberLocation = "";
                    bool first = true;
                    // Joins each non-root level as "Level: Name" with ", " between them. For
                    // example, two levels under the root give "Level1: NameA, Level2: NameB", and
                    // the root itself adds nothing.
                    foreach (Node606AID lvl in location.NodeLevels())
                    {
                        if (lvl.Level != Node606ALevel.Root)
                        {
                            if (!first)
                            {
                                fiberLocation += ", ";
                            }
                            fiberLocation += String.Format("{0}: {1}", EnumString.Text(lvl.Level), lvl.Name);
                            first = false;
                        }
                    }
                    tbl.Cell[row, 0].OverrideDefaultFont(m_arialSmall);
                    tbl.Cell[row, 0].SetText(fiberLocation);
                }

                // Issue rows appear only for records where not all tests merged.
                if (!mergeData.AllTestsMerged)
                {
                    // create row(s) for merge issue list
                    List<TestMergeInfo.Issue> mergeIssues = mergeData.GetIssueList();
                    if (mergeIssues != null)
                    {
                        // Decides whether duplicate-test issues are worth listing. They are shown
                        // only when a non-merged record in the group is a duplicate or base
                        // record.
                        bool nonMergedTestDuplicatesOrRefRecordTest = AreNonMergedDuplicatesOrBaseRecords(mergeData);
                        // The issue block is drawn when there is more than one issue, when the
                        // first issue is not a duplicate test, or when the scan above found such
                        // records. A list holding only DuplicateTest with no such records adds
                        // nothing.
                        if ((mergeIssues.Count > 1 || mergeIssues[0] != TestMergeInfo.Issue.DuplicateTest) || nonMergedTestDuplicatesOrRefRecordTest)
                        {
                            // Colour and heading follow mergeData.Error: red with the errors
                            // heading when it is set, blue with the warnings heading otherwise.
                            Brush mergeIssueBrush = (mergeData.Error != null) ? m_redBrush : m_blueBrush;
                            string mergeIssueType = (mergeData.Error != null) ? Txt.MERGE_ERRORS : Txt.MERGE_WARNINGS;
                            row = tbl.NewRow();
                            tbl.Row[row].DefaultTextFont = m_arialSmall;
                            tbl.Row[row].MergeCells(0, 3);
                            tbl.Cell[row, 0].OverrideDefaultTextBrush(mergeIssueBrush);
                            tbl.Cell[row, 0].SetText(String.Format("{0}:", mergeIssueType));
                            foreach (TestMergeInfo.Issue issue in mergeIssues)
                            {
                                // Inside the block, duplicate-test entries are dropped unless the
                                // scan found such records. For example, the issues DuplicateTest
                                // and one other issue with no such records give the heading plus
                                // one indented line.
                                if ((issue != TestMergeInfo.Issue.DuplicateTest) || nonMergedTestDuplicatesOrRefRecordTest)
                                {
                                    String issueText = GetIssueText(issue);
                                    row = tbl.NewRow();
                                    tbl.Row[row].DefaultTextFont = m_arialSmall;
                                    tbl.Row[row].MergeCells(0, 3);
                                    tbl.Cell[row, 0].OverrideDefaultTextBrush(mergeIssueBrush);
                                    tbl.Cell[row, 0].SetText(String.Format("    -{0}", issueText));
                                }
                            }
                        }
                    }
                }

                // done
                res = ReportGenerator.RptGenResult.OK;
                if (!FinishStrip(ref res))
                {
                    return false;
                }
                return true;
            }
        }

        // tbl has 5 columns: Test details | Rec | DateTime | Pass/Fail | Errors - Warnings
        bool GenerateTestDetail(TestMergeInfo testInfo, ReportTable tbl, bool alreadyMerged, List<TestMergeInfo.Issue> issues,
                                float maxWidthInches, Font font)
        {
            // create a row - we determine which cells in the row to fill
            int row = tbl.NewRow();
            // Top alignment keeps the type, record and status cells level with the first line when
            // issue text wraps onto more rows.
            tbl.Row[row].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
            // Counts every row this call adds so all of them can be removed together if the page
            // has no height left.
            int rowsAdded = 1;

            // column 0
            int col = 0;
            string testType = EnumString.Text(testInfo.TestType);
            if (testInfo.IsMergeableSingleWavelength())
            {
                // A single-wavelength mergeable test gets its wavelength and "nm" appended to the
                // type name.
                testType = testType + " " + testInfo.MergableSingleWavelength.ToString() + " nm";
            }
            tbl.Cell[row, col++].SetText(testType);

            // column 1
            string recordNumber = (testInfo.RecTblRow != 0) ? testInfo.RecTblRow.ToString() : Txt.MNEW;
            tbl.Cell[row, col++].SetText(recordNumber);

            // column 2
            tbl.Cell[row, col++].SetText(LWDate.DateTimeString(testInfo.GetTestTime()));

            // column 3
            tbl.Cell[row, col++].SetText(EnumString.Text(testInfo.Status));

            // The detail cell shows the first match in order: already merged, older excluded test,
            // duplicate or base record test, or the issue list. The issue list applies only to
            // tests that are not from a duplicate or base record and not of type LossEnd1.
            if ((alreadyMerged && testInfo.IsFromBaseOfMostRecentMergedRec))
            {
                tbl.Cell[row, col].SetText(Txt.MERGED_TEST_ALREADY);
            }
            else if (testInfo.IsOlderExcludedTest())
            {
                tbl.Cell[row, col].SetText(Txt.MERGED_DUPLICATE_TEST_TYPE);
            }
            else if (testInfo.IsFromDuplicateOrBaseRec && !testInfo.IsFromBaseOfMostRecentMergedRec)
            {
                tbl.Cell[row, col].SetText(Txt.MERGE_DUPLICATE_TEST);
            }
            else if ((issues != null) && !testInfo.IsFromDuplicateOrBaseRec && (testInfo.TestType != TestIDFiber.LossEnd1))
            {
                // column 4
                String errors = "";
                // figure out how much room we have to add text and still stay within the column
                float colWid = 0f;
                // The width of the comma separator is measured once and used in every fit check
                // below.
                SizeF size = m_currentPage.MeasureText(", ", font);
                float commaWidth = size.Width;

                // add merge issue(s)
                foreach (TestMergeInfo.Issue issue in issues)
                {
                    // check for a parameter issue 
                    string[] issueTxt = { "", "" };
                    // Each issue gives up to two parameter texts. Empty ones are skipped, so
                    // issues with no parameter add nothing to the cell.
                    GetIssueParamText(issue, testInfo, ref issueTxt[0], ref issueTxt[1]); // if there is no parameter related to this issue, indexText1 & 2 will be ""
                    for (int j = 0; j < 2; j++)
                    {
                        if (issueTxt[j] != "")
                        {
                            // The first text goes in without a width check, so one very long text
                            // can still fill the cell by itself.
                            if (errors == "")
                            {
                                errors = issueTxt[j];
                            }
                            else
                            {
                                // see if we can fit the new text in this cell
                                SizeF tSize = m_currentPage.MeasureText(issueTxt[j], font);
                                float textWidth = tSize.Width;
                                // When the next text plus its comma would be wider than the limit,
                                // the text gathered so far is written to the current cell, a new
                                // table row is started, and the next text begins that row's cell.
                                if ((colWid + commaWidth + textWidth) > maxWidthInches)
                                {
                                    // too much - add to the cell and start a new row
                                    tbl.Cell[row, col].SetText(errors);
                                    row = tbl.NewRow();
                                    rowsAdded++;
                                    errors = issueTxt[j];
                                }
                                else
                                {
                                    errors += ", " + issueTxt[j];
                                }
                            }
                        }
                    }
                }

                // add the remaining text to the cell
                tbl.Cell[row, col].SetText(errors);
            }


            // see if we have space to add this data - don't add it if we don't
            // if we don't verify that the line will fit, we may get stuck on
            // trying to add half of this line
            if (m_splitCurrentRecord && (m_currentPage.AvailableHeight() <= 0))
            {
                // we don't have space - remove the row we've created
                for (; rowsAdded > 0; rowsAdded--)
                {
                    tbl.RemoveLastRow();
                }

                // indicate to the caller that this strip isn't complete
                return false;
            }

            // The row stays in the table and the caller goes on to the next test.
            return true;    // done (there was space to add it and tell the caller this strip is done)
        }

        /// <summary>
        /// Variant that writes into a caller-given row and lists the other-end mismatches, errors
        /// and warnings of a test, each on its own row. With alreadyMergedTestInfo set it shows
        /// both record rows and leaves the detail column empty. row is passed by reference so the
        /// caller sees the last row used.
        /// </summary>
        bool GenerateTestDetail(TestMergeInfo testInfo, ReportTable tbl, ref int row, bool someTestsMerged,
                                TestMergeInfo alreadyMergedTestInfo=null)
        {
            // Counts the caller's row as well, so a removal for lack of space also takes out the
            // row the caller created.
            int rowsAdded = 1;

            // column 0 - test type and wavelength, if applicable
            int col = 0;
            string testType = EnumString.Text(testInfo.TestType) + (testInfo.IsMergeableSingleWavelength() ? " " + testInfo.MergableSingleWavelength.ToString() + "nm" : "");
            tbl.Cell[row, col++].SetText(testType);

            // column 1 - row number(s)
            int testRecTblRow = (testInfo.RecTblRow != -1) ? testInfo.RecTblRow : -1;
            int alreadyMergedTestRecTblRow = -1;
            if (alreadyMergedTestInfo != null)
            {
                alreadyMergedTestRecTblRow = ((alreadyMergedTestInfo.RecTblRow != -1) ? alreadyMergedTestInfo.RecTblRow : -1);
            }
            // Shows one row number, or two separated by a comma when the already-merged test also
            // has one. For example, rows 12 and 7 give "12,7".
            if (testRecTblRow != -1 && alreadyMergedTestRecTblRow == -1)
            {
                tbl.Cell[row, col].SetText(testRecTblRow.ToString());
            }
            else if (testRecTblRow != -1 && alreadyMergedTestRecTblRow != -1)
            {
               tbl.Cell[row, col].SetText(testRecTblRow.ToString() + "," + alreadyMergedTestRecTblRow.ToString());
            }
            col++;

            // column 2
            tbl.Cell[row, col++].SetText(LWDate.DateTimeString(testInfo.GetTestTime()));

            // column 3
            tbl.Cell[row, col++].SetText(EnumString.Text(testInfo.Status));

            // An already-merged pairing shows only the row numbers. The detail column is filled
            // only for a single test.
            if (alreadyMergedTestInfo == null)
            {
                // column 4
                bool rowUsed = false;
                // A test with no error and no warnings but with other-end issues lists the
                // mismatched limit, tester model or module. Each one after the first goes on a new
                // row, and issue types not handled here add nothing.
                if (!testInfo.HasError && testInfo.WarningCount == 0 && testInfo.OtherEndIssues.Count > 0)
                {
                    // the test was in the record, but one or more parameters
                    //  differed /on the two ends, so we didn't merge it
                    foreach (TestMergeInfo.Issue issue in testInfo.OtherEndIssues)
                    {
                        switch (issue)
                        {
                            case TestMergeInfo.Issue.InconsistentLimit:
                                if (rowUsed)
                                {
                                    row = tbl.NewRow();
                                    rowsAdded++;
                                }
                                tbl.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.LIMIT_PNT, testInfo.Limit));
                                rowUsed = true;
                                break;

                            case TestMergeInfo.Issue.InconsistentModel:
                                if (rowUsed)
                                {
                                    row = tbl.NewRow();
                                    rowsAdded++;
                                }
                                tbl.Cell[row, col].SetText(string.Format("{0}: {1}", Txt.TESTER,
                                                           EnumString.Text(testInfo.Tester)));
                                rowUsed = true;
                                break;

                            case TestMergeInfo.Issue.InconsistentModule:
                                if (rowUsed)
                                {
                                    row = tbl.NewRow();
                                    rowsAdded++;
                                }
                                tbl.Cell[row, col].SetText(string.Format("{0}: {1}",
                                                           Txt.MODULE, testInfo.Module));
                                rowUsed = true;
                                break;
                        }
                    }
                }
                else
                {
                    // test error - this doesn't indicate a merge failure
                    if (testInfo.HasError)
                    {
                        if (rowUsed)
                        {
                            row = tbl.NewRow();
                            rowsAdded++;
                        }
                        // Error text is blue when some tests were held back, otherwise red, and it
                        // is marked as not a merge failure.
                        tbl.Cell[row, col].OverrideDefaultTextBrush(someTestsMerged ? m_blueBrush : m_redBrush);
                        string errTxt = EnumString.Text(testInfo.GetErrorID());
                        string issue1 = "";
                        string issue2 = "";
                        // The first parameter text is added after the error name. A second one,
                        // for example End2's name, goes on its own indented row.
                        GetIssueParamText(testInfo.ErrorIssue, testInfo, ref issue1, ref issue2);
                        if (issue1 != "")
                        {
                            errTxt += ": " + issue1;
                        }
                        tbl.Cell[row, col].SetText(errTxt);
                        rowUsed = true;

                        if (issue2 != "")
                        {
                            row = tbl.NewRow();
                            rowsAdded++;
                            if (!someTestsMerged && (alreadyMergedTestInfo == null))
                            {
                                tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
                            }
                            tbl.Cell[row, col].SetText("       " + issue2);
                        }
                    }

                    // test warnings - currently blue and this doesn't indicate a merge failure
                    for (int i = 0; i < testInfo.WarningCount; i++)
                    {
                        if (rowUsed)
                        {
                            row = tbl.NewRow();
                            rowsAdded++;
                        }
                        string warningTxt = EnumString.Text(testInfo.GetWarning(i));
                        string issue1 = "";
                        string issue2 = "";
                        GetIssueParamText(testInfo.GetWarningIssue(i), testInfo, ref issue1, ref issue2);
                        if (issue1 != "")
                        {
                            warningTxt += ": " + issue1;
                        }
                        tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                        tbl.Cell[row, col].SetText(warningTxt);
                        rowUsed = true;

                        // A second parameter text goes on a further row, indented more deeply than
                        // the error's second line.
                        if (issue2 != "")
                        {
                            row = tbl.NewRow();
                            rowsAdded++;
                            tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
                            tbl.Cell[row, col].SetText("           " + issue2);
                        }
                    }
                }
            }

            // see if we have space to add this data - don't add it if we don't
            // if we don't verify that the line will fit, we may get stuck on
            // trying to add half of this line
            if (m_splitCurrentRecord && (m_currentPage.AvailableHeight() <= 0))
            {
                // we don't have space - remove the row we've created
                for (; rowsAdded > 0; rowsAdded--)
                {
                    tbl.RemoveLastRow();
                }

                // indicate to the caller that this strip isn't complete
                return false;
            }

            return true;    // done (there was space to add it and tell the caller this strip is done)
        }


        /// <summary>
        /// Fills up to two display texts with the value behind one issue. Both are cleared first,
        /// so issues not listed in the switch give two empty strings and callers add nothing for
        /// them.
        /// </summary>
        void GetIssueParamText(TestMergeInfo.Issue issue, TestMergeInfo testInfo, ref String issueParamText1, ref String issueParamText2)
        {
            issueParamText1 = "";
            issueParamText2 = "";
            switch (issue)
            {
                case TestMergeInfo.Issue.InconsistentCoreSize:
                {
                    issueParamText1 = DataString.Text(testInfo.CoreSize, 1, MeasUnits.Um);
                    break;
                }

                case TestMergeInfo.Issue.InconsistentFiberMode:
                {
                    issueParamText1 = EnumString.Text(testInfo.FiberMode);
                    break;
                }
                
                case TestMergeInfo.Issue.InconsistentEndface:
                {
                    issueParamText1 = Txt.MERGED_INCONSISTENT_ENDFACE;
                    break;
                }

                case TestMergeInfo.Issue.InconsistentEndName:
                {
                    // With both end names set, End1 goes in the first text and End2 in the second.
                    // With only End2 set, End2 moves to the first text, and with neither set both
                    // stay empty.
                    if (!string.IsNullOrEmpty(testInfo.End1Name))
                    {
                        issueParamText1 = string.Format("{0} - {1}", Txt.END1, testInfo.End1Name);
                        if (!String.IsNullOrEmpty(testInfo.End2Name))
                        {
                            issueParamText2 = string.Format("{0} - {1}", Txt.END2, testInfo.End2Name);
                        }
                    }
                    else if (!string.IsNullOrEmpty(testInfo.End2Name))
                    {
                        issueParamText1 = string.Format("{0} - {1}", Txt.END2, testInfo.End2Name);
                    }
                    break;
                }
                
                case TestMergeInfo.Issue.InconsistentFiberType:
                {
                    issueParamText1 = testInfo.FiberType;
                    break;
                }

                case TestMergeInfo.Issue.InconsistentIR:
                {
                    float IR1 = testInfo.IndexOfRefraction1;
                    float IR2 = testInfo.IndexOfRefraction2;
                    float IR1Wavelength = testInfo.Ir1Wavelength;
                    float IR2Wavelength = testInfo.Ir2Wavelength;
                    // A NaN or zero index of refraction counts as missing. The wavelength is cast
                    // to int, so 1310.6 is shown as 1310 nm.
                    bool result = !float.IsNaN(IR1) && (IR1 != 0);
                    if (result)
                    {
                        issueParamText1 = issueParamText1 + DataString.Text(IR1, 4);
                        if (!float.IsNaN(IR1Wavelength) && (IR1Wavelength != 0))
                        {
                            issueParamText1 = issueParamText1 + string.Format(" ({0} nm)", (int)(IR1Wavelength));
                        }
                    }
                    if (!float.IsNaN(IR2) && (IR2 != 0))
                    {
                        // When IR1 is present, IR2 goes in the second text. Otherwise IR2 moves
                        // into the first text so the first slot is never empty while the second is
                        // filled.
                        if (result == true)
                        {
                            issueParamText2 = DataString.Text(IR2, 4);
                            if (!float.IsNaN(IR2Wavelength) && (IR2Wavelength != 0))
                            {
                                issueParamText2 = issueParamText2 + string.Format(" ({0} nm)", (int)(IR2Wavelength));
                            }
                        }
                        else
                        {
                            issueParamText1 = DataString.Text(IR2, 4);
                            if (!float.IsNaN(IR2Wavelength) && (IR2Wavelength != 0))
                            {
                                issueParamText1 = issueParamText1 + string.Format(" ({0} nm)", (int)(IR2Wavelength));
                            }
                        }
                    }
                    break;
                }

                case TestMergeInfo.Issue.InconsistentLength:
                {
                    issueParamText1 = DataString.Text(testInfo.Length, true);
                    break;
                }
                
                case TestMergeInfo.Issue.InconsistentModalBW:
                {
                    issueParamText1 = DataString.Text(testInfo.ModalBW, 0, MeasUnits.MHzkm);
                    break;
                }

                case TestMergeInfo.Issue.InconsistentModel:
                {
                    issueParamText1 = EnumString.Text(testInfo.Tester);
                    break;
                }

                case TestMergeInfo.Issue.InconsistentModule:
                {
                    issueParamText1 = testInfo.Module;
                    break;
                }

                case TestMergeInfo.Issue.InconsistentLimit:
                {
                    issueParamText1 = testInfo.Limit;
                    break;
                }
            }
        }

        /// <summary>
        /// Turns an issue into display text through its error ID. Null or empty text is shown as
        /// "???" so the issue row is never blank.
        /// </summary>
        string GetIssueText(TestMergeInfo.Issue issue)
        {
            string issueTxt = EnumString.Text(TestMergeInfo.IssueToErrorID(issue));

            if (string.IsNullOrEmpty(issueTxt))
            {
                return "???";
            }
            return issueTxt;
        }

        /// <summary>
        /// Moves to the next cell. When the column index reaches 4, a new row is added, the index
        /// drops back to 1 and that cell is indented by 0.1 inch. For example, col 3 becomes 4, and
        /// then a new row begins at col 1 with rowsAdded increased by one.
        /// </summary>
        void UpdateActiveCell(ReportTable tbl, ref int row, ref int col, ref int rowsAdded)
        {
            col++;
            if (col == 4)
            {
                rowsAdded++;
                row = tbl.NewRow();
                col = 1;
                tbl.Cell[row, col].SetIndent(0.1f, ReportUnits.Inches);
            }
        }
    }
}
