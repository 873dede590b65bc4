/*
 * Builds paged administration reports of one kind, fixed at construction, from one of three
 * sources: a queue of test records for horizontal link and backbone cable records, a hierarchical
 * node table for room, building and site records, or the database notes text. Each GenerateNewPage
 * call sets margins, header, footer and a titled border, then lays out the body as horizontal
 * strips that hold tables or text. When the body runs out of room, it saves where it stopped:
 * m_partialRec with the kept m_testRec, the two 606 resume indexes, or the note lines still
 * queued. The next page resumes from that point, and HasMorePages reads the same state. The node
 * table is read through one shared cursor that FindNode, Move and Recursive606 all move, so each
 * section finds its node again before it reads the name and field values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TesterInterfaceBase;
using LinkWareData;

namespace LinkWare
{
    /// <summary>
    /// Uses members that are not declared here and so come from ReportGenerator: m_recQueue,
    /// m_page, m_testRec, m_pageNumber, m_borderBrush, m_arialBold, the strip helpers and the
    /// record fetch. m_page is replaced at the start of every page.
    /// </summary>
    public class RepGen606 : ReportGenerator
    {

        #region Fields
        /// <summary>
        /// Source of the node table and of the notes read through Admin. When it is null, every
        /// report falls to its empty or "no info" form.
        /// </summary>
        LinkWareFile m_lwFile = null;
        /// <summary>
        /// Node table shared by every tree-based method. name, type, hash, parentHash and the
        /// fieldN values always describe the table's current row, so any walk of the table must be
        /// followed by a FindNode before fields are read again.
        /// </summary>
        Tbl606 m_t606 = null;
        /// <summary>
        /// Hash of the node selected when the generator was made. Zero means no selection, which
        /// makes GetTreeItemCount return 0 and sends Report606Page to its "no info" table.
        /// </summary>
        int m_selectedHash = 0;
        /// <summary>
        /// Regular 9 point and 7 point fonts owned by this instance. They form the two-font table
        /// default and the tail of the bold list, and Dispose releases them.
        /// </summary>
        Font m_arial = null;
        Font m_arialSmall = null;

        /// <summary>
        /// Set when a record's section did not fit. m_testRec still holds that record, so the next
        /// GenerateNewPage skips the fetch and tries the same record first.
        /// </summary>
        bool m_partialRec = false;
        /// <summary>
        /// Index into the list of target-level nodes where the next page resumes. It starts at 0
        /// and becomes -1 once every node is reported, which is the end test HasMorePages uses for
        /// tree reports.
        /// </summary>
        int m_partial606Index = 0;
        /// <summary>
        /// Index into the current building's room list or site's building list to continue from. -1
        /// means the node's own header table still has to be printed.
        /// </summary>
        int m_partial606Index2 = -1;

        /// <summary>
        /// Note lines not yet printed. Lines are taken from the front, and pieces of a line that
        /// overflowed a page are put back at the front.
        /// </summary>
        List<String> m_partialDbNoteText = new List<string>();

        /// <summary>
        /// Report kind that selects the title, the body routine, the page estimate, the progress
        /// counters and the end-of-report test.
        /// </summary>
        RepManager.ReportType m_repType;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// A null file gives a null table and a zero hash, so tree reports print "no info" and the
        /// notes report prints nothing.
        /// </summary>
        public RepGen606(LinkWareFile lwFile, TestRecordQueue recQueue, RepManager.ReportType repType)
            : base(recQueue)
        {
            m_lwFile = lwFile;
            m_t606 = lwFile?.T606;
            m_selectedHash = lwFile?.CurrentTreeNodeHash ?? 0;
            m_repType = repType;

            m_partialRec = false;

            m_partial606Index = 0;
            m_partial606Index2 = -1;

            m_partialDbNoteText = new List<String>();
            m_arial = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point);
            m_arialSmall = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point);
        }

        /// <summary>
        /// Releases base resources first, then the two fonts made in the constructor. Clearing the
        /// fields makes a second disposing call skip them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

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
            }
        }
        #endregion Constructor

        #region ReportGenerator Overrides
        /// <summary>
        /// Create a generic progress object. Implementations of this call are not required to provide any detail.
        /// </summary>
        /// <returns></returns>
        public override Progress GetProgress()
        {
            // The two counters mean different things per kind. Record reports give the next queue
            // index (-1 when there is no queue) and 1 while a record is pending. Tree reports give
            // both resume indexes. The notes report gives the number of lines left.
            switch (m_repType)
            {
                case RepManager.ReportType.HorzontialLinks:
                case RepManager.ReportType.BackboneCable:
                    {
                        int recIdx = m_recQueue?.PeekNextRecIndex() ?? -1;
                        return new Progress(recIdx, "Record Index", m_partialRec ? 1 : 0, "Partial Rec");
                    }
                case RepManager.ReportType.TelecomSpace:
                case RepManager.ReportType.TGBRecord:
                case RepManager.ReportType.TMGBRecord:
                case RepManager.ReportType.FirestopLocation:
                case RepManager.ReportType.BuildingRecord:
                case RepManager.ReportType.SiteRecord:
                    {
                        return new Progress(m_partial606Index, "Tree index", m_partial606Index2, "Sub tree index");
                    }
                case RepManager.ReportType.dbNotes:
                    {
                        return new Progress(m_partialDbNoteText.Count, "Database Note lines remaining", 0, "Not used");
                    }
            }

            return new Progress(0, "Not used", 0, "Not used");
        }

        /// <summary>
        /// Estimate the number of pages for the specified reporttype
        /// </summary>
        /// <returns></returns>
        public override int MinimumPages()
        {           
            // Every estimate is a floored division plus one, so known kinds never return 0 and an
            // exact multiple adds a page. For example, 20 queued records give 20 / 7 + 1 = 3, and
            // 14 records also give 3. Unknown kinds return 0.
            switch (m_repType)
            {
                case RepManager.ReportType.HorzontialLinks:
                case RepManager.ReportType.BackboneCable:
                    {
                        // Without a queue there are no records to estimate from.
                        if (m_recQueue == null)
                            return 0;
                        return (m_recQueue.Count / 7) + 1;
                    }
                case RepManager.ReportType.TelecomSpace:
                    {
                        //  max 8 vertical lines will fit on current admin only page
                        return GetTreeItemCount(Tbl606.Level.Room) / 8 + 1;
                    }
                case RepManager.ReportType.TGBRecord:
                case RepManager.ReportType.FirestopLocation:
                    {
                        //  max 10 vertical lines will fit on current admin only page
                        return GetTreeItemCount(Tbl606.Level.Room) / 10 + 1;
                    }
                case RepManager.ReportType.TMGBRecord:
                    {
                        //  max 10 vertical lines will fit on current admin only page
                        return GetTreeItemCount(Tbl606.Level.Building) / 10 + 1;
                    }
                case RepManager.ReportType.BuildingRecord:
                    {
                        // Counts five lines per building and two per room against 56 lines a page.
                        // For example, 3 buildings and 10 rooms give 15 + 20 = 35 lines and 35 /
                        // 56 + 1 = 1 page. Room lines are added only when a building was found, so
                        // a selection with no building estimates 1 page.
                        int text_line_ct = GetTreeItemCount(Tbl606.Level.Building) * 5;
                        if (text_line_ct > 0)
                            text_line_ct += GetTreeItemCount(Tbl606.Level.Room) * 2;

                        return text_line_ct / 56 + 1;
                    }
                case RepManager.ReportType.SiteRecord:
                    {
                        // Same line budget one level up: five lines per site, two per building, 56
                        // lines a page.
                        int text_line_ct = GetTreeItemCount(Tbl606.Level.Site) * 5;
                        if (text_line_ct > 0)
                            text_line_ct += GetTreeItemCount(Tbl606.Level.Building) * 2;

                        return text_line_ct / 56 + 1;
                    }
                case RepManager.ReportType.dbNotes:
                    {
                        // Counts one note line per CRLF-separated piece, so 120 lines give 120 /
                        // 56 + 1 = 3 pages.
                        return GetDatabaseNotesCount() / 56 + 1;
                    }
            }

            return 0;
        }

        /// <summary>
        /// Generatre a new report page
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public override RptGenResult GenerateNewPage(ReportPage page)
        {
            using (Log.StartContext($"Generating {m_repType} Admin Report Page Number {m_pageNumber}"))
            {
                // A missing page fails before any state changes, so no record is taken from the
                // queue.
                if (page == null)
                {
                    Log.ErrMsg($"missing page object");
                    return ReportGenerator.RptGenResult.PageFailed;
                }

                m_page = page;

                RptGenResult rptGenRes = RptGenResult.OK;
                RptGenResult rptGenRes2 = RptGenResult.OK;
                // Record reports fetch a new record only when none is pending. An empty queue
                // returns OK before margins, header or footer are set, so nothing is added to the
                // page.
                if (!m_partialRec)
                {
                    if (m_repType == RepManager.ReportType.HorzontialLinks || m_repType == RepManager.ReportType.BackboneCable)
                    {
                        m_testRec = GetNextTestRecord();
                        //  if no more, return OK
                        if (m_testRec == null)
                            return RptGenResult.OK;
                    }
                }

                m_page.SetPageMargin(0.4f, 0.20f, 0.1f, 0.40f, ReportUnits.Inches);
                PageHeader(null, "");
                PageFooter();

                // Title and body results are kept in separate variables and combined below, so a
                // failure in either one reaches the page result.
                switch (m_repType)
                {
                    case RepManager.ReportType.HorzontialLinks:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.HORZ_LINK_REC);
                            ReportBbHorzPage(true, ref rptGenRes2);
                            break;
                        }
                    case RepManager.ReportType.BackboneCable:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.BACKBONE_REC);
                            ReportBbHorzPage(false, ref rptGenRes2);
                            break;
                        }
                    case RepManager.ReportType.TelecomSpace:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.TS_REC);
                            rptGenRes2 = Report606Page();
                            break;
                        }
                    case RepManager.ReportType.TGBRecord:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.TGB_REC);
                            rptGenRes2 = Report606Page();
                            break;
                        }
                    case RepManager.ReportType.TMGBRecord:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.TMGB_REC);
                            rptGenRes2 = Report606Page();
                            break;
                        }
                    case RepManager.ReportType.FirestopLocation:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.FIRESTOP_REC);
                            rptGenRes2 = Report606Page();
                            break;
                        }
                    case RepManager.ReportType.BuildingRecord:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.BUILDING_REC);
                            rptGenRes2 = Report606Page();
                            break;
                        }
                    case RepManager.ReportType.SiteRecord:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.SITE_REC);
                            rptGenRes2 = Report606Page();
                            break;
                        }
                    case RepManager.ReportType.dbNotes:
                        {
                            rptGenRes = BorderAndTitle(TextLib.Txt.NOTES);
                            rptGenRes2 = ReportDatabaseNotes();
                            break;
                        }
                }

                // The combined result passes through CheckForGeneratePageError, and its output is
                // what the caller receives.
                rptGenRes = RptGenResultExtension.Update(rptGenRes, rptGenRes2);
                rptGenRes = CheckForGeneratePageError(rptGenRes);

                return rptGenRes;
            }
        }

        /// <summary>
        /// Return true if report has more pages
        /// </summary>
        /// <returns></returns>
        public override bool HasMorePages()
        {
            // Mirrors the state each body routine leaves behind. For notes it checks for queued
            // lines; for record kinds it checks the base queue test or a pending record; for every
            // other kind it checks for a resume index other than -1.
            if (m_repType == RepManager.ReportType.dbNotes)
            {
                return m_partialDbNoteText.Count > 0;
            }
            
            if (m_repType == RepManager.ReportType.HorzontialLinks || m_repType == RepManager.ReportType.BackboneCable)
            {
                return base.HasMorePages() || m_partialRec;
            }
            
            return m_partial606Index != -1;
        }
        #endregion ReportGenerator Overrides

        #region Private
        /// <summary>
        /// With a border brush, the title is drawn into the top border bar and an inner margin is
        /// set, and OK is returned without opening a strip. Without one, the title becomes a bold
        /// text row in its own horizontal strip followed by 0.15 inch spacing, and the strip's
        /// finish result is returned.
        /// </summary>
        RptGenResult BorderAndTitle(string title)
        {
            using (Log.StartContext("Generating page border and title"))
            {
                if (m_borderBrush != null)
                {
                    m_page.SetBorderBar(m_borderBrush, 0.1f, 0.1f, 0.2f, 0.1f, ReportUnits.Inches);
                    m_page.AddTextToBorderBar(title, m_arialBold, m_blackTextBrush, ReportPage.Side.Top, ReportPageStrip.Corner.TopLeft,
                                              0.1f, 0.03f, ReportUnits.Inches);
                    m_page.SetInnerMargin(0.1f, 0.1f, 0.1f, 0.1f, ReportUnits.Inches);

                    return RptGenResult.OK;
                }

                if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                {
                    Log.ErrMsg("unable to open strip on page for title");
                    return RptGenResult.PartFailed;
                }

                m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);

                ReportText rptText = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);
                if (rptText != null)
                {
                    rptText.Font = m_arialBold;
                    rptText.AddTextRow(title);
                }

                return FinishTopHorzStrip(true);
            }
        }

        /// <summary>
        /// Fills one page with record sections, starting from m_testRec and pulling records from
        /// the queue until a section does not fit or the queue runs out. Each section's result is
        /// merged into rptGenRes.
        /// </summary>
        void ReportBbHorzPage(bool horzRec, ref RptGenResult rptGenRes)
        {
            // Stays true only when the very first section tried on this page reported no room. Any
            // call that returns true clears it, including records skipped as the other kind.
            bool allDataNull = true;
            do
            {
                RecordMetaData recMeta = m_testRec?.GetMetaData();

                RptGenResult rptGenRes2 = RptGenResult.OK;

                if (GetBbHorzSection(recMeta, horzRec, ref rptGenRes2))
                {
                    allDataNull = false;

                    rptGenRes = RptGenResultExtension.Update(rptGenRes, rptGenRes2);

                    m_partialRec = false;
                }
                else
                {
                    //  strip can not take any more rows. save the data and force a page end. the partial record flag
                    //  will allow us to skip getting the next record, and get directly to this one again
                    m_partialRec = true;
                    break;
                }

                // Fetched only after a section is finished with. On the break path m_testRec keeps
                // the record that did not fit, so it is retried on the next page.
                m_testRec = GetNextTestRecord();
            } while (m_testRec != null);

            // When nothing was placed, a single "no info" text strip is written instead. If that
            // strip cannot open, the page result becomes PartFailed.
            if (allDataNull)
            {
                using (Log.StartContext("Generating text: No 606 Info"))
                {
                    if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                    {
                        Log.ErrMsg("unable to start strip on page");
                        rptGenRes =  RptGenResult.PartFailed;
                        return;
                    }

                    ReportText rptText2 = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);

                    if (rptText2 != null)
                    {
                        rptText2.AddTextRow(TextLib.Txt.NO_606_INFO);
                        rptGenRes = FinishTopHorzStrip(true);
                    }
                }
            }
        }

        /// <summary>
        /// True means the record is finished with: it was drawn, skipped as the other kind, or
        /// dropped after a logged failure with rptGenRes set to PartFailed. False means its table
        /// could not be created or finished, so the caller keeps the record for the next page.
        /// </summary>
        private bool GetBbHorzSection(RecordMetaData recMeta, bool horzRec, ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating Backbone report for record"))
            {
                rptGenRes = RptGenResult.OK;

                // Missing metadata counts as handled, so one bad record does not hold the page
                // open. The error travels back in rptGenRes.
                if (recMeta == null)
                {
                    Log.ErrMsg("missing record metadata");
                    rptGenRes = RptGenResult.PartFailed;
                    return true;
                }

                Log.AddContextDetail(recMeta.GetCableID(), "CableID");

                bool genRes = true;

                // Horizontal pages take only records flagged horizontal, and backbone pages take
                // only the others. A record of the other kind draws nothing and leaves genRes
                // true.
                if ((recMeta.HorizontalRecord && horzRec) || (!recMeta.HorizontalRecord && !horzRec))
                {
                    if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                    {
                        Log.ErrMsg("unable to start strip on page");
                        rptGenRes = RptGenResult.PartFailed;
                        return true;
                    }

                    m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);
                    ReportTable rptTable2 = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (rptTable2 == null)
                        return false;

                    // The table's default is the two regular fonts. Only the cable ID cell swaps
                    // in the three-font list led by bold.
                    List<Font> defaultFonts = new List<Font>(2);

                    defaultFonts.Add(m_arial);
                    defaultFonts.Add(m_arialSmall);
                    rptTable2.DefaultTextFonts = defaultFonts;

                    List<Font> boldFontList = new List<Font>(3);
                    boldFontList.Add(m_arialBold);
                    boldFontList.Add(m_arial);
                    boldFontList.Add(m_arialSmall);

                    // Columns of 3.0, 2.5 and 1.5 inches add up to the same 7 inches as the single
                    // column used by the other report tables.
                    rptTable2.NewColumn(3.0f, ReportUnits.Inches);
                    rptTable2.NewColumn(2.5f, ReportUnits.Inches);
                    rptTable2.NewColumn(1.5f, ReportUnits.Inches);

                    // First row holds the cable ID, the test date and the length, with the length
                    // units shown in its label.
                    int rowIdx = rptTable2.NewRow();
                    String line = TextLib.Txt.REPORT_CABLE_ID_LABEL + ": " + recMeta.GetCableID();
                    rptTable2.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                    rptTable2.Cell[rowIdx, 0].SetText(line);
                    DateTime testTime = recMeta.TestDate;
                    // A test date that was never set leaves the date cell empty. Records from the
                    // SimplifiberPro records show the date only, and all others show the date and time
                    // without seconds.
                    if (testTime != LwDataDate.DateTimeNotSet)
                    {
                        line = TextLib.Txt.DATE_TIME_LABEL + " " + ((recMeta.Platform == ResultPlatform.SimplifiberPro) ? LWDate.DateOnly(testTime) : LWDate.DateTimeNoSecString(testTime));
                        rptTable2.Cell[rowIdx, 1].SetText(line);
                    }
                    line = UnitMgr.LengthUnitsParensString() + ": ";
                    // A NaN length keeps the units label but leaves the value blank.
                    double length = recMeta.LengthMeters;
                    if (!Double.IsNaN(length))
                    {
                        line += UnitMgr.LengthString(length);

                    }
                    rptTable2.Cell[rowIdx, 2].SetText(line);

                    // Second row holds the status text in column 0 and the cable type in cells
                    // merged starting at column 1.
                    rowIdx = rptTable2.NewRow();
                    ResultStatus status = recMeta.Status;
                    line = TextLib.Txt.TEST_SUMMARY_LABEL + " " + EnumString.Text(status);
                    rptTable2.Cell[rowIdx, 0].SetText(line);
                    line = TextLib.Txt.CABLE_TYPE_LABEL_2_PNT + " " + recMeta.CableType;
                    rptTable2.Row[rowIdx].MergeCells(1, 2); ;
                    rptTable2.Cell[rowIdx, 1].SetText(line);

                    // Each following row is merged from column 0 so its one text runs across the
                    // table. horzRec only switches the labels between outlet and far-end wording;
                    // the values come from the same metadata fields either way.
                    rowIdx = rptTable2.NewRow();
                    rptTable2.Row[rowIdx].MergeCells(0, 3);
                    if (horzRec)
                    {
                        line = TextLib.Txt.OUTLET_LOC + ": " + recMeta.OutletLocation606;
                    }
                    else
                    {
                        line = TextLib.Txt.FAREND_LOC + ": " + recMeta.OutletLocation606;
                    }
                    rptTable2.Cell[rowIdx, 0].SetText(line);

                    rowIdx = rptTable2.NewRow();
                    rptTable2.Row[rowIdx].MergeCells(0, 3);
                    if (horzRec)
                    {
                        line = TextLib.Txt.OUTLET_TYPE + ": " + recMeta.OutletType606;
                    }
                    else
                    {
                        line = TextLib.Txt.FAREND_TYPE + ": " + recMeta.OutletType606;
                    }
                    rptTable2.Cell[rowIdx, 0].SetText(line);

                    rowIdx = rptTable2.NewRow();
                    rptTable2.Row[rowIdx].MergeCells(0, 3);
                    if (horzRec)
                    {
                        line = TextLib.Txt.OUTLET_ID + ": " + recMeta.OutletId606;
                    }
                    else
                    {
                        line = TextLib.Txt.FAREND_ID + ": " + recMeta.OutletId606;
                    }
                    rptTable2.Cell[rowIdx, 0].SetText(line);

                    //  Patch panel/block and jack address
                    rowIdx = rptTable2.NewRow();
                    rptTable2.Row[rowIdx].MergeCells(0, 3);

                    String patchAddr = recMeta.Patch;
                    // The literal "NOT-SET" prints as an empty address, which also skips the
                    // device lookup below.
                    if (patchAddr == "NOT-SET")
                        patchAddr = "";

                    line = TextLib.Txt.PATCH_ID + ": " + patchAddr;
                    rptTable2.Cell[rowIdx, 0].SetText(line);

                    //  Patch device
                    String device = "";
                    rowIdx = rptTable2.NewRow();
                    rptTable2.Row[rowIdx].MergeCells(0, 3);

                    // The device is looked up only when there is a node table and a non-empty
                    // address. The record's full location path is hashed, and a nonzero hash moves
                    // the table cursor to that node so field1 can be read as the device type.
                    // Otherwise the row shows the label alone.
                    if (m_t606 != null && !String.IsNullOrEmpty(patchAddr))
                    {
                        Node606APath nodePath = new Node606APath();
                        nodePath.Folder1 = recMeta.Folder1;
                        nodePath.Folder2 = recMeta.Folder2;
                        nodePath.Folder3 = recMeta.Folder3;
                        nodePath.Folder4 = recMeta.Folder4;
                        nodePath.Folder5 = recMeta.Folder5;
                        nodePath.Project = recMeta.Project;
                        nodePath.Site = recMeta.Site;
                        nodePath.Building = recMeta.Building;
                        nodePath.Floor = recMeta.Floor;
                        nodePath.Room = recMeta.Room;
                        nodePath.Rack = recMeta.Rack;
                        nodePath.Patch = recMeta.Patch;

                        int pnlHash = m_t606.GetNodeHash(nodePath);
                        if (pnlHash != 0)
                        {
                            m_t606.FindNode(pnlHash);
                            device = m_t606.field1;
                        }
                    }

                    //  add device
                    line = TextLib.Txt.PATCH_DEVICE_TYPE + ": " + device;
                    rptTable2.Cell[rowIdx, 0].SetText(line);

                    // The service row is added only when service text exists, and it aligns to the
                    // top of its row.
                    if (!String.IsNullOrEmpty(recMeta.Service606))
                    {
                        line = TextLib.Txt.SERVICE_REC + ": " + recMeta.Service606;
                        rowIdx = rptTable2.NewRow();
                        rptTable2.Row[rowIdx].MergeCells(0, 3);
                        rptTable2.Row[rowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
                        rptTable2.Cell[rowIdx, 0].SetText(line);
                    }

                    // The strip's finish result becomes the return value, so a table that no
                    // longer fits returns false and the record waits for the next page.
                    genRes = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return genRes;
            }
        }

        /// <summary>
        /// Counts nodes at findLevel related to the selection. Smaller Level values are treated as
        /// nearer the root. Above findLevel, every descendant at that level is gathered. At or
        /// below it, the walk climbs parents and counts 1 only if the selection or an ancestor sits
        /// exactly at findLevel. The table cursor is left moved.
        /// </summary>
        int GetTreeItemCount(Tbl606.Level findLevel)
        {
            if (m_t606 == null || m_selectedHash == 0)
                return 0;

            m_t606.FindNode(m_selectedHash);
            Tbl606.Level level = (Tbl606.Level)m_t606.type;
            List<Int32> hashList;

            if (level < findLevel)
            {
                hashList = new List<Int32>();
                
                Recursive606(1, m_selectedHash, findLevel, level, hashList);

                return hashList.Count;
            }

            Tbl606.Level curLevel = level;
            // For example, a selected room asked for Building climbs parent by parent until the
            // level is Building or nearer the root.
            while (curLevel > findLevel)
            {
                Int32 parentHash = m_t606.parentHash;
                m_t606.FindNode(parentHash);
                curLevel = (Tbl606.Level)m_t606.type;
            }

            // The climb can step past findLevel to a level nearer the root when no ancestor sits
            // at it, and that case counts 0.
            if (curLevel != findLevel)
                return 0;

            return 1;
        }

        /// <summary>
        /// Lays out the body for every tree report. It keeps m_partial606Index as the index of the
        /// first node still to print, or -1 once the report is complete.
        /// </summary>
        RptGenResult Report606Page()
        {
            RptGenResult rptGenRes = RptGenResult.OK;
            // Rooms are the target for telecom space, TGB and firestop reports. Buildings are the
            // target for TMGB and building records, and sites for site records.
            Tbl606.Level reportType = Tbl606.Level.Room;
            if (m_repType == RepManager.ReportType.TMGBRecord || m_repType == RepManager.ReportType.BuildingRecord)
                reportType = Tbl606.Level.Building;
            else if (m_repType == RepManager.ReportType.SiteRecord)
                reportType = Tbl606.Level.Site;

            if (m_t606 != null && m_selectedHash != 0)
            {
                m_t606.FindNode(m_selectedHash);
                Tbl606.Level level = (Tbl606.Level)m_t606.type;

                // Selection above the target level: report every descendant at that level.
                if (level < reportType)
                {
                    List<Int32> hashList = new List<Int32>();

                    Recursive606(1, m_selectedHash, reportType, level, hashList);
                    // No descendants at the target level ends the report with an empty body.
                    if (hashList.Count == 0)
                    {
                        //  nothing to report on.
                        m_partial606Index = -1;
                        return rptGenRes;
                    }


                    // Resumes at the stored index. A leftover -1 is treated as 0.
                    int idx = (m_partial606Index >= 0) ? m_partial606Index : 0;
                    for (; idx < hashList.Count; ++idx)
                    {
                        Int32 hash = hashList[idx];
                        m_t606.FindNode(hash);

                        // A section that does not fit stores its index and ends the page. Each
                        // section that fits sets -1, so -1 survives only when the loop reaches the
                        // end. For example, 12 rooms where the sixth does not fit leave 5, and the
                        // next page starts at hashList[5]. A building or site whose child list
                        // split returns false here too, so the same node is re-entered.
                        if (!Get606Section(ref rptGenRes))
                        {
                            m_partial606Index = idx;
                            break;
                        }

                        m_partial606Index = -1;
                    }
                }
                else
                {
                    // Selection at or below the target level: climb to the one ancestor at that
                    // level and report only it.
                    Tbl606.Level curLevel = level;
                    while (curLevel > reportType)
                    {
                        Int32 parentHash = m_t606.parentHash;
                        m_t606.FindNode(parentHash);
                        curLevel = (Tbl606.Level)m_t606.type;
                    }

                    if (curLevel == reportType)
                    {
                        // A section that does not fit leaves the index unchanged, so HasMorePages
                        // stays true and the next page repeats the climb and retries.
                        if (Get606Section(ref rptGenRes))
                            m_partial606Index = -1;
                    }
                    else
                    {
                        //  nothing to report on.
                        m_partial606Index = -1;
                        return rptGenRes;
                    }
                }
            }
            else
            {
                // Without a node table or selection, one 7-inch "no info" table is printed and the
                // report ends.
                m_page.StartStrip(ReportPageStrip.Orientation.Horizontal);

                ReportTable rptReportTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                if (rptReportTable != null)
                {
                    rptReportTable.NewColumn(7, ReportUnits.Inches);
                    int row = rptReportTable.NewRow();
                    rptReportTable.Cell[row, 0].SetText(TextLib.Txt.NO_606_INFO);

                    FinishTopHorzStrip(false, ref rptGenRes);
                }

                m_partial606Index = -1;
                return rptGenRes;
            }

            return rptGenRes;
        }

        /// <summary>
        /// Splits only on CRLF and keeps empty pieces, so "a\r\n\r\nb" counts 3 and a trailing CRLF
        /// adds one empty line.
        /// </summary>
        int GetDatabaseNotesCount()
        {
            if (m_lwFile == null || m_lwFile.Admin == null)
                return 0;

            string notes = m_lwFile.Admin.GetDbNotes();

            if (!string.IsNullOrEmpty(notes))
            {
                string[] lines = notes.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                if (lines == null)
                    return 0;
                return lines.Length;
            }
            return 0;
        }

        RptGenResult ReportDatabaseNotes()
        {
            using (Log.StartContext("Generating Database Notes Report"))
            {
                RptGenResult rptGenRes = RptGenResult.OK;
                // The queue is loaded from the notes only when it is empty, which is the first
                // page. Later pages continue with whatever the previous page left.
                if (m_partialDbNoteText.Count == 0 && m_lwFile != null && m_lwFile.Admin != null)
                {
                    string notes = m_lwFile.Admin.GetDbNotes();
                    if (!string.IsNullOrEmpty(notes))
                    {
                        string[] lines = notes.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                        if (lines != null && lines.Length > 0)
                        {
                            foreach(string str in lines)
                            {
                                m_partialDbNoteText.Add(str);
                            }
                        }
                    }
                }
                // The text block is sized to the usable width, so wrapping is measured against the
                // page before any height test.
                if (m_partialDbNoteText.Count > 0 && StartHorzStrip(ref rptGenRes))
                {
                    ReportText rptText = m_page.NewText(false, ReportPageStrip.Corner.TopLeft, true);
                    if (rptText != null)
                    {
                        rptText.SetWidth(m_page.GetUsableRect().Width, ReportUnits.ReportPageUnits);
                    }
                    // Lines move from the queue into the text one at a time, and the text's height
                    // is compared with the usable height after each one.
                    while (m_partialDbNoteText.Count > 0&& rptText != null)
                    {
                        string line = m_partialDbNoteText[0];
                        m_partialDbNoteText.RemoveAt(0);
                        rptText.AddTextRow(line);
                        if (rptText.GetHeight() > m_page.GetUsableRect().Height)
                        {
                            // On overflow the last row is taken back. Its returned pieces are
                            // re-added one by one while more than one remains, stopping at the
                            // first that overflows. Everything left, including the final piece,
                            // goes back to the front of the queue. For example, pieces [p1, p2,
                            // p3] where p1 fits and p2 does not leave [p2, p3] queued.
                            List<string> lastPart = rptText.RemoveLastTextRow();
                            if (lastPart != null)
                            {
                                while (lastPart.Count > 1)
                                {
                                    string filler = lastPart[0];
                                    rptText.AddTextRow(filler);
                                    if (rptText.GetHeight() > m_page.GetUsableRect().Height)
                                    {
                                        rptText.RemoveLastTextRow();
                                        break;
                                    }
                                    lastPart.RemoveAt(0);
                                }
                                // Inserting from the end backwards keeps the pieces in their
                                // original order at the front of the queue.
                                for (int i = lastPart.Count - 1; i >= 0; --i)
                                {
                                    m_partialDbNoteText.Insert(0, lastPart[i]);
                                }
                            }
                            // Ends the page after any overflow, however many pieces were kept.
                            break;
                        }
                    }
                    rptGenRes = FinishTopHorzStrip(true);
                }
                return rptGenRes;
            }
        }

        /// <summary>
        /// Depth-first gathering of the hashes of nodes at findLevel beneath the node with the
        /// given hash. Above findLevel, every row from index to RowCount is scanned and each child
        /// whose parentHash matches is recursed into. At findLevel, the hash of the current row is
        /// added, which is that child because the loop just moved onto it. Below findLevel nothing
        /// is added. Every level rescans the whole table, and the cursor ends on the last row
        /// visited.
        /// </summary>
        void Recursive606(int index, Int32 hash, Tbl606.Level findLevel, Tbl606.Level level, List<Int32> hashList)
        {
            int numRec = m_t606.RowCount;

            if (index <= numRec)
            {
                if (level < findLevel)
                {
                    while (index <= numRec)
                    {
                        // The loop keeps its own index and repositions with Move each pass, so
                        // cursor moves made inside the recursion do not disturb the scan.
                        m_t606.Move(index++);

                        if (m_t606.parentHash != hash)
                            continue;

                        Recursive606(1, m_t606.hash, findLevel, (Tbl606.Level)m_t606.type, hashList);
                    }

                    return;
                }

                if (level == findLevel)
                    hashList.Add(m_t606.hash);
            }
        }
        #endregion Private

        #region 606 Reports
        /// <summary>
        /// Works on the table's current row, which the caller has positioned. Kinds outside the
        /// tree set return true so they never hold a page open.
        /// </summary>
        private bool Get606Section(ref RptGenResult rptGenRes)
        {
            rptGenRes = RptGenResult.OK;

            if (m_repType == RepManager.ReportType.TelecomSpace)
                return GetTeleSpaceSection(ref rptGenRes);

            if (m_repType == RepManager.ReportType.TGBRecord)
                return GetTGBSection(ref rptGenRes);

            if (m_repType == RepManager.ReportType.TMGBRecord)
                return GetTMGBSection(ref rptGenRes);

            if (m_repType == RepManager.ReportType.FirestopLocation)
                return GetFirestopSection(ref rptGenRes);

            if (m_repType == RepManager.ReportType.BuildingRecord)
                return GetBuildingSection(ref rptGenRes);

            if (m_repType == RepManager.ReportType.SiteRecord)
                return GetSiteSection(ref rptGenRes);

            return true;
        }

        /// <summary>
        /// Prints room identity and access details when the current row is a room. Any other row,
        /// or a missing table (mapped to Level.Number), prints nothing and returns true. It returns
        /// false only when the table cannot be created or finished. A strip that will not open is
        /// logged and counted as done with PartFailed.
        /// </summary>
        private bool GetTeleSpaceSection(ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating report for telecom room "))
            {
                rptGenRes = RptGenResult.OK;
                bool genRes = true;

                Tbl606.Level level = (m_t606 != null) ? (Tbl606.Level)(m_t606.type) : Tbl606.Level.Number;
                if (level == Tbl606.Level.Room)
                {
                    Log.AddContextDetail(m_t606.name, level.ToString());

                    if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                    {
                        Log.ErrMsg("unable to start strip on page");
                        rptGenRes = RptGenResult.PartFailed;
                        return true;
                    }

                    m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);
                    ReportTable rptTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (rptTable == null)
                        return false;

                    List<Font> defaultFontList = new List<Font>(2);
                    defaultFontList.Add(m_arial);
                    defaultFontList.Add(m_arialSmall);
                    rptTable.DefaultTextFonts = defaultFontList;

                    List<Font> boldFontList = new List<Font>(3);
                    boldFontList.Add(m_arialBold);
                    boldFontList.Add(m_arial);
                    boldFontList.Add(m_arialSmall);

                    // One 7-inch column with one label-and-value row per field. Only the first row
                    // uses the bold-led font list.
                    rptTable.NewColumn(7.0f, ReportUnits.Inches);
                    int rowIdx = rptTable.NewRow();
                    String line = TextLib.Txt.ROOM_ID + ": " + m_t606.name;
                    rptTable.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ROOM_NUM + ": " + m_t606.field7;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.TYPE + ": " + m_t606.field8;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ACCESS_CARD + ": " + m_t606.field1;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.CONTACT + ": " + m_t606.field2;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ACCESS_HOURS + ": " + m_t606.field3;
                    rptTable.Cell[rowIdx, 0].SetText(line);

                    genRes = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return genRes;
            }
        }

        /// <summary>
        /// Same return rules as the telecom space section. For a room row, TGB location comes first
        /// in bold, then TGB info, room ID and room number.
        /// </summary>
        private bool GetTGBSection(ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating TGB Record report for telecom room "))
            {
                rptGenRes = RptGenResult.OK;
                bool genRes = true;

                Tbl606.Level level = (m_t606 != null) ? (Tbl606.Level)(m_t606.type) : Tbl606.Level.Number;
                if (level == Tbl606.Level.Room)
                {
                    Log.AddContextDetail(m_t606.name, level.ToString());

                    if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                    {
                        Log.ErrMsg("unable to start strip on page");
                        rptGenRes = RptGenResult.PartFailed;
                        return true;
                    }

                    m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);
                    ReportTable rptTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (rptTable == null)
                        return false;

                    List<Font> defaultFontList = new List<Font>(2);
                    defaultFontList.Add(m_arial);
                    defaultFontList.Add(m_arialSmall);
                    rptTable.DefaultTextFonts = defaultFontList;

                    List<Font> boldFontList = new List<Font>(3);
                    boldFontList.Add(m_arialBold);
                    boldFontList.Add(m_arial);
                    boldFontList.Add(m_arialSmall);

                    rptTable.NewColumn(7.0f, ReportUnits.Inches);
                    int rowIdx = rptTable.NewRow();
                    String line = TextLib.Txt.TGB_LOCATION + ": " + m_t606.field5;
                    rptTable.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.TGB_INFO + ": " + m_t606.field6;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ROOM_ID + ": " + m_t606.name;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ROOM_NUM + ": " + m_t606.field7;
                    rptTable.Cell[rowIdx, 0].SetText(line);

                    genRes = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return genRes;
            }
        }

        /// <summary>
        /// Same return rules, but it only prints for a building row. TMGB ID comes first in bold,
        /// then room number, TMGB info and building ID.
        /// </summary>
        private bool GetTMGBSection(ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating TMGB Record report for building "))
            {
                rptGenRes = RptGenResult.OK;
                bool genRes = true;

                Tbl606.Level level = (m_t606 != null) ? (Tbl606.Level)(m_t606.type) : Tbl606.Level.Number;
                if (level == Tbl606.Level.Building)
                {
                    Log.AddContextDetail(m_t606.name, level.ToString());

                    if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                    {
                        Log.ErrMsg("unable to start strip on page");
                        rptGenRes = RptGenResult.PartFailed;
                        return true;
                    }

                    m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);
                    ReportTable rptTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (rptTable == null)
                        return false;

                    List<Font> defaultFontList = new List<Font>(2);
                    defaultFontList.Add(m_arial);
                    defaultFontList.Add(m_arialSmall);
                    rptTable.DefaultTextFonts = defaultFontList;

                    List<Font> boldFontList = new List<Font>(3);
                    boldFontList.Add(m_arialBold);
                    boldFontList.Add(m_arial);
                    boldFontList.Add(m_arialSmall);

                    rptTable.NewColumn(7.0f, ReportUnits.Inches);
                    int rowIdx = rptTable.NewRow();
                    String line = TextLib.Txt.TMGB_ID + ": " + m_t606.field4;
                    rptTable.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ROOM_NUM + ": " + m_t606.field5;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.TMGB_INFO + ": " + m_t606.field6;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.BUILDING_ID + ": " + m_t606.name;
                    rptTable.Cell[rowIdx, 0].SetText(line);

                    genRes = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return genRes;
            }
        }

        /// <summary>
        /// Same return rules for a room row. Firestop ID comes first in bold, then firestop info,
        /// room ID and room number.
        /// </summary>
        private bool GetFirestopSection(ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating firestopping location report for telecom room "))
            {
                rptGenRes = RptGenResult.OK;
                bool genRes = true;

                Tbl606.Level level = (m_t606 != null) ? (Tbl606.Level)(m_t606.type) : Tbl606.Level.Number;
                if (level == Tbl606.Level.Room)
                {
                    Log.AddContextDetail(m_t606.name, level.ToString());

                    if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                    {
                        Log.ErrMsg("unable to start strip on page");
                        rptGenRes = RptGenResult.PartFailed;
                        return true;
                    }

                    m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);
                    ReportTable rptTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                    if (rptTable == null)
                        return false;

                    List<Font> defaultFontList = new List<Font>(2);
                    defaultFontList.Add(m_arial);
                    defaultFontList.Add(m_arialSmall);
                    rptTable.DefaultTextFonts = defaultFontList;

                    List<Font> boldFontList = new List<Font>(3);
                    boldFontList.Add(m_arialBold);
                    boldFontList.Add(m_arial);
                    boldFontList.Add(m_arialSmall);

                    rptTable.NewColumn(7.0f, ReportUnits.Inches);
                    int rowIdx = rptTable.NewRow();
                    String line = TextLib.Txt.FIRESTOP_ID + ": " + m_t606.field9;
                    rptTable.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.FIRESTOP_INFO + ": " + m_t606.field10;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ROOM_ID + ": " + m_t606.name;
                    rptTable.Cell[rowIdx, 0].SetText(line);
                    rowIdx = rptTable.NewRow();
                    line = TextLib.Txt.ROOM_NUM + ": " + m_t606.field7;
                    rptTable.Cell[rowIdx, 0].SetText(line);

                    genRes = FinishTopHorzStrip(false, ref rptGenRes);
                }

                return genRes;
            }
        }

        /// <summary>
        /// Prints the building in two phases that share m_partial606Index2: a header table with ID,
        /// location, contact and hours, then a list of its rooms with ID and number. The list can
        /// be split across pages.
        /// </summary>
        private bool GetBuildingSection(ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating building admin report"))
            {
                rptGenRes = RptGenResult.OK;
                bool genRes = true;

                Tbl606.Level level = (m_t606 != null) ? (Tbl606.Level)(m_t606.type) : Tbl606.Level.Number;
                if (level == Tbl606.Level.Building)
                {
                    Log.AddContextDetail(m_t606.name, level.ToString());
                    // Recursive606 moves the cursor, so the building's hash is saved and found
                    // again before its fields are printed.
                    int savedHash = m_t606.hash;
                    List<Int32> hashList = new List<Int32>();
                    Recursive606(1, m_t606.hash, Tbl606.Level.Room, Tbl606.Level.Building, hashList);
                    m_t606.FindNode(savedHash);

                    int idx;
                    // The header is printed only when no room list is being resumed, so a
                    // continued building does not repeat it.
                    if (m_partial606Index2 == -1)
                    {
                        if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                        {
                            Log.ErrMsg("unable to start strip on page");
                            rptGenRes = RptGenResult.PartFailed;
                            return true;
                        }

                        // The header sits directly against the room list when rooms follow, and
                        // gets a 0.15 inch gap when it stands alone.
                        float blankLine = (hashList.Count > 0) ? 0.0f : 0.15f;
                        m_page.SetSpacingToNextStrip(blankLine, ReportUnits.Inches);
                        ReportTable rptTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (rptTable == null)
                            return false;

                        List<Font> defaultFontList = new List<Font>(2);
                        defaultFontList.Add(m_arial);
                        defaultFontList.Add(m_arialSmall);
                        rptTable.DefaultTextFonts = defaultFontList;

                        List<Font> boldFontList = new List<Font>(3);
                        boldFontList.Add(m_arialBold);
                        boldFontList.Add(m_arial);
                        boldFontList.Add(m_arialSmall);

                        rptTable.NewColumn(7.0f, ReportUnits.Inches);
                        int rowIdx = rptTable.NewRow();
                        String line = TextLib.Txt.BUILDING_ID + ": " + m_t606.name;
                        rptTable.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                        rptTable.Cell[rowIdx, 0].SetText(line);
                        rowIdx = rptTable.NewRow();
                        line = TextLib.Txt.LOCATION + ": " + m_t606.field1;
                        // CRLF pairs in the location become spaces so the value sits in a single
                        // text line.
                        line = line.Replace("\r\n", " ");
                        rptTable.Cell[rowIdx, 0].SetText(line);
                        rowIdx = rptTable.NewRow();
                        line = TextLib.Txt.CONTACT + ": " + m_t606.field2;
                        rptTable.Cell[rowIdx, 0].SetText(line);
                        rowIdx = rptTable.NewRow();
                        line = TextLib.Txt.ACCESS_HOURS + ": " + m_t606.field3;
                        rptTable.Cell[rowIdx, 0].SetText(line);

                        genRes = FinishTopHorzStrip(false, ref rptGenRes);
                        // A header that does not fit returns false with m_partial606Index2 still
                        // -1, so the whole building, header included, is retried on the next page.
                        if (!genRes)
                            return false;
                    }

                    idx = (m_partial606Index2 >= 0) ? m_partial606Index2 : 0;

                    if (idx < hashList.Count)
                    {
                        if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                        {
                            Log.ErrMsg("unable to start strip on page for rooms assigned to building");
                            rptGenRes = RptGenResult.PartFailed;
                            return true;
                        }

                        m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);
                        // The usable rectangle is taken before the table is made. After every
                        // added row, the table's full height is compared with it.
                        RectangleF useRect = m_page.GetUsableRect();
                        ReportTable rptTable2 = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (rptTable2 == null)
                            return false;
                        List<Font> defaultFontList = new List<Font>(2);
                        defaultFontList.Add(m_arial);
                        defaultFontList.Add(m_arialSmall);
                        rptTable2.DefaultTextFonts = defaultFontList;

                        rptTable2.NewColumn(7f, ReportUnits.Inches);
                        // Reset before the loop so that only a break leaves a resume index behind.
                        m_partial606Index2 = -1;
                        for (; idx < hashList.Count; ++idx)
                        {
                            Int32 hash = hashList[idx];
                            m_t606.FindNode(hash);

                            int rowIdx = rptTable2.NewRow();
                            String line = TextLib.Txt.ROOM_ID + ": " + m_t606.name;
                            rptTable2.Cell[rowIdx, 0].SetText(line);
                            // An overflow on the ID row removes just that row. An overflow on the
                            // number row removes both, so a room's two rows stay together. For
                            // example, 30 rooms where room 18's number row overflows keep rooms 0
                            // to 17 and store 18. The next page skips the header and continues at
                            // room 18.
                            if (rptTable2.GetHeight() > useRect.Height)
                            {
                                rptTable2.RemoveLastRow();
                                m_partial606Index2 = idx;
                                break;
                            }

                            rowIdx = rptTable2.NewRow();
                            line = TextLib.Txt.ROOM_NUM + ": " + m_t606.field7;
                            rptTable2.Cell[rowIdx, 0].SetText(line);
                            if (rptTable2.GetHeight() > useRect.Height)
                            {
                                rptTable2.RemoveLastRow();
                                rptTable2.RemoveLastRow();
                                m_partial606Index2 = idx;
                                break;
                            }
                        }

                        FinishTopHorzStrip(true, ref rptGenRes);

                        // False while rooms remain makes Report606Page keep this building as its
                        // resume point.
                        return m_partial606Index2 == -1;
                    }

                    // With no rooms left to list, the building is complete and the header state is
                    // reset for the next node.
                    m_partial606Index2 = -1;
                }

                return genRes;
            }
        }

        /// <summary>
        /// Same two-phase layout one level up: a site header with ID, location, contact and hours,
        /// then its buildings as ID and location row pairs. Both phases share m_partial606Index2
        /// with the building section.
        /// </summary>
        private bool GetSiteSection(ref RptGenResult rptGenRes)
        {
            using (Log.StartContext("Generating TMGB Record report for building "))
            {
                rptGenRes = RptGenResult.OK;
                bool genRes = true;

                Tbl606.Level level = (m_t606 != null) ? (Tbl606.Level)(m_t606.type) : Tbl606.Level.Number;
                if (level == Tbl606.Level.Site)
                {
                    Log.AddContextDetail(m_t606.name, level.ToString());
                    // The cursor is restored to the site after the building scan, because the
                    // header reads the site's fields.
                    int savedHash = m_t606.hash;
                    List<Int32> hashList = new List<Int32>();
                    Recursive606(1, m_t606.hash, Tbl606.Level.Building, Tbl606.Level.Site, hashList);
                    m_t606.FindNode(savedHash);

                    int idx;
                    if (m_partial606Index2 == -1)
                    {
                        if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                        {
                            Log.ErrMsg("unable to start strip on page");
                            rptGenRes = RptGenResult.PartFailed;
                            return true;
                        }

                        // No gap when a building list follows the header, and 0.15 inch when the
                        // header stands alone.
                        float blankLine = (hashList.Count > 0) ? 0.0f : 0.15f;
                        m_page.SetSpacingToNextStrip(blankLine, ReportUnits.Inches);
                        ReportTable rptTable = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (rptTable == null)
                            return false;

                        List<Font> defaultFontList = new List<Font>(2);
                        defaultFontList.Add(m_arial);
                        defaultFontList.Add(m_arialSmall);
                        rptTable.DefaultTextFonts = defaultFontList;

                        List<Font> boldFontList = new List<Font>(3);
                        boldFontList.Add(m_arialBold);
                        boldFontList.Add(m_arial);
                        boldFontList.Add(m_arialSmall);

                        rptTable.NewColumn(7.0f, ReportUnits.Inches);
                        int rowIdx = rptTable.NewRow();
                        String line = TextLib.Txt.SITE_ID + ": " + m_t606.name;
                        rptTable.Cell[rowIdx, 0].OverrideDefaultFonts(boldFontList);
                        rptTable.Cell[rowIdx, 0].SetText(line);
                        rowIdx = rptTable.NewRow();
                        line = TextLib.Txt.LOCATION + ": " + m_t606.field1;
                        line = line.Replace("\r\n", " ");
                        rptTable.Cell[rowIdx, 0].SetText(line);
                        rowIdx = rptTable.NewRow();
                        line = TextLib.Txt.CONTACT + ": " + m_t606.field2;
                        rptTable.Cell[rowIdx, 0].SetText(line);
                        rowIdx = rptTable.NewRow();
                        line = TextLib.Txt.ACCESS_HOURS + ": " + m_t606.field3;
                        rptTable.Cell[rowIdx, 0].SetText(line);

                        genRes = FinishTopHorzStrip(false, ref rptGenRes);
                        // A header that does not fit leaves m_partial606Index2 at -1, so the next
                        // page starts the site over, header included.
                        if (!genRes)
                        {
                            return false;
                        }
                    }

                    // Resumes the building list where the previous page stopped, or at 0 right
                    // after the header.
                    idx = (m_partial606Index2 >= 0) ? m_partial606Index2 : 0;

                    if (idx < hashList.Count)
                    {
                        if (m_page.StartStrip(ReportPageStrip.Orientation.Horizontal) == false)
                        {
                            Log.ErrMsg("unable to start strip on page for buidlings assigned to site");
                            rptGenRes = RptGenResult.PartFailed;
                            return true;
                        }

                        m_page.SetSpacingToNextStrip(0.15f, ReportUnits.Inches);

                        RectangleF useRect = m_page.GetUsableRect();
                        ReportTable rptTable2 = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
                        if (rptTable2 == null)
                            return false;

                        List<Font> defaultFontList = new List<Font>(2);
                        defaultFontList.Add(m_arial);
                        defaultFontList.Add(m_arialSmall);
                        rptTable2.DefaultTextFonts = defaultFontList;

                        rptTable2.NewColumn(7f, ReportUnits.Inches);
                        m_partial606Index2 = -1;
                        for (; idx < hashList.Count; ++idx)
                        {
                            Int32 hash = hashList[idx];
                            m_t606.FindNode(hash);

                            int rowIdx = rptTable2.NewRow();

                            String line = TextLib.Txt.BUILDING_ID + ": " + m_t606.name;
                            rptTable2.Cell[rowIdx, 0].SetText(line);
                            // As with rooms, an overflow on the location row removes both of that
                            // building's rows. The building then starts the next page with its ID
                            // and location together.
                            if (rptTable2.GetHeight() > useRect.Height)
                            {
                                rptTable2.RemoveLastRow();
                                m_partial606Index2 = idx;
                                break;
                            }

                            rowIdx = rptTable2.NewRow();
                            line = TextLib.Txt.LOCATION + ": " + m_t606.field1;
                            // Location text in the list also has its CRLF pairs turned into
                            // spaces.
                            line = line.Replace("\r\n", " ");
                            rptTable2.Cell[rowIdx, 0].SetText(line);
                            if (rptTable2.GetHeight() > useRect.Height)
                            {
                                rptTable2.RemoveLastRow();
                                rptTable2.RemoveLastRow();
                                m_partial606Index2 = idx;
                                break;
                            }
                        }

                        FinishTopHorzStrip(true, ref rptGenRes);

                        // False while buildings remain keeps this site as Report606Page's resume
                        // point.
                        return (m_partial606Index2 == -1);
                    }

                    // No buildings left to list, so the next node starts with its header.
                    m_partial606Index2 = -1;
                }

                return genRes;
            }
        }
        #endregion 606 Reports



    }
}
