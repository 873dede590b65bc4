using System;
using System.Drawing;
using TextLib;
using LinkWareData;
using TesterInterfaceBase;

namespace LinkWare
{
	/// <summary>
	/// Some Base classes for Record Process reports
	/// </summary>
    public abstract class ReportRecordProcess : IDisposable
    {
        #region Properties

        /// <summary>
        /// the report writer being used to output this record process report
        /// </summary>
        protected ReportWriter m_rptWriter;

        /// <summary>
        /// the name of the report
        /// </summary>
        protected string m_reportName;

        /// <summary>
        /// the date and time the report was generated
        /// </summary>
        protected DateTime m_rptGenTime;

        /// <summary>
        /// the file name the report is generated on
        /// </summary>
        protected string m_lwFileName;

        /// <summary>
        /// small font for text- good for cells and small text
        /// </summary>
        protected Font m_arialSmall;
        /// <summary>
        /// small bold font for text
        /// </summary>
        protected Font m_arialSmallBold;
        /// <summary>
        /// bold font for text
        /// </summary>
        protected Font m_arialBold;
        /// <summary>
        /// small font for text- good for cells and small text
        /// </summary>
        protected Font m_arialSmallest;
        /// <summary>
        /// font for text that should stand out the most
        /// </summary>
        protected Font m_arialBiggestBold;

        /// <summary>
        /// brush to paint backgrounds
        /// </summary>
        protected Brush m_borderBrush;
        /// <summary>
        /// generic black pen for lines
        /// </summary>
        protected Pen m_blackPen;
        /// <summary>
        /// a brush of Color Green for painting text
        /// </summary>
        protected SolidBrush m_greenBrush;
        /// <summary>
        /// a brush of Color.Red for painting text
        /// </summary>
        protected SolidBrush m_redBrush;
        /// <summary>
        /// a brush of Color Blue for painting text
        /// </summary>
        protected SolidBrush m_blueBrush;

        /// <summary>
        /// the current report page being generated
        /// </summary>
	    protected ReportPage m_currentPage;

        /// <summary>
        /// index of the next record's info to print
        /// </summary>
        protected int m_currentIdx;
        /// <summary>
        /// number of the report page being generated
        /// </summary>
        protected int m_currentPageNum;
        /// <summary>
        /// set when a record is being prevented from splitting across a page
        /// </summary>
        protected bool m_splitCurrentRecord;

        #endregion Properties


