/*
 * Writes tester records to comma-separated text files in two layouts: a detailed export whose
 * columns are switched on and off by the MySettings flags, and a fixed 134-column statistics
 * export. A caller opens a file with Start or StartStats, writes a header (HeaderLine, or the
 * three StatsHeaderLine rows through StatsHeader), writes one or more rows per record with
 * OutputCsvLine or OutputStatsLine, and closes with Finish. Every cell goes through OutputItem or
 * OutputSep, and both append the separator after each cell. A row therefore lines up with its
 * header only when each branch writes or pads exactly as many cells as the header block it sits
 * under. The open writer, the current record and the column counts captured while writing the
 * header are kept in fields and shared across these calls.
 */
using LinkWare;
using LinkWareData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using TesterInterfaceBase;
using TextLib;
using static TesterInterfaceBase.MpoLossTest;

namespace LinkWare
{
  /// <summary>
  /// Holds one open output file at a time and can be reused across Start and Finish pairs.
  /// m_isFirstHeader is only set true at construction, so the automatic header is written at most
  /// once per instance.
  /// </summary>
  public class CsvWriter
  {
    // Output .csv format ******************************************************
    private TestRecord m_testRec;
    /// <summary>
    /// True until a header has been written, either by OutputCsvLine or by a direct HeaderLine
    /// call; both clear it.
    /// </summary>
    private bool m_isFirstHeader = true;
    /// <summary>
    /// Write-only way to set the record in m_testRec, which every Output helper reads instead of
    /// taking the record as a parameter. OutputCsvLine and OutputStatsLine overwrite it with their
    /// own argument on each call.
    /// </summary>
    public TestRecord TRec 
    { 
      set 
      { 
        m_testRec = value; 
      } 
    }
    // ---

    private string m_filePath;
    /// <summary>
    /// Null while no file is open. Start and StartStats create it, and Finish disposes it and sets
    /// it back to null; OutputCsvLine and OutputStatsLine return false while it is null. m_filePath
    /// keeps the path because Finish reopens the file by name to rewrite it.
    /// </summary>
    private StreamWriter m_streamWriter;
    /// <summary>
    /// Separator appended after every cell. Finish also builds its trailing-separator pattern from
    /// it.
    /// </summary>
    private string m_sep;

    /// <summary>
    /// Number of event slots per OTDR trace. HeaderOtdrDetail and both event writers loop this many
    /// times, so all three stay the same width only while they share this constant.
    /// </summary>
    const int OTDR_EVENT_COUNT = 15;

    // for statistic export
    private long m_countLocation;
    
    /// <summary>
    /// Counts the cells written by OutputItem; OutputSep does not add to it. HeaderLine resets it
    /// to zero after the common block, so by the LinkIQ header it holds the number of copper, fiber
    /// and CertiFiberMax header cells. During data rows it keeps growing and is not read.
    /// </summary>
    private int m_column;
    /// <summary>
    /// Snapshot of m_column taken just before the LinkIQ header. OutputLinkIQ writes this many
    /// empty cells so that LinkIQ values start under their own header cells. It stays 0 when that
    /// header block is not written.
    /// </summary>
    private int m_linkIQColumn;
    /// <summary>
    /// Number of DNS ping groups the LinkIQ header lists, for IPv4 here and IPv6 on the next field.
    /// They are set only by HeaderLine and reused by OutputLIQSwitchTest, so header and rows loop
    /// the same number of times.
    /// </summary>
    private int m_dnsIpv4Count;
    private int m_dnsIpv6Count;

    /// <summary>
    /// Sets the separator at once, so every other method can rely on m_sep being set.
    /// </summary>
    public CsvWriter()
    {
      SetDataSeperator();
    }

    /// <summary>
    /// Always selects a comma; no other separator is chosen anywhere in this class.
    /// </summary>
    public void SetDataSeperator()
    {
      m_sep = ",";
    }

    // Output .csv format ******************************************************

    public bool Start(string path)
    {
      // Open output data file
      if (string.IsNullOrEmpty(path))
      {
        // An empty or null path returns false before m_filePath or the writer are touched.
        return false;
      }
      m_filePath = path;
      // If opening fails, the catch disposes whatever writer the field still holds and returns
      // false. m_streamWriter is left null, so later row writes return false instead of throwing.
      try
      {
        // FileMode.Create truncates an existing file, so a previous export at the same path is
        // replaced.
        var stream = new FileStream(m_filePath, FileMode.Create, FileAccess.Write);
        
        // Encoding.UTF8 writes a byte-order mark at the start of the file. The statistics file
        // uses ISO-8859-1 instead, and Finish reads that one back with the same encoding.
        m_streamWriter = new StreamWriter(stream, Encoding.UTF8);
      }
      catch { if (m_streamWriter != null) { m_streamWriter.Dispose(); m_streamWriter = null; } return false; }
      return true;
    }

    /// <summary>
    /// Writes the rows for one record. It returns true on success and false when there is no
    /// record, no open file, or a write threw. The first call also writes the header. Four branches
    /// are chosen by copper or fiber, platform and tester type, and each is also gated by its
    /// MySettings flag, so a record can produce no row at all.
    /// </summary>
    public bool OutputCsvLine(TestRecord rec)
    {
      // Stored in the field because all Output helpers read m_testRec rather than a parameter.
      m_testRec = rec;
      if (m_testRec == null || m_streamWriter == null)
      { 
        return false; 
      }

      // Brief[0] is read before the try block below, so an exception here propagates to the caller
      // instead of being reported through Err.Display. The value is only used for the header
      // decision.
      TestBrief testBrief = m_testRec.GetMetaData().Brief[0];

      // The automatic header is built with HeaderLine(0, 0), that is without DNS ping columns. A
      // caller that wants those columns calls HeaderLine with the counts before the first record;
      // that clears m_isFirstHeader and skips this block. A first record whose test type is
      // SwitchAndPoe writes no header here but still clears the flag.
      if (m_isFirstHeader)
      {
        // build the header with the first record
        if(testBrief.TestType.ToString()!="SwitchAndPoe")
          HeaderLine(0, 0); 
        m_isFirstHeader = false;
        // ---
      }

      // Any exception in the branches is reported as a non-fatal file write error and the method
      // returns false. Cells already written for the row stay in the file without a line end.
      try
      {
        // Output of cu and fiber record separately ****
        if (MySettings.CsvCuRecs == true && m_testRec.IsFiber() == false && m_testRec.GetMetaData().Platform != ResultPlatform.LinkIQ)
        {
          // Copper rows contain the summary cells, then the copper groups, then the line end.
          // LinkIQ copper records are left to the last branch.
          OutputSummary(false, 0);
          OutputCopper();
          m_streamWriter.WriteLine();
        }

        // Fiber rows for every tester type except CertiFiberMax, which has its own branch below.
        if (MySettings.CsvFibRecs == true && m_testRec.IsFiber() == true && m_testRec.GetMetaData().TesterType != "CertiFiberMax")
        {
          // A record with multi-fiber data writes one row per fiber and returns from inside this
          // block, so it never reaches the single-row output below.
          var fiberResult = m_testRec as IFiberResult;
          if (fiberResult != null && (fiberResult.HasMultiTest() == true))
          {
            // Got to handle multi fiber data (TRC or MPO)
            MultiFiberTest mfEnd1 = fiberResult.GetMultiTest(FiberEnd.End1);
            // End2 may be null. OutputMultiFiber then writes empty cells for the second end.
            MultiFiberTest mfEnd2 = fiberResult.GetMultiTest(FiberEnd.End2);
            if (mfEnd1 != null)
            {
              // The fiber count comes from End1 only, and End2 is indexed with the same positions.
              int fiberCount = mfEnd1.FiberCount;

              // Special route for Arroyo 4-Pin: look for fibers with overall "TC" and send them to the back of the array
              List<int> tcList = new List<int>();
              // Collects fibers whose End1 measurement is a test coupler or missing; a null
              // measurement counts the same as a test coupler. Example: a 12-fiber test with
              // fibers 0, 1, 10 and 11 in that state gives tcList [0, 1, 10, 11].
              for (int i = 0; i < fiberCount; i++)
              {
                SingleMeasurement sm = mfEnd1.GetMsmt(i, false);
                if (sm != null)
                {
                  if (sm.Measured.Qualify == MeasParam.ValueQualify.TestCoupler)
                  {
                    tcList.Add(i);
                  }
                }
                else
                {
                  tcList.Add(i);
                }
              }

              // Fibers are skipped only when exactly four are in tcList. With 12 fibers and 4 such
              // fibers, 8 rows are written; with 3 or 5 such fibers, all 12 rows are written.
              for (int i = 0; i < fiberCount; i++)
              {
                // Hide the test coupler fibers when exactly 4 of them are found
                if (tcList.Count != 4 || !tcList.Contains(i))
                {
                  // The 1-based fiber number becomes a two-digit suffix of the cable ID, so index
                  // 0 gives -01.
                  OutputSummary(true, i + 1);  //fiberIndex1... (+1)

                  // Fiber rows pad every enabled copper group with empty cells so the fiber
                  // columns land under their header. The counts mirror HeaderLine: 39 overall
                  // cells, 4 or 6 per scalar group, and three cells per pair per end for each
                  // frequency group. For example, NEXT with 6 pairs and two ends gives 36.
                  if (MySettings.CsvCuRecs == true)
                  {
                    if (MySettings.CsvCuOverall == true)
                      OutputSep(39);
                    if (MySettings.CsvProp == true)
                      OutputSep(4);
                    if (MySettings.CsvRes == true)
                      OutputSep(4);
                    if (MySettings.CsvURes == true)
                      OutputSep(4);
                    if (MySettings.CsvUP2PRes == true)
                      OutputSep(6);
                    if (MySettings.CsvIL == true)
                      OutputSep(12);
                    if (MySettings.CsvNEXT == true)
                      OutputSep(36);
                    if (MySettings.CsvPSNEXT == true)
                      OutputSep(24);
                    if (MySettings.CsvACRN == true)
                      OutputSep(36);
                    if (MySettings.CsvPSACRN == true)
                      OutputSep(24);
                    if (MySettings.CsvRL == true)
                      OutputSep(24);
                    if (MySettings.CsvACRF == true)
                      OutputSep(72);
                    if (MySettings.CsvPSACRF == true)
                      OutputSep(24);
                    if (MySettings.CsvTCL == true)
                      OutputSep(24);
                    if (MySettings.CsvTCTL == true)
                      OutputSep(24);
                    if (MySettings.CsvCDNEXT == true)
                      OutputSep(72);
                    if (MySettings.CsvCMRL == true)
                      OutputSep(24);
                    if (MySettings.CsvELTCTL == true)
                      OutputSep(24);
                  }

                  // Writes the fiber's headroom, OLTS loss and power columns. No OTDR cells are
                  // written on multi-fiber rows, so those rows end before the OTDR columns.
                  OutputMultiFiber(mfEnd1, mfEnd2, i);
                  m_streamWriter.WriteLine();
                }
              }
              // Returns without reaching the CertiFiberMax or LinkIQ branches. Neither would apply
              // to this record: the first excludes this tester type and the second needs a
              // non-fiber record.
              return true;
            }
          }

          // Single-row fiber output. It is also reached when the record has multi-fiber data but
          // no End1 multi-fiber test.
          OutputSummary(false, 0);
          // Same copper padding as in the multi-fiber loop; both copies have to stay in step with
          // HeaderLine.
          if (MySettings.CsvCuRecs == true)
          {
            if (MySettings.CsvCuOverall == true)
              OutputSep(39);
            if (MySettings.CsvProp == true)
              OutputSep(4);
            if (MySettings.CsvRes == true)
              OutputSep(4);
            if (MySettings.CsvURes == true)
              OutputSep(4);
            if (MySettings.CsvUP2PRes == true)
              OutputSep(6);
            if (MySettings.CsvIL == true)
              OutputSep(12);
            if (MySettings.CsvNEXT == true)
              OutputSep(36);
            if (MySettings.CsvPSNEXT == true)
              OutputSep(24);
            if (MySettings.CsvACRN == true)
              OutputSep(36);
            if (MySettings.CsvPSACRN == true)
              OutputSep(24);
            if (MySettings.CsvRL == true)
              OutputSep(24);
            if (MySettings.CsvACRF == true)
              OutputSep(72);
            if (MySettings.CsvPSACRF == true)
              OutputSep(24);
            if (MySettings.CsvTCL == true)
              OutputSep(24);
            if (MySettings.CsvTCTL == true)
              OutputSep(24);
            if (MySettings.CsvCDNEXT == true)
              OutputSep(72);
            if (MySettings.CsvCMRL == true)
              OutputSep(24);
            if (MySettings.CsvELTCTL == true)
              OutputSep(24);
          }
          // Always true inside this branch, which already required CsvFibRecs. The order OLTS,
          // power, OTDR matches the order of the fiber header.
          if (MySettings.CsvFibRecs == true)
          {
            OutputFiberOlts();
            OutputFiberPower();
            OutputFiberOtdr();
          }
          m_streamWriter.WriteLine();
        }

        // CertiFiberMax rows use the same summary and copper padding, then the generic fiber
        // columns, then their own block. This follows the order of the header sections.
        if(MySettings.CsvCertiFibMaxRecs==true && m_testRec.IsFiber() && m_testRec.GetMetaData().TesterType== "CertiFiberMax")
        {
          OutputSummary(false, 0);
          if (MySettings.CsvCuRecs == true)
          {
            if (MySettings.CsvCuOverall == true)
             OutputSep(39);
            if (MySettings.CsvProp == true)
              OutputSep(4);
            if (MySettings.CsvRes == true)
              OutputSep(4);
            if (MySettings.CsvURes == true)
              OutputSep(4);
            if (MySettings.CsvUP2PRes == true)
              OutputSep(6);
            if (MySettings.CsvIL == true)
              OutputSep(12);
            if (MySettings.CsvNEXT == true)
              OutputSep(36);
            if (MySettings.CsvPSNEXT == true)
              OutputSep(24);
            if (MySettings.CsvACRN == true)
              OutputSep(36);
            if (MySettings.CsvPSACRN == true)
              OutputSep(24);
            if (MySettings.CsvRL == true)
              OutputSep(24);
            if (MySettings.CsvACRF == true)
              OutputSep(72);
            if (MySettings.CsvPSACRF == true)
              OutputSep(24);
            if (MySettings.CsvTCL == true)
              OutputSep(24);
            if (MySettings.CsvTCTL == true)
              OutputSep(24);
            if (MySettings.CsvCDNEXT == true)
              OutputSep(72);
            if (MySettings.CsvCMRL == true)
              OutputSep(24);
            if (MySettings.CsvELTCTL == true)
              OutputSep(24);

          }

          // Fills or pads the generic fiber columns so that the CertiFiberMax block that follows
          // starts under its own header.
          if (MySettings.CsvFibRecs == true)
          {
            OutputFiberOlts();
            OutputFiberPower();
            OutputFiberOtdr();
          }
          // Writes the CertiFiberMax overall and detail block last, matching its place after the
          // fiber header sections.
          OutputCertiFiberMaxOlts();
          m_streamWriter.WriteLine();
        }

        // LinkIQ copper rows write no copper group cells. OutputLinkIQ itself skips the copper and
        // fiber header columns using m_linkIQColumn.
        if (MySettings.CsvCuRecs == true && m_testRec.IsFiber() == false && m_testRec.GetMetaData().Platform == ResultPlatform.LinkIQ) 
        {
          OutputSummary(false, 0);
          OutputLinkIQ();
          m_streamWriter.WriteLine();
        }
        // ---
        return true;
      }
      catch (Exception ex)
      {
        // Both text arguments carry the exception message.
        Err.Display(ErrorID.FileWriteErr, ErrSeverity.NonFatal, ex.Message, ex.Message);
      }

      return false;
    }
    // *************************************************************************

    public bool Finish(bool statFile)
    {
      // Closes output file
      if (m_streamWriter != null)
      {
        // Closes and drops the writer first. For a statistics file it then reads the whole file
        // back and writes it again without the separator that OutputItem leaves at the end of each
        // line.
        try
        {
          m_streamWriter.Close();
          m_streamWriter.Dispose();
          m_streamWriter = null;

          // Only the statistics export is rewritten; the detailed export keeps a trailing
          // separator on every row.
          if (statFile)
          {
            // Fix trailing ","
            var enc = Encoding.GetEncoding("ISO-8859-1");
            // Read with the same ISO-8859-1 encoding that StartStats wrote with, so every byte
            // maps back to the same character.
            var sr = new StreamReader(m_filePath, enc);
            String str;
            str = sr.ReadToEnd();
            sr.Close();
            // Matches a separator directly before CR LF, the line end WriteLine emits on Windows.
            // Only one separator is removed per line end: a line ending in two empty cells,
            // ,,CRLF, keeps one comma.
            string m_s = m_sep + "\r\n";
            str = str.Replace(m_s, "\r\n");
            // Save file
            StreamWriter sw = new StreamWriter(m_filePath, false, enc);
            sw.Write(str);
            sw.Close();
            sw.Dispose();
          }
        }
        catch { m_streamWriter?.Dispose(); m_streamWriter = null; return false; }
      }
      // Also returns true when no file was open, so a second Finish call does nothing.
      return true;
    }

    /// <summary>
    /// Writes one cell: the text in double quotes, or nothing when the text is null, empty or equal
    /// to Tbl606.NotSet. The separator follows in both cases. Every call counts toward m_column,
    /// which the header uses to locate the LinkIQ block.
    /// </summary>
    private void OutputItem(string s)
    {
      // Output a text cell
      if (!string.IsNullOrEmpty(s) && s.CompareTo(LinkWareData.Tbl606.NotSet) != 0)
      {
        m_streamWriter.Write('"' + s + '"');
      }
      m_streamWriter.Write(m_sep);
      m_column++;
    }

    /// <summary>
    /// Writes n empty cells; n of zero or less writes nothing. Unlike OutputItem, it does not add
    /// to m_column.
    /// </summary>
    private void OutputSep(int n)
    { 
      // Output cell separators
      for (int i = 1; i <= n; i++)
      {
        m_streamWriter.Write(m_sep);
      }
    }

