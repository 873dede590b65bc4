/*
 * Base class for report generators that take test records from a queue and lay each page out as
 * strips on a ReportPage, plus extension methods that rank RptGenResult values. GenerateNewPage
 * stores the page in m_page, and the header, footer, border and strip helpers all work on that
 * stored page, so they must run after it. Each StartHorzStrip or StartVertStrip is paired with a
 * Finish call that turns the page's Fit answer into an RptGenResult. Update combines results by
 * keeping the worse one, and CheckForGeneratePageError can show a warning and turn the result into
 * Aborted.
 */
using System;
using System.Drawing;
using TextLib;
using TesterInterfaceBase;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// These helpers compare RptGenResult values with &lt; and &gt;, so they rely on the enum being
    /// declared from best (OK) to worst (Aborted).
    /// </summary>
    public static class RptGenResultExtension
    {
        public static bool Success(this ReportGenerator.RptGenResult res)
        {
            // OK, FitProblems and PartFailed count as success; PageFailed and Aborted do not.
            return res <= ReportGenerator.RptGenResult.PartFailed ? true : false;
        }

        /// <summary>
        /// Example: FitProblems.Update(PartFailed) gives PartFailed, and PartFailed.Update(OK)
        /// stays PartFailed.
        /// </summary>
        public static ReportGenerator.RptGenResult Update(this ReportGenerator.RptGenResult res, ReportGenerator.RptGenResult compareRes)
        {
            // Return the worst of the two
            return compareRes > res ? compareRes : res;
        }

        /// <summary>
        /// Maps a page Fit value to a result; the value it is called on is not used. Any Fit other
        /// than NotFit, TooWide or TooHigh gives OK.
        /// </summary>
        public static ReportGenerator.RptGenResult ConvertFit(this ReportGenerator.RptGenResult res, ReportPage.Fit fit)
        {
            switch (fit)
            {
                case ReportPage.Fit.NotFit:
                    return ReportGenerator.RptGenResult.PartFailed;
                case ReportPage.Fit.TooWide:
                case ReportPage.Fit.TooHigh:
                    return ReportGenerator.RptGenResult.FitProblems;
                default:
                    break;
            }

            return ReportGenerator.RptGenResult.OK;
        }
    }

    public abstract class ReportGenerator : IDisposable
    {
        /// <summary>
        /// Two-level progress value. IsDifferent compares only the two numbers, so a change in the
        /// description text alone does not count as different.
        /// </summary>
        public struct Progress
        {
            public int Primary;
            public int Secondary;
            public string PrimaryDesc;
            public string SecondaryDesc;

            public Progress(int primary, string descP, int secondary, string descS)
            {
                Primary = primary;
                PrimaryDesc = descP;
                Secondary = secondary;
                SecondaryDesc = descS;
            }

            public bool IsDifferent(Progress other)
            {
                return Primary != other.Primary || Secondary != other.Secondary;
            }
        }

        /// <summary>
        /// The declaration order matters: Success, Update and the Fit mappings treat later members
        /// as worse.
        /// </summary>
        public enum RptGenResult
        {
            OK,
            FitProblems,
            PartFailed,
            PageFailed,
            Aborted
        }

        protected TestRecordQueue m_recQueue;
        protected TestRecord m_testRec;
        /// <summary>
        /// The generation time and file name are printed in the footer only when they are not
        /// empty.
        /// </summary>
        protected string m_rptGenTime;
        protected string m_lwFileName;
        protected string m_lwVersion;
        protected ReportPage m_page;
        /// <summary>
        /// Starts at 1 and is printed in the footer; IncrementPageNumber or the PageNumber setter
        /// move it on.
        /// </summary>
        protected int m_pageNumber;
        protected int m_totPages;
        protected bool m_showDeserializationErrors;
        protected Font m_arialSmallest;     //!< arial 6 point
        protected Font m_arialBold;         //!< arial 9 bold point
        protected Image m_reportLogo;       //!< Image for report header (top-left)
        protected Image m_valtevikLogo;         //!< Image for report footer (top-right)
        protected Brush m_borderBrush;
        protected Pen m_borderPen;
        protected Brush m_blackTextBrush;
        protected bool m_disposed;

        /// <summary>
        /// Creates the fonts, text brush and border pen shared by every page; the border brush and
        /// the logos stay null until a caller sets them. A pen width of 0 makes GDI+ draw the
        /// thinnest possible line.
        /// </summary>
        public ReportGenerator(TestRecordQueue recQueue)
        {
            m_recQueue = recQueue;
            m_arialSmallest = new Font("Arial", 6F, FontStyle.Regular, GraphicsUnit.Point);
            m_arialBold = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point);
            m_blackTextBrush = new SolidBrush(Color.Black);
            m_borderPen = new Pen(Color.Black, 0);
            m_disposed = false;
            m_pageNumber = 1;
            m_showDeserializationErrors = true;
        }

        /// <summary>
        /// The finalizer passes false, so the drawing objects are freed only through an explicit
        /// Dispose().
        /// </summary>
        ~ReportGenerator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each resource is set to null after it is disposed, so a second call skips it. The border
        /// brush and pen are disposed here even when they came from the BorderBrush or BorderPen
        /// setters, so objects passed in become owned by this generator; the logos are not
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_arialSmallest != null)
                {
                    m_arialSmallest.Dispose();
                    m_arialSmallest = null;
                }

                if (m_blackTextBrush != null)
                {
                    m_blackTextBrush.Dispose();
                    m_blackTextBrush = null;
                }

                if (m_arialBold != null)
                {
                    m_arialBold.Dispose();
                    m_arialBold = null;
                }

                if (m_borderBrush != null)
                {
                    m_borderBrush.Dispose();
                    m_borderBrush = null;
                }

                if (m_borderPen != null)
                {
                    m_borderPen.Dispose();
                    m_borderPen = null;
                }

                m_disposed = true;
            }
        }

        public int RecordCount
        {
            get
            {
                // Both counts report 0 when the generator was built without a queue.
                if (m_recQueue == null)
                {
                    return 0;
                }

                return m_recQueue.Count;
            }
        }

        public int RecordsProcessedCount
        {
            get
            {
                if (m_recQueue == null)
                {
                    return 0;
                }

                return m_recQueue.RecordDequeueCount;
            }
        }

        public abstract Progress GetProgress();

        public abstract int MinimumPages();

        public virtual RptGenResult GenerateNewPage(ReportPage page)
        {
            // Stores the page that every helper below draws on; this must happen for each page
            // before PageHeader, PageFooter, PageBorder or any strip call.
            m_page = page;
            return RptGenResult.OK;
        }

        public virtual bool HasMorePages()
        {
            // Pages remain only while the queue still has records; a null queue means there are
            // none.
            if (m_recQueue == null)
            {
                return false;
            }
            return m_recQueue.HasMoreRecords();
        }

        public virtual bool Landscape()
        {
            return false;   // Default is portrait report
        }

        protected TestRecord GetNextTestRecord()
        {
            if (m_recQueue == null)
            {
                return null;
            }

            return m_recQueue.GetNextTestRecord();
        }

        public TestRecord GetTestRecord()
        {
            return m_testRec;
        }

        public string GetCableID()
        {
            RecordMetaData rmd = null;
            // Returns an empty string when there is no current record or the record has no
            // metadata.
            if (m_testRec != null)
            {
                rmd = m_testRec.GetMetaData();
            }

            if (rmd == null)
            {
                return string.Empty;
            }

            return rmd.GetCableID();
        }

        public bool ShowDeserializationErrors
        {
            get
            {
                return m_showDeserializationErrors;
            }
            set
            {
                m_showDeserializationErrors = value;
            }
        }

        /// <summary>
        /// Checks the current record for deserialization problems. A record that is too new or
        /// corrupt either shows a warning the user can answer, or, when messages are turned off,
        /// aborts the report at once.
        /// </summary>
        public RptGenResult ValidateTestRecord()
        {
            if (m_testRec == null)
            {
                return RptGenResult.OK; // Nothing to validate
            }

            ResultBrief brief = m_testRec.GetBrief();
            // The record is checked first, and only then are its error flags read.
            m_testRec.CheckSerializedResultValid();

            if (m_testRec.DeserializeError || (brief != null && brief.DeserializeError))
            {
                ErrResponse response = ErrResponse.Ignore;
                string cableID = GetCableID();

                // When both the too-new and corrupt flags are set, the too-new message wins.
                if (m_testRec.LastRecTooNew || (brief != null && brief.TooNew))
                {
                    // With messages turned off the response is forced to Abort, so the whole
                    // report stops rather than just this record being skipped.
                    response = m_showDeserializationErrors ?
                               Err.Display(ErrorID.ResultTooNew, ErrSeverity.Warning, cableID, cableID + ": Result Too New") :
                               ErrResponse.Abort;
                }
                else
                {
                    response = m_showDeserializationErrors ?
                               Err.Display(ErrorID.ResultBad, ErrSeverity.Warning, cableID, cableID + ": Result Corrupt") :
                               ErrResponse.Abort;
                }

                // If user chose to abort the report generation then return that error
                if (response == ErrResponse.Abort)
                {
                    return ReportGenerator.RptGenResult.Aborted;
                }

                // Any response other than Abort skips only this record's page.
                return ReportGenerator.RptGenResult.PageFailed;   // Move on to next record
            }

            return RptGenResult.OK;     // It is valid
        }

        public void IncrementPageNumber()
        {
            ++m_pageNumber;
        }

        public int PageNumber
        {
            get
            {
                return m_pageNumber;
            }
            set
            {
                m_pageNumber = value;
            }
        }

        public string LinkWareVersion
        {
            get
            {
                return m_lwVersion;
            }
            set
            {
                m_lwVersion = value;
            }
        }

        public string ReportGenerationTime
        {
            // These write-only setters supply footer text and the page total; a null or empty time
            // or file name leaves its footer line out.
            set
            {
                m_rptGenTime = value;
            }
        }

        public string LinkWareFileName
        {
            set
            {
                m_lwFileName = value;
            }
        }

        public int TotalPages
        {
            set
            {
                m_totPages = value;
            }
        }

        public Image ReportLogo
        {
            get
            {
                return m_reportLogo;
            }
            set
            {
                m_reportLogo = value;
            }
        }

        public Image ValteVikLogo
        {
            get
            {
                return m_valtevikLogo;
            }
            set
            {
                m_valtevikLogo = value;
            }
        }

        public Brush BorderBrush
        {
            get
            {
                return m_borderBrush;
            }
            set
            {
                m_borderBrush = value;
            }
        }

        public Pen BorderPen
        {
            get
            {
                return m_borderPen;
            }
            set
            {
                m_borderPen = value;
            }
        }

        protected Brush BlackBrush
        {
            get
            {
                return m_blackTextBrush;
            }
        }

        /// <summary>
        /// Generate the top strip that shows the report logo and the given image that
        /// was passed in.  Each report type is expected to give this last image
        /// something interesting.
        /// The top strip heavily depends on the BorderBar and InnerMargin having been set.
        /// </summary>
        /// <param name="rightSideImage">Image to place at right margin of top strip</param>
        /// <param name="imageName">Name of the image just placed - needed for PDF save.</param>
        public void PageHeader(Image rightSideImage, string imageName)
        {
            if (m_page == null)
            {
                return;
            }

            // The strip is built in a fixed order: start it, span the page width, add the images
            // to opposite corners, then finish it on the top side. The finish result is not used.
            m_page.StartStrip(ReportPageStrip.Orientation.Horizontal);  // Start to build top strip
            m_page.SetOpenStripToSpanPage();

            if (m_reportLogo != null)
            {
                ReportImage logoImg = m_page.NewImage(m_reportLogo, ReportPageStrip.Corner.TopLeft, true);
                if (logoImg != null)
                {                                                               
                    // Both header images are set to half an inch high.
                    logoImg.SetHeight(0.5f, ReportUnits.Inches);
                    logoImg.Name = "ReportLogo";
                }
            }

            if (rightSideImage != null)
            {
                ReportImage cableImg = m_page.NewImage(rightSideImage, ReportPageStrip.Corner.TopRight, true);

                if (cableImg != null)
                {
                    cableImg.SetHeight(0.5f, ReportUnits.Inches);
                    cableImg.Name = imageName;
                }
            }

            m_page.FinishStrip(ReportPage.Side.Top, true, true);    // Put this strip on top of the page
        }

        /// <summary>
        /// Generate the bottom strip that shows the page number and date and time.
        /// </summary>
        public virtual ReportGenerator.RptGenResult PageFooter()
        {
            // Footer work runs inside a logging context; a missing page is logged and reported as
            // PartFailed.
            using (Log.StartContext("Generating Page Footer"))
            {
                if (m_page == null)
                {
                    Log.ErrMsg("page object not set");
                    return ReportGenerator.RptGenResult.PartFailed;
                }

                ReportGenerator.RptGenResult retVal = ReportGenerator.RptGenResult.OK;

                // If the strip cannot start, retVal has already been set to PartFailed by
                // StartHorzStrip.
                if (!StartHorzStrip(ref retVal))
                {
                    return retVal;
                }

                m_page.SetOpenStripToSpanPage();
                float availWidth = m_page.AvailableWidth();

                if (m_valtevikLogo != null)
                {
                    // The footer logo goes in the strip's top-right corner at 0.52 inch high,
                    // before the table is added at the top-left.
                    ReportImage valtevikImg = m_page.NewImage(m_valtevikLogo, ReportPageStrip.Corner.TopRight, true);
                    if (valtevikImg != null)
                    {
                        valtevikImg.SetHeight(0.52f, ReportUnits.Inches);
                        valtevikImg.Name = "ValtevikLogo";
                    }
                }

                ReportTable rTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);

                if (rTable == null)
                {
                    // The strip has already been started when this Aborted result is returned.
                    return ReportGenerator.RptGenResult.Aborted;
                }

                rTable.DefaultTextFont = m_arialBold;
                float colWidth = 60;    // In report page units
                // The first column takes half the width left after the 60-unit page column.
                // Example: 600 units available gives a 270-unit first column and a 60-unit
                // centered column, whose center falls at 300, the middle of the page width.
                availWidth = (availWidth - colWidth) / 2;
                rTable.NewColumn(availWidth, ReportUnits.ReportPageUnits);
                int middleCol = rTable.NewColumn(colWidth, ReportUnits.ReportPageUnits);
                rTable.Column[middleCol].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Center;
                int row = rTable.NewRow();

                string pageText = String.Format("{0} {1}", Txt.PAGE, m_pageNumber);
                rTable.Cell[row, middleCol].SetText(pageText);

                // Row 0 holds the page number and, when set, the time. The file name goes into
                // column 0 of a new row only if the time took row 0; otherwise it shares row 0
                // with the page number.
                if (!string.IsNullOrEmpty(m_rptGenTime))
                {
                    rTable.Cell[row, 0].SetText(m_rptGenTime);
                    ++row;
                }

                if (!string.IsNullOrEmpty(m_lwFileName))
                {
                    if (row > 0)
                    {
                        row = rTable.NewRow();
                    }

                    rTable.Cell[row, 0].SetText(m_lwFileName);
                }

                // The footer may be too high and is placed on the bottom side; the returned result
                // replaces retVal.
                retVal = FinishBottomHorzStrip(true);
                return retVal;
            }
        }

        public void AddVersionToBorder()
        {
            // The version is written with the smallest font into the bottom border bar at its
            // top-right corner, with offsets of 0.05 and 0 inch. Nothing is written until both a
            // page and a version string exist.
            if (m_page != null && !string.IsNullOrEmpty(m_lwVersion))
            {
                m_page.AddTextToBorderBar(m_lwVersion,
                                          m_arialSmallest,
                                          m_blackTextBrush,
                                          ReportPage.Side.Bottom,
                                          ReportPageStrip.Corner.TopRight,
                                          0.05f, 0, ReportUnits.Inches);
            }
        }

        /// <summary>
        /// With noSides false, every side gets a 0.1 inch border bar and a 0.1 inch inner margin.
        /// With noSides true, the first two values become -0.1 and 0 inch for the bar and 0 for the
        /// margin. The bar is set only when a border brush exists, but the inner margin is always
        /// set.
        /// </summary>
        public virtual void PageBorder(bool noSides = false)
        {
            if (m_page == null)
            {
                return;
            }

            // Fill the area around the page with a box
            if (noSides)
            {
                // Don't use a normal border because any horizontal or vertical bar appears between
                // the sheets in the printed version, and we want it to flow seemlessly.
                if (m_borderBrush != null)
                {
                    m_page.SetBorderBar(m_borderBrush, -0.1f, 0, 0.1f, 0.1f, ReportUnits.Inches);
                }

                m_page.SetInnerMargin(0, 0, 0.1f, 0.1f, ReportUnits.Inches);
            }
            else
            {
                // Normal border around the entire page
                if (m_borderBrush != null)
                {
                    m_page.SetBorderBar(m_borderBrush, 0.1f, 0.1f, 0.1f, 0.1f, ReportUnits.Inches);
                }

                m_page.SetInnerMargin(0.1f, 0.1f, 0.1f, 0.1f, ReportUnits.Inches);
            }
        }

        protected bool StartHorzStrip(float spacingToNextStrip, ReportUnits units, ref RptGenResult rptGenRes)
        {
            // The spacing is applied only when the strip actually started.
            if (StartHorzStrip(ref rptGenRes))
            {
                m_page.SetSpacingToNextStrip(spacingToNextStrip, units);
                return true;
            }

            return false;
        }

        /// <summary>
        /// This needs m_page from GenerateNewPage. On success it overwrites rptGenRes with OK, so a
        /// worse result the caller held is lost unless it was first saved with Update.
        /// </summary>
        protected bool StartHorzStrip(ref RptGenResult rptGenRes)
        {
            if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal))
            {
                rptGenRes = RptGenResult.OK;
                return true;
            }

            rptGenRes = RptGenResult.PartFailed;
            return false;
        }

        protected bool StartVertStrip(ref RptGenResult rptGenRes)
        {
            if (m_page.StartStrip(ReportPageStrip.Orientation.Vertical))
            {
                rptGenRes = RptGenResult.OK;
                return true;
            }

            rptGenRes = RptGenResult.PartFailed;
            return false;
        }
        
        /// <summary>
        /// Overload that drops whether the strip fit and returns only the result.
        /// </summary>
        protected RptGenResult FinishTopHorzStrip(bool allowTooHigh)
        {
            RptGenResult rptGenRes = RptGenResult.OK;
            FinishTopHorzStrip(allowTooHigh, ref rptGenRes);
            return rptGenRes;
        }

        protected bool FinishTopHorzStrip(bool allowTooHigh, ref RptGenResult rptGenRes)
        {
            return FinishHorzStrip(allowTooHigh, ReportPage.Side.Top, ref rptGenRes);
        }

        protected RptGenResult FinishBottomHorzStrip(bool allowTooHigh)
        {
            RptGenResult rptGenRes = RptGenResult.OK;
            FinishBottomHorzStrip(allowTooHigh, ref rptGenRes);
            return rptGenRes;
        }

        protected bool FinishBottomHorzStrip(bool allowTooHigh, ref RptGenResult rptGenRes)
        {
            return FinishHorzStrip(allowTooHigh, ReportPage.Side.Bottom, ref rptGenRes);
        }

        /// <summary>
        /// TooHigh with allowTooHigh true keeps the strip and gives FitProblems; with it false, the
        /// method returns false and the result stays OK. TooWide keeps the strip as FitProblems.
        /// NotFit still returns true but gives PartFailed.
        /// </summary>
        protected bool FinishHorzStrip(bool allowTooHigh, ReportPage.Side topOrBottom, ref RptGenResult rptGenRes)
        {
            ReportPage.Fit result = m_page.FinishStrip(topOrBottom, true, allowTooHigh);
            rptGenRes = RptGenResult.OK;
            bool stripFit = true;

            switch (result)
            {
                case ReportPage.Fit.TooHigh:
                    stripFit = allowTooHigh;

                    if (stripFit)
                    {
                        rptGenRes = RptGenResult.FitProblems;
                    }

                    break;

                case ReportPage.Fit.TooWide:
                    rptGenRes = RptGenResult.FitProblems;   // Don't abort or fail
                    break;

                case ReportPage.Fit.NotFit:
                    rptGenRes = RptGenResult.PartFailed;
                    break;
            }

            return stripFit;
        }

        /// <summary>
        /// This version throws the RptGenResult possibilities together into one output.
        /// </summary>
        /// <returns></returns>
        public RptGenResult FinishLeftVertStrip()
        {
            return FinishVertStrip(ReportPage.Side.Left);
        }

        public RptGenResult FinishRightVertStrip()
        {
            return FinishVertStrip(ReportPage.Side.Right);
        }

        /// <summary>
        /// Vertical strips always allow too-high. Every fit problem is folded into the result, and
        /// no separate fit flag is returned.
        /// </summary>
        protected RptGenResult FinishVertStrip(ReportPage.Side leftOrRight)
        {
            ReportPage.Fit result = m_page.FinishStrip(leftOrRight, true, true);
            RptGenResult rptGenRes = RptGenResult.OK;

            switch (result)
            {
                case ReportPage.Fit.NotFit:
                    rptGenRes = RptGenResult.PartFailed;
                    break;

                case ReportPage.Fit.TooWide:
                case ReportPage.Fit.TooHigh:
                    rptGenRes = RptGenResult.FitProblems;
                    break;
            }

            return rptGenRes;
        }

        protected ReportGenerator.RptGenResult CheckForGeneratePageError(ReportGenerator.RptGenResult rptGenRes)
        {
            return CheckForGeneratePageError(rptGenRes, m_pageNumber);
        }

        /// <summary>
        /// When the setting is on, a FitProblems, PartFailed or PageFailed result shows a warning
        /// naming the page, and choosing abort turns the result into Aborted. With the setting off,
        /// the result is returned unchanged.
        /// </summary>
        public static ReportGenerator.RptGenResult CheckForGeneratePageError(ReportGenerator.RptGenResult rptGenRes, int pageNumber)
        {
            if (!MySettings.ShowRptNoPageFitErr)
            {
                return rptGenRes;
            }

            // errId stays 0 for OK and Aborted, which skips the message below.
            ErrorID errId = 0;

            if (rptGenRes == ReportGenerator.RptGenResult.FitProblems)
            {
                errId = ErrorID.ReportNoFit;
            }
            else if (rptGenRes == ReportGenerator.RptGenResult.PartFailed)
            {
                // This condition happens if we can't fit an entire object on a page.  We managed
                // to print part of it, but the rest of it got cut off.  This is a violation
                // of the rules of not supporting Überlänge so we are seeing if this ever
                // happens
                errId = ErrorID.ReportPartFail;
            }
            else if (rptGenRes == ReportGenerator.RptGenResult.PageFailed)
            {
                errId = ErrorID.ReportPageFail;
            }

            if (errId != 0)
            {
                string textId = string.Format("{0}, {1}", Txt.PAGE, pageNumber);
                if (Err.Display(errId, ErrSeverity.Warning, textId) == ErrResponse.Abort)
                {
                    rptGenRes = RptGenResult.Aborted;
                }
            }

            return rptGenRes;
        }
    }
}
