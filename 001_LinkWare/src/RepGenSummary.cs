/*
 * Builds a paged summary report from a queue of test records. Each page gets a header, footer and
 * border unless TextOnly is set. It then gets a table with one row per record showing cable ID,
 * status, test limit, length, headroom and date, and rows are added until the table grows taller
 * than the page's usable area. While rows are added, fields accumulate the record count, the pass,
 * fail, warning and no-status counts, and a length total. A row that does not fit has its
 * contributions undone, and its record stays in m_testRec so it starts the next page. Once the
 * queue is empty and any totals option is on, one extra totals page is produced, and GetProgress
 * and HasMorePages allow for it through m_totalsPagePrinted.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TextLib;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Extension methods that sort autotest report types into graphical and text kinds; a type
    /// listed in neither method returns false from both.
    /// </summary>
    public static class AutoTestReportExtension
    {
        /// <summary>
        /// Returns true for the four graphical kinds listed (two copper, two fiber); every other
        /// value, including the text kinds, gives false.
        /// </summary>
        public static bool IsGraphical(this RepGenAutotest.AutoTestReportType atType)
        {
            switch (atType)
            {
                case RepGenAutotest.AutoTestReportType.CopperGraphical:
                case RepGenAutotest.AutoTestReportType.CopperMini:
                case RepGenAutotest.AutoTestReportType.FiberGraphical:
                case RepGenAutotest.AutoTestReportType.FiberMPOGraphical:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True only for the three text kinds listed; a graphical type returns false here.
        /// </summary>
        public static bool IsText(this RepGenAutotest.AutoTestReportType atType)
        {
            if (atType == RepGenAutotest.AutoTestReportType.CopperText ||
                atType == RepGenAutotest.AutoTestReportType.FiberText ||
                atType == RepGenAutotest.AutoTestReportType.FiberMPOText)
                return true;
            else
                return false;
        }
    }
}

namespace LinkWare
{
    // ============================================================================
    //
    //    This class controls the generation of summary reports.
    //
    // ============================================================================
    public class RepGenSummary : ReportGenerator
    {
        // ------------------------------------------------------------------------
        //
        //    Constructor
        //
        // ------------------------------------------------------------------------
        public RepGenSummary(TestRecordQueue recQueue)
            : base(recQueue)
        {
            // initialize resources to be used when formatting the report page
            m_arial = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
            // The fonts run from 9pt regular down to 4pt regular and are held for the generator's
            // lifetime; Dispose releases them.
            m_arialSmall = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point);
            m_arialSmallBold = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point);
            m_arialSmallerBold = new Font("Arial", 6, FontStyle.Bold, GraphicsUnit.Point);
            m_arialExtraSmallBold = new Font("Arial", 5, FontStyle.Bold, GraphicsUnit.Point);
            m_arialTiny = new Font("Arial", 4, FontStyle.Regular, GraphicsUnit.Point);
            // All three brushes use alpha 0xff, so the status and headroom colours are drawn fully
            // opaque.
            m_greenBrush = new SolidBrush(Color.FromArgb(unchecked((int)0xff008000)));
            m_redBrush = new SolidBrush(Color.FromArgb(unchecked((int)0xffff0000)));
            m_blueBrush = new SolidBrush(Color.FromArgb(unchecked((int)0xff0000ff)));

        }

        // ------------------------------------------------------------------------
        //
        //    Query exported methods and properties
        //
        // ------------------------------------------------------------------------
        public override ReportGenerator.Progress GetProgress()
        {
            // The index of the next record in the queue serves as the step count, so progress
            // advances as records are taken from the queue.
            int steps = m_recQueue.PeekNextRecIndex();
            String title = "Record Index";
            int status = 0;
            // Status is 1 while a totals page is still owed and 0 otherwise, which tells the
            // caller that one more page remains after the records.
            if (TotalsPageNeeded() && !m_totalsPagePrinted)
            {
                status++;
            }
            String msg = "Summary Page";
            ReportGenerator.Progress progressRep = new ReportGenerator.Progress(steps, title, status, msg);
            return (progressRep);
        }

        /// <summary>
        /// A null queue gives 0 pages.
        /// </summary>
        public override int MinimumPages()
        {
            if (m_recQueue == null)
                return 0;

            // Integer division with 56 rows per page plus one spare page: 120 records gives 120 /
            // 56 = 2, plus 1, so 3 pages.
            return (m_recQueue.Count / 56) + 1;
        }

        /// <summary>
        /// Any one of ShowLengthTotal, ShowRecordCount or ShowPassFailCount makes TotalsPageNeeded
        /// true, which adds the totals page after the records.
        /// </summary>
        public bool ShowLengthTotal
        {
            get
            {
                return m_showLengthTotal;
            }
            set
            {
                m_showLengthTotal = value;
            }
        }

        public bool ShowRecordCount
        {
            get
            {
                return m_showRecCount;
            }
            set
            {
                m_showRecCount = value;
            }
        }

        /// <summary>
        /// When set, the totals page lists the passed, failed, warning and no-status counts as four
        /// separate rows.
        /// </summary>
        public bool ShowPassFailCount
        {
            get
            {
                return m_showPassFailCount;
            }
            set
            {
                m_showPassFailCount = value;
            }
        }

        public bool ShowPassStar
        {
            get
            {
                return m_showStar;
            }
            set
            {
                m_showStar = value;
            }
        }

        /// <summary>
        /// Write-only switch: when true, the page gets no margins, header, footer or border, and
        /// the table uses character-based column widths in place of inch widths.
        /// </summary>
        public bool TextOnly
        {
            set
            {
                m_textOnly = value;
            }
        }

        // ------------------------------------------------------------------------
        //
        //    Free resources
        //
        // ------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // let base class cleanup first
            base.Dispose(disposing);

            // Managed fonts and brushes are released only on an explicit dispose; setting each
            // field to null makes a second Dispose call skip it.
            if (disposing)
            {
                if (m_arial != null)
                {
                    m_arial.Dispose();
                    m_arial = null;
                }

                if (m_arialSmall != null)
                {
                    m_arialSmall.Dispose();
                    m_arialSmall = null;
                }

                if (m_arialSmallBold != null)
                {
                    m_arialSmallBold.Dispose();
                    m_arialSmallBold = null;

                }

                if (m_arialSmallerBold != null)
                {
                    m_arialSmallerBold.Dispose();
                    m_arialSmallerBold = null;
                }

                if (m_arialExtraSmallBold != null)
                {
                    m_arialExtraSmallBold.Dispose();
                    m_arialExtraSmallBold = null;
                }

                if (m_arialTiny != null)
                {
                    m_arialTiny.Dispose();
                    m_arialTiny = null;
                }

                if (m_greenBrush != null)
                {
                    m_greenBrush.Dispose();
                    m_greenBrush = null;
                }

                if (m_redBrush != null)
                {
                    m_redBrush.Dispose();
                    m_redBrush = null;
                }

                if (m_blueBrush != null)
                {
                    m_blueBrush.Dispose();
                    m_blueBrush = null;
                }

            }
        }

		// ------------------------------------------------------------------------
		//
		//    Cause derived class to generate the next page of the report
		//
		// ------------------------------------------------------------------------

		public override RptGenResult GenerateNewPage(ReportPage page)
		{
			// The log context carries the page number, so errors logged while this page is built
			// can be traced to it.
			using (Log.StartContext(String.Format("Generating summary report page {0}", m_pageNumber)))
			{
				// Without a page nothing can be drawn, so the call fails before any state changes.
				if (page == null)
				{
					Log.ErrMsg("missing page object");
					return (RptGenResult.PageFailed);
				}
				// The page is kept in a field because OutputRecordSummary and OutputTotalsPage
				// draw on it and measure against its usable area.
				m_page = page;

				RptGenResult status = RptGenResult.OK;

				// page border and 3 corner elements
				RptGenResult nextStatus = RptGenResult.OK;
				if (!m_textOnly)
				{
					m_page.SetPageMargin(0, 0, .1f, (float).4, ReportUnits.Inches);

					// header
					PageHeader(null, "");

					// footer
					nextStatus = PageFooter();
					// The footer's result is folded into the page status, so a footer problem is
					// reported even when every record row succeeds.
					status = status.Update(nextStatus);

					// border
					PageBorder(true);
				}

				// are there any records to output
				if (m_testRec == null)
				{
					// m_testRec is already set when a record overflowed the previous page; a new
					// record is fetched only when none was carried over, so no record is skipped.
					m_testRec = GetNextTestRecord();

					if (m_testRec == null)
					{
						// The queue is empty. The totals table is drawn on this page, and its
						// result is returned without a records table.
						if (TotalsPageNeeded() && !m_totalsPagePrinted)
						{
							nextStatus = OutputTotalsPage();
							status = status.Update(nextStatus);
							return status;
						}

						// Nothing remains to print, so the page holds only its decoration.
						return (RptGenResult.OK);
					}
				}

				// there are test records to output, setup the top horizontal strip
				if (StartHorzStrip(ref status))
				{
					// initialize cleared out table
					ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
					// Without a table no rows can be added, so generation stops with Aborted
					// rather than a partial result.
					if (tbl == null)
					{
						return RptGenResult.Aborted;
					}

					// Both setup methods create six columns in the same order as the headings
					// below and the cells filled by OutputRecordSummary.
					if (m_textOnly)
						SetupTableForExporting(tbl);
					else
						SetupTableForPrinting(tbl);

					// column headings
					int row = tbl.NewRow();

					if (!m_textOnly)
					{
						// The heading row gets four fonts, from 7pt bold down to 4pt regular, in
						// place of the table's single default font.
						List<Font> colHeadingFonts = new List<Font>();
						colHeadingFonts.Add(m_arialSmallBold);
						colHeadingFonts.Add(m_arialSmallerBold);
						colHeadingFonts.Add(m_arialExtraSmallBold);
						colHeadingFonts.Add(m_arialTiny);
						tbl.Row[row].DefaultTextFonts = colHeadingFonts;
						// Headings keep their case even if they do not fit.
						tbl.Row[row].UseLowerCaseIfNoFit = false;
					}

					// Column order is cable ID, status, test limit, length, headroom, date;
					// OutputRecordSummary advances its column index in the same order.
					int col = 0;
					tbl.Cell[row, col++].SetText(Txt.REPORT_CABLE_ID_LABEL);
					tbl.Cell[row, col++].SetText(Txt.LIST_SUMMARY);
					tbl.Cell[row, col++].SetText(Txt.TEST_LIMIT);
					tbl.Cell[row, col++].SetText(Txt.LEN_CHOICE_PNT);
					tbl.Cell[row, col++].SetText(Txt.LIST_HEADROOM);
					string columnHeader = Txt.DATE_TIME_LABEL;
					// Replace removes every colon in the label, not only a trailing one.
					columnHeader = columnHeader.Replace(":", "");    // remove trailing colon
					tbl.Cell[row, col++].SetText(columnHeader);
					// summary of test records that will fit on page
					int lineNum = 1;
					// The loop stops when OutputRecordSummary returns false because the row
					// overflowed the page; that record stays in m_testRec and becomes the first
					// row of the next page. lineNum is used only in log messages.
					while (OutputRecordSummary(tbl, lineNum++, ref nextStatus))
					{
						// An aborted validation ends the page at once, and the current record is
						// neither counted nor advanced past.
						if (ValidateTestRecord() == RptGenResult.Aborted)
						{
							return RptGenResult.Aborted;
						}

						status = status.Update(nextStatus);

						// The record count grows only after a record's row has fit, or after a
						// record with no metadata was skipped.
						m_recordCount++;
						m_testRec = GetNextTestRecord();
						// At the end of the queue m_testRec is left null, so the next
						// GenerateNewPage call goes down the totals-page path.
						if (m_testRec == null)
						{
							break;
						}
					}
                    // Text fitting runs once, after the final set of rows is known.
                    tbl.AutoTextFit();
					FinishTopHorzStrip(true, ref status);
				}

				status = CheckForGeneratePageError(status);
				return status;
			}
		}

        public override bool HasMorePages()
        {
			// Record pages come from the base class; the owed totals page keeps this true until
			// OutputTotalsPage has set m_totalsPagePrinted.
			return (base.HasMorePages() || (TotalsPageNeeded() && !m_totalsPagePrinted));
        }

        // ------------------------------------------------------------------------
        //
        //    Supporting methods
        //
        // ------------------------------------------------------------------------

        protected bool TotalsPageNeeded()
        {
            return (m_showLengthTotal || m_showRecCount || m_showPassFailCount);
        }

        /// <summary>
        /// Fixed inch widths: 1.5 + 0.7 + 1.5 + 0.6 + 1.6 + 1.4 = 7.3 inches for the six columns.
        /// </summary>
        private void SetupTableForPrinting(ReportTable tbl)
        {
            if (tbl == null)
            {
                return;
            }

            tbl.DefaultTextFont = m_arialSmall;
            int col = tbl.NewColumn(1.5f, ReportUnits.Inches);
            tbl.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
            col = tbl.NewColumn(0.7f, ReportUnits.Inches);
			tbl.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
            col = tbl.NewColumn(1.5f, ReportUnits.Inches);
			tbl.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
            col = tbl.NewColumn(0.6f, ReportUnits.Inches);
			tbl.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
            col = tbl.NewColumn(1.6f, ReportUnits.Inches);
			tbl.Column[col].SetLeftMargin(0.1f, ReportUnits.Inches);
            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
            col = tbl.NewColumn(1.4f, ReportUnits.Inches);
			tbl.Column[col].SetLeftMargin(0.2f, ReportUnits.Inches);
        }
        
        /// <summary>
        /// Each column gets a minimum and maximum width in characters, plus a 2-character right
        /// margin on all but the last, for exported text output.
        /// </summary>
        private void SetupTableForExporting(ReportTable tbl)
        {
            if (tbl == null)
            {
                return;
            }

            tbl.DefaultTextFont = m_arial;
            int col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(18, 26, ReportUnits.Characters);
            tbl.Column[col].SetRightMargin(2, ReportUnits.Characters);

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(9, 15, ReportUnits.Characters);
            tbl.Column[col].SetRightMargin(2, ReportUnits.Characters);

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(15, 26, ReportUnits.Characters);
            tbl.Column[col].SetRightMargin(2, ReportUnits.Characters);

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(8, 14, ReportUnits.Characters);
            tbl.Column[col].SetRightMargin(2, ReportUnits.Characters);
            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(10, 20, ReportUnits.Characters);
            tbl.Column[col].SetRightMargin(2, ReportUnits.Characters);
            tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

            col = tbl.NewColumn();
            tbl.Column[col].SetColWidthRange(19, 21, ReportUnits.Characters);
        }

		/// <summary>
		/// Returns false only when there is no table or the new row overflowed the page. It returns
		/// true when the row was kept, and also when a record with no metadata was skipped, so the
		/// caller still moves on to the next record.
		/// </summary>
		private bool OutputRecordSummary(ReportTable tbl, int lineNum, ref RptGenResult rptGenRes)
		{
			if (tbl == null)
			{
				return false;
			}
			using (Log.StartContext("Generating summary for test record"))
			{
				// assume OK
				rptGenRes = RptGenResult.OK;

				// get meta data for record outputting
				RecordMetaData metaData = m_testRec != null ? m_testRec.GetMetaData() : null;
				// No row is added for such a record. PartFailed marks the page, and returning true
				// lets the loop count the record and continue.
				if (metaData == null)
				{
					Log.ErrMsg(string.Format("missing record meta data at line {0}", lineNum));
					rptGenRes = RptGenResult.PartFailed;
					return (true);
				}

				// start a new row
				int row = tbl.NewRow();
				tbl.Row[row].UseLowerCaseIfNoFit = false;

				int col = 0;
				string cell = metaData.GetCableID();
				if (!string.IsNullOrEmpty(cell))
				{
					// Long cable IDs are shortened in the middle, so both the start and the end of
					// the ID stay visible.
					tbl.Cell[row, col].TruncateMiddle = true;
					tbl.Cell[row, col].SetText(cell);
					tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
				}

				col++;
				ResultStatus status = metaData.Status;
				// A NotSet status leaves the cell blank and changes no counter.
				if (status != ResultStatus.NotSet)
				{
					// Info is shown and counted as Pass.
					if (status == ResultStatus.Pass || status == ResultStatus.Info)
					{
						status = ResultStatus.Pass;
					}

					if (!MySettings.SumShowPassStar && (status == ResultStatus.PassStar))
					{
						status = ResultStatus.Pass;
					}

					// The checks run in this order: failing statuses first, then passing, then
					// Warning, and anything else counts as no status.
					if (EnumMapper.IsFailing(status))
					{
						tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
						m_failCount++;
					}
					else if (EnumMapper.IsPassing(status))
					{
						if (status == ResultStatus.PassStar)
						{
							tbl.Cell[row, col].OverrideDefaultTextBrush(m_blueBrush);
						}

						m_passCount++;
					}
					else if (status == ResultStatus.Warning)
					{
						// A warning is drawn blue when metaData.IsFiber() is true and red
						// otherwise, and it is counted as a warning either way.
						tbl.Cell[row, col].OverrideDefaultTextBrush(metaData.IsFiber() ? m_blueBrush : m_redBrush);
						m_warnCount++;
					}
					else
					{
						m_noStatusCount++;
					}

					cell = EnumString.Text(status);
					tbl.Cell[row, col].SetText(cell);
					tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
				}

				// test limit
				col++;
				ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

				// For LinkIQ and LinkIQDuo records the test limit is built from the test type. Types
				// that match no branch leave the cell empty.
				cell = string.Empty;
				// LinkIQ records build the cell from the test type and read details from the first
				// brief entry; other test types leave the cell empty.
				if (metaData != null && metaData.Platform == ResultPlatform.LinkIQ)
				{
					TestBrief briefData = brief != null ? brief[0] : null;

					if (metaData.Type == TestID.Cable.ToString())
					{
						cell = briefData != null && briefData.cableTest != null ? briefData.cableTest.GetTesterInfomation("Rate", true) : string.Empty;
					}
					else if (metaData.Type == TestID.SwitchAndPoe.ToString() || metaData.Type == TestID.TelcoPassivePoe.ToString())
					{
						cell = metaData.Type == TestID.SwitchAndPoe.ToString() ? "Switch/PoE" : metaData.Type == TestID.TelcoPassivePoe.ToString() ? "Telco/Passive PoE" : string.Empty;
					}
				}
				else if (metaData != null && metaData.Platform == ResultPlatform.LinkIQDuo)
				{
					TestBrief briefData = brief != null ? brief[0] : null;
					// The Wi-Fi label needs a brief entry to exist as well as a matching type
					// string.
					if (briefData != null && metaData.Type == "WifiConnect")
					{
						cell = "Wi-Fi Connect";
					}
					else if (metaData.Type == TestID.Cable.ToString())
					{
						cell = briefData != null && briefData.cableTest != null ? briefData.cableTest.GetTesterInfomation("Rate", true) : string.Empty;
					}
					else if (metaData.Type == TestID.SwitchAndPoe.ToString() || metaData.Type == TestID.TelcoPassivePoe.ToString())
					{
						cell = metaData.Type == TestID.SwitchAndPoe.ToString() ? "Switch/PoE" : metaData.Type == TestID.TelcoPassivePoe.ToString() ? "Telco/Passive PoE" : string.Empty;
					}
				}
				else
				{
					// Platforms other than LinkIQ and LinkIQDuo use the brief's TestLimit, unless
					// the brief failed to deserialize.
					cell = brief != null && !brief.DeserializeError ? brief.TestLimit : string.Empty;
				}

				if (!string.IsNullOrEmpty(cell))
				{
					tbl.Cell[row, col].SetText(cell);
					tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
				}

				// length choice
				col++;
				// The length column and the running total use the same unit choice as the totals
				// page, so the summed values match the label shown there.
				MeasParam param = UnitMgr.LengthOptionIsMeters() ?
					metaData.LengthParamMeters :
					metaData.LengthParamFeet;

				if (param != null)
				{
					// Invalid lengths are still shown but left out of the total. m_lengthPrecision
					// takes the precision of the most recent valid length.
					if (param.IsValid)
					{
						// add to the total
						m_lengthPrecision = param.Precision;
						// For example, lengths of 12.5 and 30.0 give a running total of 42.5 after
						// the second row.
						m_lengthTotal += (double)param;
					}

					cell = DataString.Text(param, true);
					tbl.Cell[row, col].SetText(cell);
					tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
				}

				// headroom
				col++;
				// Headroom is computed only when both the brief and the full record deserialized
				// without error; otherwise the cell stays blank.
				if (brief != null && !brief.DeserializeError && !m_testRec.DeserializeError)
				{
					Headroom headroom = new Headroom(m_testRec);
					cell = headroom.GetString(true, true, true);
					if (string.IsNullOrEmpty(cell))
					{
						// An empty headroom string is shown as the not-applicable text rather than
						// a blank cell.
						cell = Txt.NOT_APPLICABLE_PNT;
					}

					if (headroom.IsFailing)
					{
						tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
					}

					tbl.Cell[row, col].SetText(cell);
					tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
				}

				// date choice
				col++;
				DateTime testDate = metaData.TestDate;
				if (testDate != LwDataDate.DateTimeNotSet)
				{
					// SimplifiberPro records show the date only. All other platforms show the date
					// and time without seconds.
					cell = metaData.Platform == ResultPlatform.SimplifiberPro ? LWDate.DateOnly(testDate) : LWDate.DateTimeNoSecString(testDate);
					tbl.Cell[row, col].SetText(cell);
					tbl.Cell[row, col].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
				}

				RectangleF usableArea = m_page.GetUsableRect();
				// Fit is checked only after the whole row is built, because the row's height
				// depends on every cell's text.
				if (tbl.GetHeight() > usableArea.Height)
				{
					// The row is removed, and the counter and length changes made above are
					// reversed, so totals include only records actually printed.
					tbl.RemoveLastRow();

					// The status used here is the one after remapping (Info to
					// Pass, PassStar to Pass), so each decrement hits the same counter its
					// increment did.
					if (status != ResultStatus.NotSet)
					{
						if (EnumMapper.IsFailing(status))
						{
							m_failCount--;
						}
						else if (EnumMapper.IsPassing(status))
						{
							m_passCount--;
						}
						else if (status == ResultStatus.Warning)
						{
							m_warnCount--;
						}
						else
						{
							m_noStatusCount--;
						}
					}
					// The same IsValid test as the addition, so only an amount that was added gets
					// subtracted.
					if (param != null && param.IsValid)
					{
						m_lengthTotal -= (double)param;
					}

					// Returning false ends the caller's loop with this record still in m_testRec.
					return (false);
				}
			}
			return (true);
		}

		protected RptGenResult OutputTotalsPage()
		{
			using (Log.StartContext("Generating totals page"))
			{
				// The flag is set before any check, so the totals page is tried only once even if
				// this call fails; HasMorePages then stops reporting it.
				m_totalsPagePrinted = true;
				if (m_page == null)
				{
					return (RptGenResult.PageFailed);
				}

				RptGenResult status = RptGenResult.OK;
				// If the strip cannot start, its status is returned and no totals are drawn.
				if (!StartHorzStrip(ref status))
				{
					return (status);
				}

				// initialize cleared out table
				ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
				if (tbl == null)
				{
					return (RptGenResult.Aborted);
				}
				// Two columns: labels with a quarter-inch right margin, and right-aligned values.
				int col = tbl.NewColumn();
				tbl.Column[col].SetRightMargin(0.25f, ReportUnits.Inches);
				col = tbl.NewColumn();
				tbl.Column[col].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

				// total length
				int row = 0;
				col = 0;
				string cell = null;

				if (m_showLengthTotal)
				{
					row = tbl.NewRow();
					col = 0;
					tbl.Cell[row, col].SetText(Txt.TOTAL_LENGTH);
					col++;

					MeasUnits units = UnitMgr.LengthOptionIsMeters() ? MeasUnits.Meters : MeasUnits.Feet;
					// The total is formatted with the precision of the last valid length added; if
					// no valid length was seen, the precision is the field's default of 0.
					cell = DataString.Text(m_lengthTotal, m_lengthPrecision, units);
					tbl.Cell[row, col].SetText(cell);
				}

				// total reports
				if (m_showRecCount)
				{
					row = tbl.NewRow();
					col = 0;
					tbl.Cell[row, col].SetText(Txt.TOTAL_REPORTS);
					col++;
					// Counts only records that passed through the page loop, so it matches the
					// rows printed plus any records skipped for missing metadata.
					tbl.Cell[row, col].SetText(m_recordCount.ToString());
				}

				// total reports passed, etc.
				if (m_showPassFailCount)
				{
					row = tbl.NewRow();
					col = 0;
					tbl.Cell[row, col].SetText(Txt.TOTAL_REPORTS_P);
					col++;
					tbl.Cell[row, col].SetText(m_passCount.ToString());

					row = tbl.NewRow();
					col = 0;
					tbl.Cell[row, col].SetText(Txt.TOTAL_REPORTS_F);
					col++;
					tbl.Cell[row, col].SetText(m_failCount.ToString());

					row = tbl.NewRow();
					col = 0;
					tbl.Cell[row, col].SetText(Txt.TOTAL_REPORTS_W);
					col++;
					tbl.Cell[row, col].SetText(m_warnCount.ToString());

					row = tbl.NewRow();
					col = 0;
					tbl.Cell[row, col].SetText(Txt.TOTAL_REPORTS_NA);
					col++;
					tbl.Cell[row, col].SetText(m_noStatusCount.ToString());
				}

				// The finished strip's result becomes the page result, replacing the OK set above.
				status = FinishTopHorzStrip(true);

				return (status);
			}
		}
		#region Private Fields

		protected Font m_arial;
		protected Font m_arialSmall;
		protected Font m_arialSmallBold;
		protected Font m_arialSmallerBold;
		protected Font m_arialExtraSmallBold;
		protected Font m_arialTiny;
		protected SolidBrush m_greenBrush;
		protected SolidBrush m_redBrush;
		protected SolidBrush m_blueBrush;
		/// <summary>
		/// Precision of the most recent valid length, reused when the total is formatted.
		/// </summary>
		protected int m_lengthPrecision;
        /// <summary>
        /// Running sum of valid lengths on printed rows, in the unit in force when each row was
        /// built.
        /// </summary>
        protected double m_lengthTotal;
        protected int m_recordCount;
        /// <summary>
        /// The pass, fail, warning and no-status counters are raised as rows are added and lowered
        /// if a row is removed for overflow.
        /// </summary>
        protected int m_passCount;
        protected int m_failCount;
        protected int m_warnCount;
        protected int m_noStatusCount;
        protected bool m_showLengthTotal;
        protected bool m_showRecCount;
        protected bool m_showPassFailCount;
        /// <summary>
        /// Set once the totals page is attempted; it keeps GetProgress and HasMorePages from
        /// counting that page again.
        /// </summary>
        protected bool m_totalsPagePrinted;
		protected bool m_showStar;
		/// <summary>
		/// Chooses between character-based export layout with no page decoration (true) and
		/// inch-based print layout (false).
		/// </summary>
		protected bool m_textOnly;
		#endregion Private Fields 
	}//End of Class RepGenSummary
}//End of namespace LinkWare