    /// <summary>
    /// Writes the column names for the detailed export in the order the row writers fill them:
    /// cable ID, common data, copper groups, fiber OLTS and power, OTDR, CertiFiberMax, then the
    /// LinkIQ block. The two counts set how many DNS ping groups the LinkIQ section lists, and they
    /// are kept for the rows.
    /// </summary>
    public void HeaderLine(int dnsIpv4Count, int dnsIpv6Count)
    {
      m_dnsIpv4Count = dnsIpv4Count;
      m_dnsIpv6Count = dnsIpv6Count;
      // Clearing the flag here lets a caller write the header itself before the first record;
      // OutputCsvLine then skips its own header.
      m_isFirstHeader = false;

      OutputItem("Cable ID");

      // Common Data
      if (MySettings.CsvCommon == true)
      {
        // These 38 cells match what OutputSummary writes when CsvCommon is on.
        OutputItem("Tester Type");
        OutputItem("Main S/N");
        OutputItem("Remote S/N");
        OutputItem("Main Adapter");
        OutputItem("Remote Adapter");
        OutputItem("Main Adapter S/N");        
        OutputItem("Remote Adapter S/N");
        OutputItem("SW Version");
        OutputItem("Test Standard");
        OutputItem("Limit Version");
        OutputItem("Cable Type");

        OutputItem("Overall Result");
        OutputItem("Date");
        OutputItem("Time");
        OutputItem("Media Type");
        OutputItem("Calibration Date");
        OutputItem("Length Meters");
        OutputItem("Length Feet");
        OutputItem("Length Result");
        OutputItem("Prop. Delay");
        OutputItem("Prop. Delay Result");
        OutputItem("Project");
        OutputItem("Site");

        OutputItem("Building");
        OutputItem("Floor");
        OutputItem("Room");
        OutputItem("Rack");
        OutputItem("Patch");
        OutputItem("Record Type");
        OutputItem("Outlet Location");
        OutputItem("Outlet Type");
        OutputItem("Outlet ID");
        OutputItem("Faceplate");
        OutputItem("Links");
        OutputItem("Pathway");

        OutputItem("User");
        OutputItem("Service Record");
        OutputItem("Operator");
      }
      // ---

      m_column = 0;
      // Copper Test Record Header
      if (MySettings.CsvCuRecs == true)
      {
        // m_column was reset just above, so it counts from the copper groups onward. The cable ID
        // and common cells are left out because OutputSummary writes them on every row before
        // OutputLinkIQ pads.
        if (MySettings.CsvCuOverall == true)
        {    
          // These 39 cells set the padding count that fiber rows use for CsvCuOverall.
          OutputItem("NVP");
          OutputItem("Wire Map1");
          OutputItem("Wire Map2");
        
          OutputItem("Delay Skew");
          OutputItem("Delay Skew Result");
          OutputItem("Resistance");
          OutputItem("Resistance Result");
          OutputItem("Resistance Unbalance");
          OutputItem("Resistance Unbalance Result");
          OutputItem("Resistance P2P Unbalance");
          OutputItem("Resistance P2P Unbalance Result");

          OutputItem("Impedance");
          OutputItem("Impedance Result");
          OutputItem("Insertion Loss Margin");
          OutputItem("Insertion Loss Result");
          OutputItem("NEXT Margin");
          OutputItem("NEXT Result");
          OutputItem("PSNEXT Margin");
          OutputItem("PSNEXT Result");
          OutputItem("ACR-N Margin");
          OutputItem("ACR-N Result");
          OutputItem("PSACR-N Margin");
          OutputItem("PSACR-N Result");
          
          OutputItem("RL Margin");
          OutputItem("RL Result");
          OutputItem("ACR-F Margin");
          OutputItem("ACR-F Result");
          OutputItem("PSACR-F Margin");
          OutputItem("PSACR-F Result");
          OutputItem("TCL Margin");
          OutputItem("TCL Result");
          OutputItem("TCTL Margin");
          OutputItem("TCTL Result");
          OutputItem("CDNEXT Margin");
          OutputItem("CDNEXT Result");
          OutputItem("CMRL Margin");
          OutputItem("CMRL Result");
          OutputItem("ELTCTL Margin");
          OutputItem("ELTCTL Result");
        }

        if (MySettings.CsvProp == true)
        {
          OutputItem("Prop. Delay 12");
          OutputItem("Prop. Delay 36");
          OutputItem("Prop. Delay 45");
          OutputItem("Prop. Delay 78");
        }

        if (MySettings.CsvRes == true)
        {
          OutputItem("Resistance 12");
          OutputItem("Resistance 36");
          OutputItem("Resistance 45");
          OutputItem("Resistance 78");
        }

        if (MySettings.CsvURes == true)
        {
          OutputItem("Resistance Unbalance 12");
          OutputItem("Resistance Unbalance 36");
          OutputItem("Resistance Unbalance 45");
          OutputItem("Resistance Unbalance 78");
        }

        if (MySettings.CsvUP2PRes == true)
        {
          OutputItem("Resistance P2P Unbalance 12-36");
          OutputItem("Resistance P2P Unbalance 12-45");
          OutputItem("Resistance P2P Unbalance 12-78");
          OutputItem("Resistance P2P Unbalance 36-45");
          OutputItem("Resistance P2P Unbalance 36-78");
          OutputItem("Resistance P2P Unbalance 45-78");
        }

        // Each frequency group gives three cells per pair for the main end and, when hasRemote is
        // set, a second set for the remote end. The trailing totals are the counts the fiber-row
        // padding uses.
        if (MySettings.CsvIL == true)
          HeaderFreqGrp("Insertion Loss", 4, false);	// +12
        if (MySettings.CsvNEXT == true)
          HeaderFreqGrp("NEXT", 6, true); // +36
        if (MySettings.CsvPSNEXT == true)
          HeaderFreqGrp("PSNEXT", 4, true); // +24
        if (MySettings.CsvACRN == true)
          HeaderFreqGrp("ACR-N", 6, true); // +36
        if (MySettings.CsvPSACRN == true)
          HeaderFreqGrp("PSACR-N", 4, true); // +24
        if (MySettings.CsvRL == true)
          HeaderFreqGrp("RL", 4, true); // +24
        if (MySettings.CsvACRF == true)
          HeaderFreqGrp("ACR-F", 12, true); // +72
        if (MySettings.CsvPSACRF == true)
          HeaderFreqGrp("PSACR-F", 4, true); // +24
        if (MySettings.CsvTCL == true)
          HeaderFreqGrp("TCL", 4, true); // +24
        if (MySettings.CsvTCTL == true)
          HeaderFreqGrp("TCTL", 4, true); // +24
        if (MySettings.CsvCDNEXT == true)
          HeaderFreqGrp("CDNEXT", 12, true); // +72
        if (MySettings.CsvCMRL == true)
          HeaderFreqGrp("CMRL", 4, true); // +24
        if (MySettings.CsvELTCTL == true)
          HeaderFreqGrp("ELTCTL", 4, true); // +24
      }

      // Fiber Test Record Header
      if (MySettings.CsvFibRecs == true)
      {
        // Power & loss
        if (MySettings.CsvFibOverall == true)
        {
          // Four overall cells. OutputFiberOlts fills them; on multi-fiber rows OutputMultiFiber
          // writes two empty cells and the headroom pair.
          OutputItem("No. of Adapters");
          OutputItem("No. of Splices");
          OutputItem("OLTS Fiber Loss Margin");
          OutputItem("OLTS Fiber Loss Result");
        }
        if (MySettings.CsvFibDetail == true)
        {
          // 33 detail cells: 2 wavelengths, 16 OLTS loss cells, 7 connector counts and 8 power
          // cells. OutputFiberOlts followed by OutputFiberPower, and OutputMultiFiber, produce the
          // same layout.
          OutputItem("OLTS Loss WL1 Wavelength");
          OutputItem("OLTS Loss WL2 Wavelength");
          OutputItem("OLTS Loss Margin End1 WL1");
          OutputItem("OLTS Loss Value End1 WL1");
          OutputItem("OLTS Loss Limit End1 WL1");
          OutputItem("OLTS Loss Ref. End1 WL1");
          OutputItem("OLTS Loss Margin End1 WL2");
          OutputItem("OLTS Loss Value End1 WL2");
          OutputItem("OLTS Loss Limit End1 WL2");
          OutputItem("OLTS Loss Ref. End1 WL2");
          OutputItem("OLTS Loss Margin End2 WL1");
          OutputItem("OLTS Loss Value End2 WL1");
          OutputItem("OLTS Loss Limit End2 WL1");
          OutputItem("OLTS Loss Ref. End2 WL1");
          OutputItem("OLTS Loss Margin End2 WL2");
          OutputItem("OLTS Loss Value End2 WL2");
          OutputItem("OLTS Loss Limit End2 WL2");
          OutputItem("OLTS Loss Ref. End2 WL2");
          OutputItem("OLTS SC or ST");
          OutputItem("OLTS LC");
          OutputItem("OLTS LC Low Loss");
          OutputItem("OLTS LC Ultra Low Loss");
          OutputItem("OLTS MPO");
          OutputItem("OLTS MPO Low Loss");
          OutputItem("OLTS MPO Ultra Low Loss");
          OutputItem("Power Wavelength End1 WL1");
          OutputItem("Power End1 WL1");
          OutputItem("Power Wavelength End1 WL2");
          OutputItem("Power End1 WL2");
          OutputItem("Power Wavelength End2 WL1");
          OutputItem("Power End2 WL1");
          OutputItem("Power Wavelength End2 WL2");
          OutputItem("Power End2 WL2");
        }

        // OTDR traces
        if (MySettings.CsvFibOverall == true)
        {
          // 40 cells for each of the three trace types, 120 in all.
          HeaderOtdrSummary();
        }
        if (MySettings.CsvFibDetail == true)
        {
          // 15 events of 40 cells for each of three trace types, 1800 cells in all.
          HeaderOtdrDetail();
        }
      }
      // --- Fiber - End.

      // --- CertiFiberMax
      if (MySettings.CsvCertiFibMaxRecs == true)
      {

        // Header for Power & loss
        if (MySettings.CsvCertiFiberMax_Overall == true)
        {
          // 32 overall cells for the CertiFiberMax block.
          OutputItem("No. of Adapters");
          OutputItem("No. of Splices");
          OutputItem("Test Type");
          OutputItem("Connector Type Main");
          OutputItem("End Type Main");
          OutputItem("Pin Type Main");
          OutputItem("Polish Main");
          OutputItem("Connector Type Remote");
          OutputItem("End Type Remote");
          OutputItem("Pin Type Remote");
          OutputItem("Polish Remote");
          OutputItem("Reference Method");
          OutputItem("Expected Polarity End1");
          OutputItem("Measured Polarity End1");
          OutputItem("Porality Result End1");
          OutputItem("Expected Polarity End2");
          OutputItem("Measured Polarity End2");
          OutputItem("Porality Result End2");
          OutputItem("OLTS Loss Limit End1 WL1");
          OutputItem("OLTS Loss Limit End1 WL2");
          OutputItem("OLTS Loss Limit End2 WL1");
          OutputItem("OLTS Loss Limit End2 WL2");
          OutputItem("OLTS Result End 1");
          OutputItem("OLTS Fiber Loss Margin (Worst) E1");
          OutputItem("OLTS Fiber Loss Result (Worst) E1");
          OutputItem("OLTS Result End 2");
          OutputItem("OLTS Fiber Loss Margin (Worst) E2");
          OutputItem("OLTS Fiber Loss Result (Worst) E2");
          OutputItem("Time Left");
          OutputItem("TRC Test Count");
          OutputItem("Length Measured (m)");
          OutputItem("Length Limit (m)");
        }

        // Header for Specs list
        if (MySettings.CsvCertiFiberMax_Details == true)
        {
          // 2 wavelength cells, then 32 fibers of 8 cells for each end (256 per end), then 7
          // connector counts, 521 cells in all. OutputMpoEndData writes 4 cells per fiber and
          // wavelength, and its caller pads the rest of each 256-cell block.
          OutputItem("OLTS Loss WL1 Wavelength");
          OutputItem("OLTS Loss WL2 Wavelength");
          for (int n = 1; n <= 32; n++)
          {
            OutputItem($"OLTS Result End1 WL1 Fiber {n:00}");
            OutputItem($"OLTS Loss Margin End1 WL1 Fiber {n:00}");
            OutputItem($"OLTS Loss Value End1 WL1 Fiber {n:00}");
            OutputItem($"OLTS Loss Ref. End1 WL1 Fiber {n:00}");
            OutputItem($"OLTS Result End1 WL2 Fiber {n:00}");
            OutputItem($"OLTS Loss Margin End1 WL2 Fiber {n:00}");
            OutputItem($"OLTS Loss Value End1 WL2 Fiber {n:00}");
            OutputItem($"OLTS Loss Ref. End1 WL2 Fiber {n:00}");
          }
          
          for (int n = 1; n <= 32; n++)
          {
            OutputItem($"OLTS Result End2 WL1 Fiber {n:00}");
            OutputItem($"OLTS Loss Margin End2 WL1 Fiber {n:00}");
            OutputItem($"OLTS Loss Value End2 WL1 Fiber {n:00}");
            OutputItem($"OLTS Loss Ref. End2 WL1 Fiber {n:00}");
            OutputItem($"OLTS Result End2 WL2 Fiber {n:00}");
            OutputItem($"OLTS Loss Margin End2 WL2 Fiber {n:00}");
            OutputItem($"OLTS Loss Value End2 WL2 Fiber {n:00}");
            OutputItem($"OLTS Loss Ref. End2 WL2 Fiber {n:00}");
          }
          
          OutputItem("OLTS SC or ST");
          OutputItem("OLTS LC");
          OutputItem("OLTS LC Low Loss");
          OutputItem("OLTS LC Ultra Low Loss");
          OutputItem("OLTS MPO");
          OutputItem("OLTS MPO Low Loss");
          OutputItem("OLTS MPO Ultra Low Loss");
        }
      }
      // --- End - CertiFiberMax
      if (MySettings.CsvCuRecs || (MySettings.CsvFibRecs && (MySettings.CsvFibDetail || MySettings.CsvFibOverall)))
      {
        // The snapshot is taken before HeaderLineLIQ adds to m_column. This block is written
        // whenever copper records are on, and LinkIQ rows require CsvCuRecs, so every LinkIQ row
        // has its header.
        m_linkIQColumn = m_column;
        HeaderLineLIQ();
      }
      // One line end closes the whole header, however many sections were enabled.
      m_streamWriter.WriteLine();
    }
    /// <summary>
    /// Derives a 1-based fiber number from the entry's position in WavelengthLossDataList divided
    /// by the number of distinct wavelengths. This only holds when each fiber's entries sit next to
    /// each other in the list. Example: with two wavelengths, position 5 gives 5 / 2 = 2, that is
    /// fiber 3. Null input, an entry not found in the list, or no wavelengths give 0, which
    /// OutputMpoEndData drops.
    /// </summary>
    private int GetFiberIdFromLossData(WavelengthLossData data, MpoLossTest lt) {
      if (data == null || lt == null) return 0;
      // IndexOf returns the first equal entry, so two entries that compare equal get the same
      // fiber number.
      int dataIndex = lt.WavelengthLossDataList.IndexOf(data);
      if (dataIndex < 0) return 0;
      int numWaveLength = lt.WavelengthLossDataList.Select(d => d.WaveLength).Distinct().Count();
      if (numWaveLength > 0)
      {
        int fiberIndex = dataIndex / numWaveLength;
        return fiberIndex + 1;
      }
      return 0;
    }

    /// <summary>
    /// Writes the LinkIQ columns: 17 settings, 14 cable, 2 power-pair, 6 telco and voltage, 12
    /// switch, 39 PoE and 12 network cells. Then come the ping groups, three fixed ones and one per
    /// configured DNS server. The cable, switch and telco writers each fill or pad this same
    /// sequence.
    /// </summary>
    private void HeaderLineLIQ()
    {
      // LIQ settings
      OutputItem("Settings-Shield Test");
      OutputItem("Settings-Crossovers Allowed");
      OutputItem("Settings-Pinout");
      OutputItem("Settings-Limit");
      OutputItem("Settings-CDP LLDP Timeout");
      OutputItem("Settings-PoE Test");
      OutputItem("Settings-Ping Tests");
      OutputItem("Settings-IPv4-Connection Type");
      OutputItem("Settings-IPv4-Address");
      OutputItem("Settings-IPv4-Gateway");
      OutputItem("Settings-IPv4-DNS");
      OutputItem("Settings-IPv4-Prefix Length");
      OutputItem("Settings-IPv6-Connection Type");
      OutputItem("Settings-IPv6-Address");
      OutputItem("Settings-IPv6-Gateway");
      OutputItem("Settings-IPv6-DNS");
      OutputItem("Settings-IPv6-Prefix Length");

      // cable
      OutputItem("Cable-NVP");
      OutputItem("Cable-WireMap");
      OutputItem("Cable-DataRate");

      OutputItem("Cable-10BASE-T");
      OutputItem("Cable-100BASE-TX");
      OutputItem("Cable-1000BASE-T");
      OutputItem("Cable-2.5GBASE-T");
      OutputItem("Cable-5GBASE-T");
      OutputItem("Cable-10GBASE-T");

      OutputItem("Cable-Pair12-Length");
      OutputItem("Cable-Pair36-Length");
      OutputItem("Cable-Pair45-Length");
      OutputItem("Cable-Pair78-Length");
      OutputItem("Cable-RemoteID");

      //PassivePoe
      OutputItem("PowerPair 1,2-3,6");
      OutputItem("PowerPair 4,5-7,8");

      // Telco
      OutputItem("Telco-Pair12-Voltage");
      OutputItem("Telco-Pair36-Voltage");
      OutputItem("Telco-Pair45-Voltage");
      OutputItem("Telco-Pair78-Voltage");
      OutputItem("Voltage");
      OutputItem("Pair");

      //LIQ switch
      OutputItem("Switch-PortID");
      OutputItem("Switch-Port Description");
      OutputItem("Switch-SwitchName");
      OutputItem("Switch-Switch Description");
      OutputItem("Switch-VLAN");
      OutputItem("Switch-VLAN Name");
      OutputItem("Switch-IP Address");
      OutputItem("Switch-MAC Address");
      OutputItem("Switch-Protocol");
      OutputItem("Switch-Max Supported"); // max Duplex mode supoorted by the port
      OutputItem("Switch-Connected Speed");
      OutputItem("Switch-Connected Duplex");


      //Section: poe
      OutputItem("PoE-Single-Status");
      OutputItem("PoE-Single-HWClass");
      OutputItem("PoE-Single-HW-PD");
      OutputItem("PoE-Single-HW-Minimum");
      OutputItem("PoE-Single-HW-UnderLoad");
      OutputItem("PoE-Single-LLDP Negotiated Class");
      OutputItem("PoE-Single-CDP Negotiated Class");
      OutputItem("PoE-Single-LLDP-PD");
      OutputItem("PoE-Single-CDP-PD");
      OutputItem("PoE-Single-LLDP-Minimum");
      OutputItem("PoE-Single-CDP-Minimum");
      OutputItem("PoE-Single-LLDP-UnderLoad");
      OutputItem("PoE-Single-CDP-UnderLoad");

      OutputItem("PoE-DualA-Status");
      OutputItem("PoE-DualA-HWClass");
      OutputItem("PoE-DualA-HW-PD");
      OutputItem("PoE-DualA-HW-Minimum");
      OutputItem("PoE-DualA-HW-UnderLoad");
      OutputItem("PoE-DualA-LLDP Negotiated Class");
      OutputItem("PoE-DualA-CDP Negotiated Class");
      OutputItem("PoE-DualA-LLDP-PD");
      OutputItem("PoE-DualA-CDP-PD");
      OutputItem("PoE-DualA-LLDP-Minimum");
      OutputItem("PoE-DualA-CDP-Minimum");
      OutputItem("PoE-DualA-LLDP-UnderLoad");
      OutputItem("PoE-DualA-CDP-UnderLoad");

      OutputItem("PoE-DualB-Status");
      OutputItem("PoE-DualB-HWClass");
      OutputItem("PoE-DualB-HW-PD");
      OutputItem("PoE-DualB-HW-Minimum");
      OutputItem("PoE-DualB-HW-UnderLoad");
      OutputItem("PoE-DualB-LLDP Negotiated Class");
      OutputItem("PoE-DualB-CDP Negotiated Class");
      OutputItem("PoE-DualB-LLDP-PD");
      OutputItem("PoE-DualB-CDP-PD");
      OutputItem("PoE-DualB-LLDP-Minimum");
      OutputItem("PoE-DualB-CDP-Minimum");
      OutputItem("PoE-DualB-LLDP-UnderLoad");
      OutputItem("PoE-DualB-CDP-UnderLoad");

      OutputItem("IPv4 Network-My IP");
      OutputItem("IPv4 Network-Subnet Mask");
      OutputItem("IPv4 Network-DHCP Server");
      OutputItem("IPv4 Network-Offer Time");
      OutputItem("IPv4 Network-ACK Time");
      OutputItem("IPv4 Network-Lease Time");

      OutputItem("IPv6 Network-My IP");
      OutputItem("IPv6 Network-DHCP Server");
      OutputItem("IPv6 Network-Offer Time");
      OutputItem("IPv6 Network-ACK Time");
      OutputItem("IPv6 Network-Lease Time");
      OutputItem("IPv6 Network-Valid Lifetime");

      //ping
      OutputItem("Ping-Device-Server");
      OutputItem("Ping-Device-Status");
      OutputItem("Ping-Device-#1");
      OutputItem("Ping-Device-#2");
      OutputItem("Ping-Device-#3");
      OutputItem("Ping-Device-#4");

      OutputItem("Ping-Gateway-IPv4-Server");
      OutputItem("Ping-Gateway-IPv4-Status");
      OutputItem("Ping-Gateway-IPv4-#1");
      OutputItem("Ping-Gateway-IPv4-#2");
      OutputItem("Ping-Gateway-IPv4-#3");
      OutputItem("Ping-Gateway-IPv4-#4");

      OutputItem("Ping-Gateway-IPv6-Server");
      OutputItem("Ping-Gateway-IPv6-Status");
      OutputItem("Ping-Gateway-IPv6-#1");
      OutputItem("Ping-Gateway-IPv6-#2");
      OutputItem("Ping-Gateway-IPv6-#3");
      OutputItem("Ping-Gateway-IPv6-#4");

      // One group of six cells per DNS server. The counts come from HeaderLine's arguments, and
      // OutputLIQSwitchTest loops over the same fields.
      for (int i = 0; i < m_dnsIpv4Count; i++)
      {
        OutputItem("Ping-DNS-IPv4-" + (i + 1).ToString() + "-Server");
        OutputItem("Ping-DNS-IPv4-" + (i + 1).ToString() + "-Status");
        OutputItem("Ping-DNS-IPv4-" + (i + 1).ToString() + "-#1");
        OutputItem("Ping-DNS-IPv4-" + (i + 1).ToString() + "-#2");
        OutputItem("Ping-DNS-IPv4-" + (i + 1).ToString() + "-#3");
        OutputItem("Ping-DNS-IPv4-" + (i + 1).ToString() + "-#4");
      }

      for (int i = 0; i < m_dnsIpv6Count; i++)
      {
        OutputItem("Ping-DNS-IPv6-" + (i + 1).ToString() + "-Server");
        OutputItem("Ping-DNS-IPv6-" + (i + 1).ToString() + "-Status");
        OutputItem("Ping-DNS-IPv6-" + (i + 1).ToString() + "-#1");
        OutputItem("Ping-DNS-IPv6-" + (i + 1).ToString() + "-#2");
        OutputItem("Ping-DNS-IPv6-" + (i + 1).ToString() + "-#3");
        OutputItem("Ping-DNS-IPv6-" + (i + 1).ToString() + "-#4");
      }
    }

