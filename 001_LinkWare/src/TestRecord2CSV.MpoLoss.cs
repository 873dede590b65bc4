/*
 * Turns an MPO loss test into CSV text. The output is an optional Excel "sep=" line, label/value
 * rows from the record's metadata and brief, two blank lines, then a table with one row per fiber
 * and five columns per wavelength. Every row goes through BuildRow, which joins the cells with the
 * separator after passing each one through CsvEscape. Fiber rows come from
 * OrganizeFiberDataByFiberId, which treats the Nth entry of each wavelength group as fiber N. The
 * separator and decimal character are fixed at construction from MySettings.NumberFormat, so a
 * later settings change affects only new instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TesterInterfaceBase;
using TextLib;


namespace LinkWare
{
    public class TestRecord2MpoLossCSV
    {
        private TestRecord m_rec;
        private MpoLossTest m_mpoLossTest;
        private string m_output;
        private char m_sep;
        /// <summary>
        /// Decimal character paired with the separator: '.' when the separator is ',', and ',' when
        /// it is ';'.
        /// </summary>
        private char m_dec;

        public TestRecord2MpoLossCSV(TestRecord rec, MpoLossTest mpoLossTest)
        {
            m_rec = rec;
            m_mpoLossTest = mpoLossTest;
            // NumberFormat 0 selects comma-separated output; any other value selects semicolons.
            m_sep = (MySettings.NumberFormat == 0) ? ',' : ';';
            m_dec = (MySettings.NumberFormat == 0) ? '.' : ',';
        }

        public string Save()
        {
            m_output = null;
            // Both the record and the loss test are required; if either is null, Save returns null
            // rather than an empty string.
            if (m_rec != null && m_mpoLossTest != null)
            {
                // Add Excel separator hint
                m_output = GetExcelSepDirective();
                
                m_output += Header();
                m_output += FiberLossData();
            }
            return m_output;
        }

        /// <summary>
        /// Returns Excel separator directive for CSV files
        /// Only adds the directive when using semicolon as separator
        /// </summary>
        private string GetExcelSepDirective()
        {
            // The directive is written only for the semicolon layout; with commas the output
            // starts directly with the header rows.
            if (m_sep != ';')
                return "";

            return "sep=;\r\n";
        }

        private string CsvEscape(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";

            // Trimming is done before both the numeric test and the quoting test.
            s = s.Trim();

            double d;
            // Text that parses as a number in either en-US or fr-FR style and does not contain the
            // separator is returned unquoted. For example, with ';' as separator, "1,25" parses
            // under fr-FR and passes through unchanged.
            if (s.IndexOf(m_sep) < 0
                && (double.TryParse(s,
                System.Globalization.NumberStyles.Any,
                new System.Globalization.CultureInfo("en-US"),
                out d)
                || double.TryParse(s,
                System.Globalization.NumberStyles.Any,
                new System.Globalization.CultureInfo("fr-FR"),
                out d)))
            {
                return s;
            }

            // With ',' as separator, a decimal like "1,25" fails the first test and arrives here.
            // The separator inside it then forces quotes, giving "\"1,25\"".
            bool needsQuote =
                s.IndexOf(m_sep) >= 0 ||
                s.IndexOf('\"') >= 0 ||
                s.IndexOf('\r') >= 0 ||
                s.IndexOf('\n') >= 0 ||
                (s.Length > 0 && (s[0] == ' ' || s[s.Length - 1] == ' '));

            // Embedded quotes are doubled before wrapping, so He said "x" becomes "He said ""x""".
            if (s.IndexOf('\"') >= 0)
                s = s.Replace("\"", "\"\"");

            if (!needsQuote)
                return s;

            return "\"" + s + "\"";
        }

        private string BuildRow(System.Collections.Generic.IEnumerable<string> cells)
        {
            // Each row ends in CRLF and has no trailing separator after its last cell.
            return string.Join(m_sep.ToString(),
                System.Linq.Enumerable.Select(cells, CsvEscape)) + "\r\n";
        }

        private string FormatValue(double value, int decimals)
        {
            // NaN and infinity become empty cells instead of being formatted.
            if (double.IsNaN(value) || double.IsInfinity(value))
                return "";

            return DataString.Text(value, decimals);
        }

        private string Header()
        {
            StringBuilder sb = new StringBuilder();
            
            // A missing metadata object is replaced by a default one, so the md field reads below
            // always have an object to read from.
            RecordMetaData md = m_rec.GetMetaData() ?? new RecordMetaData();

            var brief = m_rec.GetBrief();

            sb.Append(BuildRow(new[]
            {
            Txt.REPORT_CABLE_ID_LABEL,
            md.GetCableID()
             }));

             // The overall result is written as stored, without collapsing PassStar, Invalid or
             // NotSet.
             sb.Append(BuildRow(new[]
             {
            Txt.OVERALL_RESULT,
            EnumString.Text(md.Status)
            }));

            string headroomWorstText = "";
            string headroomWorstLabel = "";

            // The headroom row shows either the worst measured loss or the worst margin, chosen by
            // the FiberHeadroomUseValue setting. The label in parentheses names which one it is.
            if (MySettings.FiberHeadroomUseValue)
            {
                var worstMeas = m_mpoLossTest?.GetMpoWorstValueMeasurement();
                headroomWorstText = worstMeas != null
                    ? FormatDbText(worstMeas.Measured)
                    : "";
                headroomWorstLabel = Txt.LOSS_VALUE;
            }
            else
            {
                var worstMeas = m_mpoLossTest?.GetMpoWorstMarginMeasurement();
                headroomWorstText = worstMeas != null
                    ? FormatDbText(worstMeas.Margin)
                    : "";
                headroomWorstLabel = Txt.LOSS_MARGIN;
            }

            // When a value is present the cell reads like "1.23 dB  (label)", with two spaces
            // before the parenthesis. When the measurement is missing or invalid, the whole cell
            // is empty, label included.
            string headroomText = string.IsNullOrEmpty(headroomWorstText)
                ? ""
                : headroomWorstText + "  (" + headroomWorstLabel + ")";

            sb.Append(BuildRow(new[]
            {
            Txt.HEADROOM,
            headroomText
             }));

            sb.Append(BuildRow(new[] { Txt.CUSTOM_HEADER, "" }));

            sb.Append(BuildRow(new[]
            {
            Txt.DATE_TIME,
            brief != null ? LWDate.DateTimeString(brief.TestDateTime) : ""
             }));

            sb.Append(BuildRow(new[]
            {
                Txt.OPERATOR,
                brief?.Operator ?? ""
             }));

            sb.Append(BuildRow(new[]
            {
                Txt.TEST_STRD,
                md.TestLimit
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.CABLE_TYP,
                md.CableType
             }));

            // The software version here comes from the brief; a null brief gives an empty cell.
            sb.Append(BuildRow(new[]
            {
                Txt.SW_VERSION,
                brief?.SoftwareVersion ?? ""
             }));

            sb.Append(BuildRow(new[]
            {
                Txt.STD_VERSION,
                md.LimitDbVersion
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.TESTER_TYPE,
                brief != null ? EnumString.Text(brief.ModelMain) : ""
             }));

            sb.Append(BuildRow(new[]
            {
                Txt.MAIN_SN,
                brief?.SerialNumberMain ?? ""
             }));

            sb.Append(BuildRow(new[]
            {
                Txt.REMOTE_SN,
                brief?.SerialNumberRemote ?? ""
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.PROJECT,
                md.Project
            }));

            // Location fields pass through CleanMeta_NOTSET, so the "NOT-SET" placeholder and
            // blank text become empty cells. Project, TestLimit and CableType are written as
            // stored.
            sb.Append(BuildRow(new[]
            {
                Txt.SITE,
                CleanMeta_NOTSET(md.Site)
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.BUILDING,
                CleanMeta_NOTSET(md.Building)
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.FLOOR,
                CleanMeta_NOTSET(md.Floor)
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.CLOSET,
                CleanMeta_NOTSET(md.Room)
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.RACK,
                CleanMeta_NOTSET(md.Rack)
            }));

            sb.Append(BuildRow(new[]
            {
                Txt.PATCH,
                CleanMeta_NOTSET(md.Patch)
            }));

            // The last header row already ends in CRLF, so this adds two blank lines before the
            // fiber table.
            sb.Append("\r\n\r\n");

            return sb.ToString();

        }
        private string CleanMeta_NOTSET(string s)
        {

            // Whitespace-only input also maps to empty, not just null and empty strings.
            if (string.IsNullOrWhiteSpace(s))
                return "";

            if (s == "NOT-SET")
                return "";

            return s;
        }
        private string FiberLossData()
        {
            // Use MpoLossTest object to get fiber data
            if (m_mpoLossTest == null || m_mpoLossTest.WavelengthLossDataList == null)
                return "";

            // Get unique wavelengths
            List<float> wavelengths = m_mpoLossTest.WavelengthLossDataList
                .Select(w => w.WaveLength)
                .Distinct()
                .OrderBy(w => w)
                .ToList();

            // wavelengths holds each distinct wavelength in ascending order. It fixes the column
            // order for the header and for every data row.
            if (wavelengths.Count == 0)
                return "";

            Dictionary<float, double> limitsByWavelength =
                new Dictionary<float, double>();

            // The limit for each wavelength is the first entry within 0.1 of it that has a
            // positive limit. If no entry has one, the limit is 0 and that wavelength's limit
            // column stays empty.
            foreach (float wl in wavelengths)
            {
                var first = m_mpoLossTest.WavelengthLossDataList
                    .FirstOrDefault(d =>
                        Math.Abs(d.WaveLength - wl) < 0.1f &&
                        d.Limit > 0);

                limitsByWavelength[wl] = first != null ? first.Limit : 0.0;
            }


            System.Text.StringBuilder output = new System.Text.StringBuilder();

            // Build header row
            List<string> headerCells = new List<string>() { Txt.STRAND };
            foreach (float wl in wavelengths)
            {
                // Wavelengths are truncated to whole numbers in the headers, so 1300.6 appears as
                // "1300 nm". Each wavelength adds exactly five columns, and every data row below
                // must match that count.
                headerCells.Add(Txt.RESULT_PNT + "  " + ((int)wl).ToString() + " nm");
                headerCells.Add(Txt.LOSS_PNT + " (dB) " + ((int)wl).ToString() + " nm");
                headerCells.Add(Txt.MARGIN_PNT + " (dB) " + ((int)wl).ToString() + " nm");
                headerCells.Add(Txt.REFERENCE_PNT + "  (dBm) " + ((int)wl).ToString() + " nm");
                headerCells.Add(Txt.LIMIT_PNT + " (dB) " + ((int)wl).ToString() + " nm");
            }
            output.Append(BuildRow(headerCells));

            // Organize data by fiber position and wavelength
            var fiberData = OrganizeFiberDataByFiberId();

            // Build data rows
            foreach (KeyValuePair<int, Dictionary<float, MpoLossTest.WavelengthLossData>> kvp in fiberData.OrderBy(x => x.Key))
            {
                int fiberId = kvp.Key;
                Dictionary<float, MpoLossTest.WavelengthLossData> wavelengthData = kvp.Value;

                // Fiber IDs are zero-padded to three digits, e.g. 7 becomes "007".
                string fiberLabel = string.Format("{0:D3}", fiberId);
                List<string> rowCells = new List<string>() { fiberLabel };

                foreach (float wl in wavelengths)
                {
                    // The exact float key lookup matches because the list and the dictionary keys
                    // both come from the same unrounded WaveLength values.
                    MpoLossTest.WavelengthLossData data = (wavelengthData != null && wavelengthData.ContainsKey(wl))
                        ? wavelengthData[wl]
                        : null;

                    // A fiber with no entry for this wavelength gets five empty cells, keeping the
                    // columns aligned.
                    if (data == null)
                    {
                        rowCells.Add("");
                        rowCells.Add("");
                        rowCells.Add("");
                        rowCells.Add("");
                        rowCells.Add("");
                    }

                    else
                    {
                        // The branches are tested in order and each adds four cells: result, loss,
                        // margin and reference. The limit cell follows them. A NaN loss without a
                        // max-loss limit result is reported as Info, with "Open" as the loss.
                        if (!data.HasMaxLossLimitResult && float.IsNaN(data.LossValue))
                        {
                            rowCells.Add(Txt.INFO);
                            rowCells.Add("Open");
                            rowCells.Add("---");
                            rowCells.Add(FormatValue(data.ReferencePower, 2));
                        }
                        else if (data.IsFiberBroken && data.HasMaxLossLimitResult)
                        {
                            // A broken fiber that does have a limit result is reported as Fail,
                            // with "Open" as the loss.
                            rowCells.Add(Txt.FAIL);
                            rowCells.Add("Open");
                            rowCells.Add("---");
                            rowCells.Add(FormatValue(data.ReferencePower, 2));
                        }
                        else if (IsInactiveFiber(data))
                        {
                            // An inactive fiber (zero limit and margin, not broken) shows its loss
                            // but "--" for margin, with Info as the result.
                            rowCells.Add(Txt.INFO);
                            rowCells.Add(FormatValue(data.LossValue, 2));
                            rowCells.Add("--");
                            rowCells.Add(FormatValue(data.ReferencePower, 2));
                        }
                        else
                        {
                            // Every other entry reports its own status, loss and margin; NaN or
                            // infinite values become empty cells through FormatValue.
                            rowCells.Add(GetResultText(data.Status));
                            rowCells.Add(FormatValue(data.LossValue, 2));
                            rowCells.Add(FormatValue(data.Margin, 2));
                            rowCells.Add(FormatValue(data.ReferencePower, 2));
                        }

                        double limit;
                        // The fifth cell is the wavelength's limit from limitsByWavelength, or
                        // empty when that limit is 0.
                        if (limitsByWavelength.TryGetValue(wl, out limit) && limit > 0)
                            rowCells.Add(limit > 0 ? FormatValue(limit, 2) : "");
                        else
                            rowCells.Add("");
                    }
                }


                output.Append(BuildRow(rowCells));
            }

            return output.ToString();
        }

        private string FormatDbText(MeasParam p)
        {
            // Null or invalid measurements yield an empty string, which Header treats as no
            // headroom value.
            if (p == null || !p.IsValid)
                return "";

            return DataString.Text(p.ConvertToDouble(), 2) + " dB";
        }

        /// <summary>
        /// Organize wavelength data by fiber position
        /// </summary>
        private Dictionary<int, Dictionary<float, MpoLossTest.WavelengthLossData>> OrganizeFiberDataByFiberId()
        {
            var result = new Dictionary<int, Dictionary<float, MpoLossTest.WavelengthLossData>>();
            // Groups keep the input list order, so an entry's position within its group is what
            // links entries of different wavelengths to one fiber.
            var wavelengths = m_mpoLossTest.WavelengthLossDataList
                .GroupBy(d => d.WaveLength)
                .OrderBy(g => g.Key)
                .ToList();

            // An empty list gives an empty dictionary, so no data rows are written.
            if (wavelengths.Count == 0)
            {
                return result;
            }

            // Calculate how many fibers there should be (size of the largest wavelength group)
            int fiberCount = wavelengths.Max(g => g.Count());

            // For each fiber position (1-based)
            for (int fiberId = 1; fiberId <= fiberCount; fiberId++)
            {
                // Fiber IDs run from 1 up to the largest group size, and fiber N reads index N-1
                // of each group. For example, 12 entries at 850 and 8 at 1300 give fibers 1 to 12,
                // with fibers 9 to 12 holding only the 850 entry, so their 1300 columns are blank.
                result[fiberId] = new Dictionary<float, MpoLossTest.WavelengthLossData>();

                foreach (var wavelengthGroup in wavelengths)
                {
                    var dataList = wavelengthGroup.ToList();
                    // If this fiber doesn't have data for this wavelength, skip
                    if (fiberId - 1 < dataList.Count)
                    {
                        result[fiberId][wavelengthGroup.Key] = dataList[fiberId - 1];
                    }
                }
            }

            return result;
        }

        private bool IsInactiveFiber(MpoLossTest.WavelengthLossData d)
        {
            // The float comparisons to zero are exact, and a fiber flagged broken is never treated
            // as inactive.
            return d.Limit == 0f
                && d.Margin == 0f
                && !d.IsFiberBroken;
        }

        private string GetResultText(ResultStatus status)
        {
            // Only Fail and Pass keep their own text; Warning, PassStar and every other status are
            // written as Info.
            switch (status)
            {
                case ResultStatus.Fail: return Txt.FAIL;
                case ResultStatus.Pass: return Txt.PASS;
                default: return Txt.INFO;
            }
        }
    }
}
