/*
 * Builds report pages for auto-test records, one page per GenerateNewPage call. When no sections
 * of the current record remain, it takes the next record from the base queue, picks a report
 * format with TestRecordSetup and validates the record. It then draws the header, footer, border
 * and body for graphical, text or WiFi formats. LinkIQ and LinkIQDuo switch records and LinkIQDuo
 * WiFi records are spread over three pages by the shared MainForm.isSecond and isThird flags
 * together with m_isFetchNext, which holds the same record until its last stage. MPO fiber bodies
 * go to a RepGenGraphAutotestMPO that stays alive across pages until it reports completion, and
 * GetProgress merges the remaining sections with whichever sub-generator is active. The
 * constructor creates the fonts, brushes and pens, and Dispose releases them.
 */
using LinkWare;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using TesterInterfaceBase;

namespace LinkWare
{
	public partial class RepGenAutotest : ReportGenerator
	{
        private const int MAX_WAVELENGTHS = 4;

        /// <summary>
        /// Arial fonts from 4 to 12 points and one 8 point Courier font, created once in the
        /// constructor and shared by every page this generator draws.
        /// </summary>
        protected Font m_arial;
        protected Font m_arialTiny;
        protected Font m_arialExtraSmall;
        protected Font m_arialExtraSmallBold;
        protected Font m_arialSmallerBold;
        protected Font m_arialSmall;
        protected Font m_arialSmallBold;
        protected Font m_arialBiggestBold;
        protected Font m_arialBigBold;
        protected Font m_courier;
        protected SolidBrush m_greenBrush;
        protected SolidBrush m_redBrush;
        protected SolidBrush m_blueBrush;
        /// <summary>
        /// A dotted black pen; in GDI+ a width of 0 draws one device pixel wide at any scale.
        /// </summary>
        protected Pen m_launchPen;
        protected ReportConfigOptions m_configOptions;
        protected MediaType m_mediaType;
        /// <summary>
        /// Sections of the current record still to be drawn. While it holds entries,
        /// GenerateNewPage keeps working on m_testRec instead of fetching a new record. Each entry
        /// counts 1000 in GetProgress.
        /// </summary>
        protected Queue<int> m_sections;
        protected bool m_printCalDate;
        protected bool m_star;
        protected bool m_fullPageOtdr;
        protected byte[] m_wiremapImage;
        protected CopperFormat m_copperFmt;
        protected FiberFormat m_fiberFmt;
        protected AutoTestReportType m_autoTestRptType;
        protected ReportWriter.OutputType m_outputType;
        /// <summary>
        /// Graph pens and fonts for normal and big graphs. Dispose releases each tool set's pens
        /// and fonts before the set itself.
        /// </summary>
        protected ReportGraphWriterFontsAndPens m_graphTools;
        protected ReportGraphWriterFontsAndPens m_graphToolsBigGraph;
        protected EventMapInfo m_eventMapInfo;
        protected EventMapInfo m_faultMapInfo;
        /// <summary>
        /// When set, its Progress comes before every other source in GetProgress.
        /// </summary>
        private OtdrReportState m_otdrReportState;
        /// <summary>
        /// Position reached in the bottom event map, or -1 when none is in progress. GetProgress
        /// reads it, as it does the fault map index below.
        /// </summary>
        protected int m_bottomEventMapIdx;
        protected int m_bottomFaultMapIdx;
        /// <summary>
        /// While false, fetching a multi-page LinkIQ switch or WiFi record sets MainForm.isSecond,
        /// so the record starts at its first stage.
        /// </summary>
        private bool m_isSummary;
        /// <summary>
        /// When true, the SwitchAndPoe text path and the WiFi path leave the stage flags unchanged
        /// after drawing those stages.
        /// </summary>
        private bool m_isTextReport;
        protected ImageEmbellishmentDrawer m_imageEmbellisher;
        /// <summary>
        /// Row index shared with AddDataToTable. The ping table uses it to put borders and the RTT
        /// heading on the current row.
        /// </summary>
        private int row;

		/// <summary>
		/// Takes the record queue handed to the base class, the copper and fiber formats and the
		/// output type. The report type starts as NotSet and is set for each record in
		/// GenerateNewPage.
		/// </summary>
		public RepGenAutotest( TesterInterfaceBase.TestRecordQueue recQueue, CopperFormat cuFmt, FiberFormat fibFmt, ReportWriter.OutputType outType ) : base( recQueue )
		{
			m_arial = new Font(	"Arial", 9, FontStyle.Regular, GraphicsUnit.Point		);
            m_arialTiny = new Font("Arial", 4, FontStyle.Regular, GraphicsUnit.Point);
            m_arialExtraSmall = new Font("Arial", 5, FontStyle.Regular, GraphicsUnit.Point);
            m_arialExtraSmallBold = new Font("Arial", 5, FontStyle.Bold, GraphicsUnit.Point);
            m_arialSmallerBold = new Font("Arial", 6, FontStyle.Bold, GraphicsUnit.Point);
			m_arialSmall = new Font(	"Arial", 7, FontStyle.Regular, GraphicsUnit.Point	);
			m_arialSmallBold = new Font("Arial",  7, FontStyle.Bold, GraphicsUnit.Point				);
            m_arialBiggestBold = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point);
            m_arialBigBold = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            m_courier = new Font("Courier New", 8, FontStyle.Bold, GraphicsUnit.Point);