    /// <summary>
    /// For each of Bi-dir Avg, End1 and End2, writes a status cell and three wavelength cells. Then
    /// come value, minimum limit, maximum limit and status for overall loss, ORL and attenuation
    /// coefficient at three wavelengths. That is 40 cells per type, matching
    /// OutputFiberOtdrSummary.
    /// </summary>
    private void HeaderOtdrSummary()
    {
      string[] headerOtdrTypes = { "Bi-dir Avg", "End1", "End2" };
      foreach (string headerOtdrType in headerOtdrTypes)
      {
        OutputItem("Status OTDR " + headerOtdrType);
        OutputItem("WL1 OTDR " + headerOtdrType);
        OutputItem("WL2 OTDR " + headerOtdrType);
        OutputItem("WL3 OTDR " + headerOtdrType);
        //
        string[] otdrTraceTypes = { "OTDR Overall Loss", "ORL", "Attn. Coeff." };
        string[] headerOtdrWls = { "WL1", "WL2", "WL3" };
        foreach (string otdrTraceType in otdrTraceTypes)
        {
          foreach (string headerOtdrWl in headerOtdrWls)
          {
            string suffix = " (" + headerOtdrWl + ", " + headerOtdrType + ")";
            OutputItem(otdrTraceType + " Value" + suffix);
            OutputItem(otdrTraceType + " Limit Min." + suffix);
            OutputItem(otdrTraceType + " Limit Max." + suffix);
            OutputItem(otdrTraceType + " Status" + suffix);
          }
        }
      }
    }

    /// <summary>
    /// For each trace type and event, writes a location cell. Then, for each of three wavelengths,
    /// it writes a type cell and four cells each for loss, reflectance and segment attenuation
    /// coefficient. That is 40 cells per event, matching OutputFiberOtdrEvents.
    /// </summary>
    private void HeaderOtdrDetail()
    {
      string[] headerWls = { "WL1", "WL2", "WL3" };
      //
      string[] headerOtdrTypes = { "Bidir. Avg.", "End1", "End2" };
      foreach (string headerOtdrType in headerOtdrTypes)
      {
        for (int evtID = 1; evtID <= OTDR_EVENT_COUNT; evtID++)
        {
          string evtSuffix = string.Format(" Event{0}", evtID);
          //
          OutputItem("Location (" + evtSuffix + ", " + headerOtdrType + ")");
          foreach (string headerWl in headerWls)
          {
            string suffix = " (" + headerWl + ", " + evtSuffix + ", " + headerOtdrType + ")";
            OutputItem("Type" + suffix);
            //
            string[] otdrTraceTypes = { " Loss", " Reflectance", "Segment Attn. Coeff." };
            foreach (string otdrTraceType in otdrTraceTypes)
            {
              OutputItem(otdrTraceType + " Value" + suffix);
              OutputItem(otdrTraceType + " Limit Min." + suffix);
              OutputItem(otdrTraceType + " Limit Max." + suffix);
              OutputItem(otdrTraceType + " Status" + suffix);
            }
          }
        }
      }
    }

    /// <summary>
    /// Writes margin, value and frequency cells for every pair in the table from
    /// TwistedPairs.GetPairIDTable, then a second set tagged Remote when hasRemote is set. A null
    /// table writes no header cells.
    /// </summary>
    private void HeaderFreqGrp(string name, int pairCount, bool hasRemote)
    {
      PairID[] pairs = TwistedPairs.GetPairIDTable(pairCount);
      if (pairs != null)
      {
        for (int end = 0; end < (hasRemote ? 2 : 1); end++)
        {
          string suffix = end == 0 ? "" : " Remote";
          foreach (PairID pair in pairs)
          {
            OutputItem(name + suffix + " " + TwistedPairs.PairIdText(pair) + " Margin");
            OutputItem(name + suffix + " " + TwistedPairs.PairIdText(pair) + " Value");
            OutputItem(name + suffix + " " + TwistedPairs.PairIdText(pair) + " Frequency");
          }
        }
      }
    }

    /// <summary>
    /// Writes the cable ID and, when CsvCommon is on, the 38 common cells that open every detailed
    /// row. Tester and adapter cells come from the fiber loss brief when it has a Tester1, from the
    /// LinkIQ test brief on that platform, or from the record brief otherwise. Each of these paths
    /// writes nine cells, so the later columns stay aligned.
    /// </summary>
    private void OutputSummary(bool mulitFiber, int index)
    {
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;
      // When present, the MPO loss interface decides the Overall Result cell through
      // CalculateMpoLossStatus.
      IMpoLossResult lm = m_testRec.GetMpoLossInterface();

      if (meta == null || brief == null) { return; }

      String cableID = meta.GetCableID();
      // Multi-fiber rows get the fiber number as a two-digit suffix, so cable A1 and fiber 3 give
      // A1-03.
      if (mulitFiber) { cableID = cableID + "-" + index.ToString("00"); }
      OutputItem(cableID);

      // Common Data - TesterType, MainSN, RemoteSN, MainAdapter, 
      //               RemoteAdapter, MainAdapterSN, RemoteAdapterSN, SWVer, LimitVer,
      //               CableType, Result, Date
      if (MySettings.CsvCommon == true)
      {
        // Only fiber records use the fiber loss brief. When its Tester1 is present, that brief
        // supplies the tester, adapter and operator cells.
        TestBrief fb = meta.IsFiber() ? brief.FiberLossBrief : null;
        MpoLossTest mpoLossTestEnd1 = lm != null ? lm.GetMpoLossTest(FiberEnd.End1) : null;
        MpoLossTest mpoLossTestEnd2 = lm != null ? lm.GetMpoLossTest(FiberEnd.End2) : null;
        // Selects which TestMetaList entry supplies adapters, software and limit version for
        // CertiFiberMax chains. It stays 0 on every other path.
        int limitsIndex = 0; // default idx 0...idx 2 for CFM 2-way or TC, 3 for CFM one-way or TC

        if (fb != null && fb.Tester1 != null)
        {
          bool hasTester2 = fb.Tester2 != null;
          OutputItem(EnumString.Text(fb.Tester1.ModelID));
          OutputItem(fb.Tester1.TesterSerialNumber);
          if (hasTester2)
            OutputItem(fb.Tester2.TesterSerialNumber);
          else
            OutputSep(1);
          OutputItem(fb.Tester1.ModuleName);
          if (hasTester2)
            OutputItem(fb.Tester2.ModuleName);
          else
            OutputSep(1);
          OutputItem(fb.Tester1.ModuleSerialNumber);
          if (hasTester2)
            OutputItem(fb.Tester2.ModuleSerialNumber);
          else
            OutputSep(1);
          OutputItem(fb.Tester1.TesterSoftwareVersion);
          OutputItem(fb.Limit);
        }
        else
        {
          OutputItem(EnumString.Text(brief.ModelMain));

          if (meta.Platform == ResultPlatform.LinkIQ)
          {
            if (meta?.Brief?[0] == null) { return; }
            TestBrief testBrief = meta.Brief[0];
            OutputItem(AddSerialAdSwVesionLink(testBrief, "Serial Number"));
            for (int i = 0; i < 5; i++) // not additional field at linkiq - casecading sameple serial number to avoid misalignment linkiq number fields
            {
              OutputItem(string.Empty);
            }
            OutputItem(AddSerialAdSwVesionLink(testBrief, "sw_version"));
            OutputItem(meta.TestLimit);
          }
          else
          {
             OutputItem(brief.SerialNumberMain);
             OutputItem(brief.SerialNumberRemote);

            // Chooses the chain entry by chain length for CertiFiberMax. Two entries use index 1.
            // Three use index 1 when entry 1 has a CertiFiberMax tester on either side, otherwise
            // 2. Four use index 3, and any other length keeps 0.
            int chainLength = meta.Brief.TestMetaList.Length;
            if (brief.ModelMain.ToString() == "CertiFiberMax")
            {
              switch (chainLength)
              {
                case 2: limitsIndex = 1; break;
                case 3: // CFM 2-way w TC (extra info sucha as launch) or CFM 1-way
                  if ((meta.Brief.TestMetaList[1].Tester1 != null && meta.Brief.TestMetaList[1].Tester1.ModelID.ToString() == "CertiFiberMax") || (meta.Brief.TestMetaList[1].Tester2 != null && meta.Brief.TestMetaList[1].Tester2.ModelID.ToString() == "CertiFiberMax")) { limitsIndex = 1; }
                  else { limitsIndex = 2; }
                  break;
                case 4: limitsIndex = 3; break; // CFM 2-way, TC, extra test
                default: break; // chainlength==1 only limitsindex=0;
              }
            }

            // With a chain of at least two, adapter names, serials and software come from the
            // chosen entry, and a missing Tester2 gives empty remote cells. Otherwise they come
            // from the record brief, where a CertiFiberMax software version still comes from entry
            // 0.
            if (meta.Brief != null && brief.ModelMain.ToString() == "CertiFiberMax" && chainLength >= 2) 
            {
              OutputItem(brief.TestMetaList[limitsIndex].Tester1.ModuleName);
              if (brief.TestMetaList[limitsIndex].Tester2 == null) { OutputSep(1); } else { OutputItem(brief.TestMetaList[limitsIndex].Tester2.ModuleName); }
              OutputItem(brief.TestMetaList[limitsIndex].Tester1.ModuleSerialNumber);
              if (brief.TestMetaList[limitsIndex].Tester2 == null) { OutputSep(1); } else { OutputItem(brief.TestMetaList[limitsIndex].Tester2.ModuleSerialNumber); }
              OutputItem(brief.TestMetaList[limitsIndex].Tester1.TesterSoftwareVersion);
            }
            else
            {
              OutputItem(brief.ModuleNameMain);
              OutputItem(brief.ModuleNameRemote);
              OutputItem(brief.ModuleSerialNumberMain);
              OutputItem(brief.ModuleSerialNumberRemote);
              OutputItem(brief.ModelMain.ToString() == "CertiFiberMax" ? brief.TestMetaList[0].Tester1.TesterSoftwareVersion : brief.SoftwareVersion);
            }

            OutputItem(brief.TestLimit);
          }
        }

        // The limit version follows the same chain choice. In the fiber-brief path limitsIndex is
        // still 0, so entry 0 is used there.
        if (meta.Brief != null && brief.ModelMain.ToString() == "CertiFiberMax" && meta.Brief.TestMetaList.Length>=2)
        {
            OutputItem(brief.TestMetaList[limitsIndex].LimitVersion);
        }
        else
        {
          OutputItem(brief.LimitsVersion);
        }
        OutputItem(brief.CableType);
        // With MPO loss data on either end, the overall result is recomputed from both ends;
        // otherwise the record status is used. Either way the text is upper-cased before it is
        // written.
        ResultStatus mpoStatus = ResultStatus.NotSet;
        if (mpoLossTestEnd1 != null || mpoLossTestEnd2 != null)
        {
          mpoStatus = CalculateMpoLossStatus(mpoLossTestEnd1, mpoLossTestEnd2, meta);
        }
        else
        {
          mpoStatus = meta.Status;
          if (mpoStatus == ResultStatus.Fail) { mpoStatus = ResultStatus.Fail; }
          if (mpoStatus == ResultStatus.Pass) { mpoStatus = ResultStatus.Pass; }
        }
        OutputItem(EnumString.Text(mpoStatus).ToUpper());
        OutputItem(LWDate.DateOnly(meta.TestDate));
        // SimplifiberPro records leave the Time cell empty.
        OutputItem(meta.Platform == ResultPlatform.SimplifiberPro ? "" : LWDate.TimeOnly(meta.TestDate)); // Time
        // Both LinkIQ platforms write a fixed twisted-pair media text instead of the record's
        // media type.
        if (meta.Platform == ResultPlatform.LinkIQ || meta.Platform == ResultPlatform.LinkIQDuo) {
          OutputItem(Txt.ARROYO_TWISTED_PAIR);
        } else {
          OutputItem(EnumString.Text(meta.Media)); // Media Type
        }

        // Calibration date
        DateTime dtCalDate = LwDataDate.Default1970;
        if (fb != null && fb.Tester1 != null)
        {
          dtCalDate = fb.Tester1.CalibrationDate;
        }
        else
        {
          dtCalDate = brief.TesterCalibrationDate;
        }

        // Default1970 marks an unknown calibration date, and the cell stays empty.
        if (dtCalDate != LwDataDate.Default1970) 
        { 
          OutputItem(LWDate.DateOnly(dtCalDate)); // Calibration Date
        } 
        else 
        { 
          OutputSep(1);
        }
        
        OutputItem(DataString.Text(meta.LengthParamMeters, false)); // Length - meters
        OutputItem(DataString.Text(meta.LengthParamFeet, false)); // Length - feet
        // Fiber records write three cells from a loss brief (End1, else End2) and three more from
        // an MPO loss brief (End1, else End2). With neither brief, three empty cells are written.
        if (meta.IsFiber())
        {
          TestBrief attLenb = brief[TestID.LossEnd1];
          TestBrief singleDirAttLenb = brief[TestID.MpoLossEnd1];
          if (attLenb == null) { attLenb = brief[TestID.LossEnd2];}
          if (singleDirAttLenb == null) { singleDirAttLenb = brief[TestID.MpoLossEnd2]; }
          SingleMeasurement lengthSingleMsmt = LossTest.GetLengthMsmtFromBrief(attLenb);
          SingleMeasurement lmMMLengthSingleMsmt = MpoLossTest.GetLengthMsmtFromBrief(singleDirAttLenb);
          SingleMeasurement propDelaySingleMsmt = LossTest.GetPropDelayMsmtFromBrief(attLenb);
          SingleMeasurement lmMmPntSingleMsmt = MpoLossTest.GetPropDelayMsmtFromBrief(singleDirAttLenb);
          if (attLenb != null)
          {
            // An empty status text is handled like a missing length measurement and leaves one
            // empty cell.
            string lengthResult = lengthSingleMsmt != null ? EnumString.Text(lengthSingleMsmt.Status) : "";
            if (lengthResult != "")
            {
              OutputItem(lengthResult); // Overall length margin - pass/fail
            }
            else
            {
              OutputSep(1);
            }
            if (propDelaySingleMsmt != null)
            {
              OutputItem(DataString.Text(propDelaySingleMsmt.Measured, false));
              if (EnumMapper.IsSetAndValid(propDelaySingleMsmt.Status))
              {
                OutputItem(EnumString.Text(propDelaySingleMsmt.Status));
              }
              else { OutputSep(1); }
            }
            else { OutputSep(2); }
          }
          else if (singleDirAttLenb == null)
          {
            OutputSep(3);
          }
          if (singleDirAttLenb != null)
          {
            // For MPO length, an unset status is written as INFO instead of leaving the cell
            // empty.
            string lmMMResult = lmMMLengthSingleMsmt != null ? lmMMLengthSingleMsmt.Status == ResultStatus.NotSet ? "INFO" : EnumString.Text(lmMMLengthSingleMsmt.Status) : "";

            if (lmMMResult != "")
            {
              OutputItem(lmMMResult);// Overall length margin - pass/fail
            }
            else
            {
              OutputSep(1);
            }
            if (lmMmPntSingleMsmt != null)
            {
              OutputItem(DataString.Text(lmMmPntSingleMsmt.Measured, false));
              if (EnumMapper.IsSetAndValid(lmMmPntSingleMsmt.Status))
              {
                OutputItem(EnumString.Text(lmMmPntSingleMsmt.Status));
              }
              else { OutputSep(1); }
            }
            else { OutputSep(2); }
          }
        }
        else 
        {
          // Copper - careful with some combined summary results        
          TestBrief testBrief = brief[TestID.Overall454to1];
          // Copper records fill the same three columns with the Overall454to1 status and the
          // LMargin worst value and status.
          string s = testBrief != null ? EnumString.Text(testBrief.GetTestStatus()) : "";
          OutputItem(s); // Overal result
          testBrief = brief[TestID.LMargin];
          SingleMeasurement msmt = testBrief != null ? testBrief.GetWorstMeasurement() : null;
          if (msmt != null)
          {
            OutputItem(DataString.Text(msmt.Measured, false)); // limit margin                
            OutputItem(EnumString.Text(testBrief.GetTestStatus())); // Overal limit margin result
          }
          else
          {
            OutputSep(2);
          }
        }

        OutputItem(meta.Project);                   // Project
        OutputItem(meta.Site);                      // Site
        OutputItem(meta.Building);                  // Building
        OutputItem(meta.Floor);                     // Floor
        OutputItem(meta.Room);                      // Room
        OutputItem(meta.Rack);                      // Rack
        OutputItem(meta.Patch);                     // Patch
        // Record Type comes from the HorizontalRecord flag: Horizontal when it is set, Backbone
        // otherwise.
        OutputItem(meta.HorizontalRecord ? "Horizontal" : "Backbone");//Record Type
        OutputItem(meta.OutletLocation606);
        OutputItem(meta.OutletType606);
        OutputItem(meta.OutletId606);
        OutputItem(meta.FacePlate606);
        OutputItem(meta.Links606);
        OutputItem(meta.Pathways606);
        OutputItem(meta.User606);
        OutputItem(meta.Service606);                // ServiceRecord                    
        // Fiber records with a loss brief take the operator from that brief; all others take it
        // from the metadata.
        if (fb != null) { OutputItem(fb.OperatorName); } else { OutputItem(meta.Operator); } // operator
      }
    }