        /// <summary>
        /// initialize pne-time report record process report object
        /// </summary>
        public ReportRecordProcess()
        {
            m_rptWriter = null;
            m_arialSmall = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point);
            m_arialSmallBold = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point);
            m_arialBold = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point);
            m_arialSmallest = new Font("Arial", 6F, FontStyle.Regular, GraphicsUnit.Point);
            m_arialBiggestBold = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Point);
            // m_borderBrush is created only for a background color other than white, so it stays
            // null on white. Code that uses it must check for null.
            Color backgroundColor = RepManager.GetBackgroundColor();
            if (backgroundColor != Color.White)
            {
                m_borderBrush = new SolidBrush(backgroundColor);
            }
            // A pen width of zero draws the thinnest line the device allows.
            m_blackPen = new Pen(Color.Black, 0F);
            m_greenBrush = new SolidBrush(Color.FromArgb(unchecked((int)0xff008000)));
            m_redBrush = new SolidBrush(Color.FromArgb(unchecked((int)0xffff0000)));
            m_blueBrush = new SolidBrush(Color.FromArgb(unchecked((int)0xff0000ff)));
            // DateTimeNotSet marks the time as unset, and the footer then leaves the time cell
            // blank.
            m_rptGenTime = LwDataDate.DateTimeNotSet;
            m_currentPage = null;
            m_currentIdx = 0;
            m_currentPageNum = 1;
            m_splitCurrentRecord = false;
        }

        #region abstract-methods
        /// <summary>
        /// override to initialize for each new page.  this normally would also print
        /// any heading needed on the new report page
        /// </summary>
        /// <returns>whether to continue generating report or not</returns>
        protected abstract bool InitForNewPage();

        /// <summary>
        /// override to finalize for each new page
        /// </summary>
        /// <returns>finalize result</returns>
        protected abstract ReportGenerator.RptGenResult FinalizePage();

        /// <summary>
        /// override to return the number of items in the report
        /// </summary>
        /// <returns>the number of items in the report</returns>
        protected abstract int RecordCount();

        /// <summary>
        /// override to write the next item in the report with current info
        /// </summary>
        /// <param name="res">out result of processing this item</param>
        /// <returns>whether there is room on this report page or not</returns>
        protected abstract bool OutputRecordReport(ref ReportGenerator.RptGenResult res);

        /// <summary>
        /// Called from InitReport after the paging state is reset, so the data it sets up belongs
        /// to a fresh run.
        /// </summary>
        protected abstract void InitReportData(RecordProcessor recProcessor);
        #endregion

        #region IDisposable

        /// <summary>
        /// released by call to Dispose, indicates already disposed
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Releases the fonts and brushes for the report.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path releases anything; a call with disposing false does
        /// nothing. m_disposed makes later calls harmless, and fields are set to null so they
        /// cannot be drawn with after release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!m_disposed)
                {
                    // Dispose of managed resources.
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

                    if (m_arialBold != null)
                    {
                        m_arialBold.Dispose();
                        m_arialBold = null;
                    }

                    if (m_arialSmallest != null)
                    {
                        m_arialSmallest.Dispose();
                        m_arialSmallest = null;
                    }

                    if (m_arialBiggestBold != null)
                    {
                        m_arialBiggestBold.Dispose();
                        m_arialBiggestBold = null;
                    }

                    if (m_borderBrush != null)
                    {
                        m_borderBrush.Dispose();
                        m_borderBrush = null;
                    }   

                    if (m_blackPen != null)
                    {
                        m_blackPen.Dispose();
                        m_blackPen = null;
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

                    m_disposed = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// set current file name
        /// </summary>
        public string FileName
        {
            set
            {
                m_lwFileName = value;
            }
        }

        /// <summary>
        /// the generation time to put on page footers
        /// </summary>
        public DateTime ReportTime
        {
            get
            {
                return m_rptGenTime;
            }
            set
            {
                m_rptGenTime = value;
            }
        }

        /// <summary>
        /// the report writer.  null if not set
        /// </summary>
        public ReportWriter Writer
        {
            get
            {
                return m_rptWriter;
            }
        }

        /// <summary>
        /// set up record process report so ready to create new report pages
        /// </summary>
        /// <param name="writer">the report writer being used to output this record process report</param>
        /// <param name="recProcessor">record processor with relevant data</param>
        public void InitReport(ReportWriter writer, RecordProcessor recProcessor)
        {
            // The paging state is reset here so the same object can produce another report. Page
            // numbering starts at 1 and records start at index 0.
            m_rptWriter = writer;
            m_currentPage = null;
            m_currentIdx = 0;
            m_currentPageNum = 1;
            m_splitCurrentRecord = false;

            InitReportData(recProcessor);
        }

        /// <summary>
        /// generate next pending report page.
        /// </summary>
        /// <returns>returns next item to summarize</returns>
        public int GeneratePage()
        {
            // Everything below runs inside one log context, so messages from page building are
            // grouped under this page.
            using (Log.StartContext("Generating report page of record process report"))
            {
                // Without a writer nothing can be drawn, so the index jumps to the record count;
                // HasMorePages then reports false and the caller's page loop ends instead of
                // spinning.
                if (m_rptWriter == null)
                {
                    Err.DisplayInternalErrorLater(ErrSeverity.NonFatal, "missing report writer");
                    Err.DisplayLastError();
                    m_currentIdx = RecordCount();
                    return m_currentIdx;
                }

                // The title strip and footer are laid out before any record, so the space records
                // get is what is left between the two strips.
                PageTemplate();

                // A false result ends the report without writing this page, moving the index to
                // the end.
                if (!InitForNewPage())
                {
                    m_currentIdx = RecordCount();
                    return m_currentIdx;
                }

                ReportGenerator.RptGenResult genResult = ReportGenerator.RptGenResult.OK;
                bool writtenOnce = false;
                // Records are written in order from m_currentIdx; the index moves past a record
                // only once that record has fit on this page.
                while (m_currentIdx < RecordCount())
                {
                    // A false return means the record did not fit in the room left on the page.
                    if (!OutputRecordReport(ref genResult))
                    {
                        // If not even the first record on this page fit, it is written again with
                        // m_splitCurrentRecord set so it may break across pages. Without this, a
                        // record taller than a page would never be written, and every following
                        // page would come out empty.
                        if (!writtenOnce)
                        {
                            m_splitCurrentRecord = true;
                            OutputRecordReport(ref genResult);
                            m_splitCurrentRecord = false;
                        }

                        // The page number is raised only when records overflow, so the next page's
                        // footer shows the following number. A page that ends because records ran
                        // out keeps its number.
                        m_currentPageNum++;
        			    break;	 // no more room on page!
                    }
                    writtenOnce = true;

                    m_currentIdx++;
                }
                // FinalizePage replaces any result from the record loop, so only the finalize
                // result is checked below.
                genResult = FinalizePage();
                // The page is written even when the result is not OK, so a partly filled page
                // still reaches the output.
                m_rptWriter.OutputPage(m_currentPage);
                // Only a result of Aborted from the error check stops the report, by moving the
                // index to the end. Other non-OK results let the following pages go on.
                if ((genResult != ReportGenerator.RptGenResult.OK) &&
                    (ReportGenerator.CheckForGeneratePageError(genResult, m_currentPageNum) == ReportGenerator.RptGenResult.Aborted))
                {
                    m_currentIdx = RecordCount();
                }

                return m_currentIdx;
            }
        }

        /// <summary>
        /// returns whether there is any more pages.
        /// Note: GeneratePage must be called before this function will change
        /// </summary>
        /// <returns>whether more pages</returns>
        public bool HasMorePages()
        {
            // This value only changes after GeneratePage has moved m_currentIdx.
            return m_currentIdx < RecordCount();
        }

        /// <summary>
        /// sets up report page heading/footer
        /// </summary>
        private void PageTemplate()
        {
            // Margins are left 0.4, right 0.4, top 0.2, bottom 0.4 inches, going by argument
            // order. Strips below are placed inside these margins.
            m_currentPage = m_rptWriter.NewReportPage();
            m_currentPage.SetPageMargin(0.4F, 0.4F, 0.2F, 0.4F, ReportUnits.Inches);

            // The title strip is a fixed 0.2 inch tall and pinned to the top. The report name is
            // drawn in the 14 pt bold font across the full available width.
            m_currentPage.StartStrip(ReportPageStrip.Orientation.Horizontal, 0.2F, ReportUnits.Inches);
            ReportText rptText = m_currentPage.NewText(false, ReportPageStrip.Corner.BottomLeft, true);
            if (rptText != null)
            {
                rptText.SetWidth(m_currentPage.AvailableWidth(), ReportUnits.ReportPageUnits);
                rptText.Font = m_arialBiggestBold;
                rptText.HorizontalAlignment = ReportText.HorzAlignment.Left;
                rptText.AddTextRow(m_reportName);
            }
            m_currentPage.FinishStrip(ReportPage.Side.Top, true, true);

            // The footer is a one-row table of three 2.3 inch columns, 6.9 inches in all: file
            // name on the left, page number in the center and generation time on the right.
            m_currentPage.StartStrip(ReportPageStrip.Orientation.Horizontal);
            ReportTable rptTable = m_currentPage.NewTable(ReportPageStrip.Corner.TopLeft, true);
            // If the table cannot be created the footer is left out, but the page is still used.
            if (rptTable == null)
            {
                return;
            }
            rptTable.DefaultTextFont = m_arialSmall;
            rptTable.NewColumn(2.3F, ReportUnits.Inches);
            rptTable.Column[0].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Left;
            rptTable.NewColumn(2.3F, ReportUnits.Inches);
            rptTable.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
            rptTable.NewColumn(2.3F, ReportUnits.Inches);
            rptTable.Column[2].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

            rptTable.NewRow();
            // The file name and time cells stay blank when no value was set. The time counts as
            // unset while it equals LwDataDate.DateTimeNotSet, which is the constructor default.
            if (!String.IsNullOrEmpty(m_lwFileName))
            {
                rptTable.Cell[0, 0].SetText(m_lwFileName);
            }
            rptTable.Cell[0, 1].SetText(String.Format("{0} {1}", Txt.PAGE, m_currentPageNum));
            if (m_rptGenTime != LwDataDate.DateTimeNotSet)
            {
                rptTable.Cell[0, 2].SetText(LWDate.DateTimeString(m_rptGenTime));
            }
            m_currentPage.FinishStrip(ReportPage.Side.Bottom, true, true);
        }

        /// <summary>
        /// helper function to start new strip on a report page
        /// </summary>
        /// <param name="rptGenRes">on out value, PartFailed or OK</param>
        /// <returns>true if strip opened</returns>
        protected bool StartStrip(ref ReportGenerator.RptGenResult rptGenRes) 
        {
            // rptGenRes is written on both paths, so callers need not reset it beforehand.
            if (m_currentPage.StartStrip(ReportPageStrip.Orientation.Horizontal))
            {
                rptGenRes = ReportGenerator.RptGenResult.OK;
                return true;
            }

            Log.ErrMsg("unable to open strip on page");
            rptGenRes = ReportGenerator.RptGenResult.PartFailed;
            return false;
        }

        /// <summary>
        /// helper function to end a strip on a report page
        /// </summary>
        /// <param name="rptGenRes">on out value, PartFailed, FitProblems, or OK</param>
        /// <returns>true if strip closed</returns>
        protected bool FinishStrip(ref ReportGenerator.RptGenResult rptGenRes) 
        {
            // Record strips are stacked from the top down, below the title strip.
            ReportPage.Fit fit = m_currentPage.FinishStrip(ReportPage.Side.Top, true, false);
            rptGenRes = ReportGenerator.RptGenResult.OK;
            switch (fit)
            {
                // TooHigh returns false, meaning the page is full. GeneratePage treats this as no
                // room left, and the result stays OK.
                case ReportPage.Fit.TooHigh:
                    return false;
                // TooWide and NotFit still count as placed, returning true, but they report
                // FitProblems or PartFailed in the result.
                case ReportPage.Fit.TooWide:
                    rptGenRes = ReportGenerator.RptGenResult.FitProblems;
                    break;
                case ReportPage.Fit.NotFit:
                    rptGenRes = ReportGenerator.RptGenResult.PartFailed;
                    break;
                default:
                    break;
            }

            return true;
        }
    }
}