            m_graphTools = ReportGraphWriterFontsAndPens.CreateDefaultTools(false);
            m_graphToolsBigGraph = ReportGraphWriterFontsAndPens.CreateDefaultTools(true);

			m_greenBrush = new SolidBrush(Color.Green);
            m_redBrush = new SolidBrush(Color.Red);
            m_blueBrush = new SolidBrush(Color.Blue);
            m_launchPen = new Pen( Color.Black, 0 );
			m_launchPen.DashStyle = DashStyle.Dot;

			m_configOptions = new ReportConfigOptions();
			m_mediaType = MediaType.TwistedPair;
			m_sections = new Queue<int>(2);
			m_printCalDate = false;
			m_star = false;
            m_fullPageOtdr = MySettings.FiberFullPageOTDR;
            m_copperFmt = cuFmt;
            m_fiberFmt = fibFmt;
            m_autoTestRptType = AutoTestReportType.NotSet;
	        m_outputType = outType;
            // -1 marks that no event or fault map is in progress, so GetProgress skips these two
            // sources.
            m_bottomEventMapIdx = -1;
            m_bottomFaultMapIdx = -1;
		}

		/// <summary>
		/// Calls the base first. Then, only on an explicit dispose, it releases each GDI+ object
		/// this class holds and nulls most of the fields, so a later call finds them null and skips
		/// them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );

			if( disposing )
			{
				if( m_arial != null )
				{
					m_arial.Dispose();
					m_arial = null;
				}
                if (m_arialTiny != null)
                {
                    m_arialTiny.Dispose();
                    m_arialTiny = null;
                }
                if (m_arialExtraSmall != null)
                {
                    m_arialExtraSmall.Dispose();
                    m_arialExtraSmall = null;
                }
                if (m_arialExtraSmallBold != null)
                {
                    m_arialExtraSmallBold.Dispose();
                    m_arialExtraSmallBold = null;
                }
                if (m_arialSmallerBold != null)
                {
                    m_arialSmallerBold.Dispose();
                    m_arialSmallerBold = null;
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
                if (m_arialBigBold != null)
                {
                    m_arialBigBold.Dispose();
                    m_arialBigBold = null;
                }
                if (m_arialBiggestBold != null)
                {
                    m_arialBiggestBold.Dispose();
                    m_arialBiggestBold = null;
                }
                if (m_courier != null)
                {
                    m_courier.Dispose();
                    m_courier = null;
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
                if (m_launchPen != null)
                {
                    m_launchPen.Dispose();
                    m_launchPen = null;
				}
				// A graph tool set holds its own pens and fonts, which are released one by one
				// before the set itself.
				if(m_graphTools != null)
				{
					if(m_graphTools.LaunchTailPen != null)
						m_graphTools.LaunchTailPen.Dispose();
					if(m_graphTools.GridLinePen != null)
						m_graphTools.GridLinePen.Dispose();
					if(m_graphTools.RedLimitPen != null)
						m_graphTools.RedLimitPen.Dispose();
					if(m_graphTools.GrayLimitPen != null)
						m_graphTools.GrayLimitPen.Dispose();
					if(m_graphTools.GraphTitleFontBig != null)
						m_graphTools.GraphTitleFontBig.Dispose();
					if(m_graphTools.AxisTitleFontBig != null)
						m_graphTools.AxisTitleFontBig.Dispose();
					if(m_graphTools.TicLabelFontBig != null)
						m_graphTools.TicLabelFontBig.Dispose();
					m_graphTools.Dispose();
				}
                if (m_graphToolsBigGraph != null)
                {
                    if (m_graphToolsBigGraph.LaunchTailPen != null)
                        m_graphToolsBigGraph.LaunchTailPen.Dispose();
                    if (m_graphToolsBigGraph.GridLinePen != null)
                        m_graphToolsBigGraph.GridLinePen.Dispose();
                    if (m_graphToolsBigGraph.RedLimitPen != null)
                        m_graphToolsBigGraph.RedLimitPen.Dispose();
                    if (m_graphToolsBigGraph.GrayLimitPen != null)
                        m_graphToolsBigGraph.GrayLimitPen.Dispose();
                    if (m_graphToolsBigGraph.GraphTitleFontBig != null)
                        m_graphToolsBigGraph.GraphTitleFontBig.Dispose();
                    if (m_graphToolsBigGraph.AxisTitleFontBig != null)
                        m_graphToolsBigGraph.AxisTitleFontBig.Dispose();
                    if (m_graphToolsBigGraph.TicLabelFontBig != null)
                        m_graphToolsBigGraph.TicLabelFontBig.Dispose();
                    m_graphToolsBigGraph.Dispose();
                }
                if (m_eventMapInfo != null)
                {
                    m_eventMapInfo.Dispose();
                    m_eventMapInfo = null;
                }

                if (m_imageEmbellisher != null)
                    m_imageEmbellisher.Dispose();
				
            }

        }

        /// <summary>
        /// Progress is the number of sections left times 1000 plus the position inside the current
        /// section. That position comes from the first active source in this order: OTDR state,
        /// bottom event map, bottom fault map, MPO generator. For example, two sections left with
        /// the event map at index 5 gives 2005.
        /// </summary>
        public override Progress GetProgress()
        {
            int indexVal = m_sections.Count * 1000;
            if (m_otdrReportState != null)
            {
                indexVal += m_otdrReportState.Progress;
            }
            else if (m_bottomEventMapIdx != -1)
            {
                indexVal += m_bottomEventMapIdx;
            }
            else if (m_bottomFaultMapIdx != -1)
            {
                indexVal += m_bottomFaultMapIdx;
            }
            else if (m_mpoReportGenerator != null)
            {
                indexVal += m_mpoReportGenerator.Progress;
            }

            // The record position comes from the queue's next index, paired with the combined
            // section value.
            return new Progress(m_recQueue.PeekNextRecIndex(), "Record Table Index", indexVal, "Record sections remaining");
        }

       

		/// <summary>
		/// Each queued record needs at least one page, so the record count is the minimum. With no
		/// queue there are no pages.
		/// </summary>
		public override int MinimumPages()
		{
			if( m_recQueue == null )
				return 0;
			return( m_recQueue.Count );
		}

		#region Properties
		public bool IncludeCalDate
		{
			set { m_printCalDate = value; }
		}

        /// <summary>
        /// Text and Xml output both count as text. In GenerateNewPage this drops the page footer
        /// for non-LinkIQ text formats and adds a page number strip.
        /// </summary>
        public bool TextOutputType
        {
            get { return (m_outputType == ReportWriter.OutputType.Text || m_outputType == ReportWriter.OutputType.Xml); }
        }

        /// <summary>
        /// The indent for text and Xml output is twice the one used for drawn output, 1.0 against
        /// 0.5.
        /// </summary>
        public float Indent
        {
            get
            {
                if (TextOutputType)
                    return 1.0f;
                else
                    return 0.5f;
            }
        }
		#endregion

        #region technical Methods

        //FAULT-10331 Additional check for SwitchAndPoe report in each page
        private bool m_isFetchNext = true;

		/// <summary>
		/// Draws one page. If no sections are queued, it starts a new record, or keeps the current
		/// one while m_isFetchNext is off. Otherwise it continues the current record. Header,
		/// footer, border and body then follow the record's format and platform. The result is
		/// merged through Update and checked by CheckForGeneratePageError.
		/// </summary>
		public override ReportGenerator.RptGenResult GenerateNewPage(ReportPage page)
		{
            ReportGenerator.RptGenResult localResult = ReportGenerator.RptGenResult.OK;
			if( m_sections.Count == 0 )
			{
                //FAULT-10331 Additional check for SwitchAndPoe report in each page
                if (m_isFetchNext)
                {
                    // Fetches only while m_isFetchNext is on. Otherwise m_testRec still holds the
                    // multi-page record being drawn.
                    m_testRec = GetNextTestRecord();
                    if (m_testRec != null && m_testRec.GetMetaData().Type == "SwitchAndPoe" && m_testRec.GetMetaData().TesterType == "LinkIQ")
                    {
                        // These three record kinds span several pages, so fetching stays off until
                        // their last stage turns m_isFetchNext back on.
                        m_isFetchNext = false;
                        if (!m_isSummary)
                        {
                            // Starts the record at its first stage unless a summary is being
                            // built.
                            MainForm.isSecond = true;
                            m_isSummary = false;
                        }
                    }
                    else if (m_testRec != null && m_testRec.GetMetaData().Type == "SwitchAndPoe" &&
                            m_testRec.GetMetaData().TesterType == "LinkIQDuo")
                    {
                        m_isFetchNext = false;
                        if (!m_isSummary)
                        {
                            MainForm.isSecond = true;
                            m_isSummary = false;
                        }
                    }
                    else if (m_testRec != null && m_testRec.GetMetaData().Type == "WifiConnect" &&
                            m_testRec.GetMetaData().TesterType == "LinkIQDuo")
                    {
                        m_isFetchNext = false;
                        if (!m_isSummary)
                        {
                            MainForm.isSecond = true;
                            m_isSummary = false;
                        }
                    }
                }

                // No record left means the report is complete, and the page reports OK.
                if (m_testRec == null)
					return ReportGenerator.RptGenResult.OK;

				RecordMetaData recMetaData = m_testRec.GetMetaData();
                if (recMetaData != null)
				    Log.AddContextDetail(recMetaData.GetCableID(), "CableID");
                // Sections are empty here, so this is the record's first page.
                Log.AddContextDetail("1", "Page for this record");

                // set our report format and page margins for this new page
				m_autoTestRptType = TestRecordSetup();
				// If no format can be chosen, the page fails and nothing is drawn for this record.
				if( (m_autoTestRptType == AutoTestReportType.NotSet) )
				{
                    Log.ErrMsg("Unable to determine what report format to use");
					return ReportGenerator.RptGenResult.PageFailed;
				}

                // Ask our derived reporting classes to validate this record
				localResult = ValidateTestRecord();
				// Only Aborted stops the page here. Other validation results are carried on in
				// localResult.
				if( localResult == ReportGenerator.RptGenResult.Aborted )
					return localResult;

                // A non-LinkIQ record with no usable result data still gets a page. An expanded
                // summary is built with empty data taken from this generator, and clearing the
                // sections makes the next call fetch a new record.
                if ((!m_testRec.HasSerializedResult() || m_testRec.DeserializeError || (recMetaData != null && recMetaData.BriefDeserializeError)) && recMetaData.Platform != ResultPlatform.LinkIQ)
				{
					Log.ErrMsg("Unable to find result data");
					RepGenExpandedSummary summaryReport = new RepGenExpandedSummary(null);
					summaryReport.EmptyDataInit(this);
					summaryReport.ShowDeserializationErrors = false;
					localResult = summaryReport.GenerateNewPage(page);
					m_sections.Clear();
					return localResult;
				}
			}
			else
			{
                // Sections remain, so this page continues the current record and is labelled with
                // m_pageNumber.
                RecordMetaData recMetaData = m_testRec.GetMetaData();
                if (recMetaData != null)
                    Log.AddContextDetail(recMetaData.GetCableID(), "CableID");
                Log.AddContextDetail(m_pageNumber.ToString(), "Page for this record");
			}

            if (page == null)
            {
                Log.ErrMsg("Internal problem: Page object not set");
                return ReportGenerator.RptGenResult.PageFailed;
            }
            RecordMetaData rmd = m_testRec.GetMetaData();
            m_page = page;
            Log.AddContextDetail(m_autoTestRptType.ToString(), "Format");
            // Margins depend on both the chosen format and the record's platform.
            PageSizeAndMargins( m_autoTestRptType, rmd.Platform);

            ReportGenerator.RptGenResult resultStatus = ReportGenerator.RptGenResult.OK;
            // if one of the graphical reports
            if ( m_autoTestRptType.IsGraphical() )
			{
                if (rmd.Platform == ResultPlatform.LinkIQDuo || rmd.Platform == ResultPlatform.LinkIQ)
                {
                    // On LinkIQDuo and LinkIQ, the mini copper report draws its record header and
                    // footer before the border and then returns early. This branch re-enables
                    // record fetching because a mini report is a single page.
                    if (m_autoTestRptType == AutoTestReportType.CopperMini)
                    {                        
                        resultStatus = GraphicalRecordHeader();
                        localResult = localResult.Update(resultStatus);
                        //FAULT-10331 Additional check for SwitchAndPoe report in each page
                        m_isFetchNext = true;
                        resultStatus = PageFooter();
                        localResult = localResult.Update(resultStatus);
                        PageBorder(false);
                        resultStatus = ReportBodyMiniNew(rmd.Platform);
                        localResult = localResult.Update(resultStatus);
                        return this.CheckForGeneratePageError(localResult);

                    }
                }

                // A CopperMini record reaching here comes from another platform and gets no
                // graphical page header.
                if (m_autoTestRptType != AutoTestReportType.CopperMini)
                    GraphicalPageHeader();

                // The record header appears only on the first stage of a record.
                if(MainForm.isSecond)
                {
                    resultStatus = GraphicalRecordHeader();
                    localResult = localResult.Update(resultStatus);
                }


                // Every format gets a footer except CopperMini, where only Dsx600 and Dsx5000
                // records get one.
                if (m_autoTestRptType != AutoTestReportType.CopperMini
                    || rmd.TesterType == "Dsx600"
                    || rmd.TesterType == "Dsx5000")
                {
                    resultStatus = PageFooter();
                    localResult = localResult.Update(resultStatus);
                }
                PageBorder(false);
                
				AddVersionToBorder();
				resultStatus = ReportGenerator.RptGenResult.OK;
                switch (m_autoTestRptType)
                {
                    case AutoTestReportType.CopperGraphical:
                        // Three-stage cycle for copper records. With isSecond set, the copper body
                        // is drawn. For a LinkIQ or LinkIQDuo SwitchAndPoe record, isSecond is
                        // then cleared and fetching stays off, so the next page takes the isThird
                        // branch.
                        if (MainForm.isSecond)
                        {
                            resultStatus = ReportBodyCopper();
                            if (rmd.Type == "SwitchAndPoe" && (rmd.TesterType == "LinkIQ"
                                || rmd.TesterType == "LinkIQDuo"))
                            {
                                MainForm.isSecond = m_isFetchNext = false;
                            }
                        }
                        else if (MainForm.isThird)
                        {
                            // The report type in this case is CopperGraphical, so
                            // AddPoeInfoSwitchTestGraphical is the method called.
                            resultStatus = m_autoTestRptType == AutoTestReportType.CopperText 
                                ? AddPoeInfoSwitchTestText() : AddPoeInfoSwitchTestGraphical();
                            if (rmd.Type == "SwitchAndPoe" && (rmd.TesterType == "LinkIQ"
                                || rmd.TesterType == "LinkIQDuo"))
                            {
                                // Clearing isThird sends the next page of this record to the ping
                                // stage.
                                m_isFetchNext = MainForm.isThird
                                              = MainForm.isNextPage = false;
                            }
                        }
                        else
                        {
                            // Last stage is the ping page. Both stage flags and fetching are then
                            // turned back on, so the next call with empty sections pulls a new
                            // record that starts at its first stage.
                            resultStatus = AddPingInfoSwitchTestGraphical();
                            MainForm.isSecond = MainForm.isThird = m_isFetchNext = true;
                        }
                        UsageTracker.Log("lwpc.reportFullCertFormat.graphicalCopper", string.Empty);
                        break;

                    case AutoTestReportType.CopperMini:
                        // Mini body for platforms other than LinkIQ and LinkIQDuo, which returned
                        // earlier.
                        resultStatus = ReportBodyMiniNew(rmd.Platform);
                        UsageTracker.Log("lwpc.reportFullCertFormat.miniCopper", string.Empty);
                        break;

                    case AutoTestReportType.FiberGraphical:
                        // The fiber body is drawn in one call here, with no stage flags involved.
                        resultStatus = ReportBodyFiber();
                        UsageTracker.Log("lwpc.reportFullCertFormat.graphicalFiber", string.Empty);
                        break;

                    case AutoTestReportType.FiberMPOGraphical:
                        // The MPO body may span pages, and its section is dequeued only once it is
                        // complete.
                        resultStatus = ReportBodyFiberMPO();
                        break;
                }
                localResult = localResult.Update(resultStatus);
            }
			else if( m_autoTestRptType.IsText() || m_autoTestRptType == AutoTestReportType.ExportTxtReport)
			{
                // LinkIQ copper text pages take the graphical-style record header, footer and
                // border instead of a text page header.
                if (rmd.Platform == ResultPlatform.LinkIQ && m_autoTestRptType == AutoTestReportType.CopperText
                    && m_autoTestRptType != AutoTestReportType.ExportTxtReport)
                {
                    resultStatus = GraphicalTextRecordHeader();
                    localResult = localResult.Update(resultStatus);
                    if (MainForm.isSecond)
                    {
                        resultStatus = GraphicalRecordHeader();
                        localResult = localResult.Update(resultStatus);
                    }
                    if (m_autoTestRptType != AutoTestReportType.CopperMini)
                    {
                        resultStatus = PageFooter();
                        localResult = localResult.Update(resultStatus);
                    }
                    PageBorder(false);
                }
                else
                {
                    // Other text formats get a text header and turn record fetching back on. Drawn
                    // output also gets a footer, while text and Xml output get the page number
                    // strip below.
                    resultStatus = TextPageHeader();
                    m_isFetchNext = true;
                    localResult = localResult.Update(resultStatus);
                    if (!TextOutputType)
                    {
                        resultStatus = PageFooter();
                        localResult = localResult.Update(resultStatus);
                    }
                }

                resultStatus = ReportGenerator.RptGenResult.OK;
                switch (m_autoTestRptType)
                {
                    case AutoTestReportType.CopperText:
                    case AutoTestReportType.ExportTxtReport:
                        // Same three-stage cycle as the graphical copper case, with two
                        // differences. m_isTextReport keeps the first stage from clearing its
                        // flags, and the isThird stage clears its flags for every record.
                        if (MainForm.isSecond)
                        {
                            resultStatus = ReportBodyCopper();
                            //FAULT-10331 Additional check for SwitchAndPoe report in each page
                            if (rmd.Type == "SwitchAndPoe" && !m_isTextReport && (rmd.TesterType == "LinkIQ"
                                || rmd.TesterType == "LinkIQDuo"))
                            {
                                MainForm.isSecond = m_isFetchNext = false;
                            }
                        }
                        else if (MainForm.isThird)
                        {
                            // Text copper uses the text PoE layout. ExportTxtReport uses the
                            // graphical one.
                            resultStatus = m_autoTestRptType == AutoTestReportType.CopperText ? AddPoeInfoSwitchTestText()
                                : AddPoeInfoSwitchTestGraphical();
                            m_isFetchNext = false;
                            MainForm.isThird = MainForm.isNextPage = false;
                        }
                        else
                        {
                            resultStatus = AddPingInfoSwitchTestGraphical();
                            MainForm.isSecond = MainForm.isThird = m_isFetchNext = true;
                        }
                        UsageTracker.Log("lwpc.reportFullCertFormat.textCopper", string.Empty);
                        break;

                    case AutoTestReportType.FiberText:
                        resultStatus = ReportBodyFiber();
                        UsageTracker.Log("lwpc.reportFullCertFormat.textFiber", string.Empty);
                        break;

                    case AutoTestReportType.FiberMPOText:
                        resultStatus = ReportBodyFiberMPO();
                        break;

                    case AutoTestReportType.WifiTextSummary:
                        break;
                }
                localResult = localResult.Update(resultStatus);
                // For text or Xml output after page zero, a bottom strip carries the PAGE label
                // followed by m_pageNumber.
                if( TextOutputType && (0 < m_pageNumber) && StartHorzStrip(ref resultStatus) )
                {
                    ReportText pageNum = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);
                    if (pageNum != null)
                    {
                        pageNum.AddTextRow(string.Format("{0} {1}", TextLib.Txt.PAGE, m_pageNumber));
                    }
                    using (Log.StartContext("Adding Page number to bottom of page"))
                    {
                        resultStatus = FinishBottomHorzStrip(true);
                    }
                }
			}
            else if (m_autoTestRptType == AutoTestReportType.WifiTextSummary)
            {
                // WiFi summary pages run three stages: connection details, then network and ping
                // information, then the signal and rate graphs.
                GraphicalPageHeader();
                if (MainForm.isSecond)
                {
                    resultStatus = GraphicalRecordHeader();
                    localResult = localResult.Update(resultStatus);
                }
                resultStatus = PageFooter();
                PageBorder(false);

                AddVersionToBorder();
                resultStatus = ReportGenerator.RptGenResult.OK;
                if (MainForm.isSecond)
                {
                    resultStatus = AddWifiInfoDetails();
                    localResult = localResult.Update(resultStatus);
                    // Clearing isSecond and fetching moves a LinkIQDuo WiFiConnect record to its
                    // second stage on the next page.
                    if (rmd.Type == "WifiConnect" && rmd.TesterType == "LinkIQDuo" && !m_isTextReport)
                    {
                        MainForm.isSecond = m_isFetchNext = false;
                    }
                }
                else if (MainForm.isThird)
                {
                    resultStatus = AddWifiNetworkInfo();
                    AddPingInfoWiFiTestGraphical();
                    localResult = localResult.Update(resultStatus);
                    // Clearing isThird moves the next page of the record to the graph stage.
                    if (rmd.Type == "WifiConnect" && rmd.TesterType == "LinkIQDuo" && !m_isTextReport)
                    {
                        m_isFetchNext = false;
                        MainForm.isThird = MainForm.isNextPage = false;
                    }
                }
                else
                {
                    // The third WiFi page assumes that the first Brief entry carries
                    // wifiConnectTest. If Brief is null, testBrief is null and no graph is drawn.
                    TestBrief testBrief = m_testRec.GetMetaData().Brief != null ? m_testRec.GetMetaData().Brief[0] : null;
                    // Each graph is drawn only if the tester data holds an entry with its label.
                    TesterDataInfo signalStrengthGraph = testBrief != null ? testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "signalStrengthGraph") : null;
                    TesterDataInfo txRate = testBrief != null ? testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "txRate") : null;
                    TesterDataInfo rxRate = testBrief != null ? testBrief.wifiConnectTest.lstTesterData.Find(item => item.Label == "rxRate") : null;
                    if (signalStrengthGraph != null)
                    {
                        resultStatus = AddSignalStrengthGraphToReport();
                    }
                    // Either rate alone is enough for the legend row and the combined Tx/Rx graph.
                    if (txRate != null || rxRate != null)
                    {
                        resultStatus = AddGraphLegendRow();
                        resultStatus = AddTxRxGraphToReport();
                    }
                    localResult = localResult.Update(resultStatus);
                    // After the graphs, both stage flags and fetching are turned back on for the
                    // next record.
                    MainForm.isSecond = MainForm.isThird = m_isFetchNext = true;
                }
            }

            // Every branch that does not return early ends here with one final error check.
            localResult = this.CheckForGeneratePageError(localResult);
            return localResult;
		}

        /// <summary>
        /// Draws a WiFi record's ping results as a table in its own horizontal strip. The table has
        /// a title row and a header with status and four RTT columns. Below that comes one block
        /// per target: the device, the IPv4 and IPv6 gateways, and each IPv4 and IPv6 DNS server.
        /// Each block is filled by LoadWiFiDataToGraphTable from six keys. The table is drawn only
        /// if the first brief entry exists, pingTestEnabled converts to true and the strip can be
        /// started.
        /// </summary>
        private ReportGenerator.RptGenResult AddPingInfoWiFiTestGraphical()
        {
            using (Log.StartContext("Generating text Ping info"))
            {
                if (m_testRec.GetMetaData() == null)
                {
                    Log.ErrMsg("missing Switch result");
                    // Missing metadata fails only this part of the page.
                    return ReportGenerator.RptGenResult.PartFailed;
                }
                ReportGenerator.RptGenResult localResult = ReportGenerator.RptGenResult.OK;
                ResultBrief brief = m_testRec.GetMetaData().Brief;

                // This assumes the first brief entry holds the WiFi result. A null brief
                // leaves out the ping table.
                TestBrief wiFiBrief = brief != null ? brief[0] : null;

                // Convert.ToBoolean on a string accepts True or False in any letter case, returns
                // false for null and throws on any other text.
                if (wiFiBrief != null && Convert.ToBoolean(wiFiBrief.wifiConnectTest.GetTesterInfomation("pingTestEnabled")) &&
                        StartHorzStrip(ref localResult))
                {
                    this.m_page.SetOpenStripLineBorder(m_borderPen, true, true, false, true);

                    ReportTable loTable = m_page.NewVerticalContainer(ReportPageStrip.Corner.BottomLeft, true).NewTable(ReportPageStrip.Corner.TopLeft);
                    // Without a table nothing can be drawn, so the page is aborted.
                    if (loTable == null)
                        return ReportGenerator.RptGenResult.Aborted;

                    loTable.DefaultTextFont = m_arialSmall;
                    loTable.DefaultCellMargins(0.0F, 0.015F, ReportUnits.Inches);
                    loTable.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;
                    // Seven columns: a 0.1 inch spacer, 2.3 inches for the target label, and 0.95
                    // inches each for status and the four RTT values. That makes 7.15 inches in
                    // all.
                    for (int i = 0; i <= 6; i++)
                    {
                        loTable.NewColumn(i == 1 ? 2.3f : i == 0 ? 0.1f : 0.95f, ReportUnits.Inches);
                        loTable.Column[i].DefaultTextFont = m_arialSmall;
                    }

                    //Title Row
                    AddDataToTable(loTable, TextLib.Txt.PING_TESTS, true);
                    loTable.Row[row].SetLineBorder(m_borderPen, true, false);
                    AddDataToTable(loTable, string.Empty, true);
                    // The RTT heading with its ms unit goes in column 4, above the RTT columns
                    // that run from 3 to 6.
                    loTable.Cell[row, 4].SetText(TextLib.Txt.RTT + TextLib.Txt.MS);


                    //Table Header
                    AddDataToTable(loTable, TextLib.Txt.IP_ADDR, true);
                    // Header cells: status in column 2, then the four attempts in columns 3 to 6.
                    AddDataToTable(loTable, TextLib.Txt.STATUS, false, 2);
                    AddDataToTable(loTable, TextLib.Txt.ARROYO_FIRST, false, 3);
                    AddDataToTable(loTable, TextLib.Txt.ARROYO_SECOND, false, 4);
                    AddDataToTable(loTable, TextLib.Txt.ARROYO_THIRD, false, 5);
                    AddDataToTable(loTable, TextLib.Txt.ARROYO_FOUR, false, 6);
                    loTable.Row[row].SetLineBorder(m_borderPen, false, true);

                    //Ping Test for Device
                    string deviceIP = wiFiBrief.wifiConnectTest.GetTesterInfomation("deviceIp");                  
                    // A target appears only when its address is non-empty.
                    if (!string.IsNullOrEmpty(deviceIP))
                    {
                        AddDataToTable(loTable, deviceIP + " - " + TextLib.Txt.ARROYO_DEVICE, true);
                        // Six keys per target: the response count, the four RTT values and the
                        // first error.
                        string[] deviceDict = new string[] { "TargetNoofResponse", "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "deviceFirstError" };
                        LoadWiFiDataToGraphTable(wiFiBrief, deviceDict, loTable);
                    }

                    //Ping Test for Gateway IPV4
                    deviceIP = string.Empty;
                    deviceIP = wiFiBrief.wifiConnectTest.GetTesterInfomation("gatewayIpv4");
                    if (!string.IsNullOrEmpty(deviceIP))
                    {
                        AddDataToTable(loTable, deviceIP + " - " + TextLib.Txt.ARROYO_IPV4_GATEWAY, true);
                        string[] InfoArrayIPV4 = new string[] { "Gatewy_Ipv4_No_ofResponse", "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "gatewayIpv4FirstError" };
                        LoadWiFiDataToGraphTable(wiFiBrief, InfoArrayIPV4, loTable);
                    }

                    //Ping Test for Gateway IPV6
                    deviceIP = string.Empty;
                    deviceIP = wiFiBrief.wifiConnectTest.GetTesterInfomation("gatewayIpv6");
                    if (!string.IsNullOrEmpty(deviceIP))
                    {
                        AddDataToTable(loTable, deviceIP + " - " + TextLib.Txt.ARROYO_IPV6_GATEWAY, true);
                        string[] deviceIPArrayIPV6 = new string[] { "Gateway_Ipv6_No_ofResponse", "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "gatewayIpv6FirstError" };
                        LoadWiFiDataToGraphTable(wiFiBrief, deviceIPArrayIPV6, loTable);
                    }

                    string dnsCount = wiFiBrief.wifiConnectTest.GetTesterInfomation("dnsCount");
                    int dnsDataCount;
                    // TryParse leaves the count at 0 when it is missing or not numeric, so no DNS
                    // rows are added in that case.
                    int.TryParse(dnsCount, out dnsDataCount);
                    //Ping Test for DNS
                    for (int dnsCounter = 0; dnsCounter < dnsDataCount; dnsCounter++)
                    {
                        // Keys are numbered from 0 while labels are numbered from 1. With a
                        // dnsCount of 2, the keys end in 0 and 1 and the labels in 1 and 2.
                        AddDataToTable(loTable, wiFiBrief.wifiConnectTest.GetTesterInfomation("ipv4DdnsIp" + dnsCounter.ToString()) + " - " + TextLib.Txt.ARROYO_IPV4_DNS + (dnsCounter + 1).ToString(), true);
                        string[] ipv4DNS_ArrayIPV4 = new string[] { "ipv4DnsNoofResponse" + dnsCounter.ToString(), "rttIpv4DnsFirst" + dnsCounter.ToString(), "rttIpv4DnsSecond" + dnsCounter.ToString(), "rttIpv4DnsThird" + dnsCounter.ToString(), "rttIpv4DnsFour" + dnsCounter.ToString(), "dnsIpv4FirstError" + dnsCounter.ToString() };
                        LoadWiFiDataToGraphTable(wiFiBrief, ipv4DNS_ArrayIPV4, loTable);
                    }

                    //IPV6
                    string dnsIPV6Count = wiFiBrief.wifiConnectTest.GetTesterInfomation("ipv6DnsCount");
                    int dnsIPV6DataCount;
                    int.TryParse(dnsIPV6Count, out dnsIPV6DataCount);
                    // IPv6 DNS servers follow the same numbering, driven by ipv6DnsCount.
                    for (int dnsCounter = 0; dnsCounter < dnsIPV6DataCount; dnsCounter++)
                    {
                        AddDataToTable(loTable, wiFiBrief.wifiConnectTest.GetTesterInfomation("ipv6DnsIp" + dnsCounter.ToString()) + " - " + TextLib.Txt.ARROYO_IPV6_DNS + (dnsCounter + 1).ToString(), true);
                        string[] ipv6DNS_ArrayIPV6 = new string[] { "ipv6DnsNoofResponse" + dnsCounter.ToString(), "rttIpv6DnsFirst" + dnsCounter.ToString(), "rttIpv6DnsSecond" + dnsCounter.ToString(), "rttIpv6DnsThird" + dnsCounter.ToString(), "rttIpv6DnsFour" + dnsCounter.ToString(), "dnsIpv6FirstError" + dnsCounter.ToString() };
                        LoadWiFiDataToGraphTable(wiFiBrief, ipv6DNS_ArrayIPV6, loTable);
                    }
                }
                FinishTopHorzStrip(true);

                return FinishTopHorzStrip(true);
            }
        }

        #endregion

        #region Personal Copy

        /// <summary>
        /// Lives across pages while an MPO body spans several pages. It is null when no MPO body is
        /// in progress, which GetProgress checks.
        /// </summary>
        protected RepGenGraphAutotestMPO m_mpoReportGenerator;

        /// <summary>
        /// Dequeues the current section only when the MPO body is complete. Otherwise the page
        /// reports PartFailed and the section stays queued, so the next GenerateNewPage continues
        /// the same record.
        /// </summary>
        private ReportGenerator.RptGenResult ReportBodyFiberMPO()
        {
            ReportGenerator.RptGenResult status = AddBodyFiberMPO() > 0 ? RptGenResult.OK : RptGenResult.PartFailed;
            if (status == RptGenResult.OK)
                m_sections.Dequeue();
            return status;
        }

        /// <summary>
        /// Returns 1 when the MPO content is finished and 0 when more pages are needed.
        /// </summary>
        private int AddBodyFiberMPO()
        {
            if (m_mpoReportGenerator == null)
            {
                // The title is included only for types other than the two MPO formats, and the
                // abstract graph only for types other than FiberMPOGraphical and FiberGraphical.
                // FiberMPOText therefore gets an abstract graph but no title, and
                // FiberMPOGraphical gets neither.
                bool includeTittle = m_autoTestRptType != AutoTestReportType.FiberMPOGraphical && m_autoTestRptType != AutoTestReportType.FiberMPOText;
                bool includeAbstractGraph = m_autoTestRptType != AutoTestReportType.FiberMPOGraphical && m_autoTestRptType != AutoTestReportType.FiberGraphical;

                m_mpoReportGenerator = new RepGenGraphAutotestMPO(m_testRec, m_configOptions, includeTittle, includeAbstractGraph);
            }
            // True means all the content has been placed. Dropping the generator lets the next MPO
            // section build a new one.
            if (m_mpoReportGenerator.AddContentToPage(m_page))
            {
                m_mpoReportGenerator = null;
                return 1;
            }
            else
                return 0;
        }

        #endregion
    }


}