    /// <summary>
    /// Combines the two MPO end statuses with the record status. With both ends set, a Fail
    /// anywhere wins, and equal end results are returned unchanged. Differing non-failing end
    /// results fall back to the record status: End1 Pass, End2 Warning and record Pass give Pass.
    /// With one end set, that end's result is returned unless the record failed. With no end set,
    /// the record status is returned.
    /// </summary>
    private ResultStatus CalculateMpoLossStatus(MpoLossTest mpoLossTestEnd1, MpoLossTest mpoLossTestEnd2, RecordMetaData meta) 
    {
      // A TRC limit always reports Warning, whatever the measured ends say.
      if (meta.TestLimit == "TRC Limit") { return ResultStatus.Warning; }
      ResultStatus resEnd1 = mpoLossTestEnd1 != null ? mpoLossTestEnd1.GetOverallStatus() : ResultStatus.NotSet;
      ResultStatus resEnd2 = mpoLossTestEnd2 != null ? mpoLossTestEnd2.GetOverallStatus() : ResultStatus.NotSet;
      if (!resEnd1.Equals(ResultStatus.NotSet) && !resEnd2.Equals(ResultStatus.NotSet))
      {
        if (resEnd1.Equals(ResultStatus.Fail) || resEnd2.Equals(ResultStatus.Fail) || meta.Status == ResultStatus.Fail)
        {
          return ResultStatus.Fail;
        }
        else if (resEnd1.Equals(resEnd2))
        {
          return resEnd1;
        }
      }
      else if (!resEnd1.Equals(ResultStatus.NotSet))
      {
        return meta.Status != ResultStatus.Fail ? resEnd1 : ResultStatus.Fail;
      }
      else if (!resEnd2.Equals(ResultStatus.NotSet))
      {
        return meta.Status != ResultStatus.Fail ? resEnd2 : ResultStatus.Fail;
      }

      return meta.Status;
    }

    // NVP->WireMap1->WireMap2->DelaySkew->Attenuation->NEXT->PNEXT->ACRN->PACRN->ACRF->PACRF->RL->END
    void OutputCopper()
    {
      // Writes the copper groups for the current record in header order. Each group is written
      // only when its MySettings flag is on and is padded with empty cells when its test is
      // missing, so the row stays aligned. Records that are not ICopperResult, or that lack
      // metadata or brief, write nothing.
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

      if (meta == null || brief == null) { return; }
      ICopperResult copperResult = m_testRec as ICopperResult;
      if (copperResult == null) { return; }

      // Overall
      if (MySettings.CsvCuOverall == true)
      {
        // The cast truncates, so an NVP of 69.8 is written as 69.
        int vm = (int)brief.NVP;
        OutputItem(vm.ToString()); // NVP

        // The first entry fills Wire Map1. Wire Map2 takes the second entry when there are exactly
        // two, or the third when there are three, with every 9 turned into S. One entry, or more
        // than three, leaves Wire Map2 empty.
        List<String> wmList = copperResult.GetWireMapText();
        if (wmList != null)
        {
          if (wmList.Count > 0)
          {
            OutputItem(wmList[0]);
          }
          else
          {
            OutputSep(1);
          }
          if (wmList.Count == 2)
          {
            OutputItem(wmList[1]);
          }
          else if (wmList.Count == 3)
          {
            if (wmList[2] != null && wmList[2].IndexOf("9") != -1)
            {
              wmList[2] = wmList[2].Replace("9", "S");
            }
            OutputItem(wmList[2]);
          }
          else
          {
            OutputSep(1);
          }
        }
        else
        {
          OutputSep(2);
        }
        // Delay Skew、Resistance、ResistanceUnbalanced、ResistanceP2PUnbalanced
        OutputCuSummary1(brief, TestID.DelaySkew);
        OutputCuSummary1(brief, TestID.Resistance);
        OutputCuSummary1(brief, TestID.UnbalancedRes);
        OutputCuSummary1(brief, TestID.UnbalP2PRes);
        // Impedance
        OutputCuSummary1(brief, TestID.Impedance);

        // InsertionLoss、NEXT、PNEXT、ACRN、PACRN、RL
        OutputCuSummary2(brief, TestID.InsertionLoss);
        OutputCuSummary2(brief, TestID.Next);
        OutputCuSummary2(brief, TestID.PsNext);
        OutputCuSummary2(brief, TestID.AcrN);
        OutputCuSummary2(brief, TestID.PsAcrN);
        OutputCuSummary2(brief, TestID.ReturnLoss);

        // ACRF、PACRF、TCL、TCTL
        OutputCuSummary2(brief, TestID.AcrF);
        OutputCuSummary2(brief, TestID.PsAcrF);
        OutputCuSummary2(brief, TestID.Tcl);
        OutputCuSummary2(brief, TestID.Tctl);
        // CDNEXT、CMRL、ELTCTL
        OutputCuSummary2(brief, TestID.CdNext);
        OutputCuSummary2(brief, TestID.CmRl);
        OutputCuSummary2(brief, TestID.ElTctl);
      }

      // Prop Delay
      if (MySettings.CsvProp == true)
      {
        // Four cells, one per pair index 0 to 3. Each is empty when that pair's measurement is
        // missing.
        ScalarTest sc = copperResult.GetScalarTest(TestIDScalar.PropDelay);
        if (sc != null)
        {
          for (int p = 0; p < 4; p++)
          {
            SingleMeasurement msmt = sc.GetMeasurement(p);
            if (msmt != null)
            {
              OutputItem(DataString.Text(msmt.Measured, false));
            }
            else
            {
              OutputSep(1);
            }
          }
        }
        else
        {
          // Four empty cells when the record has no propagation-delay test; the two resistance
          // groups below follow the same rule.
          OutputSep(4);
        }
      }

      // Resistance
      if (MySettings.CsvRes == true)
      {
        ScalarTest sc = copperResult.GetScalarTest(TestIDScalar.Resistance);
        if (sc != null)
        {
          for (int p = 0; p < 4; p++)
          {
            SingleMeasurement msmt = sc.GetMeasurement(p);
            if (msmt != null)
            {
              OutputItem(DataString.Text(msmt.Measured, false));
            }
            else
            {
              OutputSep(1);
            }
          }
        }
        else
        {
          OutputSep(4);
        }
      }

      // Resistance Unbalc
      if (MySettings.CsvURes == true)
      {
        ScalarTest sc = copperResult.GetScalarTest(TestIDScalar.UnbalancedRes);
        if (sc != null)
        {
          for (int p = 0; p < 4; p++)
          {
            SingleMeasurement msmt = sc.GetMeasurement(p);
            if (msmt != null)
            {
              OutputItem(DataString.Text(msmt.Measured, false));
            }
            else
            {
              OutputSep(1);
            }
          }
        }
        else
        {
          OutputSep(4);
        }
      }

      // Resistance P-2-P Unbalc
      if (MySettings.CsvUP2PRes == true)
      {
        // Six pair-to-pair cells for indexes 0 to 5, or six empty cells without the test.
        ScalarTest sc = copperResult.GetScalarTest(TestIDScalar.UnbalP2PRes);
        if (sc != null)
        {
          for (int p = 0; p < 6; p++)
          {
            SingleMeasurement msmt = sc.GetMeasurement(p);
            if (msmt != null)
            {
              OutputItem(DataString.Text(msmt.Measured, false));
            }
            else
            {
              OutputSep(1);
            }
          }
        }
        else
        {
          OutputSep(6);
        }
      }

      // Insertion Loss, 4-Pair
      if (MySettings.CsvIL == true) { OutputFreq(copperResult, TestIDFrequency.InsertionLoss, 4); }
      // NEXT, 6-Pair
      if (MySettings.CsvNEXT == true) { OutputFreq(copperResult, TestIDFrequency.Next, 6); }
      // PNEXT, 4-Pair
      if (MySettings.CsvPSNEXT == true) { OutputFreq(copperResult, TestIDFrequency.PsNext, 4); }
      // ACRN
      if (MySettings.CsvACRN == true) { OutputFreq(copperResult, TestIDFrequency.AcrN, 6); }
      // PACRN
      if (MySettings.CsvPSACRN == true) { OutputFreq(copperResult, TestIDFrequency.PsAcrN, 4); }
      // RL
      if (MySettings.CsvRL == true) { OutputFreq(copperResult, TestIDFrequency.ReturnLoss, 4); }
      // ACRF
      if (MySettings.CsvACRF == true) { OutputFreq(copperResult, TestIDFrequency.AcrF, 12); }
      // PACRF
      if (MySettings.CsvPSACRF == true) { OutputFreq(copperResult, TestIDFrequency.PsAcrF, 4); }
      // TCL
      if (MySettings.CsvTCL == true) { OutputFreq(copperResult, TestIDFrequency.Tcl, 4); }
      // TCTL
      if (MySettings.CsvTCTL == true) { OutputFreq(copperResult, TestIDFrequency.Tctl, 4); }
      // CDNEXT
      if (MySettings.CsvCDNEXT == true) { OutputFreq(copperResult, TestIDFrequency.CdNext, 12); }
      // CMRL
      if (MySettings.CsvCMRL == true) { OutputFreq(copperResult, TestIDFrequency.CmRl, 4); }
      // ELTCTL
      if (MySettings.CsvELTCTL == true) { OutputFreq(copperResult, TestIDFrequency.ElTctl, 4); }
    }

    // Copper summary group#1 - Value & Status 
    void OutputCuSummary1(ResultBrief brief, TestID testID)
    {
      // Two cells: the measured value of the worst measurement and the test status. The cells are
      // empty when the test or its worst measurement is missing.
      TestBrief testBrief = brief[testID];
      SingleMeasurement msmt = testBrief != null ? testBrief.GetWorstMeasurement() : null;
      if (msmt != null)
      {
        OutputItem(DataString.Text(msmt.Measured, false)); // Value
        OutputItem(EnumString.Text(testBrief.GetTestStatus()));
      }
      else
      {
        OutputSep(2);
      }
    }

    // Copper summary group#2 - Margin & Status 
    void OutputCuSummary2(ResultBrief brief, TestID testID)
    {
      // Like group 1, but writes the margin of the worst-margin measurement at index 0.
      TestBrief testBrief = brief[testID];
      SingleMeasurement msmt = testBrief != null ? testBrief.GetWorstMarginMeasurement(0) : null;
      if (msmt != null)
      {
        OutputItem(DataString.Text(msmt.Margin, false)); // Margin
        OutputItem(EnumString.Text(testBrief.GetTestStatus()));
      }
      else
      {
        OutputSep(2);
      }
    }

    // Frequency test groups, worst margin for each pair
    private void OutputFreq(ICopperResult cuRes, TestIDFrequency test, int pairCount)
    {
      // Writes margin, measured value and frequency (one decimal) per pair for the main end and,
      // except for insertion loss, the remote end. A missing test or pair table pads three cells
      // per pair per end, so 6 pairs with both ends give 36.
      FrequencyTest fr = cuRes.GetFrequencyTest(test);
      bool lossFlag = test == TestIDFrequency.InsertionLoss;
      PairID[] pairs = TwistedPairs.GetPairIDTable(pairCount);

      if (fr != null && pairs != null)
      {
        for (int end = 0; end < (lossFlag ? 1 : 2); end++)
        {
          foreach (PairID pair in pairs)
          {
            SingleMeasurement msmt = fr.GetMeasurement(pair, end == 0 ? CopperEnd.Main : CopperEnd.Remote, true);
            // For insertion loss, a missing or passing result from the call with true is replaced
            // by the call with false when that call returns a measurement. A failing result from
            // the first call is kept.
            if (lossFlag)
            {
              if (msmt == null || msmt.Status == ResultStatus.Pass)
              {
                SingleMeasurement msmtEx = fr.GetMeasurement(pair, end == 0 ? CopperEnd.Main : CopperEnd.Remote, false);
                if (msmtEx != null)
                {
                  msmt = msmtEx;
                }
              }
            }
            if (msmt != null)
            {
              OutputItem(DataString.Text(msmt.Margin, false));
              OutputItem(DataString.Text(msmt.Measured, false));
              OutputItem(DataString.Text(msmt.Frequency, 1));
            }
            else
            {
              OutputSep(3);
            }
          }
        }
      }
      else
      {
        OutputSep(3 * pairCount);
        if (lossFlag == false)
        {
          OutputSep(3 * pairCount);
        }
      }
    }

    // Fiber output group ******************************************************

    private void OutputFiberOlts()
    {
      // Writes the OLTS overall and detail cells. When only End2 has a loss test, it supplies the
      // overall, wavelength and connector cells as if it were End1. The per-end detail loop still
      // reads each end separately.
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

      if (meta == null || brief == null) { return; }
      IFiberResult fiberResult = m_testRec as IFiberResult;
      if (fiberResult == null) { return; }

      LossTest loss1 = fiberResult.GetLossTest(FiberEnd.End1);
      LossTest loss2 = fiberResult.GetLossTest(FiberEnd.End2);
      if (loss1 == null && loss2 != null) //if only end2 has results, merge results into end1
      {
        loss1 = loss2;
      }
      if (MySettings.CsvFibRecs == true)
      {
        // Overall
        if (MySettings.CsvFibOverall == true)
        {
          if (loss1 != null)
          {
            // A negative adapter or splice count leaves an empty cell.
            if (loss1.Adapters >= 0) { OutputItem(loss1.Adapters.ToString()); } else { OutputSep(1); }
            if (loss1.Splices >= 0) { OutputItem(loss1.Splices.ToString()); } else { OutputSep(1); }

            SingleMeasurement marginMsmt = brief.FiberHeadroomMarginMeasurment;
            if (marginMsmt != null)
            {
              OutputItem(DataString.Text(marginMsmt.Margin, false));

              // The status cell shows whichever of the headroom status, End1 status and End2
              // status has the lowest ResultStatus value, so it relies on the order of that enum.
              ResultStatus minStatus = loss1.Status;
              if (loss2 != null && loss2.Status < minStatus)
              {
                 minStatus = loss2.Status;
              }
              OutputItem(EnumString.Text(marginMsmt.Status <= minStatus ? marginMsmt.Status : minStatus));
            }
            else
            {
              OutputSep(2);
            }
          }
          else
          {
             OutputSep(4);
          }
        }

        // Detail
        if (MySettings.CsvFibDetail == true)
        {
          if (loss1 != null)
          {
            // Loss wl
            OutputItem(DataString.Text(loss1.GetWavelength(0), 0));
            // The second wavelength cell is filled only when the test has more than one
            // wavelength.
            if (loss1.WavelengthCount > 1) { OutputItem(DataString.Text(loss1.GetWavelength(1), 0)); } else { OutputSep(1); }
          }
          else
          {
             OutputSep(2);
          }

          // Eight cells per end: margin, measured, limit and reference for each of two
          // wavelengths. A missing end writes eight empty cells.
          for (int end = 0; end < 2; end++)
          {
            LossTest loss = fiberResult.GetLossTest(end == 0 ? FiberEnd.End1 : FiberEnd.End2);
            if (loss != null)
            {
              for (int i = 0; i < 2; i++)
              {
                SingleMeasurement msmt = loss.GetLossMsmt(i);
                if (msmt != null)
                {
                  OutputItem(DataString.Text(msmt.Margin, false));
                  OutputItem(DataString.Text(msmt.Measured, false));
                  OutputItem(DataString.Text(msmt.Limit, false));
                  OutputItem(DataString.Text(msmt.LossReference, false));
                }
                else
                {
                  OutputSep(4);
                }
              }
            }
            else
            {
              OutputSep(8);
            }
          }

          // Systimax Connector Stats
          if (loss1 != null && loss1.IsSystimax)
          {
            // Seven connector counts when IsSystimax is set; otherwise seven empty cells fill the
            // same columns.
            OutputItem(DataString.Text(loss1.NumStScConnectors, 0));
            OutputItem(DataString.Text(loss1.NumLcConnectors, 0));
            OutputItem(DataString.Text(loss1.NumLcLowLossConnectors, 0));
            OutputItem(DataString.Text(loss1.NumLcUltraLowLossConnectors, 0));
            OutputItem(DataString.Text(loss1.NumMpoConnectors, 0));
            OutputItem(DataString.Text(loss1.NumMpoLowLossConnectors, 0));
            OutputItem(DataString.Text(loss1.NumMpoUltraLowLossConnectors, 0));
          }
          else
          {
            OutputSep(7);
          }
        }
      }
    }

    /// <summary>
    /// Writes wavelength and power for two wavelengths at each end, eight cells in all, or empty
    /// cells in their place. It does nothing unless both CsvFibRecs and CsvFibDetail are on,
    /// matching the header.
    /// </summary>
    private void OutputFiberPower()
    {
      // Power
      if ((MySettings.CsvFibRecs == true) && (MySettings.CsvFibDetail == true))
      {
        // A null record returns without writing any cells.
        if (m_testRec == null) { return; }
        IFiberResult fiberResult = m_testRec as IFiberResult;
        for (int end = 0; end < 2; end++)
        {
           // A record that is not IFiberResult gets four empty cells per end.
           PowerTest pwrTest = fiberResult != null ? fiberResult.GetPowerTest(end == 0 ? FiberEnd.End1 : FiberEnd.End2) : null;
           if (pwrTest != null)
           {
             for (int n = 0; n < 2; n++)
             {
               SingleMeasurement msmt = pwrTest.GetPowerMsmt(n);
               if (msmt != null)
               {
                 OutputItem(DataString.Text(msmt.Wavelength, 0));
                 OutputItem(DataString.Text(msmt.Measured, false));
               }
               else
               {
                 OutputSep(2);
               }
             }
           }
           else
           {
             OutputSep(4);
           }
        }
      }
    }

