/*
 * Turns one copper TestRecord into CSV text made of three stacked blocks. The first is a summary
 * of label/value rows. The second is a frequency table with one row per sweep point, and the third
 * is a time-domain table of HDTDR and HDTDX traces. Save runs Header, FrequencyTests and TimeTests
 * in that order. Header stores the record's copper interface in m_cuRes, which the other two read,
 * so it must run first. Column positions in both tables come from fixed counts in the header
 * builders and placeholder nulls in the data builders, so the two sides must change together.
 */
using System;
using System.Collections.Generic;

using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Holds one record and rebuilds the whole export on each Save call, reassigning m_output and
    /// m_cuRes every time.
    /// </summary>
    public class TestRecord2FreqCSV
    {
        private TestRecord m_rec;
        /// <summary>
        /// Copper view of m_rec, assigned by Header on every Save. When it is null, all three
        /// blocks come out empty.
        /// </summary>
        private ICopperResult m_cuRes;
        /// <summary>
        /// Result of the last Save. It is null before Save runs or when the record is null.
        /// </summary>
        private string m_output;
        /// <summary>
        /// Ends every cell, including the last cell of each row, so each row finishes with a
        /// separator before CRLF.
        /// </summary>
        private char m_sep;
        private char m_dec;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rec">Record</param>
        public TestRecord2FreqCSV(TestRecord rec)
        {
            // rec may be null; Save then returns null rather than an empty string.
            m_rec = rec;
            // Only NumberFormat 0 selects ','; any other value, not just one particular value,
            // selects ';'.
            m_sep = (MySettings.NumberFormat == 0) ? ',' : ';';
            m_dec = (MySettings.NumberFormat == 0) ? '.' : ',';
        }

        /// <summary>
        /// Create the output string
        /// </summary>
        /// <returns>CSV string</returns>
        public string Save()
        {
            // Reset first so that a null record yields null, not the text of an earlier call.
            m_output = null;
            if (m_rec != null)
            {
                // Header must come first because it assigns m_cuRes, which FrequencyTests and
                // TimeTests check and read. With no copper interface all three return "", so Save
                // gives an empty string, not null.
                m_output = Header();
                m_output += FrequencyTests();
                m_output += TimeTests();
            }
            return m_output;
        }

        /// <summary>
        /// Creat the header for all records
        /// </summary>
        /// <returns>Header string</returns>
        private string Header()
        {
            string res = "";
            // Fetched fresh on each call; both table builders depend on this assignment having
            // happened.
            m_cuRes = (m_rec != null) ? m_rec.GetCopperInterface() : null;
            // Without a copper interface the whole summary is skipped and the result stays empty.
            if (m_cuRes != null)
            {
                RecordMetaData rm = m_rec.GetMetaData();
                if (rm == null)
                {
                    // Missing metadata is replaced by a default instance, so every metadata row is
                    // still written with whatever that instance returns.
                    rm = new RecordMetaData();
                }

                // Each summary row is a label cell and a value cell, each ending in the separator,
                // then CRLF. For example, with ',' a cable named A1 gives "CableID,A1,\r\n".
                res = OutputString("CableID");
                res += OutputString(rm.GetCableID()) + "\r\n";

                //Result
                res += OutputString("Overall Result");
                // Starred pass and fail statuses are folded into plain Pass and Fail; any other
                // status is printed unchanged.
                ResultStatus stat = rm.Status;
                if (stat == ResultStatus.PassStar)
                {
                    stat = ResultStatus.Pass;
                }
                if (stat == ResultStatus.FailStar)
                {
                    stat = ResultStatus.Fail;
                }
                res += OutputString(EnumString.Text(stat)) + "\r\n";

                //Determine Worst H/R
                res += OutputString("Headroom");
                ResultBrief rb = m_rec.GetBrief();
                // Headroom comes from the brief's copper headroom measurement requested with
                // TestID.Next. With no brief or no measurement, the row holds only its label cell.
                SingleMeasurement worst = (rb != null) ? rb.GetCopperHeadroomMsmt(TestID.Next) : null;
                if (worst != null)
                {
                    res += OutputString(worst.Margin.ConvertToString());
                }
                res += "\r\n";

                //Extra stuff
                res += OutputString("Custom Header");
                res += "\r\n";

                res += OutputString("Date/Time");
                // When rb is null these rows append "" instead of a value cell, so the row has
                // just the label cell and no second separator.
                res += ((rb != null) ? OutputString(LWDate.DateTimeString(rb.TestDateTime)) : "") + "\r\n";
                res += OutputString("Operator");
                res += ((rb != null) ? OutputString(rb.Operator) : "") + "\r\n";
                res += OutputString("Test Standard");
                res += OutputString(rm.TestLimit) + "\r\n";
                res += OutputString("Cable Type");
                res += OutputString(rm.CableType) + "\r\n";
                res += OutputString("SW Version");
                res += ((rb != null) ? OutputString(rb.SoftwareVersion) : "") + "\r\n";
                res += OutputString("Standard Version");
                res += OutputString(rm.LimitDbVersion) + "\r\n";
                res += OutputString("Tester Type");
                res += ((rb != null) ? OutputString(EnumString.Text(rb.ModelMain)) : "") + "\r\n";
                res += OutputString("Main S/N");
                res += ((rb != null) ? OutputString(rb.SerialNumberMain) : "") + "\r\n";
                res += OutputString("Remote S/N");
                res += ((rb != null) ? OutputString(rb.SerialNumberRemote) : "") + "\r\n";
                res += OutputString("Main Adapter");
                res += ((rb != null) ? OutputString(rb.ModuleNameMain) : "") + "\r\n";
                res += OutputString("Remote Adapter");
                res += ((rb != null) ? OutputString(rb.ModuleNameRemote) : "") + "\r\n";
                res += OutputString("Project");
                res += OutputString(rm.Project) + "\r\n";
                res += OutputString("Site");
                res += OutputString(rm.Site) + "\r\n";
                res += OutputString("Building");
                res += OutputString(rm.Building) + "\r\n";
                res += OutputString("Floor");
                res += OutputString(rm.Floor) + "\r\n";
                res += OutputString("Closet");
                res += OutputString(rm.Room) + "\r\n";
                res += OutputString("Rack");
                res += OutputString(rm.Rack) + "\r\n";
                res += OutputString("Patch");
                res += OutputString(rm.Patch) + "\r\n";
                res += OutputString("Record Type");
                // A false HorizontalRecord is always written as Backbone.
                res += OutputString((rm.HorizontalRecord) ? "Horizontal" : "Backbone") + "\r\n";
                res += OutputString("Wiremap Result");
                // Indexing the brief by TestID yields that test's brief. If it is missing, the
                // value cell is left out.
                TestBrief tb = (rb != null) ? rb[TestID.WireMap] : null;
                if (tb != null)
                {
                    res += OutputString(EnumString.Text(tb.GetTestStatus()));
                }
                res += "\r\n";
                res += OutputString("Length");
                tb = (rb != null) ? rb[TestID.LengthCopper] : null;
                SingleMeasurement msmt = (tb != null) ? tb.GetWorstMeasurement() : null;
                if (msmt != null)
                {
                    // The measured length is formatted by UnitMgr, and the Units row below names
                    // the unit from the same meters option.
                    string lstr = UnitMgr.LengthString(msmt.Measured.Value);
                    res += OutputString(lstr);
                }
                res += "\r\n";
                res += OutputString("Units");
                res += OutputString(UnitMgr.LengthOptionIsMeters() ? "m" : TextLib.Txt.FT) + "\r\n";
                res += OutputString("Prop. Delay");
                tb = (rb != null) ? rb[TestID.PropDelay] : null;
                msmt = (tb != null) ? tb.GetWorstMeasurement() : null;
                if (msmt != null)
                {
                    res += OutputString(DataString.Text(msmt.Measured, false));
                }
                res += "\r\n";
                res += OutputString("Delay Skew");
                tb = (rb != null) ? rb[TestID.DelaySkew] : null;
                msmt = (tb != null) ? tb.GetWorstMeasurement() : null;
                if (msmt != null)
                {
                    res += OutputString(DataString.Text(msmt.Measured, false));
                }
                res += "\r\n";

                res += OutputString("IL Margin");
                tb = (rb != null) ? rb[TestID.InsertionLoss] : null;
                // A NotSet status is treated as not run, so no value is printed. A failing IL test
                // takes its worst-value measurement instead of the worst-margin one, but either
                // way the Margin is what gets written.
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    if (tb.GetTestStatus() == ResultStatus.Fail)
                    {
                        msmt = tb.GetWorstValueMeasurement(0);
                    }
                    else
                    {
                        msmt = tb.GetWorstMarginMeasurement(0);
                    }
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("NEXT Margin");
                tb = (rb != null) ? rb[TestID.Next] : null;
                // The remaining margin rows share this pattern: skip when the test is absent or
                // NotSet, otherwise print the Margin of the worst-margin measurement fetched with
                // argument 0.
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("RL Margin");
                tb = (rb != null) ? rb[TestID.ReturnLoss] : null;
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("ACR-N Margin");
                tb = (rb != null) ? rb[TestID.AcrN] : null;
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("ACR-F Margin");
                tb = (rb != null) ? rb[TestID.AcrF] : null;
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("PS NEXT Margin");
                tb = (rb != null) ? rb[TestID.PsNext] : null;
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("PS ACR-N Margin");
                tb = (rb != null) ? rb[TestID.PsAcrN] : null;
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                res += OutputString("PS ACR-F Margin");
                tb = (rb != null) ? rb[TestID.PsAcrF] : null;
                if (tb != null && tb.GetTestStatus() != ResultStatus.NotSet)
                {
                    msmt = (tb != null) ? tb.GetWorstMarginMeasurement(0) : null;
                    if (msmt != null)
                    {
                        res += OutputString(DataString.Text(msmt.Margin, false));
                    }
                }
                res += "\r\n";

                // The 3dB:4dB row carries only its label. The extra CRLF leaves a blank line
                // between the summary and the frequency table.
                res += OutputString("3dB:4dB");
                res += "\r\n";
                res += "\r\n";
            }
            return res;
        }

        /// <summary>
        /// Makes one cell. Null, empty or the exact text NOT-SET become an empty cell, and every
        /// cell ends with m_sep. For example, with ';' the input "NOT-SET" gives ";" and "Lab"
        /// gives "Lab;". Quoted labels never match NOT-SET, so they are always written.
        /// </summary>
        private string OutputString(string item)
        {
            string str = (!string.IsNullOrEmpty(item) && item != "NOT-SET") ? item : "";
            return str + m_sep.ToString();
        }

        /// <summary>
        /// Builds the frequency table: the three header rows, then one row per point of the longest
        /// collected curve. Curves go into a flat list whose order is the column order. That order
        /// is the IL limit and IL pairs, then for each listed test its main limit, main pairs and
        /// remote pairs.
        /// </summary>
        private string FrequencyTests()
        {
            string res = "";
            if (m_cuRes != null)
            {
                // The four extra tests are all-or-nothing. If any one is present, columns for all
                // four are added, and missing ones are filled with empty placeholders.
                bool hasExtra = m_cuRes.HasFrequencyTest(TestIDFrequency.Tcl) || 
                                m_cuRes.HasFrequencyTest(TestIDFrequency.CdNext) ||
                                m_cuRes.HasFrequencyTest(TestIDFrequency.CmRl) ||
                                m_cuRes.HasFrequencyTest(TestIDFrequency.ElTctl);

                
                res = FrequencyHeader(hasExtra);
                
                // This order must match the group order written by FrequencyHeader: NEXT, ACR-N,
                // RL, PS NEXT, PS ACR-N, ACR-F, PS ACR-F, and then TCL, CDNEXT, CMRL, ELTCTL when
                // extras are present.
                TestID[] backbone = new TestID[]{TestID.Next,TestID.AcrN,TestID.ReturnLoss,
                                                 TestID.PsNext,TestID.PsAcrN,TestID.AcrF,TestID.PsAcrF};
                if (hasExtra)
                {
                    backbone = new TestID[]{TestID.Next,TestID.AcrN,TestID.ReturnLoss,TestID.PsNext,TestID.PsAcrN,TestID.AcrF,TestID.PsAcrF,
                                            TestID.Tcl, TestID.CdNext, TestID.CmRl, TestID.ElTctl};
                }

                List<SeriesMeasurement> curves = new List<SeriesMeasurement>();

                // Insertion loss is read from the main end only, so it has no remote columns.
                PlotDataTp plot = m_cuRes.GetPlotDataTp(TestID.InsertionLoss, CopperEnd.Main);
                if (plot != null)
                {
                    curves.Add(plot.GetLimitCurve(PairID.NotSet));
                    foreach (PairID pair in plot.Pairs)
                    {
                        curves.Add(plot.GetPairCurve(pair));
                    }
                }
                else
                {
                    // Five nulls hold the IL limit column and four pair columns, matching the five
                    // IL columns in the header, so later groups do not shift left.
                    for (int i = 0; i < 5; i++)
                    {
                        curves.Add(null);
                    }
                }

                foreach (TestID test in backbone)
                {
                    plot = m_cuRes.GetPlotDataTp(test, CopperEnd.Main);
                    if (plot != null)
                    {
                        curves.Add(plot.GetLimitCurve(PairID.NotSet));
                        foreach (PairID pair in plot.Pairs)
                        {
                            curves.Add(plot.GetPairCurve(pair));
                        }
                    }
                    else
                    {
                        // A missing main plot still takes one limit slot plus one slot per pair as
                        // counted by TwistedPairs.GetPairCount, keeping later columns in place.
                        curves.Add(null);
                        int n = TwistedPairs.GetPairCount(test, false);
                        for (int i = 0; i < n; i++)
                        {
                            curves.Add(null);
                        }
                    }

                    // The remote end adds pair curves only, because the header gives remote groups
                    // no limit column.
                    plot = m_cuRes.GetPlotDataTp(test, CopperEnd.Remote);
                    if (plot != null)
                    {
                        foreach (PairID pair in plot.Pairs)
                        {
                            curves.Add(plot.GetPairCurve(pair));
                        }
                    }
                    else
                    {
                        // The same pair count as the main end, without the limit slot.
                        int n = TwistedPairs.GetPairCount(test, false);
                        for (int i = 0; i < n; i++)
                        {
                            curves.Add(null);
                        }
                    }
                }

                //Determine longest curve
                SeriesMeasurement window = null;
                // The curve with the most points sets both the row count and the frequency column.
                // If no curve has points, longest stays 0, no data rows are written, and window is
                // never read while null.
                int longest = 0;
                foreach(SeriesMeasurement curve in curves)
                {
                    if (curve != null && curve.Count > longest)
                    {
                        longest = curve.Count;
                        window = curve;
                    }
                }

                string results = "";
                for (int i = 0; i < longest; i++)
                {
                    // X values come only from the longest curve, so each row's frequency is that
                    // curve's i-th point, and every other curve is read at the same index i.
                    results += DataString.Text(window.GetX(i), 3) + m_sep.ToString();
                    foreach (SeriesMeasurement curve in curves)
                    {
                        // Null placeholders and NaN values both become empty cells, but the
                        // separator is still written so that each row keeps the same column count.
                        double y = (curve != null) ? curve.GetY(i) : double.NaN;
                        if (!double.IsNaN(y))
                        {
                            results += DataString.Text(y, 1);
                        }
                        results += m_sep.ToString();
                    }
                    results += "\r\n";

                    // Rows gather in a short buffer that is moved into res once it passes 2000
                    // characters. The large res string is then copied once per batch rather than
                    // once per cell.
                    if (results.Length > 2000)
                    {
                        res += results;
                        results = "";
                    }
                }
                // Appends the final partial batch.
                if (results.Length > 0)
                {
                    res += results;
                }
            }
            return res;
        }

        /// <summary>
        /// Writes three header rows: group titles, Pair/Pairs captions and per-column labels. Each
        /// group spans a limit column and its main pairs, then its remote pairs. Fixed counts are 4
        /// pairs for IL-style groups, 6 for NEXT-style and 12 for ACR-F-style; for example, NEXT
        /// spans 7 main and 6 remote columns. Data columns line up with these only while the plots
        /// have those pair counts.
        /// </summary>
        private string FrequencyHeader(bool hasExtra)
        {
            string[] pairIL = new string[4];
            string[] pairNEXT = new string[6];
            string[] pairACRF = new string[12];
            // Labels are wrapped in double quotes so that a separator inside a label stays in one
            // cell. The IL labels serve the single-pair groups, the NEXT labels also serve ACR-N,
            // and the ACR-F labels also serve CDNEXT.
            TwistedPairLabels labels = m_cuRes.GetPairLabels(TestID.InsertionLoss);
            for (int i = 0; i < 4; i++)
            {
                // PairID values from Pair12 are taken as four consecutive enum members, and from Pair12_36
                // as twelve. Reordering the enum would shift these labels.
                pairIL[i] = "\"" + labels[PairID.Pair12 + i] + "\"";
            }
            labels = m_cuRes.GetPairLabels(TestID.Next);
            // The six NEXT pair combinations are picked by name rather than by offset from a
            // starting member.
            pairNEXT[0] = "\"" + labels[PairID.Pair12_36] + "\"";
            pairNEXT[1] = "\"" + labels[PairID.Pair12_45] + "\"";
            pairNEXT[2] = "\"" + labels[PairID.Pair12_78] + "\"";
            pairNEXT[3] = "\"" + labels[PairID.Pair36_45] + "\"";
            pairNEXT[4] = "\"" + labels[PairID.Pair36_78] + "\"";
            pairNEXT[5] = "\"" + labels[PairID.Pair45_78] + "\"";
            labels = m_cuRes.GetPairLabels(TestID.AcrF);
            for (int i = 0; i < 12; i++)
            {
                pairACRF[i] = "\"" + labels[PairID.Pair12_36 + i] + "\"";
            }

            string res = "";
            // This leading separator leaves the frequency column blank in the title row.
            res += m_sep.ToString();
            // Each title sits over its group's first column and is padded with empty cells. Here
            // the title plus 4 separators spans the 5 IL columns, so NEXT (dB) lands exactly on
            // the NEXT limit column.
            res += OutputString("Insertion Loss (dB)");
            for (int i = 0; i < 4; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("NEXT (dB)");
            for (int i = 0; i < 6; i++)
            {
                res += m_sep.ToString();
            }
            // Remote groups have no limit column, so NEXT @ Remote spans 6 cells: its title plus 5
            // separators.
            res += OutputString("NEXT @ Remote (dB)");
            for (int i = 0; i < 5; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("ACR-N (dB)");
            for (int i = 0; i < 6; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("ACR-N @ Remote (dB)");
            for (int i = 0; i < 5; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("RL (dB)");
            for (int i = 0; i < 4; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("RL @ Remote (dB)");
            for (int i = 0; i < 3; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("PS NEXT (dB)");
            for (int i = 0; i < 4; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("PS NEXT @ Remote (dB)");
            for (int i = 0; i < 3; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("PS ACR-N (dB)");
            for (int i = 0; i < 4; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("PS ACR-N @ Remote (dB)");
            for (int i = 0; i < 3; i++)
            {
                res += m_sep.ToString();
            }
            // ACR-F covers twelve pair combinations, giving 13 main columns (limit plus 12) and 12
            // remote columns.
            res += OutputString("ACR-F (dB)");
            for (int i = 0; i < 12; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("ACR-F @ Remote (dB)");
            for (int i = 0; i < 11; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("PS ACR-F (dB)");
            for (int i = 0; i < 4; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("PS ACR-F @ Remote (dB)");
            for (int i = 0; i < 3; i++)
            {
                res += m_sep.ToString();
            }
            // The extra groups use the same hasExtra flag as FrequencyTests, so their titles
            // appear exactly when their curves are added.
            if (hasExtra)
            {
                res += OutputString("TCL (dB)");
                for (int i = 0; i < 4; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("TCL @ Remote (dB)");
                for (int i = 0; i < 3; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("CDNEXT (dB)");
                for (int i = 0; i < 12; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("CDNEXT @ Remote (dB)");
                for (int i = 0; i < 11; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("CMRL (dB)");
                for (int i = 0; i < 4; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("CMRL @ Remote (dB)");
                for (int i = 0; i < 3; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("ELTCTL (dB)");
                for (int i = 0; i < 4; i++)
                {
                    res += m_sep.ToString();
                }
                res += OutputString("ELTCTL @ Remote (dB)");
                for (int i = 0; i < 3; i++)
                {
                    res += m_sep.ToString();
                }
            }
            res += "\r\n";

            // Result is written on a line of its own. The caption row that follows starts with two
            // empty cells, one for the frequency column and one for the IL limit column.
            res += "Result\r\n";
            res += m_sep.ToString();
            res += m_sep.ToString();
            for (int i = 0; i < 4; i++)
            {
                res += OutputString("Pair");
            }
            // Each lone separator fills a group's limit column. The caption count after it covers
            // main and remote pairs together, e.g. 12 for NEXT (6 + 6) and 24 for ACR-F (12 + 12).
            res += m_sep.ToString();
            for (int i = 0; i < 12; i++)
            {
                res += OutputString("Pairs");
            }
            res += m_sep.ToString();
            for (int i = 0; i < 12; i++)
            {
                res += OutputString("Pairs");
            }
            res += m_sep.ToString();
            for (int i = 0; i < 8; i++)
            {
                res += OutputString("Pair");
            }
            res += m_sep.ToString();
            for (int i = 0; i < 8; i++)
            {
                res += OutputString("Pairs");
            }
            res += m_sep.ToString();
            for (int i = 0; i < 8; i++)
            {
                res += OutputString("Pairs");
            }
            res += m_sep.ToString();
            for (int i = 0; i < 24; i++)
            {
                res += OutputString("Pairs");
            }
            res += m_sep.ToString();
            for (int i = 0; i < 8; i++)
            {
                res += OutputString("Pair");
            }
            // Extra groups follow the same sizing: 8 captions for TCL, 24 for CDNEXT, and 8 each
            // for CMRL and ELTCTL.
            if (hasExtra)
            {
                res += m_sep.ToString();
                for (int i = 0; i < 8; i++)
                {
                    res += OutputString("Pair");
                }
                res += m_sep.ToString();
                for (int i = 0; i < 24; i++)
                {
                    res += OutputString("Pair");
                }
                res += m_sep.ToString();
                for (int i = 0; i < 8; i++)
                {
                    res += OutputString("Pair");
                }
                res += m_sep.ToString();
                for (int i = 0; i < 8; i++)
                {
                    res += OutputString("Pair");
                }
            }
            res += "\r\n";

            // The third row names each column: Limit (dB) over each limit column, then the main
            // pair labels, then the same labels again for the remote pairs.
            res += OutputString("Frequency (MHz)");
            res += OutputString("Limit (dB)");
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            res += OutputString("Limit (dB)");
            foreach (string pair in pairNEXT)
            {
                res += OutputString(pair);
            }
            // This second pass labels the six NEXT @ Remote columns.
            foreach (string pair in pairNEXT)
            {
                res += OutputString(pair);
            }
            res += OutputString("Limit (dB)");
            foreach (string pair in pairNEXT)
            {
                res += OutputString(pair);
            }
            foreach (string pair in pairNEXT)
            {
                res += OutputString(pair);
            }
            // RL, PS NEXT, PS ACR-N and PS ACR-F each use the four single-pair IL labels at both
            // ends.
            res += OutputString("Limit (dB)");
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            res += OutputString("Limit (dB)");
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            res += OutputString("Limit (dB)");
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            res += OutputString("Limit (dB)");
            foreach (string pair in pairACRF)
            {
                res += OutputString(pair);
            }
            foreach (string pair in pairACRF)
            {
                res += OutputString(pair);
            }
            res += OutputString("Limit (dB)");
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            foreach (string pair in pairIL)
            {
                res += OutputString(pair);
            }
            // Extra labels mirror their captions: TCL, CMRL and ELTCTL use IL labels, and CDNEXT
            // uses the twelve ACR-F labels.
            if (hasExtra)
            {
                res += OutputString("Limit (dB)");
                foreach (string pair in pairIL)
                {
                    res += OutputString(pair);
                }
                foreach (string pair in pairIL)
                {
                    res += OutputString(pair);
                }
                res += OutputString("Limit (dB)");
                foreach (string pair in pairACRF)
                {
                    res += OutputString(pair);
                }
                foreach (string pair in pairACRF)
                {
                    res += OutputString(pair);
                }
                res += OutputString("Limit (dB)");
                foreach (string pair in pairIL)
                {
                    res += OutputString(pair);
                }
                foreach (string pair in pairIL)
                {
                    res += OutputString(pair);
                }
                res += OutputString("Limit (dB)");
                foreach (string pair in pairIL)
                {
                    res += OutputString(pair);
                }
                foreach (string pair in pairIL)
                {
                    res += OutputString(pair);
                }
            }
            res += "\r\n";
            return res;
        }

        /// <summary>
        /// Builds the time-domain table. Each row holds a TDR length cell, four HDTDR pair values,
        /// a TDX length cell and six HDTDX pair values. Each half takes its length column from its
        /// own longest trace, and the row count comes from the longer of the two.
        /// </summary>
        private string TimeTests()
        {
            string res = "";
            if (m_cuRes != null)
            {
                res = TimeHeader();

                int longest = 0;
                // Four slots, one per single pair, filled in plot.Pairs order. The counter indexes
                // this array directly, so the TDR plot must list at most four pairs.
                SeriesMeasurement[] hdtdr = new SeriesMeasurement[4];
                SeriesMeasurement window = null;
                PlotDataTp plot = m_cuRes.GetPlotDataTp(TestID.Tdr, CopperEnd.Main);
                if (plot != null)
                {
                    // With the feet option, the plot passes through UnitMgr.PlotData2Feet before
                    // its curves are read, so lengths follow the unit named in TimeHeader.
                    if (UnitMgr.LengthOptionIsFeet())
                    {
                        UnitMgr.PlotData2Feet(plot);
                    }

                    int cnt = 0;
                    foreach (PairID pair in plot.Pairs)
                    {
                        SeriesMeasurement curve = plot.GetPairCurve(pair);
                        // Tracks the longest TDR curve, whose X values fill the TDR length column.
                        if (curve != null && curve.Count > longest)
                        {
                            longest = curve.Count;
                            window = curve;
                        }
                        hdtdr[cnt++] = curve;
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        hdtdr[i] = null;
                    }
                }

                int lengthLongest = 0;
                // Six slots, one per pair combination; the same at-most rule holds for the TDX
                // plot's pairs.
                SeriesMeasurement[] hdtdx = new SeriesMeasurement[6];
                SeriesMeasurement lengthWindow = null;
                plot = m_cuRes.GetPlotDataTp(TestID.Tdx, CopperEnd.Main);
                if (plot != null)
                {
                    if (UnitMgr.LengthOptionIsFeet())
                    {
                        UnitMgr.PlotData2Feet(plot);
                    }

                    int cnt = 0;
                    foreach (PairID pair in plot.Pairs)
                    {
                        SeriesMeasurement curve = plot.GetPairCurve(pair);
                        if (curve != null && curve.Count > lengthLongest)
                        {
                            lengthLongest = curve.Count;
                            lengthWindow = curve;
                        }
                        hdtdx[cnt++] = curve;
                    }
                }
                else
                {
                    for (int i = 0; i < 6; i++)
                    {
                        hdtdx[i] = null;
                    }
                }

                // Rows run to the longer of the two traces. With both at zero, only the header
                // rows are returned.
                int mostPoints = (longest > lengthLongest) ? longest : lengthLongest;
                string results = "";
                for (int i = 0; i < mostPoints; i++)
                {
                    // A missing TDR plot leaves window null, so its length cell is empty but its
                    // separator is still written.
                    double x = (window != null) ? window.GetX(i) : double.NaN;
                    if (!double.IsNaN(x))
                    {
                        // Lengths are passed to DataString.Text with 1 and trace values with 2.
                        results += DataString.Text(x, 1);
                    }
                    results += m_sep.ToString();
                    foreach (SeriesMeasurement curve in hdtdr)
                    {
                        double y = (curve != null) ? curve.GetY(i) : double.NaN;
                        if (!double.IsNaN(y))
                        {
                            results += DataString.Text(y, 2);
                        }
                        results += m_sep.ToString();
                    }

                    // The TDX length column is taken from its own longest curve, independent of
                    // the TDR window.
                    x = (lengthWindow != null) ? lengthWindow.GetX(i) : double.NaN;
                    if (!double.IsNaN(x))
                    {
                        results += DataString.Text(x, 1);
                    }
                    results += m_sep.ToString();
                    foreach (SeriesMeasurement curve in hdtdx)
                    {
                        double y = (curve != null) ? curve.GetY(i) : double.NaN;
                        if (!double.IsNaN(y))
                        {
                            results += DataString.Text(y, 2);
                        }
                        results += m_sep.ToString();
                    }
                    results += "\r\n";

                    // The same 2000-character batching as the frequency table.
                    if (results.Length > 2000)
                    {
                        res += results;
                        results = "";
                    }
                }
                if (results.Length > 0)
                {
                    res += results;
                }
            }
            return res;
        }

        /// <summary>
        /// Writes three rows for the time table: titles, Pair/Pairs captions and column labels. The
        /// layout must match TimeTests: a length column, 4 HDTDR pairs, a second length column,
        /// then 6 HDTDX pairs. For example, HDTDR (%) sits in column 2 and HDTDX Analyzer in column
        /// 7.
        /// </summary>
        private string TimeHeader()
        {
            string[] hdtdr = new string[4];
            string[] hdtdx = new string[6];
            // HDTDR reuses the four single-pair IL labels and HDTDX the six NEXT pair-combination
            // labels, quoted as in FrequencyHeader.
            TwistedPairLabels labels = m_cuRes.GetPairLabels(TestID.InsertionLoss);
            for (int i = 0; i < 4; i++)
            {
                hdtdr[i] = "\"" + labels[PairID.Pair12 + i] + "\"";
            }
            labels = m_cuRes.GetPairLabels(TestID.Next);
            hdtdx[0] = "\"" + labels[PairID.Pair12_36] + "\"";
            hdtdx[1] = "\"" + labels[PairID.Pair12_45] + "\"";
            hdtdx[2] = "\"" + labels[PairID.Pair12_78] + "\"";
            hdtdx[3] = "\"" + labels[PairID.Pair36_45] + "\"";
            hdtdx[4] = "\"" + labels[PairID.Pair36_78] + "\"";
            hdtdx[5] = "\"" + labels[PairID.Pair45_78] + "\"";

            string res = "";
            res += m_sep.ToString();
            // The title plus 4 separators spans columns 2 to 6, which puts HDTDX Analyzer over the
            // first HDTDX pair column.
            res += OutputString("HDTDR (%)");
            for (int i = 0; i < 4; i++)
            {
                res += m_sep.ToString();
            }
            res += OutputString("HDTDX Analyzer");
            res += "\r\n";
            res += m_sep.ToString();
            for (int i = 0; i < 4; i++)
            {
                res += OutputString("Pair");
            }
            // This separator stands in the second length column.
            res += m_sep.ToString();
            for (int i = 0; i < 6; i++)
            {
                res += OutputString("Pairs");
            }
            res += "\r\n";

            // Written directly rather than through OutputString, with the separator added by the
            // format string. The same cell heads both length columns.
            string str = string.Format("Length ({0}){1}", UnitMgr.LengthOptionIsMeters() ? "m" : TextLib.Txt.FT, m_sep);
            res += str;
            foreach (string pair in hdtdr)
            {
                res += OutputString(pair);
            }
            res += str;
            foreach (string pair in hdtdx)
            {
                res += OutputString(pair);
            }
            res += "\r\n";
            return res;
        }
    }
}