    /// <summary>
    /// Writes the CertiFiberMax overall and detail blocks from the MPO loss tests of both ends. As
    /// in OutputFiberOlts, End2 fills mpoLossTest when End1 is missing. That combined test supplies
    /// counts, connector data, timer, counter and length, while polarity, limits and worst values
    /// are read per end.
    /// </summary>
    private void OutputCertiFiberMaxOlts()
    {
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

      if (meta == null || brief == null) { return; }
      IMpoLossResult mpoLossResult = m_testRec.GetMpoLossInterface();
      if (mpoLossResult == null) { return; }

      MpoLossTest mpoLossTestEnd1 = mpoLossResult.GetMpoLossTest(FiberEnd.End1);
      MpoLossTest mpoLossTestEnd2 = mpoLossResult.GetMpoLossTest(FiberEnd.End2);
      MpoLossTest mpoLossTest = null;
      if (mpoLossTestEnd1 == null && mpoLossTestEnd2 != null) //if only end2 has results, merge results into end1
      {
        mpoLossTest = mpoLossTestEnd2;
      }
      else { mpoLossTest = mpoLossTestEnd1; }

      if (MySettings.CsvCertiFibMaxRecs == true)
      {
        // Overall
        if (MySettings.CsvCertiFiberMax_Overall == true)
        {
          if (mpoLossTest != null)
          {
            // NumMpoConnectors and NumStScConnectors fill the columns headed No. of Adapters and
            // No. of Splices.
            if(mpoLossTest.NumMpoConnectors >= 0) { OutputItem(mpoLossTest.NumMpoConnectors.ToString()); } else { OutputSep(1); }
            if (mpoLossTest.NumStScConnectors >= 0) { OutputItem(mpoLossTest.NumStScConnectors.ToString()); } else { OutputSep(1); }
            if(mpoLossTest.TestConfig != Mode.None) { OutputItem(mpoLossTest.TestConfig.ToString()); } else { OutputSep(1);}
            // Two passes fill the four Main and four Remote connector columns from the same test.
            // Each pass writes the connector type (empty when IsSystimax), the fiber count text,
            // pinned or unpinned, and one empty cell.
            for (int n = 1; n <= 2; n++)
            {
              bool isPinned = mpoLossTest.Pinned;  //assume test method is the same for both ends 
              if(!string.IsNullOrEmpty(mpoLossTest.ConnectorType) && !mpoLossTest.IsSystimax) { OutputItem(mpoLossTest.ConnectorType); } else { OutputSep(1); } 
              OutputNumberOfFibers(mpoLossTest);
              if (mpoLossTest.NumberOfFibers > -1) { OutputItem(isPinned ? TextLib.Txt.PINNED : TextLib.Txt.UNPINNED); } else { OutputSep(1); }
              OutputSep(1);
            }
            if (mpoLossTest.TestMethod != Method.None) { OutputItem(EnumString.Text(mpoLossTest.TestMethod)); } else { OutputSep(1); }
            if (mpoLossTestEnd1 != null)
            {
              // Expected and measured polarity leave their cell empty when they are "none".
              if (mpoLossTestEnd1.ExpectedPolarity != Polarity.None) { OutputItem(mpoLossTestEnd1.ExpectedPolarity.ToString()); } else { OutputSep(1); }
              if (mpoLossTestEnd1.MeasuredPolarity != Polarity.None) { OutputItem(mpoLossTestEnd1.MeasuredPolarity.ToString()); } else { OutputSep(1); }
              // Info polarity is written as "INFO". Every other status is written as its
              // upper-case name.
              if (mpoLossTestEnd1.PolarityStatus != ResultStatus.Info) { OutputItem(mpoLossTestEnd1.PolarityStatus.ToString().ToUpper()); } else { OutputItem("INFO");  }
            }
            else 
            {
              OutputSep(3);
            }

            if (mpoLossTestEnd2 != null)
            {
              if (mpoLossTestEnd2.ExpectedPolarity != Polarity.None) { OutputItem(mpoLossTestEnd2.ExpectedPolarity.ToString()); } else { OutputSep(1); }
              if (mpoLossTestEnd2.MeasuredPolarity != Polarity.None) { OutputItem(mpoLossTestEnd2.MeasuredPolarity.ToString()); } else { OutputSep(1); }
              if (mpoLossTestEnd2.PolarityStatus != ResultStatus.Info) { OutputItem(mpoLossTestEnd2.PolarityStatus.ToString().ToUpper()); } else { OutputItem("INFO"); }
            }
            else 
            { 
              OutputSep(3);
            }
            // OLTS limit loss for each id and end 
            if (mpoLossTestEnd1 != null) 
            {
              // The two measurements of fiber 1 are used only for their wavelengths. The limit is
              // the first positive LimitValue for that wavelength in
              // WorstLossDataPerWavelengthList, or 0 when there is none. A measurement that is
              // null or has wavelength 0 writes no cell.
              SingleMeasurement[] msmts = new SingleMeasurement[] { mpoLossTestEnd1.GetLossMsmt((byte)1, 0), mpoLossTestEnd1.GetLossMsmt((byte)1, 1) };
              for (int i = 0; i < 2; i++)
              {
                // In cases of TRC limit wavelength remains the same. Using Wavelength Loss Data as source of truth
                if (msmts[i] != null)
                {
                  float wl = msmts[i].Wavelength;
                  if (wl != 0)
                  {
                    float limit = mpoLossTestEnd1.WorstLossDataPerWavelengthList.Where(d => d.Wavelength == wl).Where(d => d.LimitValue > 0f).FirstOrDefault()?.LimitValue ?? 0.0f;
                    OutputItem(DataString.Text(limit, 2));
                  }
                }
              }
            }
            else 
            {
              OutputSep(2);
            }
            if (mpoLossTestEnd2 != null) 
            {
              SingleMeasurement[] msmts = new SingleMeasurement[] { mpoLossTestEnd2.GetLossMsmt((byte)1, 0), mpoLossTestEnd2.GetLossMsmt((byte)1, 1) };
              for (int i = 0; i < 2; i++)
              {
                // In cases of TRC limit wavelength remains the same. Using Wavelength Loss Data as source of truth
                if (msmts[i] != null)
                {
                  float wl = msmts[i].Wavelength;
                  if (wl != 0)
                  {
                    float limit = mpoLossTestEnd2.WorstLossDataPerWavelengthList.Where(d => d.Wavelength == wl).Where(d => d.LimitValue > 0f).FirstOrDefault()?.LimitValue ?? 0.0f;
                    OutputItem(DataString.Text(limit, 2));
                  }
                }
              }
            }
            else 
            {
              OutputSep(2);
            }
            // OLTS overall margin per fiber for each end
            if (mpoLossTestEnd1 != null)
            {
              // Under TRC Limit the end result is written as INFO. An N/A worst margin is written
              // as --, and an N/A worst loss as Open.
              OutputItem(meta.TestLimit == "TRC Limit" ? "INFO" : mpoLossTestEnd1.GetOverallStatus().ToString().ToUpper());
              OutputItem(DataString.Text(mpoLossTestEnd1.GetMpoWorstMarginValue(), 2) == "N/A" ? "--" : DataString.Text(mpoLossTestEnd1.GetMpoWorstMarginValue(), 2));
              OutputItem(DataString.Text(mpoLossTestEnd1.GetMpoWorstLossValue(), 2) == "N/A" ? "Open" : DataString.Text(mpoLossTestEnd1.GetMpoWorstLossValue(), 2));
            }
            else {
              OutputSep(3);
            }
            if (mpoLossTestEnd2 != null)
            {
              OutputItem(meta.TestLimit == "TRC Limit" ? "INFO" : mpoLossTestEnd2.GetOverallStatus().ToString().ToUpper());
              OutputItem(DataString.Text(mpoLossTestEnd2.GetMpoWorstMarginValue(), 2) == "N/A" ? "--" : DataString.Text(mpoLossTestEnd2.GetMpoWorstMarginValue(), 2));
              OutputItem(DataString.Text(mpoLossTestEnd2.GetMpoWorstLossValue(), 2) == "N/A" ? "Open" : DataString.Text(mpoLossTestEnd2.GetMpoWorstLossValue(), 2));
            }
            else {
              OutputSep(3);
            }
            // Timer & counter
            if (mpoLossTest.TestTimerEndValue > -1 && mpoLossTest.TestTimerCurrentValue > -1) 
            { 
              int timerDiff = Math.Max(0, mpoLossTest.TestTimerEndValue - mpoLossTest.TestTimerCurrentValue); // don't show negative in interim
              // Example: an end value of 600 and a current value of 450 give 150. With the timer
              // disabled the cell holds the not-applicable text. A negative value on either side
              // leaves the cell empty.
              OutputItem(mpoLossTest.IsEnabledTimer ? timerDiff.ToString() : TextLib.Txt.NOT_APPLICABLE_PNT); 
            } 
            else { OutputSep(1); }

            if (mpoLossTest.TestCounterCurrentValue > -1 && mpoLossTest.TestCounterEndValue > -1) 
            { 
              // Written as current/end, for example 3/10. A negative value on either side leaves
              // the cell empty.
              OutputItem(!mpoLossTest.IsEnabledCounter ? TextLib.Txt.NOT_APPLICABLE_PNT : mpoLossTest.TestCounterCurrentValue.ToString() + "/" + mpoLossTest.TestCounterEndValue.ToString());
            } 
            else { OutputSep(1); }

            // length
            SingleMeasurement lengthMeasurement = mpoLossTest.LengthMeasurement;
            if(lengthMeasurement!=null)
            {
              // A measured value only decides whether the record's metre length is written; the
              // limit cell comes from LimitHi.
              MeasParam lengthMeasuredParam = lengthMeasurement.Measured;
              if(lengthMeasuredParam!=null)
              {
                OutputItem(DataString.Text(meta.LengthParamMeters, false));
              }
              else {
                OutputSep(1);
              }
              lengthMeasuredParam = lengthMeasurement.LimitHi;
              if (lengthMeasuredParam != null)
              {
                OutputItem(lengthMeasuredParam.ConvertToString());
              }
              else
              {
                OutputSep(1);
              }          
            }
            else
            {
              OutputSep(2);
            }
          }
          else
          {
            // Empty cells fill the overall block when neither end has an MPO loss test.
            OutputSep(27);
          }
        }

        // Detail - wavelength specs
        if (MySettings.CsvCertiFiberMax_Details == true)
        {
          if (mpoLossTest != null)
          {
            // Loss wl
            OutputItem(DataString.Text(mpoLossTest.GetWavelength(0), 0));
            if (mpoLossTest.WavelengthCount > 1) { OutputItem(DataString.Text(mpoLossTest.GetWavelength(1), 0)); } else { OutputSep(1); }
          }
          else
          {
            OutputSep(2);
          }

          // Specs for end1 and end2 test results
          if (mpoLossTestEnd1 != null && mpoLossTestEnd2 != null)
          {
            // Each end writes at most 4 cells per fiber and wavelength, then pads by a count
            // chosen from its fiber total. Example: 12 fibers with two wavelengths write 96 cells,
            // and GetMpoSeparatorCount adds 160, filling that end's 256-cell block.
            OutputMpoEndData(mpoLossTestEnd1);
            OutputSep(GetMpoSeparatorCount(mpoLossTestEnd1.NumberOfFibers));

            OutputMpoEndData(mpoLossTestEnd2);
            OutputSep(GetMpoSeparatorCount(mpoLossTestEnd2.NumberOfFibers));
          }
          else
          {
            if (mpoLossTestEnd1 != null)
            {
              OutputMpoEndData(mpoLossTestEnd1);
              // With only End1, these counts fill both end blocks at once. 12 fibers write 96
              // cells and add 416, 16 write 128 and add 384, and 24 write 192 and add 320, each
              // reaching 512 cells.
              switch (mpoLossTestEnd1.NumberOfFibers)
              {
                case 12:  OutputSep(32 * 4 + 32 * 9); break;
                case 16:  OutputSep(384); break;
                case 24:  OutputSep(320); break;
                case 32:  OutputSep(32 * 5 + 32 * 3); break;
                default:  break;
              }
            }
            else
            {
              // 256 empty cells for a missing End1 block.
              OutputSep(32 * 5 + 32 * 3);
            }

            if (mpoLossTestEnd2 != null)
            {
              OutputMpoEndData(mpoLossTestEnd2);
              OutputSep(GetMpoSeparatorCount(mpoLossTestEnd2.NumberOfFibers));
            }
            else if (mpoLossTestEnd1 == null)    // The End1-only counts above also pad End2's block
            {
              OutputSep(32 * 5 + 32 * 3);
            }
          }

          // Systimax Connector Stats
          if (mpoLossTest != null && mpoLossTest.IsSystimax)
          {
            OutputItem(DataString.Text(mpoLossTest.NumStScConnectors, 0));
            OutputItem(DataString.Text(mpoLossTest.NumLcConnectors, 0));
            OutputItem(DataString.Text(mpoLossTest.NumLcLowLossConnectors, 0));
            OutputItem(DataString.Text(mpoLossTest.NumLcUltraLowLossConnectors, 0));
            OutputItem(DataString.Text(mpoLossTest.NumMpoConnectors, 0));
            OutputItem(DataString.Text(mpoLossTest.NumMpoLowLossConnectors, 0));
            OutputItem(DataString.Text(mpoLossTest.NumMpoUltraLowLossConnectors, 0));
          }
          else
          {
            OutputSep(7);
          }
        }
      }
    }
    /// <summary>
    /// Returns the padding after one end's fiber data: 160 for 12 fibers, 128 for 16 and 64 for 24.
    /// Each completes a 256-cell block when every fiber has two wavelengths. Any other count
    /// returns 1.
    /// </summary>
    private int GetMpoSeparatorCount(int fiberNumber)
    {
      int count = 0;
      switch (fiberNumber)
      {
        case 12: count = 16 * 10; break;
        case 16: count = 16 * 8; break;
        case 24: count = 8 * 8; break;
        case 32: count = 1; break;
        default: count = 1; break;
      }
      return count;
    }
    /// <summary>
    /// Writes one cell that describes the tested fibers and the connector layout. For example, 12
    /// fibers with 8 tested and the pattern fibers-inner give 8 fibers-inner (1x12), and 24 fibers
    /// with 20 tested give 20 fibers (2x12). Any pattern text other than fibers-inner is written as
    /// outer. A null test, a negative total, or a total other than 8, 12, 16, 24 or 32 gives an
    /// empty cell.
    /// </summary>
    private void OutputNumberOfFibers(MpoLossTest test)
    {
      if (test == null) { OutputSep(1); return; }
      int fiberNumber = test.NumberOfFibers;
      string patternType = test.GetFiberPatternType();
      if (fiberNumber > -1)
      {
        if(fiberNumber == 12 && test.NumberOfFibersTested == 8) // APC - inner/outer e.g "8 fibers-inner(1x12)"
        {
          if (patternType == "fibers-inner")
          {
            OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers-inner (1x12)"));
          }
          else
          {
            OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers-outer (1x12)"));
          }
        }
        else if (fiberNumber == 12 && test.NumberOfFibersTested == 10) // UPC - 10 fibers"
        {
          OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (1x12)"));
        }
        else if (fiberNumber == 24 && test.NumberOfFibersTested == 16) // APC - inner/outer e.g 16 fibers - inner (2x12)
        {
          if (patternType == "fibers-inner")
          {
            OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers-inner (2x12)"));
          }
          else
          {
            OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers-outer (2x12)"));
          }
        }
        else if (fiberNumber == 24 && test.NumberOfFibersTested == 20) // UPC - 20 fibers"
        {
          OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (2x12)"));
        }
        else
        {
          // general number of fiber.
          switch (fiberNumber)
          {
            // The text always shows the tested count, and the fiber total only picks the layout:
            // 32 fibers with 32 tested give 32 fibers (2x16).
            case 8: OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (1x8)")); break;
            case 12: OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (1x12)")); break;
            case 16: OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (1x16)")); break;
            case 24: OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (2x12)")); break;
            case 32: OutputItem(string.Format($"{test.NumberOfFibersTested.ToString()} fibers (2x16)")); break;
            default: OutputSep(1);break;
          }
        }
      }
      else { OutputSep(1); }
    }

    /// <summary>
    /// For each fiber number from 1 to NumberOfFibers, writes four cells per wavelength (result,
    /// margin, loss and reference power) for the two lowest distinct wavelengths. A fiber with no
    /// data, or a wavelength without an entry for that fiber, writes nothing.
    /// </summary>
    private void OutputMpoEndData(MpoLossTest lt)
    {
      if (lt != null && lt.WavelengthLossDataList!=null && lt.WavelengthLossDataList.Count>0)
      {
        List<float> wavelengths =
          lt.WavelengthLossDataList
            .Select(d => d.WaveLength)
            .Distinct()
            .OrderBy(wl => wl)
            .ToList();

        // Groups entries by the fiber number from GetFiberIdFromLossData. Key 0, meaning the entry
        // could not be placed, is dropped.
        var groups = lt.WavelengthLossDataList
          .GroupBy(d => GetFiberIdFromLossData(d, lt))
          .Where(g => g.Key > 0)
          .OrderBy(g => g.Key)
          .ToDictionary(
            g => g.Key,
            g => g.ToList()
          );
        // iterate fiberNumber, not fiber numbering data
        for (int fiberIndex = 1; fiberIndex <= lt.NumberOfFibers; fiberIndex++)
        {
          if (groups.ContainsKey(fiberIndex))
          {
            List<WavelengthLossData> dataList = groups[fiberIndex];
            // Entries match a wavelength within 0.1, so small float differences between entries
            // still pair up.
            for (int wlIndex = 0; wlIndex < 2 && wlIndex < wavelengths.Count; wlIndex++)
            {
              // find for this wavelength  
              WavelengthLossData foundData =
                  dataList.Where(d => Math.Abs(d.WaveLength - wavelengths[wlIndex]) < 0.1f)
                          .FirstOrDefault();
              if (foundData != null)
              {
                // Checked in order. No limit result with a NaN loss, then a broken fiber with a
                // limit result, are both shown as Open. Next, an inactive fiber is shown as INFO
                // with its loss. Anything else shows the measured status, margin and loss.
                // Reference power follows in every case.
                if (!foundData.HasMaxLossLimitResult && float.IsNaN(foundData.LossValue)) // no limit result and loss is NaN
                {
                  OutputItem("INFO"); // result
                  OutputItem("---");  // margin
                  OutputItem("Open"); // loss
                }
                else if (foundData.IsFiberBroken && foundData.HasMaxLossLimitResult)
                {
                  OutputItem(Txt.FAIL); // result
                  OutputItem("---");  // margin
                  OutputItem("Open"); // loss                   
                }
                else if (IsInactiveFiber(foundData)) {
                  OutputItem("INFO"); // no pass fail
                  OutputItem("--");  // margin
                  OutputItem(DataString.Text(foundData.LossValue, 2)); // loss value  
                }
                else {
                  OutputItem(EnumString.Text(foundData.Status));
                  OutputItem(DataString.Text(foundData.Margin, 2));
                  OutputItem(DataString.Text(foundData.LossValue, 2));
                }
                OutputItem(DataString.Text(foundData.ReferencePower, 2));
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// A fiber counts as inactive when its limit and margin are both exactly 0 and it is not
    /// broken.
    /// </summary>
    private bool IsInactiveFiber(WavelengthLossData fiberData)
    {
      return fiberData.Limit == 0.0f && fiberData.Margin == 0.0f && !fiberData.IsFiberBroken;
    }

    /// <summary>
    /// Writes the OTDR summary for the bidirectional average, End1 and End2, then the event tables
    /// in the same order. A record that is not IOtdrResult still writes all cells, empty.
    /// </summary>
    void OutputFiberOtdr()
    {
      if (m_testRec == null) { return; }
      IOtdrResult otdrResult = m_testRec as IOtdrResult;
      OtdrTest otdrTestEnd1 = otdrResult != null ? otdrResult.GetOtdrTest(FiberEnd.End1) : null;
      OtdrTest otdrTestEnd2 = otdrResult != null ? otdrResult.GetOtdrTest(FiberEnd.End2) : null;
      OtdrTest otdrTestBidir = otdrResult != null ? otdrResult.GetOtdrTest(FiberEnd.BidirAvg) : null;
      // The averaged table, when present, replaces the bidirectional trace for the events only;
      // the summary always uses the trace.
      OtdrBidirAvgTest bidirAvgTable = otdrResult != null ? otdrResult.GetOtdrBidirAvgTable() : null;

      // OTDR traces
      if (MySettings.CsvFibRecs == true && MySettings.CsvFibOverall == true)
      {
        OutputFiberOtdrSummary(otdrTestBidir);
        OutputFiberOtdrSummary(otdrTestEnd1);
        OutputFiberOtdrSummary(otdrTestEnd2);
      }
      if (MySettings.CsvFibRecs == true && MySettings.CsvFibDetail == true)
      {
        // Bidir first, then End1, End2
        if (bidirAvgTable != null)
          OutputOtdrBidirAvgEvents(bidirAvgTable);
        else
          OutputFiberOtdrEvents(otdrTestBidir);
        OutputFiberOtdrEvents(otdrTestEnd1);
        OutputFiberOtdrEvents(otdrTestEnd2);
      }
    }

    /// <summary>
    /// Forty cells per trace. First come the status and three wavelengths, where a value of 0 or
    /// less is left empty. Then four cells each for overall loss, ORL and attenuation coefficient
    /// at three wavelength indexes. A null trace writes 40 empty cells.
    /// </summary>
    void OutputFiberOtdrSummary(OtdrTest otdrTest)
    {
      if (otdrTest != null)
      {
        OutputItem(EnumString.Text(otdrTest.Status)); // OTDR Overall
        for (int n = 0; n < 3; n++)
        {
          // The cast drops the fraction, so 1310.4 is written as 1310.
          int wl = (int)otdrTest.GetWavelength(n);
          if (wl > 0)
          {
            OutputItem(wl.ToString());
          }
          else
          {
            OutputSep(1);
          }
        }
      }
      else
      {
        OutputSep(4);
      }
      // Each measurement group is read at indexes 0 to 2. A null trace passes null and gets four
      // empty cells per group.
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetOverallLoss(0) : null);
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetOverallLoss(1) : null);
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetOverallLoss(2) : null);

      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetOrl(0) : null);
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetOrl(1) : null);
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetOrl(2) : null);

      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetAttenuationCoefficient(0) : null);
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetAttenuationCoefficient(1) : null);
      OutputFiberMeasurement(otdrTest != null ? otdrTest.GetAttenuationCoefficient(2) : null);
    }

    /// <summary>
    /// For each of the event slots, writes the averaged event location. Then, for j of 0 and 1, it
    /// writes a NotSet type cell, the averaged loss measurement and two empty measurement groups.
    /// </summary>
    void OutputOtdrBidirAvgEvents(OtdrBidirAvgTest bidirAvgTest)
    {
      for (int i = 0; i < OTDR_EVENT_COUNT; i++)
      {
        OutputItem(DataString.Text((bidirAvgTest != null ? bidirAvgTest.GetEventLocation(i) : null), true));
        for (int j = 0; j < 2; j++)
        {
          OutputItem(TesterInterfaceBase.EnumString.Text(OtdrEvent.EventType.NotSet, 0));
          OutputFiberMeasurement(bidirAvgTest != null ? bidirAvgTest.GetBidirAvgLossMsmt(i, j) : null);
          OutputFiberMeasurement(null);
          OutputFiberMeasurement(null);
        }
      }
    }

    /// <summary>
    /// For each event slot, writes the location. Then, for up to three wavelengths, it writes the
    /// event type (NotSet when absent) and the loss, reflectance and attenuation-coefficient
    /// groups. Missing events give empty cells, 40 cells per slot.
    /// </summary>
    void OutputFiberOtdrEvents(OtdrTest otdrTest)
    {
      for (int i = 0; i < OTDR_EVENT_COUNT; i++)
      {
        MergedEvent mergedEvt = otdrTest != null ? otdrTest.GetMergedEvent(i) : null;
        MeasParam loc = mergedEvt != null ? mergedEvt.Location : null;
        OutputItem(DataString.Text(loc, true));

        for (int n = 0; n < 3; n++)
        {
          OtdrEvent evt = mergedEvt != null ? mergedEvt.GetEvent(n) : null;
          OutputItem(TesterInterfaceBase.EnumString.Text(evt != null ? evt.Type : OtdrEvent.EventType.NotSet, 0));
          OutputFiberMeasurement(evt != null ? evt.Loss : null);
          OutputFiberMeasurement(evt != null ? evt.Reflectance : null);
          OutputFiberMeasurement(evt != null ? evt.AttenCoeff : null);
        }
      }
    }

    /// <summary>
    /// Four cells: measured, low limit, high limit and status, or four empty cells for null.
    /// </summary>
    void OutputFiberMeasurement(SingleMeasurement sm)
    {
      if (sm != null)
      {
        OutputItem(DataString.Text(sm.Measured, false));
        OutputItem(DataString.Text(sm.LimitLo, false));
        OutputItem(DataString.Text(sm.LimitHi, false));
        OutputItem(EnumString.Text(sm.Status));
      }
      else
      {
        OutputSep(4);
      }
    }

    /// <summary>
    /// Writes the fiber columns of one multi-fiber row for the given fiber index. Loss tests fill
    /// the headroom and OLTS loss cells from both ends. Other tests leave those empty and fill the
    /// power cells instead. The cell counts follow HeaderLine: 4 overall and 33 detail cells.
    /// </summary>
    void OutputMultiFiber(MultiFiberTest mfEnd1, MultiFiberTest mfEnd2, int index)
    {
      // Without an End1 test, the row is treated as a loss test.
      bool LossTest = mfEnd1 != null ? mfEnd1.IsLoss : true;

      // Power & loss
      if (MySettings.CsvFibRecs == true)
      {
        if (MySettings.CsvFibOverall == true)
        {
          OutputSep(1);    // Adapters Number
          OutputSep(1);    // Splices Number

          // Headroom result
          ResultBrief lb = new ResultBrief();
          // A temporary brief holding only this fiber's measurements from both ends and
          // wavelengths, so FiberHeadroomMarginMeasurment is computed for this single fiber. For
          // non-loss tests no measurements are added.
          TestBrief tb = new TestBrief(LossTest ? TestID.LossEnd1 : TestID.PowerEnd1, 1);
          for (int end = 0; end < 2 & LossTest; end++)
          {
            MultiFiberTest mf = end == 0 ? mfEnd1 : mfEnd2;
            if (mf != null)
            {
              for (int wave = 0; wave < mf.WavelenCount; wave++)
              {
                // wave == 1 selects the second wavelength; any other wavelength index reads the
                // first.
                SingleMeasurement sm = mf.GetMsmt(index, wave == 1);
                if (sm != null)
                {
                  tb.WorstMeasurements.Add(sm);
                }
              }
            }
          }
          
          lb.AddTestBrief(tb);
          SingleMeasurement marginMsmt = lb.FiberHeadroomMarginMeasurment;
          if (marginMsmt != null)
          {
            OutputItem(DataString.Text(marginMsmt.Margin, false));                         // Headroom Margin
            OutputItem(EnumString.Text(marginMsmt.Status));                                // Headroom Result
          }
          else
          {
            OutputSep(2);
          }
        }

        if (MySettings.CsvFibDetail == true)                      // Fiber Headroom V
        {
          if (mfEnd1 != null)
          {
            // Fiber Headroom wl
            OutputItem(DataString.Text(mfEnd1.GetWavelength(0), 0));
            if (mfEnd1.WavelengthCount > 1) { OutputItem(DataString.Text(mfEnd1.GetWavelength(1), 0)); } else { OutputSep(1); }
          }
          else
          {
            OutputSep(2);
          }

          for (int i = 0; i < 2; i++)
          {
            MultiFiberTest mf = i == 0 ? mfEnd1 : mfEnd2;
            if (mf != null & LossTest)
            {
              for (int j = 0; j < 2; j++)
              {
                SingleMeasurement msmt = mf.GetMsmt(index, j == 1);
                if (msmt != null)
                { 
                  OutputItem(DataString.Text(msmt.Margin, false));
                  OutputItem(DataString.Text(msmt.Measured, false));
                  OutputItem(DataString.Text(msmt.Limit, false));
                  OutputItem(DataString.Text(msmt.LossReference, false));
                }
                else
                {
                  OutputSep(4);
                }
              }
            }
            else
            {
              OutputSep(8);
            }
          }

          // These seven connector-count columns are always empty on multi-fiber rows.
          OutputSep(7);    // Systimax Connector Stats

          for (int i = 0; i < 2; i++)
          {
            MultiFiberTest mf = i == 0 ? mfEnd1 : mfEnd2;
            // Power cells hold wavelength and measured value for two wavelengths per end. They are
            // filled only for non-loss tests; otherwise each end writes four empty cells.
            if (mf != null & !LossTest)
            {
              for (int j = 0; j < 2; j++)
              {
                SingleMeasurement msmt = mf.GetMsmt(index, j == 1);
                if (msmt != null)
                {
                  OutputItem(DataString.Text(msmt.Wavelength, 0));
                  OutputItem(DataString.Text(msmt.Measured, false));
                }
                else
                { 
                  OutputSep(2);
                }
              }
            }
            else
            {
              OutputSep(4);
            }
          }
        }
      }
    }
    // *** Fiber Record group - End
    // *************************************************************************


    // Statistics Output *******************************************************
    public bool StartStats(string path)
    {
      // Open output data file
      if (string.IsNullOrEmpty(path))
      {
        return false;
      }
      m_filePath = path;
      try
      {
        // Same opening rules as Start, but in ISO-8859-1 without a byte-order mark. Every
        // character is one byte, so the count offset recorded by StatsHeader stays in step with
        // what is written.
        var stream = new FileStream(m_filePath, FileMode.Create, FileAccess.Write);
        var enc = Encoding.GetEncoding("ISO-8859-1");
        
        m_streamWriter = new StreamWriter(stream, enc);
      }
      catch { if (m_streamWriter != null) { m_streamWriter.Dispose(); m_streamWriter = null; } return false; }
      return true;
    }

    /// <summary>
    /// Writes the three header lines, then the record count as six digits on a line of its own. The
    /// start of the count is saved in m_countLocation so that SetCount can rewrite it later.
    /// </summary>
    public void StatsHeader(int count)
    {
      StatsHeaderLine(1);
      StatsHeaderLine(2);
      StatsHeaderLine(3);
      // 6-digit Record count
      m_countLocation = m_streamWriter.BaseStream.Position;
      // Flushing first pushes buffered text to the stream. Without it, BaseStream.Position would
      // point before text the writer still holds.
      m_streamWriter.Flush();
      m_countLocation = m_streamWriter.BaseStream.Position;
      // D6 pads to six digits, so 42 becomes 000042. Any value up to 999999 therefore takes the
      // same six bytes that SetCount later overwrites.
      m_streamWriter.Write(count.ToString("D6"));
      m_streamWriter.WriteLine();
    }

    /// <summary>
    /// Overwrites the six count digits in place. Any write after this continues from the count's
    /// position, so SetCount is the last write before Finish.
    /// </summary>
    public void SetCount(int count)
    {
      // Flush first so buffered rows reach the file before the stream position moves.
      m_streamWriter.Flush();
      m_streamWriter.BaseStream.Seek(m_countLocation, SeekOrigin.Begin);
      m_streamWriter.Write(count.ToString("D6"));
    }

    /// <summary>
    /// Builds the argument string: the LWLAUNCHFULL keyword, the quoted file name, language, length
    /// unit, decimal style, date style and version 5.0. Example: English, feet, NumberFormat 0 and
    /// a MM_DD_YYYY_SLASH date give LWLAUNCHFULL "tmp.csv" English Feet PeriodDecimal
    /// MMDDYYYYwithSlashes 5.0.
    /// </summary>
    public string StatsArgs(string tmpFile)
    {
      string args = "LWLAUNCHFULL " + '"' + tmpFile + '"';       // Double-quote filename to ensure any spaces work.

      string lang;
      // Spaces are removed from the language name so it stays one argument.
      lang = TxtLang.Name.Replace(" ", "");
      if (TxtLang.Language == TxtLang.Lang.Czech || TxtLang.Language == TxtLang.Lang.Russian || TxtLang.Language == TxtLang.Lang.Polish || TxtLang.Language == TxtLang.Lang.Swedish || TxtLang.Language == TxtLang.Lang.Hungarian || TxtLang.Language == TxtLang.Lang.Turkish || TxtLang.Language == TxtLang.Lang.Thai)
      {
        lang = "English";    // Language not implemented by Client.exe
      }

      args += " " + lang;
      // Feet is chosen only when LengthFormat equals FEET; every other value gives Meters.
      args += (MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET ? " Feet" : " Meters");
      // NumberFormat 0 gives PeriodDecimal; any other value gives CommaDecimal.
      args += (MySettings.NumberFormat == 0 ? " PeriodDecimal" : " CommaDecimal");
      string s = "";
      int df = MySettings.DateFormat;
      if (df < 0 || df > 5) df = 0; // Range check. Protects against bad config file.
      // A value with no matching case adds no date argument.
      switch ((TesterInterfaceBase.LwDataDate.DateFormat)df)
      {
        case TesterInterfaceBase.LwDataDate.DateFormat.MM_DD_YYYY_SLASH:
          s = " MMDDYYYYwithSlashes"; break;
        case TesterInterfaceBase.LwDataDate.DateFormat.DD_MM_YYYY_SLASH:
          s = " DDMMYYYYwithSlashes"; break;
        case TesterInterfaceBase.LwDataDate.DateFormat.DD_MM_YYYY_DASH:
          s = " DDMMYYYYwithDashes"; break;
        case TesterInterfaceBase.LwDataDate.DateFormat.DD_MM_YYYY_DOT:
          s = " DDMMYYYYwithPeriods"; break;
        case TesterInterfaceBase.LwDataDate.DateFormat.YYYY_MM_DD_SLASH:
          s = " YYYYMMDDwithSlashes"; break;
        case TesterInterfaceBase.LwDataDate.DateFormat.YYYY_MM_DD_DASH:
          s = " YYYYMMDDwithDashes"; break;
        // default: all ready handled
      }

      args += s;
      args += " 5.0";   // Version
      return args;
    }

    public void StatsHeaderLine(int line)
    {
      if (line == 1)
      {
        OutputItem("Cable ID");           // General
        OutputItem("Tester Type");
        OutputItem("Main S/N");
        OutputItem("Remote S/N");
        OutputItem("Main Adapter");
        OutputItem("Remote Adapter");
        OutputItem("SW Version");
        OutputItem("Test Standard");
        OutputItem("Cable Type");
        OutputItem("Overall Result");
        OutputItem("Date/Time");
        OutputItem("Media Type");
        OutputItem("Fiber Type");
        OutputItem("Operator");

        OutputItem("NVP");                // Cu Spec - NVP
        OutputItem("Project");            // General
        OutputItem("Site");
        OutputItem("Building");
        OutputItem("Floor");
        OutputItem("Room");
        OutputItem("Rack");
        OutputItem("Patch");
        OutputItem("Record Type");
        OutputItem("Outlet Location");
        OutputItem("Outlet Type");
        OutputItem("Outlet ID");
        OutputItem("Faceplate");
        OutputItem("Device Type");
        OutputItem("Wiremap Result");

        OutputItem("Length Meters");      // Length
        OutputItem("Length Feet");
        OutputItem("Length Margin Meters");
        OutputItem("Length Margin Feet");
        OutputItem("Length Result");
        OutputItem("Prop. Delay");
        OutputItem("Prop. Delay Pct Margin");
        OutputItem("Prop. Delay Result");
        OutputItem("Delay Skew");
        OutputItem("Delay Skew Pct Margin");
        OutputItem("Delay Skew Result");
        OutputItem("ATTN Margin");
        // Insertion Loss - Worst Margin/Status/Frequency/Pair
        OutputItem("Attenuation Result");
        OutputItem("Attenuation Frequency");
        OutputItem("Attenuation Pair");

        // Seven frequency groups follow, 12 cells each. Each has the worst margin, result,
        // frequency and pair, then near and far margin, result, frequency and pair, in the order
        // OutputStatsCuFreq writes them.
        OutputItem("NEXT Margin");        // NEXT - Worst Margin/Status/Frequency/Pair
        OutputItem("NEXT Result");
        OutputItem("NEXT Frequency");
        OutputItem("NEXT Pair");
        // NEXT - Near/Far
        OutputItem("NEXT Margin Near");
        OutputItem("NEXT Margin Far");
        OutputItem("NEXT Result Near");
        OutputItem("NEXT Result Far");
        OutputItem("NEXT Freq Near");
        OutputItem("NEXT Freq Far");
        OutputItem("NEXT Pair Near");
        OutputItem("NEXT Pair Far");

        OutputItem("PSNEXT Margin");      // PSNEXT - Worst Margin/Status/Frequency/Pair
        OutputItem("PSNEXT Result");
        OutputItem("PSNEXT Frequency");
        OutputItem("PSNEXT Pair");
        // PSNEXT- Near/Far
        OutputItem("PSNEXT Margin Near");
        OutputItem("PSNEXT Margin Far");
        OutputItem("PSNEXT Result Near");
        OutputItem("PSNEXT Result Far");
        OutputItem("PSNEXT Freq Near");
        OutputItem("PSNEXT Freq Far");
        OutputItem("PSNEXT Pair Near");
        OutputItem("PSNEXT Pair Far");

        OutputItem("ACR Margin");         // ACR- Worst Margin/Status/Frequency/Pair
        OutputItem("ACR Result");
        OutputItem("ACR Frequency");
        OutputItem("ACR Pair");
        // ACR Near/Far
        OutputItem("ACR Margin Near");
        OutputItem("ACR Margin Far");
        OutputItem("ACR Result Near");
        OutputItem("ACR Result Far");
        OutputItem("ACR Freq Near");
        OutputItem("ACR Freq Far");
        OutputItem("ACR Pair Near");
        OutputItem("ACR Pair Far");

        OutputItem("PSACR Margin");       // PSACR - Worst Margin/Status/Frequency/Pair
        OutputItem("PSACR Result");
        OutputItem("PSACR Frequency");
        OutputItem("PSACR Pair");
        // PSACR Near/Far
        OutputItem("PSACR Margin Near");
        OutputItem("PSACR Margin Far");
        OutputItem("PSACR Result Near");
        OutputItem("PSACR Result Far");
        OutputItem("PSACR Freq Near");
        OutputItem("PSACR Freq Far");
        OutputItem("PSACR Pair Near");
        OutputItem("PSACR Pair Far");

        OutputItem("RL Margin");          // RL  - Worst Margin/Status/Frequency/Pair
        OutputItem("RL Result");
        OutputItem("RL Frequency");
        OutputItem("RL Pair");
        // RL Near/Far
        OutputItem("RL Margin Near");
        OutputItem("RL Margin Far");
        OutputItem("RL Result Near");
        OutputItem("RL Result Far");
        OutputItem("RL Freq Near");
        OutputItem("RL Freq Far");
        OutputItem("RL Pair Near");
        OutputItem("RL Pair Far");

        OutputItem("ELFEXT Margin");      // ELFEXT - Worst Margin/Status/Frequency/Pair
        OutputItem("ELFEXT Result");
        OutputItem("ELFEXT Frequency");
        OutputItem("ELFEXT Pair");
        // ELFEXT - Near/Far
        OutputItem("ELFEXT Margin Near");
        OutputItem("ELFEXT Margin Far");
        OutputItem("ELFEXT Result Near");
        OutputItem("ELFEXT Result Far");
        OutputItem("ELFEXT Freq Near");
        OutputItem("ELFEXT Freq Far");
        OutputItem("ELFEXT Pair Near");
        OutputItem("ELFEXT Pair Far");

        OutputItem("PSELFEXT Margin");    // PSELFEXT - Worst Margin/Status/Frequency/Pair
        OutputItem("PSELFEXT Result");
        OutputItem("PSELFEXT Frequency");
        OutputItem("PSELFEXT Pair");
        // PSELFEXT - Near/Far
        OutputItem("PSELFEXT Margin Near");
        OutputItem("PSELFEXT Margin Far");
        OutputItem("PSELFEXT Result Near");
        OutputItem("PSELFEXT Result Far");
        OutputItem("PSELFEXT Freq Near");
        OutputItem("PSELFEXT Freq Far");
        OutputItem("PSELFEXT Pair Near");
        OutputItem("PSELFEXT Pair Far");

        OutputItem("Loss 1 Margin");      // Fiber Loss Wavelenth 1 Worst Margin
        OutputItem("Loss 1 Wavelength");  // Fiber Loss Wavelenth 1 Worst Wavelength

        OutputItem("Loss 2 Margin");      // Fiber Loss Wavelenth 2 Worst Margin
        OutputItem("Loss 2 Wavelength");  // Fiber Loss Wavelenth 2 Worst Wavelength

        OutputItem("OTDR Result");        // OTDR
        OutputItem("Endface Image Result");            // Endface Image
      }
      else if (line == 2)
      {
        // Type counts: 10 String, TimeT for Date/Time, and 18 String make the 29 general columns.
        // Then come the Float and String types for length, delay, skew and attenuation, the seven
        // 12-cell groups, and six fiber cells.
        for (int n = 1; n <= 10; n++) { OutputItem("String"); }
        OutputItem("TimeT");
        for (int n = 1; n <= 18; n++) { OutputItem("String"); }
        for (int n = 1; n <= 4; n++) { OutputItem("Float"); }
        OutputItem("String"); OutputItem("Float"); OutputItem("Float"); OutputItem("String");
        OutputItem("Integer"); OutputItem("Float"); OutputItem("String"); OutputItem("Float"); OutputItem("String");
        OutputItem("Float"); OutputItem("String");
        for (int n = 1; n <= 7; n++)
        {
          OutputItem("Float"); OutputItem("String");
          OutputItem("Float"); OutputItem("String"); OutputItem("Float"); OutputItem("Float");
          OutputItem("String"); OutputItem("String");
          OutputItem("Float"); OutputItem("Float"); OutputItem("String"); OutputItem("String");
        }
        OutputItem("Float"); OutputItem("Integer");
        OutputItem("Float"); OutputItem("Integer");
        OutputItem("String"); OutputItem("String");
      }
      else if (line == 3)
      {
        // 29 empty cells for the general columns, then units for the length, delay, skew and
        // attenuation columns.
        OutputSep(29);
        OutputItem("m");
        OutputItem("ft");
        OutputItem("m");
        OutputItem("ft");
        OutputSep(1);
        OutputItem("ns");
        OutputSep(2);
        OutputItem("ns");
        OutputSep(2);
        OutputItem("dB");
        OutputSep(1);             // Insert Loss
        OutputItem("MHz");
        OutputSep(1);
        for (int n = 1; n <= 7; n++)   // NEXT,PSNEXT,ACR,PSACR,RL,ELFEXT,PSELFEXT
        {
          OutputItem("dB");
          OutputSep(1);
          OutputItem("MHz");
          OutputSep(1);
          OutputItem("dB");
          OutputItem("dB");
          OutputSep(2);
          OutputItem("MHz");
          OutputItem("MHz");
          OutputSep(2);
        }
        OutputItem("dB"); OutputItem("nm");
        OutputItem("dB"); OutputItem("nm");
        OutputSep(2);
      }
      m_streamWriter.WriteLine();
    }

    /// <summary>
    /// Writes one statistics row of 134 cells: 44 general, copper and attenuation cells, 12 cells
    /// for each of seven frequency groups, and 6 fiber cells. Returns false without writing when
    /// there is no record or no open file.
    /// </summary>
    public bool OutputStatsLine(TestRecord rec)
    {
      m_testRec = rec;
      if (m_testRec != null && m_streamWriter != null)
      {
        OutputStatsTop();
        OutputStatsCuFreq(TestIDFrequency.Next);
        OutputStatsCuFreq(TestIDFrequency.PsNext);
        OutputStatsCuFreq(TestIDFrequency.AcrN);
        OutputStatsCuFreq(TestIDFrequency.PsAcrN);
        OutputStatsCuFreq(TestIDFrequency.ReturnLoss);
        OutputStatsCuFreq(TestIDFrequency.AcrF);
        OutputStatsCuFreq(TestIDFrequency.PsAcrF);
        OutputStatsFiber();
        // One line end closes the row, even after a helper that returned early.
        m_streamWriter.WriteLine();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Writes the first 44 statistics cells. When metadata or brief is missing it returns without
    /// writing any of them.
    /// </summary>
    private void OutputStatsTop()
    {
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

      if (meta == null || brief == null) { return; }

      // When the brief supplies a fiber brief for statistics, the tester cells come from its two
      // testers; otherwise they come from the record brief.
      TestBrief sm = brief.GetFiberBriefForStats();

      OutputItem(meta.GetCableID());      // Cable ID

      if (sm != null)
      {
        // Tester type
        Tester tester = null;
        Tester otherTester = null;
        // Tester1 is checked after Tester2, so when both are main, Tester1 wins. When neither is
        // main, Tester1 ends up as the other tester.
        if (sm.Tester2 != null)
        {
          if (sm.Tester2.IsMain) { tester = sm.Tester2; } else { otherTester = sm.Tester2; }
        }
        if (sm.Tester1 != null)
        {
          if (sm.Tester1.IsMain) { tester = sm.Tester1; } else { otherTester = sm.Tester1; }
        }
        OutputItem(tester != null ? EnumString.Text(tester.ModelID) : ""); // Tester Type
        OutputItem(tester != null ? tester.TesterSerialNumber : ""); // Tester S/N
        OutputItem(otherTester != null ? otherTester.TesterSerialNumber : ""); // Remote S/N
        OutputItem(tester != null ? tester.ModuleName : ""); // Adapter
        OutputItem(otherTester != null ? otherTester.ModuleName : ""); // Remote
        // The software version falls back to the other tester when no main tester was found.
        OutputItem(tester != null ? tester.TesterSoftwareVersion : (otherTester != null ? otherTester.TesterSoftwareVersion : "")); // Software Version
      }
      else
      {
        OutputItem(EnumString.Text(brief.ModelMain));
        OutputItem(brief.SerialNumberMain);
        OutputItem(brief.SerialNumberRemote);
        OutputItem(brief.ModuleNameMain);
        OutputItem(brief.ModuleNameRemote);
        OutputItem(brief.SoftwareVersion);
      }

      OutputItem(brief.TestLimit); // Std
      OutputItem(brief.CableType);
      OutputItem(EnumString.Text(meta.Status));

      // SimplifiberPro records carry only a date. Other records use date and time, with double spaces
      // collapsed to one.
      string date = meta.Platform == ResultPlatform.SimplifiberPro ? LWDate.DateOnly(meta.TestDate) : LWDate.DateTimeString(meta.TestDate);
      date = date.Replace("  ", " ");
      OutputItem(date);
      OutputItem(EnumString.Text(meta.Media));

      // Fiber Type
      string fiberType = "MMLed";
      // The default is MMLed. A single-mode core gives SM; otherwise MMLaser is used when either
      // end's loss light source is VcSel or Fp.
      if (brief.CoreType == FiberCoreType.Singlemode) 
      { 
        fiberType = "SM";
      } 
      else if (brief.FiberLossEnd1LightSource == LightSrcType.VcSel  ||
               brief.FiberLossEnd1LightSource == LightSrcType.Fp ||
               brief.FiberLossEnd2LightSource == LightSrcType.VcSel  ||
               brief.FiberLossEnd2LightSource == LightSrcType.Fp)
      { 
        fiberType = "MMLaser"; 
      }
      OutputItem(fiberType);

      OutputItem(meta.Operator);

      // Cu Summary & NVP
      if (meta.Media != MediaType.Fiber)
      {
        // Truncated to an integer with a percent sign, so 69.8 gives 69%.
        int vm = (int)brief.NVP;
        OutputItem(vm.ToString() + "%");
      }
      else
      {
        OutputSep(1);
      }

      // General
      OutputItem(meta.Project);                   // Project
      OutputItem(meta.Site);                      // Site
      OutputItem(meta.Building);                  // Building
      OutputItem(meta.Floor);                     // Floor
      OutputItem(meta.Room);                      // Room
      OutputItem(meta.Rack);                      // Rack
      OutputItem(meta.Patch);                     // Patch
      OutputItem(meta.HorizontalRecord ? "Horizontal" : "Backbone");      // Record Type
      OutputItem(meta.OutletLocation606);
      OutputItem(meta.OutletType606);
      OutputItem(meta.OutletId606);
      OutputItem(meta.FacePlate606);
      OutputSep(1);                               // Device Type

      // WireMap
      ICopperResult copperResult = (meta.IsCoax() || meta.IsCopper()) ? m_testRec as ICopperResult : null;
      // The wire map applies only to coax or copper records; the fiber result is only used for the
      // overall length below.
      IFiberResult fiberResult = meta.IsFiber() ? m_testRec as IFiberResult : null;
      WireMapTest wmt = copperResult != null ? copperResult.GetWireMapTest() : null;
      if (wmt != null) { OutputItem(EnumString.Text(wmt.Status)); } else { OutputSep(1); }
      // Length
      if (meta.LengthParamMeters.IsValid)
      {
        // The length cells need a valid metre value; the feet value is written alongside without a
        // check of its own.
        OutputItem(DataString.Text(meta.LengthParamMeters, false));
        OutputItem(DataString.Text(meta.LengthParamFeet, false));
      }
      else
      {
        OutputSep(2);
      }

      // Overall Length
      SingleMeasurement overallLengthMsmt = null;
      // Copper records use the shortest pair length, and fiber records use the loss test for
      // FiberEnd.None.
      if (copperResult != null)
      {
        ScalarTest lenSruct = copperResult.GetScalarTest(TestIDScalar.LengthCopper);
        if (lenSruct != null) { overallLengthMsmt = lenSruct.GetShortestLength(); }
      }
      else if (fiberResult != null)
      {
        LossTest lt = fiberResult.GetLossTest(FiberEnd.None);
        overallLengthMsmt = lt != null ? lt.LengthMeasurement : null;
      }
      // Overall Length Margin
      MeasParam lengthMargin = overallLengthMsmt != null ? overallLengthMsmt.Margin : null;
      if (lengthMargin != null)
      {
        // Precision and Units are assigned before writing, fixing one decimal in metres whatever
        // the display settings are. The feet value is derived from that and written with no
        // decimals.
        lengthMargin.Precision = 1; lengthMargin.Units = MeasUnits.Meters; // Ignore UI - do fixed Meters here.
        OutputItem(DataString.Text(lengthMargin, false));
        // Correct rounding issues
        MeasParam lengthMarginInFeet = MeasUnitConverter.ToFeet(lengthMargin);
        // If the conversion returns null, the feet cell is not written.
        if (lengthMarginInFeet != null) { lengthMarginInFeet.Precision = 0; OutputItem(DataString.Text(lengthMarginInFeet, false)); }
        OutputItem(EnumString.Text(overallLengthMsmt.Status));
      }
      else
      {
        OutputSep(3);
      }

      // Prop Delay
      ScalarTest pdc = copperResult != null ? copperResult.GetScalarTest(TestIDScalar.PropDelay) : null;
      SingleMeasurement worstMsmt = pdc != null ? pdc.GetWorstMarginMeasurement() : null;
      MeasParam val = worstMsmt != null ? worstMsmt.Measured : null;
      if (val != null)
      {
        OutputItem(DataString.Text(val, false));
        double dll = val.Value;
        MeasParam lim = worstMsmt.Limit;
        if (lim != null)
        {
          double llim = lim.Value;
          // Margin as a percentage of the limit. For example, 498 against a limit of 555 gives 57
          // / 555 * 100, written as 10.3 at one decimal.
          double lnper = (llim - dll) / (double)llim * 100.0;
          OutputItem(DataString.Text(lnper, 1)); // Percentage Margin
          OutputItem(EnumString.Text(worstMsmt.Status));
        }
        else
        {
          OutputSep(2);
        }
      }
      else
      {
        OutputSep(3);
      }

      // Delay Skew
      ScalarTest dsc = copperResult != null ? copperResult.GetScalarTest(TestIDScalar.DelaySkew) : null;
      SingleMeasurement dsMsmt = dsc != null ? dsc.GetWorstMarginMeasurement() : null;
      MeasParam dsVal = dsMsmt != null ? dsMsmt.Measured : null;
      if (dsVal != null)
      {
        OutputItem(DataString.Text(dsVal, false));
        double dll = dsVal.Value;
        MeasParam lim = dsMsmt.Limit;
        if (lim != null)
        {
          double llim = lim.Value;
          double lnper = (llim - dll) / (double)llim * 100.0;
          OutputItem(DataString.Text(lnper, 1)); // Percentage Margin
          OutputItem(EnumString.Text(dsMsmt.Status));
        }
        else
        {
          OutputSep(2);
        }
      }
      else
      {
        OutputSep(3);
      }

      // Reads two worst insertion-loss measurements at the main end, one from the call with false
      // and one from the call with true. When the first exists with a margin, its margin is
      // written unless the second's status is failing, in which case the second's margin is
      // written. The status always comes from the second; frequency and pair come from the first.
      FrequencyTest ut = copperResult != null ? copperResult.GetFrequencyTest(TestIDFrequency.InsertionLoss) : null;
      SingleMeasurement uLoss = ut != null ? ut.GetWorstMeasurement(CopperEnd.Main, false) : null;
      SingleMeasurement uLossWithMargin = ut != null ? ut.GetWorstMeasurement(CopperEnd.Main, true) : null;
      MeasParam uLossMargin = uLoss != null ? uLoss.Margin : null;
      MeasParam uLossWithMarginMargin = uLossWithMargin != null ? uLossWithMargin.Margin : null;

      bool empty = true;

      if (uLoss != null)
      {
        if (uLossMargin != null)
        {
          if (!EnumMapper.IsFailing(uLossWithMargin.Status))
          {
            OutputItem(DataString.Text(uLossMargin, false));
          }
          else
          {
            OutputItem(DataString.Text(uLossWithMarginMargin, false));
          }
          OutputItem(EnumString.Text(uLossWithMargin.Status));
          OutputItem(DataString.Text(uLoss.Frequency, 1));
          OutputItem(TwistedPairs.PairIdText(uLoss.Pair));
          empty = false;
        }
      }
      else if (uLossWithMargin != null)
      {
        OutputItem(DataString.Text(uLossWithMarginMargin, false)); // worst case margin
        OutputItem(EnumString.Text(uLossWithMargin.Status));
        OutputItem(DataString.Text(uLossWithMargin.Frequency, 1));
        OutputItem(TwistedPairs.PairIdText(uLossWithMargin.Pair));
        empty = false;
      }

      // Four empty cells when neither measurement could be written.
      if (empty) { OutputSep(4); }
    }

    /// <summary>
    /// Writes the 12 cells of one frequency group. First come the overall worst margin, status,
    /// frequency and pair, then near (main) and far (remote) margin, status, frequency and pair.
    /// Fiber, coax and non-copper records get 12 empty cells.
    /// </summary>
    private void OutputStatsCuFreq(TestIDFrequency testID)
    {
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

      if (meta == null || brief == null) { return; }
      ICopperResult copperResult = m_testRec as ICopperResult;
      if (meta.IsFiber() || meta.IsCoax() || copperResult==null) { OutputSep(12); return; }

      FrequencyTest fr = copperResult.GetFrequencyTest(testID);
      SingleMeasurement marginMsmt = fr != null ? fr.GetWorstMarginMeasurement() : null;
      MeasParam marginVal = marginMsmt != null ? marginMsmt.Margin : null;
      SingleMeasurement msmtEnd1 = fr != null ? fr.GetWorstMeasurement(CopperEnd.Main, true) : null;
      SingleMeasurement msmtEnd2 = fr != null ? fr.GetWorstMeasurement(CopperEnd.Remote, true) : null;
      MeasParam valEnd1 = msmtEnd1 != null ? msmtEnd1.Margin : null;
      MeasParam valEnd2 = msmtEnd2 != null ? msmtEnd2.Margin : null;
      if (testID == TestIDFrequency.ReturnLoss) // For RL only - omit ends whose low limit is zero
      {
        MeasParam lLo = msmtEnd1 != null ? msmtEnd1.LimitLo : null;
        if (lLo != null) { if (lLo.Value == 0.0) { valEnd1 = null; } }
        lLo = msmtEnd2 != null ? msmtEnd2.LimitLo : null;
        if (lLo != null) { if (lLo.Value == 0.0) { valEnd2 = null; } }
        // When both ends are dropped, the overall cells are dropped too.
        if (valEnd1 == null && valEnd2 == null) { marginVal = null; }
      }
      // An overall status that is not set and valid blanks the whole group.
      if (marginVal != null && !EnumMapper.IsSetAndValid(marginMsmt.Status))
      {
        valEnd2 = null;
        valEnd1 = null;
        marginVal = null;
      }
      if (marginVal != null)
      {
        if (EnumMapper.IsSetAndValid(marginMsmt.Status))
        {
          OutputItem(DataString.Text(marginVal, false));
        }
        else
        {
          OutputSep(1);
        }
        OutputItem(EnumString.Text(marginMsmt.Status));
        OutputItem(DataString.Text(marginMsmt.Frequency, 1));
        OutputItem(TwistedPairs.PairIdText(marginMsmt.Pair));
      }
      else
      {
        OutputSep(4);
      }
      // A near or far margin also needs its own status to be set and valid. The status, frequency
      // and pair cells only need the margin to remain.
      if ((valEnd1 != null) && (EnumMapper.IsSetAndValid(msmtEnd1.Status)))
      {
        OutputItem(DataString.Text(valEnd1, false));
      }
      else
      {
        OutputSep(1);
      }
      if ((valEnd2 != null) && (EnumMapper.IsSetAndValid(msmtEnd2.Status)))
      {
        OutputItem(DataString.Text(valEnd2, false));
      }
      else
      {
        OutputSep(1);
      }
      if (valEnd1 != null)
      {
        OutputItem(EnumString.Text(msmtEnd1.Status));
      }
      else
      {
        OutputSep(1);
      }
      if (valEnd2 != null)
      {
        OutputItem(EnumString.Text(msmtEnd2.Status));
      }
      else
      {
        OutputSep(1);
      }
      if (valEnd1 != null)
      {
        OutputItem(DataString.Text(msmtEnd1.Frequency, 1));
      }
      else
      {
        OutputSep(1);
      }
      if (valEnd2 != null)
      {
        OutputItem(DataString.Text(msmtEnd2.Frequency, 1));
      }
      else
      {
        OutputSep(1);
      }                   

      if (valEnd1 != null)
      {
        OutputItem(TwistedPairs.PairIdText(msmtEnd1.Pair));
      }
      else
      {
        OutputSep(1);
      }

      if (valEnd2 != null)
      {
        OutputItem(TwistedPairs.PairIdText(msmtEnd2.Pair));
      }
      else
      {
        OutputSep(1);
      }
    }

    /// <summary>
    /// Writes six cells: worst margin and wavelength for two loss wavelengths, the combined OTDR
    /// status, and the combined endface status. Non-fiber records get six empty cells.
    /// </summary>
    private void OutputStatsFiber()
    {
      RecordMetaData meta = m_testRec != null ? m_testRec.GetMetaData() : null;
      ResultBrief brief = m_testRec != null ? m_testRec.GetBrief() : null;

      if (meta == null || brief == null || (!meta.IsFiber())) { OutputSep(6); return; }
      IFiberResult fiberResult = m_testRec as IFiberResult;

      //Fiber Loss 1 & 2
      if (fiberResult != null)
      {
        LossTest l1t = fiberResult.GetLossTest(FiberEnd.End1);
        LossTest l2t = fiberResult.GetLossTest(FiberEnd.End2);
        SingleMeasurement msmtEnd1Loss1 = l1t != null ? l1t.GetLossMsmt(0) : null;
        SingleMeasurement msmtEnd1Loss2 = l1t != null ? l1t.GetLossMsmt(1) : null;
        SingleMeasurement msmtEnd2Loss1 = l2t != null ? l2t.GetLossMsmt(0) : null;
        SingleMeasurement msmtEnd2Loss2 = l2t != null ? l2t.GetLossMsmt(1) : null;

        // For each wavelength index, the end with the lower margin wins and a tie keeps End1.
        // Margins of 1.2 and 0.8 pick End2.
        for (int n = 0; n < 2; n++)
        {
          SingleMeasurement msmt = null;
          SingleMeasurement msmtEnd1 = n == 0 ? msmtEnd1Loss1 : msmtEnd1Loss2;
          SingleMeasurement msmtEnd2 = n == 0 ? msmtEnd2Loss1 : msmtEnd2Loss2;
          if (msmtEnd1 != null)
          {
            msmt = msmtEnd1;
            if (msmtEnd2 != null)
            {
              MeasParam valEnd1 = msmtEnd1.Margin;
              MeasParam valEnd2 = msmtEnd2.Margin;
              if (valEnd1 != null && valEnd2 != null)
              {
                if (valEnd2.Value < valEnd1.Value) { msmt = msmtEnd2; }
              }
            }
          }
          else if (msmtEnd2 != null)
          {
            msmt = msmtEnd2;
          }

          if (msmt != null)
          {
            OutputItem(DataString.Text(msmt.Margin, false));
            OutputItem(DataString.Text(msmt.Wavelength, 0));
          }
          else
          {
            OutputSep(2);
          }
        }
      }
      else
      {
        OutputSep(4);
      }

      // OTDRs
      TestBrief sb1 = brief[TestID.OtdrEnd1]; // OTDR 1Wav 2W
      TestBrief sb2 = brief[TestID.OtdrEnd2]; // OTDR 2Wav 2W
      ResultStatus otdr1 = sb1 != null ? sb1.GetTestStatus() : ResultStatus.NotSet;
      ResultStatus otdr2 = sb2 != null ? sb2.GetTestStatus() : ResultStatus.NotSet;
      // Keeps the lower enum value of the two statuses. NotSet or Info leaves the cell empty.
      if (otdr2 < otdr1) { otdr1 = otdr2; }
      if (otdr1 != ResultStatus.NotSet && otdr1 != ResultStatus.Info)
      {
        OutputItem(EnumString.Text(otdr1));
      }
      else
      {
        OutputSep(1);
      }

      // Endface Image
      sb1 = brief[TestID.ImageEnd1]; // Endface Single image
      sb2 = brief[TestID.ImageEnd2]; // Endface Dual image
      otdr1 = sb1 != null ? sb1.GetTestStatus() : ResultStatus.NotSet;
      otdr2 = sb2 != null ? sb2.GetTestStatus() : ResultStatus.NotSet;
      // Same combination for the endface image results.
      if (otdr2 < otdr1) { otdr1 = otdr2; }
      if (otdr1 != ResultStatus.NotSet && otdr1 != ResultStatus.Info)
      {
        OutputItem(EnumString.Text(otdr1));
      }
      else
      {
        OutputSep(1);
      }
    }

    /// <summary>
    /// Fills the LinkIQ block for cable tests. It writes four setting cells, 13 empty cells for the
    /// remaining settings, then NVP, wire map, rate, six standards, four pair lengths and the
    /// remote ID. The power, telco, switch, PoE, network and ping columns after these are not
    /// written.
    /// </summary>
    private void OutputLIQCableTest(TestBrief testBrief)
    {
      // A missing value gives an empty item. bool.Parse throws on any other text than true or
      // false; the catch in OutputLinkIQ then logs the error and ends the row early.
      string shieldValue = testBrief.cableTest.GetTesterInfomation("Shield Required", true);
      string shieldRequired = string.IsNullOrEmpty(shieldValue) ? "" : bool.Parse(shieldValue) ? Txt.YES.ToUpper() : Txt.NO.ToUpper();
      OutputItem(shieldRequired);
      OutputItem(testBrief.cableTest.GetTesterInfomation("AllowCrossover", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("WireColor", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("testLimit", true));
      OutputSep(13);
      OutputItem(testBrief.cableTest.GetTesterInfomation("NVP", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Wire Map", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Rate", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Std10BaseT", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Std100BaseTX", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Std1000BaseT", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Std2p5GBaseT", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Std5GBaseT", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Std10GBaseT", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Pair12", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Pair36", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Pair45", true));
      OutputItem(testBrief.cableTest.GetTesterInfomation("Pair78", true));
      var remoteID = testBrief.cableTest.GetTesterInfomation("RemoteID", true);
      if (!string.IsNullOrEmpty(remoteID)) // ensure "remote ID" column has only exported when provided
      {
        var remoteIDVal = remoteID == "-1" ? Txt.NOREMOTEID : remoteID; // -1 means "no remote ID set". User can select that entry. Shall output as "No Remote ID Set"
        OutputItem(remoteIDVal);
      }
    }
    /// <summary>
    /// Writes six cells from the keys at indexes 0 to 5 when the key at index 0 has a value;
    /// otherwise it writes six empty cells. Only the first six names are read, so the seventh entry
    /// in the arrays passed from OutputLIQSwitchTest is not used.
    /// </summary>
    private void OutputLIQPingColumns(TestBrief testBrief, string[] poeSingleStatus)
    {
      string deviceIP = string.Empty;
      deviceIP = testBrief.switchPoETest.GetTesterInfomation(poeSingleStatus[0]);
      if (!string.IsNullOrEmpty(deviceIP))
      {
        OutputItem(deviceIP);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation(poeSingleStatus[1]));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation(poeSingleStatus[2]));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation(poeSingleStatus[3]));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation(poeSingleStatus[4]));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation(poeSingleStatus[5]));
      }
      else
      {
        OutputSep(6);
      }
    }
    /// <summary>
    /// Fills the whole LinkIQ block for switch and PoE tests in header order. Runs of empty cells
    /// cover columns that belong to the cable and telco tests; the 13 after the standards span pair
    /// lengths, remote ID, power pairs and telco.
    /// </summary>
    private void OutputLIQSwitchTest(TestBrief testBrief)
    {
      // The two empty cells are the shield and crossover settings.
      OutputSep(2);
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("WireColor"));//wire color
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("testLimit"));//std
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("LltpTimeOut"));//CDP LLDP timeout
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("PoeTest"));//PoE
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("PingTest"));//Ping
      
      string ipv4CType = testBrief.switchPoETest.GetTesterInfomation("connectionTypeIPv4");
      OutputItem(ipv4CType);//IPv4 conection type
      // A static connection writes address, gateway, DNS and prefix; any other type writes four
      // empty cells.
      if (ipv4CType != null && ipv4CType.ToUpper()?.Equals("STATIC") == true) //only export when ip add is available
      {
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("IPv4"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("settings_gatewayIPv4"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("nameserverIPv4"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv4"));
      } else
      {
        OutputSep(4);
      }
      string ipv6CType = testBrief.switchPoETest.GetTesterInfomation("connectionTypeIPv6");
      OutputItem(ipv6CType);//IPv6 conection type
      if (ipv6CType != null && ipv6CType.ToUpper()?.Equals("STATIC") == true)
      {
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("IPv6"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("settings_gatewayIPv6"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("nameserverIPv6"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv6"));
      }
      else
      {
        OutputSep(4);
      }
      // Assigned from MySettings.NumberFormat before the standard and network values are read.
      testBrief.switchPoETest.NumberFormat = MySettings.NumberFormat;
      OutputSep(3);
      // Each standard is written as full-half, two values joined by a dash.
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("std10BaseTFull") + "-" + testBrief.switchPoETest.GetTesterInfomation("std10BaseTHalf"));//10baseT
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("std100BaseTxFull") + "-" + testBrief.switchPoETest.GetTesterInfomation("std100BaseTxHalf"));//100baseT
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("std1000BaseTFull") + "-" + testBrief.switchPoETest.GetTesterInfomation("std1000BaseTHalf"));//1000baseT
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTFull") + "-" + testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTHalf"));
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("std5GBaseTFull") + "-" + testBrief.switchPoETest.GetTesterInfomation("std5GBaseTHalf"));
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("std10GBaseTFull") + "-" + testBrief.switchPoETest.GetTesterInfomation("std10GBaseTHalf"));
      OutputSep(13);
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("portid"));//port id
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("Port Description"));//port des
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("Switch Name"));//switch name
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("Switch Description"));//switch des
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("VLAN ID"));//VLAN id
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("VLAN Name"));//VLAN name
      // A missing or non-numeric count parses as 0, which leaves the address list empty and writes
      // the cell as ''.
      int.TryParse(testBrief.switchPoETest.GetTesterInfomation("SwitchIPCount"), out int ipCount);
      string portIpAdd = string.Empty;
      for (int t = 0; t < ipCount; t++)
      {
        if(t>0)
        {
          portIpAdd = portIpAdd +","+ testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + t.ToString());
        }
        else
        {
          portIpAdd = testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + t.ToString());
        }
      }
      // Addresses are joined by commas and wrapped in single quotes, so two addresses give 'a,b'.
      portIpAdd = "'" + portIpAdd + "'";
      OutputItem(portIpAdd);
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("Mac Address"));//mac a
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("Protocol"));//use protocol
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("phyMaxSupportedSpeed"));//max speed
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("connectedSpeed"));//con speed
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("connectedDuplex"));//con duplex
      // Decides whether the negotiated values fill the LLDP columns or the CDP columns.
      string poeNagType = testBrief.switchPoETest.GetTesterInfomation("Nagotiation_Class");
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("statusSingle"));//poe single status
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("hwClassIdSingle"));//poe single hwClass
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPd"));//poe single hwPD
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimum"));//poe single hwDetail
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoad"));
      // The eight negotiated columns alternate LLDP and CDP. LLDP values go first in each pair,
      // followed by a null; CDP values go second, after a null.
      if (poeNagType == "LLDP Negotiated Class")
      {
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("SWClassIdSingle"));//poe single swClass
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdSw"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumSw"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSw"));
        OutputItem(null);
      }
      else
      {
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("SWClassIdSingle"));//poe single swClass
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdSw"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumSw"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSw"));
      }

      OutputItem(testBrief.switchPoETest.GetTesterInfomation("statusDualA"));//poe DA status
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualA"));//poe DA hwClass
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdDualA"));//poe DA hwPD
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumDualA"));//poe DA hwDetail
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadDualA"));

      if (poeNagType == "LLDP Negotiated Class")
      {
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualA"));//poe DA swClass
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualA"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualA"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualA"));
        OutputItem(null);
      }
      else
      {
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualA"));//poe DA swClass
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualA"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualA"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualA"));
      }

      OutputItem(testBrief.switchPoETest.GetTesterInfomation("statusDualB"));//poe DB status
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualB"));//poe DB hwClass
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdDualB"));//poe DB hwPD
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumDualB"));//poe DB hwDetail
      OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadDualB"));

      if (poeNagType == "LLDP Negotiated Class")
      {
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualB"));//poe DB swClass
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualB"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualB"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualB"));
        OutputItem(null);
      }
      else
      {
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualB"));//poe DB swClass
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualB"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualB"));
        OutputItem(null);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualB"));
      }

      var myipv4 = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4MyIP");
      if(!string.IsNullOrEmpty(myipv4))
      {
        OutputItem(myipv4);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv4SubNetMask"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv4DhcpIp"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv4OfferTime"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv4AckTime"));
        // The lease time is passed through SwitchPoETest.TimeUnitsConverstion before it is
        // written.
        OutputItem(SwitchPoETest.TimeUnitsConverstion(testBrief.switchPoETest.GetTesterInfomation("netwokIpv4LeaseTime")));
      }
      else
      {
        OutputSep(6);
      }

      // IPv6 addresses are joined the same way as the switch IPs. A count of 0, or one that does
      // not parse, gives six empty cells.
      int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6NetCount"), out int myip6Count);
      if(myip6Count > 0)
      {
        string myIpv6 = string.Empty;
        for (int t = 0; t < myip6Count; t++)
        {
          if (t > 0)
          {
            myIpv6 = myIpv6 + "," + testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + t.ToString());
          }
          else
          {
            myIpv6 = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + t.ToString());
          }
        }
        myIpv6 = "'" + myIpv6 + "'";
        OutputItem(myIpv6);
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_DhcpIp"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv6OfferTime"));
        OutputItem(testBrief.switchPoETest.GetTesterInfomation("netwokIpv6AckTime"));
        OutputItem(SwitchPoETest.TimeUnitsConverstion(testBrief.switchPoETest.GetTesterInfomation("netwokIpv6LeaseTime")));
        var validlifetime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_ValidLifetime");
        OutputItem(SwitchPoETest.TimeUnitsConverstion(validlifetime));
      } else
      {
        OutputSep(6);
      }

      // Key names for the device, IPv4 gateway and IPv6 gateway ping groups, read in the same
      // order as the header's Server, Status and #1 to #4 cells.
      string[] singleString = { "deviceIp", "deviceFirstError", "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour", "TargetNoofResponse" };
      string[] gatewayIpv4String = { "gatewayIpv4", "gatewayIpv4FirstError", "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four", "Gatewy_Ipv4_No_ofResponse" };
      string[] gatewayIpv6String = { "gatewayIpv6", "gatewayIpv6FirstError", "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four", "Gateway_Ipv6_No_ofResponse" };
      OutputLIQPingColumns(testBrief, singleString);
      OutputLIQPingColumns(testBrief, gatewayIpv4String);
      OutputLIQPingColumns(testBrief, gatewayIpv6String);
      // One group per DNS server counted in the header. A server with no address gets six empty
      // cells.
      for (int t = 0; t < m_dnsIpv4Count; t++)
      {
        if (!string.IsNullOrEmpty(testBrief.switchPoETest.GetTesterInfomation("ipv4DdnsIp" + t.ToString())))
        {
          var ipv4String = new[]{ "ipv4DdnsIp" + t.ToString(), "dnsIpv4FirstError" + t.ToString(), "rttIpv4DnsFirst" + t.ToString(), "rttIpv4DnsSecond" + t.ToString(), "rttIpv4DnsThird" + t.ToString(), "rttIpv4DnsFour" + t.ToString() };
          OutputLIQPingColumns(testBrief, ipv4String);
        }
        else
        {
          OutputSep(6);
        }
      }
      for (int t = 0; t < m_dnsIpv6Count; t++)
      {
        // For IPv6 DNS servers, a group is written only when the address key has a value.
        if (!string.IsNullOrEmpty(testBrief.switchPoETest.GetTesterInfomation("ipv6DnsIp" + t.ToString())))
        {
          var ipv6String = new[] { "ipv6DnsIp" + t.ToString(), "dnsIpv6FirstError" + t.ToString(), "rttIpv6DnsFirst" + t.ToString(), "rttIpv6DnsSecond" + t.ToString(), "rttIpv6DnsThird" + t.ToString(), "rttIpv6DnsFour" + t.ToString() };
          OutputLIQPingColumns(testBrief, ipv6String);
        }
      }
    }

    /// <summary>
    /// Fills the LinkIQ block for telco and passive PoE tests. It writes two empty setting cells,
    /// pinout and limit, and 13 empty settings, then one of three layouts.
    /// </summary>
    private void OutputLIQTelcoPassiveTest(TestBrief testBrief)
    {
      OutputSep(2);
      OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("WireColor")); // wire color
      OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("testLimit"));  // std
      OutputSep(13);
      // The Telco key is checked first, so a test with both Telco and Passive PoE values is
      // written in the Telco layout.
      testBrief.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;

      if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Telco"))) // Telco only export
      {
        // 16 empty cells cover the cable and power-pair columns, so the four voltages land in the
        // Telco pair columns.
        OutputSep(16);
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair12"));
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair36"));
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair45"));
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair78"));
      }
      else if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE")))// passive poe only 
      {
        // 14 empty cells cover the cable columns, so the two values land under the power-pair
        // columns.
        OutputSep(14);
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36"));
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78"));
      }
      else // no telco &  no passive poe exists so remaining field shall pad
      {
        // 20 empty cells skip to the Voltage and Pair columns. The pair cell joins the positive
        // and negative values with a comma inside one quoted cell.
        OutputSep(20);
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("voltage"));
        OutputItem(testBrief.telcoPassivePoeTest.GetTesterInfomation("positive") + "," + testBrief.telcoPassivePoeTest.GetTesterInfomation("negative"));
      }
      
    }

    /// <summary>
    /// Returns a tester value by key from the sub-test that matches the record's type string:
    /// cable, switch and PoE, or telco and passive PoE. Any other type gives an empty string and
    /// therefore an empty cell.
    /// </summary>
    private string AddSerialAdSwVesionLink(TestBrief testBrief, string val)
    { 
      // The record type is compared with the enum names as text.
      if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
      {
        return testBrief.cableTest.GetTesterInfomation(val,true);
      }
      else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
      {
        return testBrief.switchPoETest.GetTesterInfomation(val);
      }
      else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
      {
        return testBrief.telcoPassivePoeTest.GetTesterInfomation(val);
      }
      else return string.Empty;
    }

    /// <summary>
    /// Skips past the copper and fiber header columns by writing m_linkIQColumn empty cells, then
    /// fills the LinkIQ block from Brief[0] according to the record type. Exceptions are logged and
    /// not rethrown, so OutputCsvLine still ends the row and returns true.
    /// </summary>
    private void OutputLinkIQ()
    {
      try
      {
        if (m_testRec?.GetMetaData() == null)
        {
          return;
        }
        // Only the first test brief is used.
        var testBrief = m_testRec.GetMetaData().Brief[0];
        if (testBrief == null)
        {
          return;
        }

        // Written after OutputSummary, which has already covered the cable ID and common columns
        // that m_linkIQColumn leaves out.
        OutputSep(m_linkIQColumn);
        if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
        {
          OutputLIQCableTest(testBrief);
        }
        if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
        {
          OutputLIQSwitchTest(testBrief);
        }
        if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
        {
          OutputLIQTelcoPassiveTest(testBrief);
        }
      }
      catch (Exception ex)
      {
        Log.ErrMsg(ex.Message);
      }
    }
  }
}
