/*
 * Writes test records as XML: one index file that collects a summary entry for every exported
 * record, and one detail file per record. A caller runs StartExport, may call OutputStyleSheets,
 * then calls ExportNextRecord while HasMoreRecords is true, and ends with FinishExport. Each
 * ExportNextRecord takes the next record from the queue, appends a TestSummary element to the open
 * index through the writer, then builds a fresh XmlDocument for that record by dispatching on its
 * cabling kind or platform. The Add methods share m_xmlDoc, m_testRec and m_starWarn, so they only
 * work inside that per-record pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Xml;

using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// XmlRepGen - Xml Report Generator
    /// </summary>
    public class XmlRepGenAutotest
    {
        /// <summary>
        /// Written as SchemaVersion in every creation block. The constructor also uses it as the
        /// version text when it is given a null or empty version.
        /// </summary>
        private const string m_schemaVersion = "1.0";
        /// <summary>
        /// Writer for the index file and owner of the output folder. A null value means no export
        /// is open: OutputStyleSheets then does nothing, ErrMessage returns null, ExportNextRecord
        /// returns false and FinishExport only resets the fields.
        /// </summary>
        private XmlExportWriter m_xmlWriter;
        /// <summary>
        /// Source of records. It is set only after the index file has started, so HasMoreRecords
        /// stays false when StartExport fails part way.
        /// </summary>
        private TestRecordQueue m_recQueue;

        /// <summary>
        /// Detail document of the record being exported. AddChildElement creates every node through
        /// it, so all Add methods need it set; ExportNextRecord replaces it with a new document for
        /// each record.
        /// </summary>
        private XmlDocument m_xmlDoc;
        /// <summary>
        /// Record being exported. Almost every Add method reads it here instead of taking it as a
        /// parameter, so those methods are only meaningful after ExportNextRecord has set it.
        /// </summary>
        private TestRecord m_testRec;

        /// <summary>
        /// Set by any scalar, coax TDR or frequency test whose status is a star status. It is
        /// cleared by ResetExport and at the start of each record's detail, so it reflects only
        /// the record being written.
        /// </summary>
        bool m_starWarn;      // True for a margin star warning on something in this report
        /// <summary>
        /// Path of the index file. ResetExport does not clear it, so a caller can still read
        /// IndexFilePath after FinishExport; the next successful StartExport overwrites it.
        /// </summary>
        string m_indexFilePath;
        /// <summary>
        /// Written as CreatedByVersion in every creation block.
        /// </summary>
        string m_lwVersion;   // Linkware version

        /// <summary>
        /// ResetExport leaves no writer and no queue, so no export is open until StartExport
        /// succeeds.
        /// </summary>
        public XmlRepGenAutotest(string lwVersion)
        {
            ResetExport();
            m_indexFilePath = "";
            m_lwVersion = lwVersion;
            // A null or empty version falls back to the schema version, so CreatedByVersion is
            // never written empty.
            if (string.IsNullOrEmpty(m_lwVersion))
            {
                m_lwVersion = m_schemaVersion;
            }
        }

        /// <summary>
        /// Drops all export state without closing or writing anything; FinishExport calls it after
        /// it has closed the index. The index path and the version survive the reset.
        /// </summary>
        public void ResetExport()
        {
            m_xmlWriter = null;
            m_recQueue = null;
            m_xmlDoc = null;
            m_testRec = null;

            m_starWarn = false;
        }

       
        /// <summary>
        /// Initializes an XML file and adds an style sheet reference if required.
        /// Multiple calls to this method without calls to FinishExport having been made will
        /// result in a new report being created.
        /// </summary>
        /// <returns>True if the report was started.</returns>
        public bool StartExport(TestRecordQueue recQueue, string folder)
        {
            // Finishing first means a second StartExport closes the earlier index properly, ending
            // its open root element, instead of leaving it unfinished.
            FinishExport();

            m_xmlWriter = new XmlExportWriter();
            // On failure the writer is discarded, so ErrMessage returns null afterwards and no
            // queue is kept.
            if (!m_xmlWriter.Initialize(folder))
            {
                m_xmlWriter = null;
                return false;
            }

            // Start with the index XML
            if (!m_xmlWriter.StartXmlFile("index", XmlExportWriter.ExistFileAction.Rename))
            {
                // Here the writer is kept but the queue is never set, so HasMoreRecords stays
                // false and ExportNextRecord returns false at once.
                return false;
            }

            // Just reference the original style sheet here - the style sheet data will later be output in
            // a sub folder when the application gets the actual StyleSheetZip data.
            m_xmlWriter.AddStyleSheetReference(MySettings.FiberHeadroomUseValue ? "form/index2.xsl" : "form/index.xsl");
            m_indexFilePath = m_xmlWriter.FilePath;
            // TestResultSummary stays open until FinishExport; the creation block goes in first,
            // then each exported record appends one TestSummary element inside it.
            m_xmlWriter.StartOpenElement("TestResultSummary");
            m_xmlWriter.AddElements(GetFileCreationInfo());

            // The queue is stored last, so it only exists when the index file has been started.
            m_recQueue = recQueue;

            return true;
        }

        /// <summary>
        /// Output a byte[] "StyleSheetZip" of the style sheet folder at the output report folder.
        /// </summary>
        public void OutputStyleSheets(byte[] styleSheetZip)
        {
            // Without an open export the zip data is ignored, so this has to be called between a
            // successful StartExport and FinishExport.
            if (m_xmlWriter != null)
            {
                m_xmlWriter.OutputStyleSheets(styleSheetZip);
            }
        }

        /// <summary>
        /// Calls EndOpenElement and FinishXmlFile.
        /// ResetExport will be called.
        /// </summary>
        public void FinishExport()
        {
            // EndOpenElement closes the TestResultSummary element opened by StartExport; it must
            // come before FinishXmlFile so the root is closed before the file ends.
            if (m_xmlWriter != null)
            {
                m_xmlWriter.EndOpenElement();
                m_xmlWriter.FinishXmlFile();
            }
            // Runs whether or not a writer was open, so a second FinishExport only clears fields
            // again.
            ResetExport();
        }

        /// <summary>
        /// Returns the last error message from this class
        /// </summary>
        /// <returns>The last error message or null</returns>
        public string ErrMessage()
        {
            // Null when no export is open, including after a failed Initialize in StartExport,
            // since that path drops the writer.
            if (m_xmlWriter != null)
            {
                return m_xmlWriter.ErrMessage;
            }
            return null;
        }

        public string IndexFilePath
        {
            get { return m_indexFilePath; }
        }

        /// <summary>
        /// Returns true if there is more records to process in the answer queue.
        /// </summary>
        public bool HasMoreRecords()
        {
            // Before StartExport succeeds, or after FinishExport, there is no queue and the answer
            // is false.
            if (m_recQueue == null)
            {
                return false;
            }
            return m_recQueue.HasMoreRecords();
        }

        /// <summary>
        /// Converts the TestRecord to an XML file.
        /// </summary>
        /// <returns>True if the XML file was created successfully.</returns>
        public bool ExportNextRecord()
        {
            // The record is taken from the queue before any other check, so each call consumes one
            // record even when it then returns false; a false return therefore does not by itself
            // mean the queue is empty, and callers loop on HasMoreRecords.
            m_testRec = m_recQueue == null ? null : m_recQueue.GetNextTestRecord();
            // Skip if nothing to do
            if (m_testRec == null)
            {
                return false;
            }

            if (m_xmlWriter == null)
            {
                return false;
            }

            RecordMetaData meta = m_testRec == null ? null : m_testRec.GetMetaData();
            if (meta == null)
            {
                return false;
            }
            // The cable ID, passed through GetValidFilename, becomes the base file name; the final
            // name, with any count added below, is also stored as FileName in the summary so the
            // index entry names its detail file.
            string fileName = ToolBox.GetValidFilename(meta.GetCableID());
            // Paths are built with a backslash separator inside the writer's folder.
            string filePath = m_xmlWriter.Folder + "\\" + fileName + ".xml";
            // When the name is taken, suffixes (0) to (99) are tried in order. For example, with
            // A1.xml and A1(0).xml already present the record becomes A1(1).xml; when all 100 are
            // taken the record is dropped and false is returned.
            if (System.IO.File.Exists(filePath))
            {
                string baseName = fileName;
                filePath = "";
                // Duplicate IDs can occur in batch test mode; add a count integer
                // to the file name.
                for (int index = 0; index < 100; ++index)
                {
                    fileName = baseName + "(" + index.ToString() + ")";
                    string path2 = m_xmlWriter.Folder + "\\" + fileName + ".xml";
                    if (!System.IO.File.Exists(path2))
                    {
                        // Found it!
                        filePath = path2;
                        break;
                    }
                }
                if (filePath == "")
                {
                    // Could not output a report with a unique file name!
                    return false;
                }
            }

            // Record Summary
            Dictionary<string, string> summary = GenerateRecordSummary(fileName);
            if (summary == null)
            {
                return false;
            }
            // The summary element goes into the index before the detail file is written, so the
            // index entry exists by the time OutputXmlDoc runs.
            m_xmlWriter.AddElementNode("TestSummary", summary);

            // Record Detail
            m_xmlDoc = new XmlDocument();
            // GenerateRecordDetail returns true on every path, so the write below is tried for
            // every record that reaches this point.
            if (GenerateRecordDetail())
            {
                // OutputXmlDoc writes to the unique path chosen above; its failure is the only
                // detail-stage error returned here.
                if (!m_xmlWriter.OutputXmlDoc(m_xmlDoc, filePath))
                {
                    return false;
                }
            }

            return true;
        }

        #region Summary XML methods

        /// <summary>
        /// Builds the key and value pairs of one TestSummary index entry from the current record's
        /// metadata and brief. Returns null only when the record has no metadata. Which headroom
        /// keys appear depends on the platform and on whether the record has a brief.
        /// </summary>
        private Dictionary<string, string> GenerateRecordSummary(string fileName)
        {
            RecordMetaData meta = m_testRec == null ? null : m_testRec.GetMetaData();
            if (meta == null)
            {
                return null;
            }
            Dictionary<string, string> dat = new Dictionary<string, string>(10);
            dat["CableID"] = meta.GetCableID();
            dat["FileName"] = fileName;
            // PentaScanner records store only a date in the summary; every other platform gets
            // date and time.
            dat["DateTime"] = meta.Platform == ResultPlatform.PentaScanner ? LWDate.DateOnly(meta.TestDate) : LWDate.DateTimeString(meta.TestDate);
            // Summary status rules, traced: Warning becomes Pass; PassStar becomes Pass unless
            // SumShowPassStar is set; any other status, such as Fail, is written unchanged.
            ResultStatus stat = meta.Status;
            // Warning shows as Pass in the summary.
            if (stat == ResultStatus.Warning || stat == ResultStatus.Pass)
            {
                // always pass who cares
                stat = ResultStatus.Pass;
            }
            // The star on a marginal pass is kept in the summary only when the setting asks for
            // it. Otherwise it is shown as Pass. The detail file always drops the star; see
            // AddCableInfo.
            if (!MySettings.SumShowPassStar && stat == ResultStatus.PassStar)
            {
                // Test summaries want star suppressed
                stat = ResultStatus.Pass;
            }
            dat["PassFail"] = EnumString.Text(stat);
            dat["Standard"] = meta.TestLimit;
            // Length falls back to the N/A text when the generic length conversion gives no
            // parameter.
            string str = Txt.NOT_APPLICABLE_PNT;
            MeasParam param = UnitMgr.LengthParam(meta.LengthParamMeters);   // use generic length units
            if (param != null)
            {
                str = DataString.Text(param, true);
            }
            dat["Length"] = str;

            // LinkIQ records get the N/A text for all three headroom keys and a fixed twisted pair
            // media text, and their brief is never read here.
            if (meta.Platform == ResultPlatform.LinkIQ)
            {
                // do not have headroom information
                dat["HeadroomNEXT"] = Txt.NOT_APPLICABLE_PNT;
                dat["HeadroomRL"] = Txt.NOT_APPLICABLE_PNT;
                dat["HeadroomLoss"] = Txt.NOT_APPLICABLE_PNT;
                dat["Media"] = Txt.ARROYO_TWISTED_PAIR;
            }
            else
            {
                // Add the headroom values, but we need brief here
                ResultBrief brief = m_testRec.GetBrief();
                // With no brief, none of the headroom keys are written, unlike the LinkIQ branch,
                // which writes N/A for each.
                if (brief != null)
                {
                    // Add NEXT headroom
                    SingleMeasurement msmt = brief.GetCopperHeadroomMsmt(TestID.Next);   // use gross NEXT
                    // Margin of the gross NEXT headroom measurement, or null when the brief has
                    // none; the value is passed on to DataString.Text either way, and the same
                    // holds for return loss below.
                    MeasParam hrParam = msmt?.Margin;
                    dat["HeadroomNEXT"] = DataString.Text(hrParam, true);

                    // Add Return Loss headroom
                    msmt = brief.GetCopperHeadroomMsmt(TestID.ReturnLoss);
                    MeasParam hrParam2 = msmt?.Margin;
                    dat["HeadroomRL"] = DataString.Text(hrParam2, true);

                    // Add Fiber headroom
                    msmt = MySettings.FiberHeadroomUseValue ? brief.FiberHeadroomValueMeasurment : brief.FiberHeadroomMarginMeasurment;
                    if (msmt != null)
                    {
                        MeasParam hrParam3 = MySettings.FiberHeadroomUseValue ? msmt.Measured : msmt.Margin;
                        dat["HeadroomLoss"] = DataString.Text(hrParam3, true);
                    }
                }

                // Media for non-LinkIQ records is the metadata's media enum as text.
                dat["Media"] = EnumString.Text(meta.Media);
            }
            return dat;
        }

        #endregion

        #region Record Detail XML methods

        /// <summary>
        /// Add data to the XmlDocument from the test record.
        /// </summary>
        /// <returns>True if the XmlDocument was generated successfully.</returns>
        private bool GenerateRecordDetail()
        {
            // The test writers called below set the star flag and AddRecordHeader reads it last,
            // so it is cleared here before any test is written.
            m_starWarn = false;
            // Add the xml text header
            XmlProcessingInstruction xmlHeader = m_xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
            // The XML declaration goes first, ahead of the style sheet reference and the root
            // element.
            m_xmlDoc.AppendChild(xmlHeader);

            // Add the style sheet reference
            XmlProcessingInstruction xmlStyle = m_xmlDoc.CreateProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"form/record.xsl\"");
            m_xmlDoc.AppendChild(xmlStyle);

            // Add the document root node
            XmlElement xmlRoot = m_xmlDoc.CreateElement("TestResult");
            // The root has to be in place before AddCableInfo, which finds it through
            // DocumentElement rather than a parameter.
            m_xmlDoc.AppendChild(xmlRoot);

            AddCableInfo();

            // Fiber records carry their tester details inside each fiber test header, so only
            // other records get a record-level TestSet block.
            if (!m_testRec.IsFiber())
            {
                AddEquipment(xmlRoot);
            }

            // TestData holds the results. The first matching kind wins in the order twisted pair,
            // coax, fiber, and only a record that is none of these is checked for the LinkIQ
            // platform.
            XmlElement xmlTestRoot = AddChildElement(xmlRoot, "TestData");
            if (m_testRec.IsTwistedPair())
            {
                AddTwistedPair(xmlTestRoot);
            }
            else if (m_testRec.IsCoax())
            {
                AddCoax(xmlTestRoot);
            }
            else if (m_testRec.IsFiber())
            {
                AddFiber(xmlTestRoot);
            }
            else
            {
                RecordMetaData meta = m_testRec == null ? null : m_testRec.GetMetaData();
                // A record that matches no kind and is not LinkIQ keeps an empty TestData element.
                if (meta != null && meta.Platform == ResultPlatform.LinkIQ)
                {
                    AddLinkIQRec(xmlTestRoot);
                }
            }

            // Add extra stuff at end for some reason!
            AddRecordHeader(xmlRoot);
            // AddRecordHeader has run after every test writer, so the MarginWarning element it
            // adds reflects all star statuses found in this record; that is why the header
            // elements follow TestData in the root.
            return true;
        }

        /// <summary>
        /// Add the header of the record including operator name, comity, test set ID, etc.
        /// </summary>
        private void AddRecordHeader(XmlElement parent)
        {
            // Adds operator, company, headroom, margin warning, fiber end names and creation
            // details as direct children of the root. Nothing is written when the record has no
            // metadata.
            RecordMetaData meta = m_testRec == null ? null : m_testRec.GetMetaData();
            if (meta == null)
            {
                return;
            }
            // Add the operator
            string @operator = meta.Operator;
            // An empty operator name is left out rather than written as an empty element.
            if (!string.IsNullOrEmpty(@operator))
            {
                AddChildElement(parent, "OperatorName", @operator);
            }

            // Add the company
            string company = MySettings.CustCoText;
            // The company text is written only when the custom text setting is on and the text is
            // not empty.
            if (MySettings.UseCustText && !string.IsNullOrEmpty(company))
            {
                AddChildElement(parent, "CompanyName", company);
            }


            RecordMetaData record = m_testRec.GetMetaData();
            // LinkIQ records get the N/A text as headroom; other records compute it with Headroom
            // and skip the element when the result is empty.
            if (record != null && record.Platform == ResultPlatform.LinkIQ)
            {
                AddChildElement(parent, Txt.HEADROOM, Txt.NOT_APPLICABLE_PNT);
            }
            else
            {
                Headroom headRoom = new Headroom(m_testRec);
                string hr = headRoom.GetString(true, true, true);
                if (!string.IsNullOrEmpty(hr))
                {
                    AddChildElement(parent, Txt.HEADROOM, hr);
                }
            }

            // Set by AddScalarTest, AddCoaxTdrTest or AddFreqTest earlier in this record's pass.
            if (m_starWarn)
            {
                AddChildElement(parent, "MarginWarning", Txt.MARGIN_WARN_PNT);
            }


            // Add the fiber end names
            if (meta.IsFiber())
            {
                // End names need the brief; each name is written only when it is not empty.
                ResultBrief brief = m_testRec.GetBrief();
                if (brief != null)
                {
                    // Add the End 1 and End 2 Names
                    string name1 = brief.GetEndName(true);
                    string name2 = brief.GetEndName(false);

                    if (!string.IsNullOrEmpty(name1))
                    {
                        AddChildElement(parent, "End1Name", name1);
                    }
                    if (!string.IsNullOrEmpty(name2))
                    {
                        AddChildElement(parent, "End2Name", name2);
                    }

                }
            }

            // Add any extra stuff at end for some reason ...
            Dictionary<string, string> data = GetFileCreationInfo();
            // The creation block is repeated in every detail file, with CreatedAt taken when this
            // record is written.
            foreach (KeyValuePair<string, string> kvp in data)
            {
                AddChildElement(parent, kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Five creation entries shared by the index file and every detail file. CreatedAt is read
        /// from the current time on each call, so the index and each record carry their own time.
        /// </summary>
        private Dictionary<string, string> GetFileCreationInfo()
        {
            Dictionary<string, string> data = new Dictionary<string, string>(5);
            data["CreatedBy"] = "LinkWare™ PC";
            data["CreatedByCompany"] = "Contoso Instruments";
            data["CreatedByVersion"] = m_lwVersion;
            string dateString = LWDate.DateTimeString(LwDataDate.GetSpanNow());
            data["CreatedAt"] = dateString;
            data["SchemaVersion"] = m_schemaVersion;
            return data;
        }

        #region Create Cabling Under-Test Elements
        /// <summary>
        /// Builds CablingUnderTest under the root: cable ID and type, media, pass or fail, date and
        /// time, NVP and LinkIQ tester details, lengths, the standard and, for LinkIQ, the test
        /// type. Without metadata only the empty CablingUnderTest element is left.
        /// </summary>
        private void AddCableInfo()
        {
            // Add Element <CablingUnderTest>
            XmlElement cablingElem = AddChildElement(m_xmlDoc.DocumentElement, "CablingUnderTest");
            RecordMetaData meta = m_testRec.GetMetaData();
            if (meta == null)
            {
                return;
            }
            // Add Cable child element
            XmlElement cableElem = AddChildElement(cablingElem, "Cable");
            string id = meta.GetCableID();
            AddChildElement(cableElem, "CableID", id);
            string cableType = meta.CableType;
            // An empty cable type on a LinkIQ record is written as the N/A text; on other
            // platforms the type is written as read, even when empty.
            if (meta.Platform == ResultPlatform.LinkIQ && string.IsNullOrEmpty(cableType))
            {
                AddChildElement(cableElem, "CableType", Txt.NOT_APPLICABLE_PNT);
            }
            else
            {
                AddChildElement(cableElem, "CableType", cableType);
            }

            // Media text traced through the checks: twisted pair gives Copper, coax gives Coax,
            // fiber gives Fiber, a LinkIQ record that is none of these gives CopperType, and any
            // other record stays empty.
            string media = "";
            if (meta.IsTwistedPair())
            {
                media = "Copper";
            }
            if (meta.IsCoax())
            {
                media = "Coax";
            }
            else if (meta.IsFiber())
            {
                media = "Fiber";
            }
            else if (meta.Platform == ResultPlatform.LinkIQ)
            {
                media = "CopperType";
            }

            AddChildElement(cablingElem, "Media", media);

            // PASS/FAIL
            ResultStatus stat = meta.Status;
            // Detail status rules: Warning and PassStar both become Pass whatever the summary
            // setting is, so a detail file never shows the star status in PassFail.
            if (stat == ResultStatus.Warning || stat == ResultStatus.Pass)
            {
                // always pass who cares
                stat = ResultStatus.Pass;
            }
            if (stat == ResultStatus.PassStar)
            {
                stat = ResultStatus.Pass;
            }
            AddChildElement(cablingElem, "PassFail", EnumString.Text(stat));

            // Date
            string date = LWDate.DateOnly(meta.TestDate);
            AddChildElement(cablingElem, "Date", date);

            // Time
            string time = meta.Platform == ResultPlatform.PentaScanner ? "" : LWDate.TimeOnly(meta.TestDate);
            AddChildElement(cablingElem, "Time", time);

            // NVP Section
            if (meta.Platform == ResultPlatform.LinkIQ)
            {
                // For LinkIQ the NVP, wire color and test limit come from the first test brief,
                // read through the part that matches the record's Type text. A null first brief
                // ends the method here, so lengths, Standard and TestType are not written for that
                // record.
                if (m_testRec.GetMetaData().Brief[0] == null)
                    return;

                String nvp;
                TestBrief brief = m_testRec.GetMetaData().Brief[0];
                // Type is compared with enum names as text; a Type other than Cable, SwitchAndPoe
                // or TelcoPassivePoe gives an empty value.
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
                {
                    nvp = brief.cableTest.GetTesterInfomation("NVP", true);
                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
                {
                    nvp = brief.switchPoETest.GetTesterInfomation("NVP");
                }
                else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
                {
                    nvp = brief.telcoPassivePoeTest.GetTesterInfomation("NVP");

                }
                else
                {
                    nvp = string.Empty;
                }
                // Only Cable records can report an NVP number: for the other types a value is read
                // but the condition below sends them to N/A.
                float nvpValue = 0;
                if (!string.IsNullOrEmpty(nvp) && m_testRec.GetMetaData().Type == TestID.Cable.ToString()
                    && float.TryParse(nvp, NumberStyles.Float, CultureInfo.InvariantCulture, out nvpValue))
                {
                    // The NVP text is read with the invariant culture, and text that is not a
                    // number is reported as N/A. The value is written again with ToString, for
                    // example "69.5" becomes "69.5%".
                    AddChildElement(cablingElem, Txt.NVP_LABLE, nvpValue.ToString() + "%");
                }
                else
                {
                    AddChildElement(cablingElem, Txt.NVP_LABLE, Txt.NOT_APPLICABLE_PNT);
                }

                // The wire color element is written even when the read value is empty.
                string wirecolorValue;
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
                {
                    wirecolorValue = brief.cableTest.GetTesterInfomation("WireColor", true);

                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
                {
                    wirecolorValue = brief.switchPoETest.GetTesterInfomation("WireColor");

                }
                else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
                {
                    wirecolorValue = brief.telcoPassivePoeTest.GetTesterInfomation("WireColor");

                }
                else
                {
                    wirecolorValue = string.Empty;
                }
                AddChildElement(cablingElem, "WireColor", wirecolorValue);

                String @as;
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
                {

                    @as = brief.cableTest.GetTesterInfomation("testLimit", true);

                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
                {
                    @as = brief.switchPoETest.GetTesterInfomation("testLimit");

                }
                else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
                {
                    @as = brief.telcoPassivePoeTest.GetTesterInfomation("testLimit");
                }
                else { 
                   @as = string.Empty;
                }
                // The test limit is written under the label text from Txt, even when empty.
                AddChildElement(cablingElem, Txt.ARROYO_TESTLIMIT, @as);
            }
            else
            {
                // Other platforms take NVP from the brief and write it with one decimal place and
                // a percent sign, only when it is a number above zero; NaN, zero or a negative
                // value writes no NVP element.
                ResultBrief brief = m_testRec.GetBrief();
                if (brief != null && !float.IsNaN(brief.NVP))
                {
                    if (brief.NVP > 0)
                    {
                        string nvpStr = DataString.Text((double)brief.NVP, 1);
                        AddChildElement(cablingElem, "NVP", nvpStr + "%");   // always in percent
                    }
                }
            }

            // Add LengthMeter child element
            string lengthM = DataString.Text(meta.LengthParamMeters, false);
            if (!string.IsNullOrEmpty(lengthM) && lengthM != Txt.NOT_APPLICABLE_PNT)
            {
                AddChildElement(cablingElem, "LengthMeter", lengthM);
            }
            // Add LengthFeet child element
            string lengthFt = DataString.Text(meta.LengthParamFeet, false);
            if (!string.IsNullOrEmpty(lengthFt) && lengthFt != Txt.NOT_APPLICABLE_PNT)
            {
                AddChildElement(cablingElem, "LengthFeet", lengthFt);
            }
            // Add Standard child element
            XmlElement standardElem = AddChildElement(cablingElem, "Standard");
            AddChildElement(standardElem, "Name", meta.TestLimit);
            AddChildElement(standardElem, "Version", meta.LimitDbVersion);

            // Add Test Type
            if (m_testRec.GetMetaData().Platform == ResultPlatform.LinkIQ)
            {
                // TestType carries the raw Type text that also chose the LinkIQ branches above.
                AddChildElement(cablingElem, "TestType", m_testRec.GetMetaData().Type);
            }
        }
        #endregion

        #region Create Equipment Element
        /// <summary>
        /// Add element "Equipment".
        /// </summary>
        private void AddEquipment(XmlElement parent)
        {
            // Adds TestSet with one Equipment element per tester. TestSet is created before the
            // brief is checked, so a record without a brief still gets an empty TestSet.
            if (parent == null)
            {
                return;
            }
            XmlElement xmlTestSet = AddChildElement(parent, "TestSet");
            ResultBrief brief = m_testRec.GetBrief();
            if (brief == null)
            {
                return;
            }
            // Main tester first, then remote; either entry may be null.
            Tester[] equipments = { brief.TesterMain, brief.TesterRemote };
            // LinkIQ writes a single Equipment for the main tester, with serial number and
            // software version read from the type-specific test part and a TestLead filled with
            // NA; a null first brief leaves TestSet empty.
            if (m_testRec.GetMetaData().Platform == ResultPlatform.LinkIQ)
            {
                if (m_testRec.GetMetaData().Brief[0] == null)
                    return;
                TestBrief testBrief = m_testRec.GetMetaData().Brief[0];
                XmlElement xmlEquipment = AddChildElement(xmlTestSet, "Equipment");
                AddChildElement(xmlEquipment, "ModelNo", EnumString.Text(equipments[0].ModelID));
                AddChildElement(xmlEquipment, "Manufacturer", "Contoso Instruments");
                string serialNumber = string.Empty;
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
                {
                    serialNumber = testBrief.cableTest.GetTesterInfomation("Serial Number", true);

                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
                {
                    serialNumber = testBrief.switchPoETest.GetTesterInfomation("Serial Number");

                }
                else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
                {
                    serialNumber = testBrief.telcoPassivePoeTest.GetTesterInfomation("Serial Number");

                }
                else
                {
                    serialNumber = string.Empty;
                }
                AddChildElement(xmlEquipment, "SerialNo", serialNumber);
                // Description follows the tester's IsMain flag, not its position in the array.
                string descr = (equipments[0].IsMain) ? "Main" : "Remote";
                AddChildElement(xmlEquipment, "Description", descr);
                string softwareVersion = string.Empty;
                if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
                {
                    softwareVersion = testBrief.cableTest.GetTesterInfomation("sw_version", true);
                }
                else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
                {
                    softwareVersion = testBrief.switchPoETest.GetTesterInfomation("sw_version");

                }
                else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
                {
                    softwareVersion = testBrief.telcoPassivePoeTest.GetTesterInfomation("sw_version");
                }
                else { softwareVersion = string.Empty; }
                AddChildElement(xmlEquipment, "SoftwareVersion", softwareVersion);
                XmlElement xmlTestLead = AddChildElement(xmlEquipment, "TestLead");
                AddChildElement(xmlTestLead, "LeadType", "NA");
                AddChildElement(xmlTestLead, "SerialNo", "NA");
            }
            else
            {
                // Other platforms write one Equipment per non-null tester, with the test lead
                // taken from the tester's module name and module serial number.
                foreach (Tester equip in equipments)
                {
                    if (equip == null)
                    {
                        continue;
                    }
                    XmlElement xmlEquipment = AddChildElement(xmlTestSet, "Equipment");
                    AddChildElement(xmlEquipment, "ModelNo", EnumString.Text(equip.ModelID));
                    AddChildElement(xmlEquipment, "Manufacturer", "Contoso Instruments");
                    AddChildElement(xmlEquipment, "SerialNo", equip.TesterSerialNumber);
                    string descr = (equip.IsMain) ? "Main" : "Remote";
                    AddChildElement(xmlEquipment, "Description", descr);
                    AddChildElement(xmlEquipment, "SoftwareVersion", equip.TesterSoftwareVersion);

                    XmlElement xmlTestLead = AddChildElement(xmlEquipment, "TestLead");
                    AddChildElement(xmlTestLead, "LeadType", equip.ModuleName);
                    AddChildElement(xmlTestLead, "SerialNo", equip.ModuleSerialNumber);

                }
            }


        }
        #endregion

        #region Create Twisted Pair Element
        /// <summary>
        /// Writes copper results into an EN50173-1-Balanced element: wiremap first, then every
        /// scalar and frequency test the record holds, in the order of the shared test lists, and
        /// finally any network test. Returns false when the record is not a copper result or its
        /// wiremap cannot be written; the element, created first, stays as far as it got.
        /// </summary>
        private bool AddTwistedPair(XmlElement parentElement)
        {
            XmlElement xmlCopper = AddChildElement(parentElement, "EN50173-1-Balanced");
            ICopperResult testRec = m_testRec as ICopperResult;
            if (testRec == null)
            {
                return false;
            }
            // Add Wiremap first
            WireMapTest wireMap = testRec.GetWireMapTest();
            List<string> txt = testRec.GetWireMapText();
            if (wireMap != null)
            {
                // An empty wiremap text list makes AddWiremap return false, and the scalar,
                // frequency and network tests are then skipped.
                if (!AddWiremap(wireMap, txt, xmlCopper))
                {
                    return false;
                }
            }

            // Add Scalar tests
            List<TestID> scalarList = TestRecord.GetScalarTests();
            if (scalarList != null && scalarList.Count > 0)
            {
                foreach (TestID id in scalarList)
                {
                    // Each shared ID is cast to the scalar ID type; tests the record does not hold
                    // come back null and are skipped, and AddScalarTest itself ignores IDs it has
                    // no tag for.
                    ScalarTest scalarTest = testRec.GetScalarTest((TestIDScalar)id);
                    if (scalarTest != null)
                    {
                        AddScalarTest(scalarTest, xmlCopper);
                    }
                }
            }

            // Add Frequency test
            List<TestID> freqList = TestRecord.GetFrequencyTests();
            if (freqList != null && freqList.Count > 0)
            {
                foreach (TestID id in freqList)
                {
                    // Same pattern for frequency tests; AddFreqTest ignores IDs that have no tag
                    // in its switch.
                    FrequencyTest freqTest = testRec.GetFrequencyTest((TestIDFrequency)id);
                    if (freqTest != null)
                    {
                        AddFreqTest(freqTest, xmlCopper);
                    }
                }
            }
            INetworkResult netRec = m_testRec as INetworkResult;
            if (netRec != null)
            {
                NetworkTest netTest = netRec.GetNetworkTest();
                if (netTest != null)
                {
                    // The network test goes under TestData, beside the balanced element, not
                    // inside it.
                    AddNetworkTest(netTest, parentElement);
                }
            }

            return true;
        }
        #endregion

        #region Create Coax Element
        /// <summary>
        /// Writes a Coax element with scalar tests, the coax TDR test and the insertion loss test.
        /// Nothing at all is added when the record is not a copper result.
        /// </summary>
        private bool AddCoax(XmlElement parentElement)
        {
            ICopperResult testRec = m_testRec as ICopperResult;
            if (testRec == null)
            {
                return false;
            }
            XmlElement xmlCoax = AddChildElement(parentElement, "Coax");

            // Add scalar tests
            List<TestID> scalarList = TestRecord.GetScalarTests();
            if (scalarList != null && scalarList.Count > 0)
            {
                foreach (TestID id in scalarList)
                {
                    ScalarTest scalarTest = testRec.GetScalarTest((TestIDScalar)id);
                    if (scalarTest != null)
                    {
                        AddScalarTest(scalarTest, xmlCoax);
                    }
                }
            }

            // This has to be a Tdr and Frequency test
            TdrCoaxTest tdrCoax = testRec.GetTdrCoaxTest();
            if (tdrCoax != null)
            {
                AddCoaxTdrTest(tdrCoax, xmlCoax);
            }

            // Only insertion loss is looked up for coax; AddFreqTest writes it as one list with no
            // per-end child.
            FrequencyTest freqTest = testRec.GetFrequencyTest(TestIDFrequency.InsertionLoss);
            if (freqTest != null)
            {
                AddFreqTest(freqTest, xmlCoax);
            }

            return true;
        }
        #endregion

        #region Common Copper Element Methods
        /// <summary>
        /// Add wiremap test.
        /// </summary>
        private bool AddWiremap(WireMapTest wmapTest, List<string> wmapText, XmlElement parentElement)
        {
            // Writes up to two ResultType1 blocks, one per non-empty title. At least one text
            // entry is needed; with none, nothing is added and false is returned.
            if (wmapTest == null || wmapText == null || wmapText.Count == 0)
            {
                return false;
            }
            XmlElement xmlWireMap = AddChildElement(parentElement, "Wiremap");
            string[] titles = { "Wiremap", "" };
            string[] exTxt = { "", "" };
            string[] acTxt = { "", "" };
            // The platform comes from the first tester's model and decides how the text list is
            // read.
            ResultPlatform platform = EnumMapper.ModelToPlatform(wmapTest.Brief.Tester1.ModelID);
            // OmniScanner and PentaScanner texts hold expected and actual in one string per end:
            // entry 0 gives the main block and entry 1, when present, the remote block. For
            // example, a 20-character entry gives characters 0 to 8 as expected and 11 to 19 as
            // actual.
            if (platform == ResultPlatform.OmniScanner || platform == ResultPlatform.PentaScanner)
            {
                // Do some extraction and storing shield values to a temp for Omni
                titles[0] = platform == ResultPlatform.OmniScanner ? "Wiremap OMNI" : "Wiremap Penta";
                titles[1] = "Wiremap Remote";
                exTxt[0] = ParseOmniPentaWiremapText(wmapText[0], true);
                acTxt[0] = ParseOmniPentaWiremapText(wmapText[0], false);
                if (wmapText.Count > 1)
                {
                    exTxt[1] = ParseOmniPentaWiremapText(wmapText[1], true);
                    acTxt[1] = ParseOmniPentaWiremapText(wmapText[1], false);
                }
            }
            else
            {
                // Other platforms write one block: expected from entry 0 and actual from entry 2
                // when there are at least three entries, so entry 1 is not used. S becomes the
                // shield label in both texts, and 9 does too in the actual text.
                exTxt[0] = wmapText[0];
                exTxt[0] = exTxt[0].Replace("S", Txt.SHIELD_AB);
                if (wmapText.Count > 2)
                {
                    acTxt[0] = wmapText[2];
                    acTxt[0] = acTxt[0].Replace("S", Txt.SHIELD_AB);
                    acTxt[0] = acTxt[0].Replace("9", Txt.SHIELD_AB);
                }
            }

            // titles[1] stays empty on other platforms, so only one block is written there.
            for (int i = 0; i < 2; ++i)
            {
                if (!string.IsNullOrEmpty(titles[i]))
                {
                    XmlElement xmlResult = AddChildElement(xmlWireMap, "ResultType1");
                    // Split pair, multi-error and bad patch warnings belong to the whole test, so
                    // both blocks repeat the same warnings.
                    if (wmapTest.SplitPair != PairID.NotSet)
                    {
                        AddChildElement(xmlResult, "Warning", $"{Txt.SPLIT_PAIRS_LABEL_PNT}: {EnumString.Text(wmapTest.SplitPair)}");
                    }
                    if (!string.IsNullOrEmpty(wmapTest.MultiError))
                    {
                        AddChildElement(xmlResult, "Warning", Txt.MAP_MULTI_ERR);
                    }
                    if (wmapTest.BadPatchFar || wmapTest.BadPatchNear)
                    {
                        AddChildElement(xmlResult, "Warning", Txt.BAD_PATCH_PNT);
                    }
                    AddChildElement(xmlResult, "Title", titles[i]);
                    // convert space to unicode equivalent
                    exTxt[i] = exTxt[i].Replace(" ", "&#160;");
                    acTxt[i] = acTxt[i].Replace(" ", "&#160;");
                    // The text is first set as escaped InnerText and then replaced through
                    // InnerXml, so each &#160; becomes a non-breaking space and any markup in the
                    // text becomes child nodes; the text must therefore be well-formed XML
                    // content, or InnerXml throws XmlException.
                    XmlElement xmlExpTxt = AddChildElement(xmlResult, "PinoutExpected", exTxt[i]);
                    if (xmlExpTxt != null)
                    {
                        // force raw xml content for legacy support of two colors
                        xmlExpTxt.InnerXml = exTxt[i];
                    }
                    XmlElement xmlActTxt = AddChildElement(xmlResult, "Pinout", acTxt[i]);
                    if (xmlActTxt != null)
                    {
                        // force raw xml content for legacy support of two colors
                        xmlActTxt.InnerXml = acTxt[i];
                    }
                    // A NotSet status is left out rather than written.
                    if (wmapTest.Status != ResultStatus.NotSet)
                    {
                        AddChildElement(xmlResult, "PassFail", EnumString.Text(wmapTest.Status));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts one 9-character part from a combined wiremap text: the first nine for expected, the
        /// last nine for actual. Expected needs at least 9 characters and actual at least 18, so a
        /// 12-character text gives an expected part but an empty actual part; null or empty input
        /// gives an empty string.
        /// </summary>
        private string ParseOmniPentaWiremapText(string text, bool expected)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (expected)
                {
                    // Extract characters 0-8 for expected
                    if (text.Length >= 9)
                    {
                        string retStr = text.Substring(0, 9);
                        if (!string.IsNullOrEmpty(retStr))
                        {
                            return retStr;
                        }
                    }
                }
                else
                {
                    // Extract last 9 characters for actual
                    if (text.Length >= (2 * 9))
                    {
                        string retStr = text.Substring(text.Length - 9);
                        if (!string.IsNullOrEmpty(retStr))
                        {
                            return retStr;
                        }
                    }
                }
            }
            return "";
        }


        /// <summary>
        /// Add scalar test.
        /// </summary>
        private void AddScalarTest(ScalarTest scalarTest, XmlElement parentElement)
        {
            // Writes one scalar test as an element named after the test, with one result per
            // measured pair. Tests without a tag in the switch return before anything is added.
            // Length results use ResultType7 and generic length units; every other tagged test
            // uses ResultType3.
            XmlElement xmlResult = null;
            string testTypeName = "ResultType3";
            string tag = "";
            switch (scalarTest.TestType)
            {
                case TestID.LengthCopper:
                    tag = "Length";
                    testTypeName = "ResultType7";
                    break;
                case TestID.PropDelay:
                    tag = "PropDelay";
                    break;
                case TestID.DelaySkew:
                    tag = "DelaySkew";
                    break;
                case TestID.Resistance:
                    tag = "DCLoopResistance";
                    break;
                case TestID.UnbalancedRes:
                    tag = "DCUnbalancedResistance";
                    break;
                case TestID.UnbalP2PRes:
                    tag = "DCUnbalancedP2PResistance";
                    break;
                case TestID.Impedance:
                    tag = "Impedance";
                    break;
                case TestID.Tdr:
                    tag = "HDTDR";
                    break;
                default:
                    return;
            }
            xmlResult = AddChildElement(parentElement, tag);
            AddChildElement(xmlResult, "PairCount", scalarTest.Pairs.Length.ToString());
            AddChildElement(xmlResult, "Title", EnumString.Text(scalarTest.TestType));
            AddChildElement(xmlResult, "Type", "Scalar");
            string passFail = EnumString.Text(scalarTest.Status);
            // A star status on the whole test raises the record's margin warning, even when the
            // limit turns out to be missing below.
            if (EnumMapper.IsStarStatus(scalarTest.Status))
            {
                m_starWarn = true;
            }
            // Limit text: with no upper limit both the test and each pair are written as N/A; with
            // only an upper limit it is that value; with both it is low-high, so limits 80 and 120
            // give 80-120 when DataString prints them without decimals.
            string limitStr;
            MeasParam limitParam2 = scalarTest.LimitHi;
            MeasParam limitParam = scalarTest.LimitLo;
            if (scalarTest.TestType == TestID.LengthCopper)
            {
                // a length test
                limitParam2 = UnitMgr.LengthParam(scalarTest.LimitHi);
                limitParam = UnitMgr.LengthParam(scalarTest.LimitLo);
            }
            if (limitParam2 != null)
            {
                if (limitParam == null)
                {
                    limitStr = DataString.Text(limitParam2, false);
                }
                else
                {
                    limitStr = $"{DataString.Text(limitParam, false)}-{DataString.Text(limitParam2, false)}";
                }
            }
            else
            {
                passFail = "N/A";
                limitStr = "N/A";
            }

            AddChildElement(xmlResult, "PassFail", passFail);

            // Pair labels fall back to the defaults for the test type when the test carries none.
            TwistedPairLabels pairText = scalarTest.PairText;
            if (pairText == null)
            {
                pairText = new TwistedPairLabels(scalarTest.TestType);
            }

            // Pairs without a measured value are left out, though PairCount above counts every
            // listed pair.
            foreach (PairID pair in scalarTest.Pairs)
            {
                SingleMeasurement msmt = scalarTest.GetMeasurement(pair);
                MeasParam param = msmt?.Measured;
                if (scalarTest.TestType == TestID.LengthCopper)
                {
                    param = msmt == null ? null : UnitMgr.LengthParam(msmt.Measured);   // use generic length units
                }
                if (param != null)
                {
                    XmlElement xmlScalarRes = AddChildElement(xmlResult, testTypeName);
                    // The coax pair uses a Pair tag; twisted pairs use PairNumber.
                    string pairTag = (pair == PairID.COAX) ? "Pair" : "PairNumber";
                    AddChildElement(xmlScalarRes, pairTag, EnumMapper.PairNumber(pair, true).ToString());
                    AddChildElement(xmlScalarRes, "PairName", pairText[pair]);
                    // Per-pair PassFail follows the pair's own status, unless the limit text is
                    // N/A.
                    passFail = limitStr == "N/A" ? "N/A" : EnumString.Text(msmt.Status);
                    AddChildElement(xmlScalarRes, "PassFail", passFail);
                    AddChildElement(xmlScalarRes, "Value", DataString.Text(param, false));
                    AddChildElement(xmlScalarRes, "Limit", limitStr);
                    AddChildElement(xmlScalarRes, "Units", EnumString.Text(param.Units));
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes the coax TDR result in the shape of a scalar test with one coax pair. PassFail
        /// stays N/A unless the measurement has a limit, and only then can a star status raise the
        /// margin warning. The ResultType3 entry is written only when there is a measured value.
        /// </summary>
        private void AddCoaxTdrTest(TdrCoaxTest tdrCoax, XmlElement parentElement)
        {
            XmlElement xmlTdrCoax = AddChildElement(parentElement, "HDTDR");
            AddChildElement(xmlTdrCoax, "PairCount", "1");
            AddChildElement(xmlTdrCoax, "Title", EnumString.Text(TestID.Tdr));
            AddChildElement(xmlTdrCoax, "Type", "Scalar");
            string passFail = "N/A";
            MeasParam tdrParam = null;
            MeasParam limitParam = null;
            SingleMeasurement msmt = tdrCoax.Measurement;
            if (msmt != null)
            {
                tdrParam = msmt.Measured;
                limitParam = msmt.Limit;
                if (limitParam != null)
                {
                    passFail = EnumString.Text(msmt.Status);
                    if (EnumMapper.IsStarStatus(msmt.Status))
                    {
                        m_starWarn = true;
                    }
                }
            }

            AddChildElement(xmlTdrCoax, "PassFail", passFail);

            if (tdrParam != null)
            {
                XmlElement xmlResult = AddChildElement(xmlTdrCoax, "ResultType3");
                AddChildElement(xmlResult, "Pair", "1");
                AddChildElement(xmlResult, "PairName", "coax");
                AddChildElement(xmlResult, "PassFail", passFail);
                AddChildElement(xmlResult, "Value", DataString.Text(tdrParam, false));
                AddChildElement(xmlResult, "Limit", DataString.Text(limitParam, false));
                AddChildElement(xmlResult, "Units", EnumString.Text(tdrParam.Units));
            }
        }

        /// <summary>
        /// Add Frequency tests.
        /// </summary>
        private void AddFreqTest(FrequencyTest freqTest, XmlElement parentElement)
        {
            // isCoax is true for any InsertionLoss test, whatever the cabling: such tests get no
            // per-end child, write only the main end and use one PairNumber. Every other test gets
            // a child named after each end and two pair numbers per result.
            bool isCoax = (freqTest.TestType == TestID.InsertionLoss);
            string testTypeName = "";
            string tag = "";
            // Unknown tests and the two calculated differential-mode tests return before any
            // element is added. The ResultType name chosen here is the element used for each pair.
            switch (freqTest.TestType)
            {
                case TestID.InsertionLoss:
                    tag = "InsertionLoss";
                    testTypeName = "ResultType4";
                    break;
                case TestID.Next:
                    tag = "NEXT";
                    testTypeName = "ResultType6";
                    break;
                case TestID.PsNext:
                    tag = "PSNEXT";
                    testTypeName = "ResultType5";
                    break;
                case TestID.AcrN:
                    tag = "ACR";
                    testTypeName = "ResultType6";
                    break;
                case TestID.PsAcrN:
                    tag = "PSACR";
                    testTypeName = "ResultType5";
                    break;
                case TestID.AcrF:
                    tag = "ELFEXT";
                    testTypeName = "ResultType6";
                    break;
                case TestID.PsAcrF:
                    tag = "PSELFEXT";
                    testTypeName = "ResultType5";
                    break;
                case TestID.ReturnLoss:
                    tag = "ReturnLoss";
                    testTypeName = "ResultType2";
                    break;
                case TestID.Tcl:
                    tag = "TCL";
                    testTypeName = "ResultType5";
                    break;
                case TestID.CdNext:
                    tag = "CDNEXT";
                    testTypeName = "ResultType6";
                    break;
                case TestID.CmRl:              
                    tag = "CMRL";
                    testTypeName = "ResultType5";
                    break;
                case TestID.ElTctl:        
                    tag = "ELTCTL";
                    testTypeName = "ResultType5";
                    break;
                case TestID.CalcPSDiffMode:            
                case TestID.CalcDiffMode_Arroyo:       
                    return;                                 // not generated
                default:
                    return;
            }
            XmlElement xmlResult = AddChildElement(parentElement, tag);
            int pairCount = freqTest.Pairs.Length;
            AddChildElement(xmlResult, "PairCount", pairCount.ToString());
            // Only the status of the whole test raises the margin warning; per-pair star statuses
            // are not checked.
            AddChildElement(xmlResult, "PassFail", EnumString.Text(freqTest.Status));
            if (EnumMapper.IsStarStatus(freqTest.Status))
            {
                m_starWarn = true;
            }
            AddChildElement(xmlResult, "Title", EnumString.Text(freqTest.TestType));
            AddChildElement(xmlResult, "Type", "Frequency");
            TwistedPairLabels pairText = freqTest.PairText;
            if (pairText == null)
            {
                pairText = new TwistedPairLabels(freqTest.TestType);
            }

            // Now procedure about loop 0 and 1, which stands for base and remote for NEXT, and other, but for coax it only has one measurment -gross insertion loss
            CopperEnd[] ends = { CopperEnd.Main, CopperEnd.Remote };
            // An end is written only when it has a worst-margin or worst-value measurement. For
            // insertion loss the remote end can pass this check but still writes nothing, since
            // the next check skips it.
            foreach (CopperEnd copperEnd in ends)
            {
                if (freqTest.GetWorstMeasurement(copperEnd, true) != null || freqTest.GetWorstMeasurement(copperEnd, false) != null)
                {
                    XmlElement xmlEnd = (isCoax) ? xmlResult : AddChildElement(xmlResult, EnumString.Text(copperEnd));
                    if (!isCoax || copperEnd != CopperEnd.Remote)
                    {
                        // Process 6 pairs List
                        foreach (PairID pair in freqTest.Pairs)
                        {
                            // Add <ResultType#>

                            XmlElement xmlRes = AddChildElement(xmlEnd, testTypeName);
                            // Add PairNumber and PairName
                            if (isCoax)
                            {
                                AddChildElement(xmlRes, "PairNumber", EnumMapper.PairNumber(pair, true).ToString());
                            }
                            else
                            {
                                AddChildElement(xmlRes, "PairNumber1", EnumMapper.PairNumber(pair, true).ToString());
                                AddChildElement(xmlRes, "PairNumber2", EnumMapper.PairNumber(pair, false).ToString());
                            }
                            AddChildElement(xmlRes, "PairName", pairText[pair]);
                            AddChildElement(xmlRes, "Units", "dB");

                            // Add PassFail
                            ResultStatus status = freqTest.GetStatus(pair, copperEnd);
                            AddChildElement(xmlRes, "PassFail", EnumString.Text(status));


                            // Take care 2 cases margin and worst cases
                            for (int index2 = 0; index2 < 2; ++index2)
                            {
                                // Pass 0 writes the Margin elements from the worst-margin
                                // measurement and pass 1 the Worst elements from the worst-value
                                // measurement; each pass runs only when that end has such a worst
                                // measurement.
                                bool margin = (index2 == 0);
                                if (freqTest.GetWorstMeasurement(copperEnd, margin) != null)
                                {

                                    string measValueStr = (index2 == 0) ? "MarginValue" : "WorstValue";
                                    string measLimitStr = (index2 == 0) ? "MarginLimit" : "WorstLimit";
                                    string measMarginStr = (index2 == 0) ? "MarginMargin" : "WorstMargin";
                                    string measFreqStr = (index2 == 0) ? "MarginFrequency" : "WorstFrequency";

                                    // Take care Margin Value
                                    SingleMeasurement msmt = freqTest.GetMeasurement(pair, copperEnd, margin);
                                    MeasParam param = msmt?.Measured;
                                    // Without a measured value the pass writes nothing, not even
                                    // its limit, margin or frequency.
                                    if (param != null)
                                    {
                                        AddChildElement(xmlRes, measValueStr, DataString.Text(param, false));
                                        // Take care of Limit value
                                        MeasParam limParam = msmt.LimitLo;
                                        // The lower limit is preferred; the upper limit is used
                                        // only when there is no lower one.
                                        if (limParam == null)
                                        {
                                            limParam = msmt.LimitHi;
                                        }
                                        if (limParam != null)
                                        {
                                            AddChildElement(xmlRes, measLimitStr, DataString.Text(limParam, false));
                                        }
                                        // Take care of Margin value

                                        MeasParam hrParam = msmt.Margin;
                                        if (hrParam != null)
                                        {
                                            AddChildElement(xmlRes, measMarginStr, DataString.Text(hrParam, false));
                                        }
                                        // Take care of FreqStr
                                        float freqFloat = msmt.Frequency;
                                        // Frequency is written with one decimal place, and left
                                        // out when it is NaN.
                                        if (!float.IsNaN(freqFloat))
                                        {
                                            AddChildElement(xmlRes, measFreqStr, DataString.Text((double)freqFloat, 1));
                                        }
                                    }// End param != null 
                                }
                            }
                        }
                    }

                }
            }

        }


        /// <summary>
        /// Writes a NetworkTest element: link details only when a speed was found, PoE and MDI
        /// details for copper, and one PingTest per ping. Though public, it creates nodes through
        /// m_xmlDoc, so parentElement must belong to the current record document;
        /// XmlNode.AppendChild throws ArgumentException for a node created by another document.
        /// </summary>
        public void AddNetworkTest(NetworkTest netTest, XmlElement parentElement)
        {
            XmlElement xmlNetwork = AddChildElement(parentElement, "NetworkTest");

            // Add network statistics.
            NetworkTest.Speed speed = netTest.ConnectionSpeed;
            if (speed != NetworkTest.Speed.None)
            {
                NetworkTest.ConnectStatus conn = netTest.ConnectionStatus;
                // Connection type stays empty for any status other than half or full duplex,
                // leaving the text after the dash empty.
                string connType = "";
                if (conn == NetworkTest.ConnectStatus.HalfDuplex)
                {
                    connType = Txt.HALF_DUPLEX;
                }
                else if (conn == NetworkTest.ConnectStatus.FullDuplex)
                {
                    connType = Txt.FULL_DUPLEX;
                }

                string speedString = $"{netTest.SpeedString()} {Txt.MBIT} - {connType}";

                AddChildElement(xmlNetwork, "ConnectSpeed", speedString);

                IPAddress ipAdd = netTest.IPAddress;
                // An all-zero address is treated as unset and written as an empty element, the
                // same as a null address; the subnet mask follows the same rule.
                IPAddress ipNull = new IPAddress(0);
                string rawIpAdd = "";
                if (ipAdd != null && !ipAdd.Equals(ipNull))
                {
                    rawIpAdd = ipAdd.ToString();
                }
                AddChildElement(xmlNetwork, "IpAddress", rawIpAdd);

                IPAddress ipMask = netTest.SubnetMask;
                string ipSubnet = "";
                if (ipMask != null && !ipMask.Equals(ipNull))
                {
                    ipSubnet = ipMask.ToString();
                }
                AddChildElement(xmlNetwork, "SubnetMask", ipSubnet);

                // Add SupportFull and SupportHalf for TDX, TS, and DTX 
                string fullDup_str = netTest.FullDuplex();
                if (!string.IsNullOrEmpty(fullDup_str))
                {
                    AddChildElement(xmlNetwork, "SupportFull", $"{fullDup_str} {Txt.MBIT}");
                }
                string halfDup_str = netTest.HalfDuplex();
                if (!string.IsNullOrEmpty(halfDup_str))
                {
                    AddChildElement(xmlNetwork, "SupportHalf", $"{halfDup_str} {Txt.MBIT}");
                }
            }

            // Add PoE measurements
            if (netTest.Fiber == false)
            {
                // Get the power pairs value
                NetworkTest.PoePrs power = netTest.PoePairs;
                // A NotFound PoE status overrides the reported pairs, so no PoeTests element is
                // written.
                if (netTest.PoeStatus == NetworkTest.PoeStat.NotFound)
                {
                    power = NetworkTest.PoePrs.None; // force to None
                }
                if (power != NetworkTest.PoePrs.None)
                {
                    XmlElement xmlPower = AddChildElement(xmlNetwork, "PoeTests");
                    // Any pair value other than the 12/36 pairs is written as 45-78; AdequatePower
                    // is Yes only for PowerGood.
                    string pairName = (power == NetworkTest.PoePrs.Pairs12_36) ? "12-36" : "45-78";
                    AddChildElement(xmlPower, "PairName", pairName);
                    string power_string = (netTest.PoeStatus == NetworkTest.PoeStat.PowerGood) ? "Yes" : "No";
                    AddChildElement(xmlPower, "AdequatePower", power_string);

                }
                // MDI and pin reversal need a link: anything other than Straight is written as
                // MDI-X, and only Reversed counts as a pin reversal.
                if (speed != NetworkTest.Speed.None)
                {
                    string mdi = (netTest.Mdi == NetworkTest.MDI.Straight) ? "MDI" : "MDI-X";
                    AddChildElement(xmlNetwork, "MdiCrossoverStatus", mdi);
                    string polarity = (netTest.Polarity == NetworkTest.Polar.Reversed) ? "Yes" : "No";
                    AddChildElement(xmlNetwork, "PinReversal", polarity);
                }
            }

            // Add Ping Tests
            foreach (PingTest pingTest in netTest.PingTests)
            {
                XmlElement xmlPing = AddChildElement(xmlNetwork, "PingTest");
                string nameStr = pingTest.Name;
                if (pingTest.Type == PingTest.PingType.Gateway)
                {
                    nameStr = Txt.GATEWAY;
                }
                else if (pingTest.Type == PingTest.PingType.DnsServer)
                {
                    nameStr = Txt.DNS_SERVER;
                }
                else if (pingTest.Type == PingTest.PingType.DhcpServer)
                {
                    nameStr = Txt.DHCP_SERVER;
                }
                AddChildElement(xmlPing, "Name", nameStr);
                AddChildElement(xmlPing, "IpAddress", pingTest.Address.ToString());
                int sendCount = pingTest.Requests;
                int recvCount = pingTest.Replies;
                int recvPerc = 0;        // Received percent calculation
                // Integer percent, rounded down, and zero when nothing was sent; for example 2
                // replies to 3 requests give 66 and the text 2 of 3 (66).
                if (sendCount > 0)
                {
                    recvPerc = recvCount * 100 / sendCount;
                }
                string recvStr = $"{recvCount} of {sendCount} ({recvPerc})";
                AddChildElement(xmlPing, "Received", recvStr);
                // For ping tests Pass is the pass value. Every other status is reported as
                // bad.
                string statStr = (pingTest.Status == ResultStatus.Pass) ? Txt.GOOD : Txt.BAD;
                AddChildElement(xmlPing, "Status", statStr);
                // Round trip times are written with one decimal place.
                AddChildElement(xmlPing, "RoundTripMax", DataString.Text((double)pingTest.RoundTripMax, 1));
                AddChildElement(xmlPing, "RoundTripMin", DataString.Text((double)pingTest.RoundTripMin, 1));
                AddChildElement(xmlPing, "RoundTripAvg", DataString.Text((double)pingTest.RoundTripAvg, 1));
                AddChildElement(xmlPing, "RoundTripStdDev", DataString.Text((double)pingTest.RoundTripStdDev, 1));
            }
        }


        #region Create Fiber Element
        /// <summary>
        /// Add Fiber element.
        /// </summary>
        private bool AddFiber(XmlElement parentElement)
        {
            // Add OTDR results
            FiberEnd[] fibEnds = { FiberEnd.End1, FiberEnd.End2 };
            // A fiber record may implement several result interfaces, and each one it implements
            // adds its tests in this order: OTDR (averaged test or bidirectional table, then each
            // end, channel map, real-time traces), loss, power, multi-fiber, end images, then
            // network. Returns true on every path.
            IOtdrResult otdrRec = m_testRec as IOtdrResult;
            if (otdrRec != null)
            {
                OtdrTest otdrTest = otdrRec.GetOtdrTest(FiberEnd.BidirAvg);
                OtdrBidirAvgTest otdrBidirTest = otdrRec.GetOtdrBidirAvgTable();
                // The averaged OTDR test takes priority; the bidirectional table is written only
                // when that test is missing.
                if (otdrTest != null)
                {
                    AddOtdrTest(otdrTest, parentElement);
                }
                else if (otdrBidirTest != null)
                {
                    AddOtdrBidirAvgTest(otdrBidirTest, parentElement);
                }
                foreach (FiberEnd end in fibEnds)
                {
                    otdrTest = otdrRec.GetOtdrTest(end);
                    if (otdrTest != null)
                    {
                        AddOtdrTest(otdrTest, parentElement);
                    }
                }
                ChannelMapTest chmapTest = otdrRec.GetChannelMapTest();
                if (chmapTest != null)
                {
                    AddChannelMapTest(chmapTest, parentElement);
                }

                foreach (FiberEnd end in fibEnds)
                {
                    otdrTest = otdrRec.GetRealTimeOtdrTest(end);
                    if (otdrTest != null)
                    {
                        AddRealTimeTest(otdrTest, parentElement);
                    }
                }
            }
            IFiberResult lspmRec = m_testRec as IFiberResult;
            if (lspmRec != null)
            {
                foreach (FiberEnd end in fibEnds)
                {
                    LossTest lossTest = lspmRec.GetLossTest(end);
                    if (lossTest != null)
                    {
                        AddLossTest(lossTest, parentElement);
                    }
                }
                foreach (FiberEnd end in fibEnds)
                {
                    PowerTest powerTest = lspmRec.GetPowerTest(end);
                    if (powerTest != null)
                    {
                        AddPowerTest(powerTest, parentElement);
                    }
                }

                foreach (FiberEnd end in fibEnds)
                {
                    MultiFiberTest multiTest = lspmRec.GetMultiTest(end);
                    if (multiTest != null)
                    {
                        AddMultiTest(multiTest, parentElement);
                    }
                }
            }
            IFiberImageResult imageRec = m_testRec as IFiberImageResult;
            if (imageRec != null)
            {
                foreach (FiberEnd end in fibEnds)
                {
                    FiberImageTest imgTest = imageRec.GetImageTest(end);
                    if (imgTest != null)
                    {
                        AddImageTest(imgTest, parentElement);
                    }
                }
            }
            INetworkResult netRec = m_testRec as INetworkResult;
            if (netRec != null)
            {
                NetworkTest netTest = netRec.GetNetworkTest();
                if (netTest != null)
                {
                    AddNetworkTest(netTest, parentElement);
                }
            }
            return true;
        }
        #endregion

        #region Common Fiber Element Methods
        private void AddOtdrBidirAvgTest(OtdrBidirAvgTest otdrBidirTest, XmlElement parentElement)
        {
            // Writes OTDRBidir with the shared header, the worst averaged overall loss and an
            // event table holding End1, End2 and average loss per wavelength.
            if (otdrBidirTest == null || parentElement == null)
            {
                return;
            }

            XmlElement xmlOtdr = AddChildElement(parentElement, "OTDRBidir");
            AddChildElement(xmlOtdr, "TestType", "OTDR Bidirectional");
            AddFiberTestHeader(otdrBidirTest.Brief, xmlOtdr);

            SingleMeasurement msmt = otdrBidirTest.GetWorstOverallLossAvg();
            MeasParam param = msmt?.Measured;
            if(param != null)
            {
                AddChildElement(xmlOtdr, "OverallLoss", DataString.Text(param, true));
                AddChildElement(xmlOtdr, "OverallLossStatus", EnumString.Text(msmt.Status));
            }

            // Add the Event table
            XmlElement xmlEvtTable = AddChildElement(xmlOtdr, "EventData");
            float lamda1 = otdrBidirTest.GetWavelength(0);
            float lamda2 = otdrBidirTest.GetWavelength(1);
            int wavelenCount = 0;
            // A wavelength of zero is treated as absent; wavelenCount, from 0 to 2, bounds the
            // per-event wavelength loop below.
            if (lamda1 != 0)
            {
                AddChildElement(xmlEvtTable, "Wavelength1", lamda1.ToString());
                wavelenCount += 1;
            }
            if (lamda2 != 0)
            {
                AddChildElement(xmlEvtTable, "Wavelength2", lamda2.ToString());
                wavelenCount += 1;
            }

            for (int index = 0; index < otdrBidirTest.EventCount; ++index)
            {
                param = otdrBidirTest.GetEventLocation(index);
                // Events without a location are skipped entirely.
                if (param == null)
                {
                    continue;
                }
                XmlElement xmlList = AddChildElement(xmlEvtTable, "Item");
                AddChildElement(xmlList, "Location", DataString.Text(UnitMgr.LengthParam(param), true));
                for (int lamda = 0; lamda < wavelenCount; ++lamda)
                {
                    XmlElement xmlEvent = AddChildElement(xmlList, "WavelengthTest");
                    AddChildElement(xmlEvent, "WavelengthIndex", (lamda == 0) ? "1" : "2");
                    ResultStatus status = otdrBidirTest.GetEventStatus(index, lamda);
                    AddChildElement(xmlEvent, "PassFail", EnumString.Text(status));
                    msmt = otdrBidirTest.GetEnd1LossMsmt(index, lamda);
                    param = msmt?.Measured;
                    // A missing value at an end is written as the N/A text, so every wavelength
                    // entry carries all three value elements.
                    string str = param != null ? DataString.Text(param, true) : Txt.NOT_APPLICABLE_PNT;
                    AddChildElement(xmlEvent, "ValueEnd1", str);
                    msmt = otdrBidirTest.GetEnd2LossMsmt(index, lamda);
                    param = msmt?.Measured;
                    str = param != null ? DataString.Text(param, true) : Txt.NOT_APPLICABLE_PNT;
                    AddChildElement(xmlEvent, "ValueEnd2", str);
                    msmt = otdrBidirTest.GetBidirAvgLossMsmt(index, lamda);
                    param = msmt?.Measured;
                    str = param != null ? DataString.Text(param, true) : Txt.NOT_APPLICABLE_PNT;
                    AddChildElement(xmlEvent, "ValueAverage", str);
                }
            }
        }

        private void AddOtdrTest(OtdrTest otdrTest, XmlElement parentElement)
        {
            // Writes one OTDR element: header, test parameters, port quality when graded,
            // warnings, overall measurements and events, in that order.
            XmlElement xmlOtdr = AddChildElement(parentElement, "OTDR");
            AddChildElement(xmlOtdr, "TestType", "OTDR");
            bool isSpan = otdrTest.IsSpan;

            TestBrief brief = otdrTest.Brief;
            if (isSpan)
            {
                // Hack for legacy naming of a Dynamic test type of unknown direction
                brief = brief.Clone();
                // The brief is cloned before its TestType is changed, so the record's own brief is
                // left as it was and only this header sees the mapped type.
                brief.TestType = EnumMapper.OtdrTestID(brief.TestType, true);
            }
            AddFiberTestHeader(brief, xmlOtdr);

            AddOtdrTestParams(otdrTest, xmlOtdr);

            OtdrBulkheadQuality portQuality = otdrTest.BulkheadQuality;
            // Missing or ungraded port quality writes no element.
            if (portQuality != null && portQuality.Grade != OtdrBulkheadQuality.BulkheadGrade.Ungraded)
            {
                AddChildElement(xmlOtdr, "PortQuality", EnumString.Text(portQuality.Grade));
            }

            for (int warnLoop = 0; warnLoop < otdrTest.GetWarningCount(); ++warnLoop)
            {
                OtdrTest.OtdrWarnings otdrWarn = otdrTest.GetWarning(warnLoop);
                // NotSet warning entries are skipped.
                if (otdrWarn != OtdrTest.OtdrWarnings.NotSet)
                {
                    XmlElement xmlWarn = AddChildElement(xmlOtdr, "Warning");
                    AddChildElement(xmlWarn, "Value", EnumString.Text(otdrWarn));
                }
            }

            AddOtdrFiberMsmts(otdrTest, xmlOtdr, isSpan);

            AddOtdrEvents(otdrTest, xmlOtdr, isSpan);
        }

        private void AddOtdrTestParams(OtdrTest otdrTest, XmlElement parentElement)
        {
            // Cable counts below zero are treated as not set and left out. Compensation is always
            // written; the launch fiber, tail fiber and date details follow only when a
            // compensation type is set, each only when its text is not empty.
            if (otdrTest == null)
            {
                return;
            }
            if (otdrTest.CableInfo.Adapters >= 0)
            {
                AddChildElement(parentElement, "Adapters", otdrTest.CableInfo.Adapters.ToString());
            }
            if (otdrTest.CableInfo.Splices >= 0)
            {
                AddChildElement(parentElement, "Splices", otdrTest.CableInfo.Splices.ToString());
            }
            if (otdrTest.CableInfo.TestConnectors >= 0)
            {
                AddChildElement(parentElement, "TestConnectors", otdrTest.CableInfo.TestConnectors.ToString());
            }
            if (otdrTest.CableInfo.MPOCassettes >= 0)
            {
                AddChildElement(parentElement, "MPOCassettes", otdrTest.CableInfo.MPOCassettes.ToString());
            }
            AddChildElement(parentElement, "Compensation", DataString.OtdrCompTypeText(otdrTest));
            if (otdrTest.CompensationType != OtdrTest.Compensation.NoComp)
            {
                string str = DataString.OtdrLaunchFiberTypeText(otdrTest, false);
                if (str != "")
                {
                    AddChildElement(parentElement, "LaunchFiberType", str);
                }
                str = DataString.OtdrLaunchLengthText(otdrTest, false, true);
                if (str != "")
                {
                    AddChildElement(parentElement, "LaunchFiberLength", str);
                }
                str = DataString.OtdrTailLengthText(otdrTest, false, true);
                if (str != "")
                {
                    AddChildElement(parentElement, "TailFiberLength", str);
                }
                str = DataString.OtdrCompDateText(otdrTest, false);
                if (str != "")
                {
                   AddChildElement(parentElement, "CompensationDate", str);
                }
            }
        }

        /// <summary>
        /// Add the OTDR Loss, Length and Attenuation Coefficient fiber test measurements
        /// </summary>
        private void AddOtdrFiberMsmts(OtdrTest otdrTest, XmlElement parentElement, bool isSegment)
        {
            // Collects measurements in a fixed order (overall length; loss at wavelength index 0,
            // index 1 and the reference difference; attenuation coefficient likewise; then ORL
            // likewise), writes one Item per measurement, then one Item per wavelength for the
            // index of refraction.
            XmlElement xmlOverall = AddChildElement(parentElement, "OTDROverall");
            List<SingleMeasurement> msmtList = new List<SingleMeasurement>(7);    // 3 loss and 3 atten and length
            int waveCount = otdrTest.GetWavelengthCount();

            SingleMeasurement msmt = otdrTest.GetOverallLength();
            if (msmt != null)
            {
                // MeasurementType is saved before the length conversion and written back after it,
                // so the item name built below comes from the original type.
                int units = msmt.MeasurementType;
                UnitMgr.ConvertLengthMeasurement(msmt);       // need to do this as well
                msmtList.Add(msmt);
                // put back the proper measurement type after the unit conversion
                msmt.MeasurementType = units;
            }
            msmt = otdrTest.GetOverallLoss(0);          // at index 0
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetOverallLoss(1);          // at index 1
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetOverallLoss(2);          // Reference (Difference) Loss
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }

            msmt = otdrTest.GetAttenuationCoefficient(0);  // at index 0
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetAttenuationCoefficient(1);  // at index 1
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetAttenuationCoefficient(2);  // Reference (difference)
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetOrl(0);  // at index 0
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetOrl(1);  // at index 1
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }
            msmt = otdrTest.GetOrl(2);  // reference (difference)
            if (msmt != null)
            {
                msmtList.Add(msmt);
            }

            // Output the measurements
            foreach (SingleMeasurement measurement in msmtList)
            {
                XmlElement itemList = AddChildElement(xmlOverall, "Item");

                OtdrTest.OtdrMsmtType msmtType = OtdrTest.OtdrMsmtType.NotSet;
                // A type number that is not defined in the enum falls back to NotSet.
                if (Enum.IsDefined(typeof(OtdrTest.OtdrMsmtType), measurement.MeasurementType))
                {
                    msmtType = (OtdrTest.OtdrMsmtType)measurement.MeasurementType;
                }
                string wavelengthStr = "";
                // Name example: an item whose wavelength is zero gets no wavelength suffix; an
                // item at 1310.5 gets its type text, its units in parentheses and then 1310 nm,
                // since the cast drops the fraction.
                if (measurement.Wavelength != 0)
                {
                    wavelengthStr = $"{(int)measurement.Wavelength} nm";
                }
                string fullTxt = $"{EnumString.Text(msmtType)}({EnumString.Text(measurement.Units)})";
                if (wavelengthStr != "")
                {
                    fullTxt += $" {wavelengthStr}";
                }
                AddChildElement(itemList, "Name", fullTxt);
                AddChildElement(itemList, "PassFail", EnumString.Text(measurement.Status));
                // Value, limits and margins are each written only when present.
                if (measurement.Measured != null)
                {
                    AddChildElement(itemList, "Value", DataString.Text(measurement.Measured, false));
                }
                if (measurement.LimitHi != null)
                {
                    AddChildElement(itemList, "LimitMax", DataString.Text(measurement.LimitHi, false));
                }
                if (measurement.MarginHi != null)
                {
                    AddChildElement(itemList, "MarginMax", DataString.Text(measurement.MarginHi, false));
                }
                if (measurement.LimitLo != null)
                {
                    AddChildElement(itemList, "LimitMin", DataString.Text(measurement.LimitLo, false));
                }
                if (measurement.MarginLo != null)
                {
                    AddChildElement(itemList, "MarginMin", DataString.Text(measurement.MarginLo, false));
                }
            }

            // Add the Index of Refraction values
            for (int index = 0; index < otdrTest.GetWavelengthCount(); ++index)
            {
                // Index of refraction is written with six decimals and labelled with its
                // wavelength in nm without decimals.
                string iorValue = DataString.Text((double)otdrTest.GetIndexOfRefraction(index), 6);
                string wavelenStr = DataString.Text((double)otdrTest.GetWavelength(index), 0, MeasUnits.Nm);
                XmlElement itemList = AddChildElement(xmlOverall, "Item");
                AddChildElement(itemList, "Name", $"n ({wavelenStr})");
                AddChildElement(itemList, "Value", iorValue);
            }
        }


        /// <summary>
        /// Add Otdr Events
        /// </summary>
        private void AddOtdrEvents(OtdrTest otdrTest, XmlElement parentElement, bool isSegment)
        {
            // Iterate through each merged event
            foreach (MergedEvent mergEvent in otdrTest.MergedEventIterator())
            {
                // Each merged event yields one Result per contained event, all as siblings under
                // the OTDR element.
                if (mergEvent == null)
                {
                    continue;
                }

                // part of main record
                MeasParam locParam = UnitMgr.LengthParam(mergEvent.Location);
                // locNote and modDescNote let the location and the modification note each be
                // written only once per merged event, on the first event that can take them.
                bool isDel = mergEvent.IsDeleted;
                bool delDone = false;
                bool locNote = true;
                bool modDescNote = true;

                // Iterate through events in the merged event
                foreach (OtdrEvent evt in mergEvent)
                {
                    if (evt == null)
                    {
                        continue;
                    }
                    // A deleted merged event writes a single Result for its first non-null event,
                    // with no wavelength, location or values, and with Type set to the deleted
                    // label.
                    if (isDel)
                    {
                        if (delDone)
                        {
                            // dont write out more than one deleted event here. use just one
                            continue;
                        }
                        delDone = true;
                    }
                    // each event is part of main record which might contain multi events
                    XmlElement xmlEvent = AddChildElement(parentElement, "Result");
                    if (!isDel)
                    {
                        // Skip deleted wavelengths
                        string wavelenStr = DataString.Text((double)evt.Wavelength, 0, MeasUnits.Nm);
                        AddChildElement(xmlEvent, "Wavelength", wavelenStr);
                    }
                    XmlElement xmlMeasure = AddChildElement(xmlEvent, "Event");
                    if (!isDel)
                    {
                        if (locParam != null & locNote)
                        {
                            AddChildElement(xmlMeasure, "Location", DataString.Text(locParam, true));
                        }
                        locNote = false;
                        AddChildElement(xmlMeasure, "Type", TesterInterfaceBase.EnumString.Text(evt.Type, mergEvent.SplitterRatio));
                        AddChildElement(xmlMeasure, "PassFail", EnumString.Text(evt.Status));
                        // For loss, attenuation coefficient and reflectance: empty text becomes
                        // N/A and a failing value gets an F suffix, so 0.45 failing becomes 0.45
                        // F. The limit written is Limit when failing and LimitHi otherwise.
                        if (evt.Loss != null)
                        {
                            bool evtFail = EnumMapper.IsFailing(evt.Loss.Status);
                            string evtStr = DataString.Text(evt.Loss.Measured, false);
                            if (evtStr == "")
                            {
                                evtStr = "N/A";
                            }
                            else
                            {
                                if (evtFail)
                                {
                                    // Specify F for 1 fail
                                    evtStr = $"{evtStr} F";
                                }
                            }
                            AddChildElement(xmlMeasure, "Loss", evtStr);
                            // switch failing or not limit lo or hi
                            MeasParam limParam = evtFail ? evt.Loss.Limit : evt.Loss.LimitHi;
                            if (limParam != null)
                            {
                                AddChildElement(xmlMeasure, "LimitLoss", DataString.Text(limParam, false));
                            }
                        }
                        if (evt.AttenCoeff != null)
                        {
                            bool evtFail = EnumMapper.IsFailing(evt.AttenCoeff.Status);
                            string evtStr = DataString.Text(evt.AttenCoeff.Measured, false);
                            if (evtStr == "")
                            {
                                evtStr = "N/A";
                            }
                            else
                            {
                                if (evtFail)
                                {
                                    // Specify F for 1 fail
                                    evtStr = $"{evtStr} F";
                                }
                            }
                            AddChildElement(xmlMeasure, "AttnCoeff", evtStr);
                            // switch failing or not limit lo or hi
                            MeasParam limParam = evtFail ? evt.AttenCoeff.Limit : evt.AttenCoeff.LimitHi;
                            if (limParam != null)
                            {
                                AddChildElement(xmlMeasure, "LimitAttnCoeff", DataString.Text(limParam, false));
                            }

                        }
                        if (evt.Reflectance != null)
                        {
                            bool evtFail = EnumMapper.IsFailing(evt.Reflectance.Status);
                            string evtStr = DataString.Text(evt.Reflectance.Measured, false);
                            if (evtStr == "")
                            {
                                evtStr = "N/A";
                            }
                            else
                            {
                                if (evtFail)
                                {
                                    // Specify F for 1 fail
                                    evtStr = $"{evtStr} F";
                                }
                            }
                            AddChildElement(xmlMeasure, "Reflectance", evtStr);
                            // switch failing or not limit lo or hi
                            MeasParam limParam = evtFail ? evt.Reflectance.Limit : evt.Reflectance.LimitHi;
                            if (limParam != null)
                            {
                                AddChildElement(xmlMeasure, "LimitReflectance", DataString.Text(limParam, false));
                            }
                        }
                    }
                    else
                    {
                        // deleted event
                        AddChildElement(xmlMeasure, "Type", $"[{Txt.DELETED}]");
                    }
                    // The note is written for the first modified event only, whether the merged
                    // event is deleted or not.
                    if (evt.IsModified & modDescNote)
                    {
                        AddChildElement(xmlMeasure, "Note", DataString.Text(evt.Modification, evt.Location, false, DataString.EventModDisplayOption.ModDescAndNote));
                        modDescNote = false;
                    }
                }
            }
        }

        /// <summary>
        /// Add the LSPM Loss Test XML element.
        /// </summary>
        private void AddLossTest(LossTest lossTest, XmlElement parentElement)
        {
            // Writes an LSPM Loss element: header, setup details, patch cords, polarity, one
            // Result per wavelength with a loss measurement, then length and propagation delay.
            if (lossTest == null)
            {
                return;
            }

            XmlElement xmlLspm = AddChildElement(parentElement, "LSPM");
            AddChildElement(xmlLspm, "TestType", "Loss");
            AddFiberTestHeader(lossTest.Brief, xmlLspm);

            // IOR is written with six decimals only when it is a number above zero.
            float ior = lossTest.IndexOfRefraction;
            if (!float.IsNaN(ior))
            {
                if (ior > 0)
                {
                    AddChildElement(xmlLspm, "IOR", DataString.Text((double)ior, 6));
                }
            }

            // Add Adapters element
            if (lossTest.Adapters != -1)
            {
                // Only exactly -1 marks an unset count here, while the OTDR parameters drop any
                // negative count.
                AddChildElement(xmlLspm, "Adapters", lossTest.Adapters.ToString());
            }
            // Add Splices element
            if (lossTest.Splices != -1)
            {
                AddChildElement(xmlLspm, "Splices", lossTest.Splices.ToString());
            }

            // Add Patch Cord type element
            string jumperType = lossTest.JumperType;
            if (!string.IsNullOrEmpty(jumperType))
            {
                AddChildElement(xmlLspm, "PatchType", jumperType);
            }

            // Add ReferenceDate if any to be had
            DateTime refDate = lossTest.ReferenceDate;
            // DateTimeNotSet marks a missing date; the same marker is checked for each
            // measurement's reference date below.
            if (refDate != LwDataDate.DateTimeNotSet)
            {
                AddChildElement(xmlLspm, "ReferenceDate", LWDate.DateTimeString(refDate));
            }

            XmlElement xmlSubTest;
            // Add ReferenceMethod element
            if (lossTest.TestMethod != LossTest.Method.None)
            {
                AddChildElement(xmlLspm, "ReferenceMethod", EnumString.Text(lossTest.TestMethod));
            }

            // Add MBW element
            int mbw = lossTest.ModalBandwidth;
            // A modal bandwidth of zero is left out; any other value gets MHz-km appended.
            if (mbw != 0)
            {
                AddChildElement(xmlLspm, "MBW", $"{mbw} MHz-km");
            }

            // Patch lengths use the current length units, named once for all patches, and patches
            // are numbered from 1.
            string units = UnitMgr.LengthUnitsString();
            // Add the Jumper 1, 2, 3 elements if any
            for (int index = 0; index < lossTest.JumperLength.Count; ++index)
            {
                xmlSubTest = AddChildElement(xmlLspm, "Patch");
                AddChildElement(xmlSubTest, "Number", $"{index + 1}");
                AddChildElement(xmlSubTest, "PatchLength", DataString.Text(UnitMgr.LengthParam(lossTest.JumperLength[index]), false));
                AddChildElement(xmlSubTest, "Units", units);
            }

            if (lossTest.TestPolarity != Polarity.None)
            {
                AddChildElement(xmlLspm, "Polarity", EnumString.Text(lossTest.TestPolarity));
            }

            // Direction text: a LossEnd2 test gives End1-2 and every other test gives End2-1, the
            // same for all its wavelengths.
            End direction = lossTest.TestType == TestID.LossEnd2 ? End.End2 : End.End1;
            string dirString;
            int msmtCount = lossTest.WavelengthCount;
            for (int msmtLp = 0; msmtLp < msmtCount; ++msmtLp)
            {
                SingleMeasurement msmt = lossTest.GetLossMsmt(msmtLp);
                if (msmt != null)
                {
                    xmlSubTest = AddChildElement(xmlLspm, "Result");
                    AddChildElement(xmlSubTest, "Title", "Loss");
                    string wavelenStr = $"{(int)lossTest.GetWavelength(msmtLp)} nm";
                    // The light source prefixes the wavelength, for example VCSEL 850 nm; other
                    // sources keep the plain wavelength text.
                    if (msmt.LightSource == LightSrcType.VcSel)
                    {
                        wavelenStr = $"VCSEL {wavelenStr}";
                    }
                    else if (msmt.LightSource == LightSrcType.Fp)
                    {
                        wavelenStr = $"FP {wavelenStr}";
                    }
                    AddChildElement(xmlSubTest, "Wavelength", wavelenStr);
                    dirString = direction == End.End1 ? "End2-1" : "End1-2";
                    AddChildElement(xmlSubTest, "Direction", dirString);

                    AddLossLenMsmt(xmlSubTest, msmt, "dB", false);

                    // Add Reference measurement
                    MeasParam refParam = msmt.LossReference;
                    if (refParam != null)
                    {
                        AddChildElement(xmlSubTest, "ReferenceValue", DataString.Text(refParam, true));
                    }
                    refDate = msmt.LossReferenceDate;
                    if (refDate != LwDataDate.DateTimeNotSet)
                    {
                        AddChildElement(xmlSubTest, "ReferenceDate", LWDate.DateTimeString(refDate));
                    }
                }
            }
            // Length goes through AddLossLenMsmt with length conversion on, so value, limits and
            // margin are in the user's length units.
            SingleMeasurement lenMeasure = lossTest.LengthMeasurement;
            if (lenMeasure != null)
            {
                xmlSubTest = AddChildElement(xmlLspm, "Length");
                AddChildElement(xmlSubTest, "Title", "Length");
                AddLossLenMsmt(xmlSubTest, lenMeasure, units, true);
            }

            SingleMeasurement delayMeasure = lossTest.PropDelay;
            if (delayMeasure != null)
            {
                xmlSubTest = AddChildElement(xmlLspm, "PropDelay");
                AddChildElement(xmlSubTest, "Title", "Propagation Delay");
                AddLossLenMsmt(xmlSubTest, delayMeasure, "ns", false);
            }
        }

        /// <summary>
        /// Add a length or loss measurement used by the AddLossTest method.
        /// </summary>
        private void AddLossLenMsmt(XmlElement parentElement, SingleMeasurement msmt, string units, bool isLength)
        {
            // Writes PassFail, value, units, limit and margin for one measurement; a null
            // measurement adds nothing.
            if (msmt == null)
            {
                return;
            }
            ResultStatus status = msmt.Status;
            string statusStr = EnumString.Text(status);
            // An empty status text is written as N/A.
            if (string.IsNullOrEmpty(statusStr))
            {
                statusStr = "N/A";
            }
            AddChildElement(parentElement, "PassFail", statusStr);
            MeasParam param = isLength ? UnitMgr.LengthParam(msmt.Measured) : msmt.Measured;
            if (param != null)
            {
                AddChildElement(parentElement, "MeasuredValue", DataString.Text(param, false));
            }
            if (!string.IsNullOrEmpty(units))
            {
                AddChildElement(parentElement, "Units", units);
            }
            MeasParam limParam1 = isLength ? UnitMgr.LengthParam(msmt.LimitLo) : msmt.LimitLo;
            MeasParam limParam2 = isLength ? UnitMgr.LengthParam(msmt.LimitHi) : msmt.LimitHi;
            string limStr = "";
            // Limit text: both limits give low-high, only an upper limit gives that value, and
            // only a lower limit writes no Limit element.
            if (limParam1 != null && limParam2 != null)
            {
                limStr = $"{DataString.Text(limParam1, false)}-{DataString.Text(limParam2, false)}";
            }
            else if (limParam2 != null)
            {
                limStr = DataString.Text(limParam2, false);
            }
            if (!String.IsNullOrEmpty(limStr))
            {
                AddChildElement(parentElement, "Limit", limStr);
            }
            // A passing measurement writes its Margin, any other status its MarginHi; for lengths
            // the chosen margin is converted to the user's units.
            MeasParam hrParam = (status == ResultStatus.Pass) ? msmt.Margin : msmt.MarginHi;
            hrParam = isLength ? UnitMgr.LengthParam(hrParam) : hrParam;
            string marginStr = (hrParam != null) ? DataString.Text(hrParam, false) : "";
            if (!string.IsNullOrEmpty(marginStr))
            {
                AddChildElement(parentElement, "Margin", marginStr);
            }
        }

        /// <summary>
        /// Add an image test.
        /// </summary>
        private void AddImageTest(FiberImageTest imgTest, XmlElement parentElement)
        {
            // End images write only the shared header; no image data goes into the XML.
            if (imgTest == null)
            {
                return;
            }
            XmlElement xmlImage = AddChildElement(parentElement, "EndImage");
            AddChildElement(xmlImage, "TestType", "EndImage");
            AddFiberTestHeader(imgTest.Brief, xmlImage);
        }

        /// <summary>
        /// Add the XML block for fiber channel map test.
        /// </summary>
        private void AddChannelMapTest(ChannelMapTest chmapTest, XmlElement parentElement)
        {
            if (chmapTest == null)
            {
                return;
            }
            // Writes the channel map header, the total channel length in the user's units and a
            // text drawing of the map.
            XmlElement xmlChmap = AddChildElement(parentElement, "ChannelMap");
            AddChildElement(xmlChmap, "TestType", "Channelmap");
            AddFiberTestHeader(chmapTest.Brief, xmlChmap);

            MeasParam totParam = UnitMgr.LengthParam(chmapTest.GetChannelLength(false));
            if (totParam != null)
            {
                AddChildElement(xmlChmap, "Total", DataString.Text(totParam, true));
            }

            ChannelMapDrawer chans = new ChannelMapDrawer(chmapTest);
            string mapTxt = chans.DrawText(0, true, false);
            if (!string.IsNullOrEmpty(mapTxt))
            {
                AddChildElement(xmlChmap, "Map", mapTxt);  // keep this on one line!
            }
        }

        /// <summary>
        /// Add the LSPM Power Test XML element.
        /// </summary>
        private void AddPowerTest(PowerTest pwrTest, XmlElement parentElement)
        {
            if (pwrTest == null)
            {
                return;
            }

            // Writes an LSPM Power element with one Result per wavelength that has a measurement.
            XmlElement xmlLspm = AddChildElement(parentElement, "LSPM");
            AddChildElement(xmlLspm, "TestType", "Power");

            AddFiberTestHeader(pwrTest.Brief, xmlLspm);

            for (int wvLoop = 0; wvLoop < pwrTest.WavelengthCount; ++wvLoop)
            {
                SingleMeasurement msmt = pwrTest.GetPowerMsmt(wvLoop);
                if (msmt != null)
                {
                    XmlElement xmlMsmt = AddChildElement(xmlLspm, "Result");
                    AddChildElement(xmlMsmt, "Title", "Power");
                    string wavelenStr = $"{(int)msmt.Wavelength} nm";
                    AddChildElement(xmlMsmt, "Wavelength", wavelenStr);
                    string unitStr = UnitMgr.PowerUnitsString();
                    AddChildElement(xmlMsmt, "Units", unitStr);
                    // Direction comes from the measurement's own fiber end: End1 gives End2-1,
                    // anything else End1-2.
                    string dirStr = (msmt.FiberEnd == FiberEnd.End1) ? "End2-1" : "End1-2";
                    AddChildElement(xmlMsmt, "Direction", dirStr);

                    // The units text comes from the current setting, and the measured, minimum and
                    // maximum values are read from the converted measurement; a null conversion
                    // result writes none of them.
                    msmt = UnitMgr.PowerMeasurement(msmt);      // Uniform the unit
                    MeasParam param = msmt?.Measured;
                    if (param != null)
                    {
                        AddChildElement(xmlMsmt, "MeasuredValue", DataString.Text(param, false));
                    }
                    param = msmt?.MinimumPower;
                    if (param != null)
                    {
                        AddChildElement(xmlMsmt, "MeasuredMin", DataString.Text(param, false));
                    }
                    param = msmt?.MaximumPower;
                    if (param != null)
                    {
                        AddChildElement(xmlMsmt, "MeasuredMax", DataString.Text(param, false));
                    }
                }
            }
        }

        private void AddMultiTest(MultiFiberTest multiTest, XmlElement parentElement)
        {
            if (multiTest == null)
            {
                return;
            }
            // Writes one LSPM element for a multi-fiber test, with a numbered Result per fiber and
            // wavelength. Loss and power results differ in title, reference details and where the
            // wavelength is read from.
            int fiberCount = multiTest.FiberCount;
            int wavelenCount = multiTest.WavelenCount;
            bool isLoss = multiTest.IsLoss;

            string rName = "LSPM";
            XmlElement xmlLspm = AddChildElement(parentElement, rName);
            AddChildElement(xmlLspm, "TestType", isLoss ? "Loss" : "Power");

            AddFiberTestHeader(multiTest.Brief, xmlLspm);
            List<int> skipLoss8o = null;
            if (isLoss)
            {
                DateTime refDate = multiTest.ReferenceDate;
                if (refDate != LwDataDate.DateTimeNotSet)
                {
                    AddChildElement(xmlLspm, "ReferenceDate", LWDate.DateTimeString(refDate));
                }
            }
            if (multiTest.TestPolarity != Polarity.None)
            {
                AddChildElement(xmlLspm, "Polarity", EnumString.Text(multiTest.TestPolarity));
            }
            // The first pass flags fibers with no first-wavelength measurement or with a value
            // above 99.8. Flagged fibers are left out only when exactly four are flagged; four
            // flagged of twelve drops those four, while three or five flagged keep every fiber.
            skipLoss8o = new List<int>();
            for (int fLoop = 0; fLoop < fiberCount; ++fLoop)
            {
                SingleMeasurement msmt = multiTest.GetMsmt(fLoop, false);
                if (msmt != null)
                {
                    if (msmt.Measured.Value > 99.8)
                    {
                        skipLoss8o.Add(fLoop);
                    }
                }
                else
                {
                    skipLoss8o.Add(fLoop);
                }
            }

            for (int fLoop = 0; fLoop < fiberCount; ++fLoop)
            {
                if (skipLoss8o.Count == 4 && skipLoss8o.Contains(fLoop))
                {
                    continue;
                }
                string fStr = (fLoop + 1).ToString();
                for (int wLoop = 0; wLoop < wavelenCount; ++wLoop)
                {
                    // Only wavelength index 1 selects the second wavelength; every other index
                    // selects the first.
                    SingleMeasurement msmt = multiTest.GetMsmt(fLoop, wLoop == 1);
                    if (msmt != null)
                    {
                        if (isLoss)
                        {
                            XmlElement xmlMode = AddChildElement(xmlLspm, "Result");
                            AddChildElement(xmlMode, "Title", $"Loss{fStr}");
                            // Loss results take the wavelength from the test; power results take
                            // it from the measurement.
                            string wavelenStr = $"{(int)multiTest.GetWavelength(wLoop)} nm";
                            AddChildElement(xmlMode, "Wavelength", wavelenStr);
                            string dirStr = (msmt.FiberEnd == FiberEnd.End1) ? "End2-1" : "End1-2";
                            AddChildElement(xmlMode, "Direction", dirStr);

                            AddLossLenMsmt(xmlMode, msmt, "dB", false);

                            // Add Reference measurement
                            MeasParam refParam = msmt.LossReference;
                            if (refParam != null)
                            {
                                AddChildElement(xmlMode, "ReferenceValue", DataString.Text(refParam, true));
                            }
                            DateTime refDate = msmt.LossReferenceDate;
                            if (refDate != LwDataDate.DateTimeNotSet)
                            {
                                AddChildElement(xmlMode, "ReferenceDate", LWDate.DateTimeString(refDate));
                            }
                        }
                        else
                        {
                            XmlElement xmlMode = AddChildElement(xmlLspm, "Result");
                            AddChildElement(xmlMode, "Title", $"Power{fStr}");
                            string wavelenStr = $"{(int)msmt.Wavelength} nm";
                            AddChildElement(xmlMode, "Wavelength", wavelenStr);
                            string unitStr = UnitMgr.PowerUnitsString();
                            AddChildElement(xmlMode, "Units", unitStr);
                            string dirStr = (msmt.FiberEnd == FiberEnd.End1) ? "End2-1" : "End1-2";  // seems like we have to fake this out
                            AddChildElement(xmlMode, "Direction", dirStr);

                            msmt = UnitMgr.PowerMeasurement(msmt);      // Uniform the unit
                            MeasParam param = msmt?.Measured;
                            if (param != null)
                            {
                                AddChildElement(xmlMode, "MeasuredValue", DataString.Text(param, false));
                            }
                        }
                    }
                }
            }
        }

        private void AddRealTimeTest(OtdrTest rttTest, XmlElement parentElement)
        {
            if (rttTest == null)
            {
                return;
            }
            // Real-time traces write only the shared header.
            XmlElement xmlRtt = AddChildElement(parentElement, "RealTime");
            AddChildElement(xmlRtt, "TestType", "RealTimeTrace");
            AddFiberTestHeader(rttTest.Brief, xmlRtt);
        }

        private void AddFiberTestHeader(TestBrief testBrief, XmlElement parentElement)
        {
            // Shared header for every fiber test element: title, status, time, standard and cable
            // details, operator and testers. A null brief writes nothing.
            if (testBrief == null)
            {
                return;
            }

            // Add general test entry information
            AddChildElement(parentElement, "Title", EnumString.Text(testBrief.TestType));
            // TestSummary and PassFail carry the same status text.
            AddChildElement(parentElement, "TestSummary", EnumString.Text(testBrief.GetTestStatus()));
            AddChildElement(parentElement, "PassFail", EnumString.Text(testBrief.GetTestStatus()));


            // Add test date and time
            if (testBrief.TestTime != LwDataDate.DateTimeNotSet)
            {
                string timeString = LWDate.DateTimeString(testBrief.TestTime);
                AddChildElement(parentElement, "TestDateTime", timeString);
            }

            // Add measurement point general a/k/a Test Standard and Cable ID
            TestMetaData meta = testBrief.MetaData;
            if (meta != null)
            {
                if (!string.IsNullOrEmpty(meta.LimitName))
                {
                    AddChildElement(parentElement, "TestStandard", meta.LimitName);
                }
                if (!string.IsNullOrEmpty(meta.LimitVersion))
                {
                    AddChildElement(parentElement, "TestStandardVersion", meta.LimitVersion);
                }
                if (!string.IsNullOrEmpty(meta.CableInfo.CableType))
                {
                    AddChildElement(parentElement, "Cable", meta.CableInfo.CableType);
                }
                if (!string.IsNullOrEmpty(meta.OperatorName))
                {
                    AddChildElement(parentElement, "Operator", meta.OperatorName);
                }
            }

            // Add TestSet and Equipment Information
            XmlElement xmlTestSet = AddChildElement(parentElement, "TestSet");
            // Testers are written in order 1 then 2, skipping null ones; Description comes from
            // IsMain.
            Tester[] equipments = { testBrief.Tester1, testBrief.Tester2 };
            foreach (Tester equip in equipments)
            {
                if (equip == null)
                {
                    continue;
                }
                XmlElement xmlEquipment = AddChildElement(xmlTestSet, "Equipment");
                AddChildElement(xmlEquipment, "ModelNo", EnumString.Text(equip.ModelID));
                AddChildElement(xmlEquipment, "Manufacturer", "Contoso Instruments");
                AddChildElement(xmlEquipment, "SerialNo", equip.TesterSerialNumber);
                string desc = (equip.IsMain) ? "Main" : "Remote";
                AddChildElement(xmlEquipment, "Description", desc);
                AddChildElement(xmlEquipment, "SoftwareVersion", equip.TesterSoftwareVersion);

                // A Module block is added only for a named module; its calibration date also needs
                // the FiberCalDate setting and a set date.
                if (!string.IsNullOrEmpty(equip.ModuleName))
                {
                    XmlElement xmlModule = AddChildElement(xmlEquipment, "Module");
                    AddChildElement(xmlModule, "ModuleType", equip.ModuleName);
                    AddChildElement(xmlModule, "SerialNo", equip.ModuleSerialNumber);
                    AddChildElement(xmlModule, "SoftwareVersion", equip.ModuleSoftwareVersion);
                    if (MySettings.FiberCalDate)
                    {
                        if (equip.ModuleCalDate != LwDataDate.DateTimeNotSet)
                        {
                            string dateStr = LWDate.DateOnly(equip.ModuleCalDate);
                            AddChildElement(xmlModule, "CalDate", dateStr);
                        }
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// Add a child element to parent and give the element a string content.
        /// </summary>
        /// <returns>The xml element.</returns>
        private XmlElement AddChildElement(XmlElement parent, string childName, string childValue)
        {
            // A null parent returns null without creating anything, and because the Add methods
            // chain on the result, a missing parent drops its whole subtree. The value is set as
            // InnerText, so markup characters are escaped.
            if (parent != null)
            {
                // Nodes are created by m_xmlDoc, so the parent must belong to that document.
                XmlElement child = m_xmlDoc.CreateElement(childName);
                child.InnerText = childValue;
                parent.AppendChild(child);
                return child;
            }
            return null;
        }

        /// <summary>
        /// Add child element and no content
        /// </summary>
        /// <returns>The xml element.</returns>
        private XmlElement AddChildElement(XmlElement parent, string childName)
        {
            // Same null rule as the overload with content; the element is left empty for the
            // caller to fill.
            if (parent != null)
            {
                XmlElement child = m_xmlDoc.CreateElement(childName);
                parent.AppendChild(child);
                return child;
            }
            return null;
        }
        #endregion

        #region LinkIQ Element
        /// <summary>
        /// AddLinkIQRec
        /// </summary>
        private bool AddLinkIQRec(XmlElement parentElement)
        {
            // LinkIQ data all comes from the first test brief; without it nothing is written and
            // false is returned. The Type text picks one of three layouts; any other Type writes
            // nothing and still returns true.
            if (m_testRec.GetMetaData().Brief[0] == null)
                return false;
            TestBrief testBrief = m_testRec.GetMetaData().Brief[0];

            if (m_testRec.GetMetaData().Type == TestID.Cable.ToString())
            {
                AddLength(parentElement, testBrief);
                XmlElement xmlOverallStatus = AddChildElement(parentElement, "OverallStatus");
                AddChildElement(xmlOverallStatus, "Status", testBrief.cableTest.GetTesterInfomation("OverallStatus", true));
                XmlElement xmlRemote = AddChildElement(parentElement, "Remote");
                // A RemoteID of -1 becomes the no-remote text and an empty ID writes no Id
                // element; the remote Type is written in every case.
                if (!string.IsNullOrEmpty(testBrief.cableTest.GetTesterInfomation("RemoteID", true)))
                {
                    string remoteID = testBrief.cableTest.GetTesterInfomation("RemoteID", true) == "-1" ? Txt.NOREMOTEID : testBrief.cableTest.GetTesterInfomation("RemoteID", true);
                    AddChildElement(xmlRemote, "Id", remoteID);
                }
                AddChildElement(xmlRemote, "Type", testBrief.cableTest.GetTesterInfomation("RemoteType", true));
                XmlElement xmlSpeeds = AddChildElement(parentElement, "Speeds");
                AddChildElement(xmlSpeeds, "FailureReason", testBrief.cableTest.GetTesterInfomation("failureReason", true));
                AddChildElement(xmlSpeeds, "Std1000BaseT", testBrief.cableTest.GetTesterInfomation("Std1000BaseT", true));
                AddChildElement(xmlSpeeds, "Std100BaseTX", testBrief.cableTest.GetTesterInfomation("Std100BaseTX", true));
                AddChildElement(xmlSpeeds, "Std10BaseT", testBrief.cableTest.GetTesterInfomation("Std10BaseT", true));
                AddChildElement(xmlSpeeds, "Std10GBaseT", testBrief.cableTest.GetTesterInfomation("Std10GBaseT", true));
                AddChildElement(xmlSpeeds, "Std2p5GBaseT", testBrief.cableTest.GetTesterInfomation("Std2p5GBaseT", true));
                AddChildElement(xmlSpeeds, "Std5GBaseT", testBrief.cableTest.GetTesterInfomation("Std5GBaseT", true));
                XmlElement xmlWireMap = AddChildElement(parentElement, "Wiremap");
                AddChildElement(xmlWireMap, "Status", testBrief.cableTest.GetTesterInfomation("Wire Map", true));
            }
            else if (m_testRec.GetMetaData().Type == TestID.SwitchAndPoe.ToString())
            {
                // NumberFormat is set from the user setting before any value is read from the
                // switch test part.
                testBrief.switchPoETest.NumberFormat = MySettings.NumberFormat;
                AddChildElement(parentElement, "_variantType", "SwitchAndPoeTestResult");
                XmlElement xmlActivePairs = AddChildElement(parentElement, "activePairs");
                AddChildElement(xmlActivePairs, "pair12", testBrief.switchPoETest.GetTesterInfomation("Pair12"));
                AddChildElement(xmlActivePairs, "pair36", testBrief.switchPoETest.GetTesterInfomation("Pair36"));
                AddChildElement(xmlActivePairs, "pair45", testBrief.switchPoETest.GetTesterInfomation("Pair45"));
                AddChildElement(xmlActivePairs, "pair78", testBrief.switchPoETest.GetTesterInfomation("Pair78"));
                XmlElement xmlOverallStatus = AddChildElement(parentElement, "OverallStatus");
                AddChildElement(xmlOverallStatus, "Status", testBrief.switchPoETest.GetTesterInfomation("OverallStatus"));
                XmlElement xmlPoeInfo = AddChildElement(parentElement, "poeInfo");
                AddDualAElement(xmlPoeInfo, testBrief);
                AddDualBElement(xmlPoeInfo, testBrief);
                AddSingleElement(xmlPoeInfo, testBrief);

                XmlElement xmlSpeeds = AddChildElement(parentElement, "speeds");
                AddSpeedsElement(xmlSpeeds, testBrief);

                XmlElement xmlSwitchInfo = AddChildElement(parentElement, "switchInfo");
                AddChildElement(xmlSwitchInfo, "PortID", testBrief.switchPoETest.GetTesterInfomation("portid"));
                AddChildElement(xmlSwitchInfo, "PortDescription", testBrief.switchPoETest.GetTesterInfomation("Port Description"));
                AddChildElement(xmlSwitchInfo, "SwitchName", testBrief.switchPoETest.GetTesterInfomation("Switch Name"));
                AddChildElement(xmlSwitchInfo, "SwitchDescription", testBrief.switchPoETest.GetTesterInfomation("Switch Description"));
                AddChildElement(xmlSwitchInfo, "VLAN", testBrief.switchPoETest.GetTesterInfomation("VLAN ID"));
                AddChildElement(xmlSwitchInfo, "VLANName", testBrief.switchPoETest.GetTesterInfomation("VLAN Name"));

                // A count that does not parse gives zero and no address entries; address keys are
                // numbered from 0.
                int.TryParse(testBrief.switchPoETest.GetTesterInfomation("SwitchIPCount"), out int ipIndex);
                for (int i = 0; i < ipIndex; i++)
                {
                    XmlElement xmlIpv4Address = AddChildElement(xmlSwitchInfo, "IPv4Address");
                    AddChildElement(xmlIpv4Address, "IPAddress", testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + i.ToString()));
                }
                AddChildElement(xmlSwitchInfo, "MACAddress", testBrief.switchPoETest.GetTesterInfomation("Mac Address"));
                AddChildElement(xmlSwitchInfo, "Protocol", testBrief.switchPoETest.GetTesterInfomation("Protocol"));

                string maxConSpeedStr = testBrief.switchPoETest.GetTesterInfomation("phyMaxSupportedSpeed");
                string connSpeedStr = testBrief.switchPoETest.GetTesterInfomation("connectedSpeed");
                string connDuplex = testBrief.switchPoETest.GetTesterInfomation("connectedDuplex");
                // MaxConnectedSpeed and ConnectedSpeed are written only when all three values are
                // present; ConnectedSpeed joins speed and duplex with a slash, so 1000 and Full
                // give 1000/Full.
                if (!string.IsNullOrEmpty(maxConSpeedStr) && !string.IsNullOrEmpty(connSpeedStr) && !string.IsNullOrEmpty(connDuplex))
                {
                    AddChildElement(xmlSwitchInfo, "MaxConnectedSpeed", maxConSpeedStr);
                    AddChildElement(xmlSwitchInfo, "ConnectedSpeed", connSpeedStr + "/" + connDuplex);

                }
                XmlElement xmlPingInfo = AddChildElement(parentElement, "Pinginfo");
                SwitchPingDetails(xmlPingInfo, testBrief);

                XmlElement xmlIpAddress = AddChildElement(parentElement, "IpAddress");
                AddIpInformation(xmlIpAddress, testBrief);
            }
            else if (m_testRec.GetMetaData().Type == TestID.TelcoPassivePoe.ToString())
            {
                // All three voltage containers are created, but only the first match is filled:
                // Telco when it has text, else Passive PoE when it has text, else the unexpected
                // voltage. The other two stay empty.
                AddChildElement(parentElement, "_variantType", "TelcoAndPassivePoeTestResult");
                XmlElement xmlOverallStatus = AddChildElement(parentElement, "OverallStatus");
                AddChildElement(xmlOverallStatus, "status", testBrief.telcoPassivePoeTest.GetTesterInfomation("OverallStatus"));
                XmlElement xmlpassivePoeVoltage = AddChildElement(parentElement, "passivePoeVoltage");
                XmlElement xmlSystemVoltage = AddChildElement(parentElement, "telcoSystemVoltage");
                XmlElement xmlunexpectedVoltage = AddChildElement(parentElement, "unexpectedVoltage");
                // NumberFormat is set after the containers exist but before any value is read.
                testBrief.telcoPassivePoeTest.NumberFormat = MySettings.NumberFormat;
                if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Telco")))
                {
                    AddTelcoSystemVoltage(xmlSystemVoltage, testBrief);

                }
                else if (!string.IsNullOrEmpty(testBrief?.telcoPassivePoeTest?.GetTesterInfomation("Passive PoE")))
                {
                    AddPassivePoeVoltageElement(xmlpassivePoeVoltage, testBrief);

                }
                else
                {
                    AddunexpectedVoltageElement(xmlunexpectedVoltage, testBrief);
                }
            }
            return true;
        }

        #region LinkIQ innder Element
        private void AddLength(XmlElement parentElement, TestBrief testBrief)
        {
            // Writes overall and per-pair lengths as Number, RawData and Unit, after setting both
            // formats on the cable test. Every ft and every m is removed from each length text, so
            // 12.3m becomes 12.3. Unit is ft when LengthFormat is 0 and meters otherwise.
            XmlElement xmlLength = AddChildElement(parentElement, "Length");
            XmlElement xmlOverall = AddChildElement(xmlLength, "Overall");
            testBrief.cableTest.LengthFormat = MySettings.LengthFormat;
            testBrief.cableTest.NumberFormat = MySettings.NumberFormat;
            AddChildElement(xmlOverall, "Number", testBrief.cableTest.GetTesterInfomation("LengthNumber", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlOverall, "RawData", testBrief.cableTest.GetTesterInfomation("Length", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlOverall, "Unit", testBrief.cableTest.LengthFormat == 0 ? "ft" : "meters");
            XmlElement xmlPair12 = AddChildElement(xmlLength, "Pair12");
            AddChildElement(xmlPair12, "Number", testBrief.cableTest.GetTesterInfomation("Pair12Number", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair12, "RawData", testBrief.cableTest.GetTesterInfomation("Pair12", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair12, "Unit", testBrief.cableTest.LengthFormat == 0 ? "ft" : "meters");
            XmlElement xmlPair36 = AddChildElement(xmlLength, "Pair36");
            AddChildElement(xmlPair36, "Number", testBrief.cableTest.GetTesterInfomation("Pair36Number", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair36, "RawData", testBrief.cableTest.GetTesterInfomation("Pair36", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair36, "Unit", testBrief.cableTest.LengthFormat == 0 ? "ft" : "meters");
            XmlElement xmlPair45 = AddChildElement(xmlLength, "Pair45");
            AddChildElement(xmlPair45, "Number", testBrief.cableTest.GetTesterInfomation("Pair45Number", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair45, "RawData", testBrief.cableTest.GetTesterInfomation("Pair45", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair45, "Unit", testBrief.cableTest.LengthFormat == 0 ? "ft" : "meters");
            XmlElement xmlPair78 = AddChildElement(xmlLength, "Pair78");
            AddChildElement(xmlPair78, "Number", testBrief.cableTest.GetTesterInfomation("Pair78Number", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair78, "RawData", testBrief.cableTest.GetTesterInfomation("Pair78", false).Replace("ft", string.Empty).Replace("m", string.Empty));
            AddChildElement(xmlPair78, "Unit", testBrief.cableTest.LengthFormat == 0 ? "ft" : "meters");
            AddChildElement(xmlLength, "WireColor", testBrief.cableTest.GetTesterInfomation("WireColor", true));
        }

        private void AddIpInformation(XmlElement parentElement, TestBrief testBrief)
        {
            // IPv4 and IPv6 blocks are always written with their connection type; gateway,
            // address, name server and prefix length follow only for a static type, matched
            // without regard to case.
            if (parentElement == null)
            {
                return;
            }
            XmlElement xmlIPV4 = AddChildElement(parentElement, "IPv4");
            string connectionTypeIpv4 = testBrief.switchPoETest.GetTesterInfomation("connectionTypeIPv4");
            AddChildElement(xmlIPV4, "ConnectionType", connectionTypeIpv4);
            if (connectionTypeIpv4.ToUpper().Equals(("STATIC")))
            {
                string Gateway = testBrief.switchPoETest.GetTesterInfomation("settings_gatewayIPv4");
                AddChildElement(xmlIPV4, "Gateway", Gateway);
                string ipAddress = testBrief.switchPoETest.GetTesterInfomation("IPv4");
                AddChildElement(xmlIPV4, "IPAddress", ipAddress);
                string nameServer = testBrief.switchPoETest.GetTesterInfomation("nameserverIPv4");
                AddChildElement(xmlIPV4, "NameServer", nameServer);
                string netMask = testBrief.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv4");
                AddChildElement(xmlIPV4, "NetMaskPrefixLength", netMask);
            }

            XmlElement xmlIPV6 = AddChildElement(parentElement, "IPv6");
            string connectionTypeIpv6 = testBrief.switchPoETest.GetTesterInfomation("connectionTypeIPv6");
            AddChildElement(xmlIPV6, "ConnectionType", connectionTypeIpv6);
            if (connectionTypeIpv6.ToUpper().Equals(("STATIC")))
            {
                string Gateway = testBrief.switchPoETest.GetTesterInfomation("settings_gatewayIPv6");
                AddChildElement(xmlIPV6, "Gateway", Gateway);
                string ipAddress = testBrief.switchPoETest.GetTesterInfomation("IPv6");
                AddChildElement(xmlIPV6, "IPAddress", ipAddress);
                string nameServer = testBrief.switchPoETest.GetTesterInfomation("nameserverIPv6");
                AddChildElement(xmlIPV6, "NameServer", nameServer);
                string netMask = testBrief.switchPoETest.GetTesterInfomation("netmaskPrefixLengthIPv6");
                AddChildElement(xmlIPV6, "NetMaskPrefixLength", netMask);
            }
        }
        private void AddDualAElement(XmlElement parentElement, TestBrief testBrief)
        {
            // Writes the dualA block: hardware class, status and three readings as Number, RawData
            // and Unit, then the same for the switch-reported values under an element named after
            // the protocol. Keys carry a DualA suffix, with Sw added for switch values.
            XmlElement XmlDualA = AddChildElement(parentElement, "dualA");
            XmlElement XmlDualA_Hw = AddChildElement(XmlDualA, "hw");
            AddChildElement(XmlDualA_Hw, "classId", testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualA"));
            AddChildElement(XmlDualA_Hw, "status", testBrief.switchPoETest.GetTesterInfomation("hwStatusDualA"));
            string testMethod = testBrief.switchPoETest.GetTesterInfomation("Protocol");
            XmlElement XministVoltsAtPse_hw = AddChildElement(XmlDualA_Hw, "voltsMinimum");
            AddChildElement(XministVoltsAtPse_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsminimumDualA"));
            AddChildElement(XministVoltsAtPse_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsminimumrawDualA"));
            AddChildElement(XministVoltsAtPse_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitDualA"));
            XmlElement XminVoltsAtPe_hw = AddChildElement(XmlDualA_Hw, "voltsUnderLoad");
            AddChildElement(XminVoltsAtPe_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadDualA"));
            AddChildElement(XminVoltsAtPe_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadrawDualA"));
            AddChildElement(XminVoltsAtPe_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitDualA"));
            XmlElement XminWattsAtPse_hw = AddChildElement(XmlDualA_Hw, "wattsAtPd");
            AddChildElement(XminWattsAtPse_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("watsAtPdDualA"));
            AddChildElement(XminWattsAtPse_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("watsAtPdrawDualA"));
            AddChildElement(XminWattsAtPse_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("watsAtUnitDualA"));
            AddChildElement(XmlDualA, "status", testBrief.switchPoETest.GetTesterInfomation("statusDualA"));
            // The switch block is named with the LLDP text when Protocol equals it, and with the
            // CDP text for any other value, including empty.
            XmlElement XmlDualA_sw = (testMethod == Txt.LLDP) ? AddChildElement(XmlDualA, Txt.LLDP) : AddChildElement(XmlDualA, Txt.CDP);
            AddChildElement(XmlDualA_sw, "classId", testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualA"));
            AddChildElement(XmlDualA_sw, "status", testBrief.switchPoETest.GetTesterInfomation("SWStatusDualA"));
            XmlElement XministVoltsAtPse_sw = AddChildElement(XmlDualA_sw, "voltsMinimum");
            AddChildElement(XministVoltsAtPse_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualA"));
            AddChildElement(XministVoltsAtPse_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsminimumrawSwDualA"));
            AddChildElement(XministVoltsAtPse_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitSwDualA"));
            XmlElement XminVoltsAtPe_sw = AddChildElement(XmlDualA_sw, "voltsUnderLoad");
            AddChildElement(XminVoltsAtPe_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualA"));
            AddChildElement(XminVoltsAtPe_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadrawSwDualA"));
            AddChildElement(XminVoltsAtPe_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitSwDualA"));
            XmlElement XminWattsAtPse_sw = AddChildElement(XmlDualA_sw, "wattsAtPd");
            AddChildElement(XminWattsAtPse_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualA"));
            AddChildElement(XminWattsAtPse_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("watsAtPdrawSwDualA"));
            AddChildElement(XminWattsAtPse_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("watsAtUnitSwDualA"));
        }
        private void AddDualBElement(XmlElement parentElement, TestBrief testBrief)
        {
            // Same layout as dualA, reading keys with the DualB suffix.
            XmlElement XmlDualB = AddChildElement(parentElement, "dualB");
            XmlElement XmlDualB_Hw = AddChildElement(XmlDualB, "hw");
            AddChildElement(XmlDualB_Hw, "classId", testBrief.switchPoETest.GetTesterInfomation("hwClassIdDualB"));
            AddChildElement(XmlDualB_Hw, "status", testBrief.switchPoETest.GetTesterInfomation("hwStatusDualB"));
            XmlElement XministVoltsAtPse_hw = AddChildElement(XmlDualB_Hw, "voltsMinimum");
            AddChildElement(XministVoltsAtPse_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsminimumDualB"));
            AddChildElement(XministVoltsAtPse_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsminimumrawDualB"));
            AddChildElement(XministVoltsAtPse_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitDualB"));
            XmlElement XminVoltsAtPe_hw = AddChildElement(XmlDualB_Hw, "voltsUnderLoad");
            AddChildElement(XminVoltsAtPe_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadDualB"));
            AddChildElement(XminVoltsAtPe_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadrawDualB"));
            AddChildElement(XminVoltsAtPe_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitDualB"));
            XmlElement XminWattsAtPse_hw = AddChildElement(XmlDualB_Hw, "wattsAtPd");
            AddChildElement(XminWattsAtPse_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("watsAtPdDualB"));
            AddChildElement(XminWattsAtPse_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("watsAtPdrawDualB"));
            AddChildElement(XminWattsAtPse_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("watsAtUnitDualB"));
            AddChildElement(XmlDualB, "status", testBrief.switchPoETest.GetTesterInfomation("statusDualB"));
            string testMethod = testBrief.switchPoETest.GetTesterInfomation("Protocol");
            XmlElement XmlDualB_sw = (testMethod == Txt.LLDP) ? AddChildElement(XmlDualB, Txt.LLDP) : AddChildElement(XmlDualB, Txt.CDP);
            AddChildElement(XmlDualB_sw, "classId", testBrief.switchPoETest.GetTesterInfomation("SWClassIdDualB"));
            AddChildElement(XmlDualB_sw, "status", testBrief.switchPoETest.GetTesterInfomation("SWStatusDualB"));
            XmlElement XministVoltsAtPse_sw = AddChildElement(XmlDualB_sw, "voltsMinimum");
            AddChildElement(XministVoltsAtPse_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsminimumSwDualB"));
            AddChildElement(XministVoltsAtPse_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsminimumrawSwDualB"));
            AddChildElement(XministVoltsAtPse_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitSwDualB"));
            XmlElement XminVoltsAtPe_sw = AddChildElement(XmlDualB_sw, "voltsUnderLoad");
            AddChildElement(XminVoltsAtPe_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSwDualB"));
            AddChildElement(XminVoltsAtPe_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadrawSwDualB"));
            AddChildElement(XminVoltsAtPe_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitSwDualB"));
            XmlElement XminWattsAtPse_sw = AddChildElement(XmlDualB_sw, "wattsAtPd");
            AddChildElement(XminWattsAtPse_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("watsAtPdSwDualB"));
            AddChildElement(XminWattsAtPse_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("watsAtPdrawSwDualB"));
            AddChildElement(XminWattsAtPse_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("watsAtUnitSwDualB"));
        }
        private void AddSingleElement(XmlElement parentElement,TestBrief testBrief)
        {
            // Same layout again for the single block; its hardware keys carry no suffix and its
            // switch keys end in Sw.
            XmlElement XmlSingle = AddChildElement(parentElement, "single");
            XmlElement XmlSingle_Hw = AddChildElement(XmlSingle, "hw");
            AddChildElement(XmlSingle_Hw, "classId", testBrief.switchPoETest.GetTesterInfomation("hwClassIdSingle"));
            AddChildElement(XmlSingle_Hw, "status", testBrief.switchPoETest.GetTesterInfomation("hwStatusSingle"));
            XmlElement XministVoltsAtPse_hw = AddChildElement(XmlSingle_Hw, "voltsMinimum");
            AddChildElement(XministVoltsAtPse_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsminimum"));
            AddChildElement(XministVoltsAtPse_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsminimumraw"));
            AddChildElement(XministVoltsAtPse_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnit"));
            XmlElement XminVoltsAtPe_hw = AddChildElement(XmlSingle_Hw, "voltsUnderLoad");
            AddChildElement(XminVoltsAtPe_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoad"));
            AddChildElement(XminVoltsAtPe_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadraw"));
            AddChildElement(XminVoltsAtPe_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnit"));
            XmlElement XminWattsAtPse_hw = AddChildElement(XmlSingle_Hw, "wattsAtPd");
            AddChildElement(XminWattsAtPse_hw, "Number", testBrief.switchPoETest.GetTesterInfomation("watsAtPd"));
            AddChildElement(XminWattsAtPse_hw, "RawData", testBrief.switchPoETest.GetTesterInfomation("watsAtPdraw"));
            AddChildElement(XminWattsAtPse_hw, "Unit", testBrief.switchPoETest.GetTesterInfomation("watsAtUnit"));
            AddChildElement(XmlSingle, "status", testBrief.switchPoETest.GetTesterInfomation("statusSingle"));
            string testMethod = testBrief.switchPoETest.GetTesterInfomation("Protocol");
            XmlElement XmlSingle_sw = (testMethod == Txt.LLDP) ? AddChildElement(XmlSingle, Txt.LLDP) : AddChildElement(XmlSingle, Txt.CDP);
            AddChildElement(XmlSingle_sw, "classId", testBrief.switchPoETest.GetTesterInfomation("SWClassIdSingle"));
            AddChildElement(XmlSingle_sw, "status", testBrief.switchPoETest.GetTesterInfomation("SWStatusSingle"));
            XmlElement XministVoltsAtPse_sw = AddChildElement(XmlSingle_sw, "voltsMinimum");
            AddChildElement(XministVoltsAtPse_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsminimumSw"));
            AddChildElement(XministVoltsAtPse_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsminimumrawSw"));
            AddChildElement(XministVoltsAtPse_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsminimumUnitSw"));
            XmlElement XminVoltsAtPe_sw = AddChildElement(XmlSingle_sw, "voltsUnderLoad");
            AddChildElement(XminVoltsAtPe_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadSw"));
            AddChildElement(XminVoltsAtPe_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadrawSw"));
            AddChildElement(XminVoltsAtPe_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("voltsUnderLoadUnitSw"));
            XmlElement XminWattsAtPse_sw = AddChildElement(XmlSingle_sw, "wattsAtPd");
            AddChildElement(XminWattsAtPse_sw, "Number", testBrief.switchPoETest.GetTesterInfomation("watsAtPdSw"));
            AddChildElement(XminWattsAtPse_sw, "RawData", testBrief.switchPoETest.GetTesterInfomation("watsAtPdrawSw"));
            AddChildElement(XminWattsAtPse_sw, "Unit", testBrief.switchPoETest.GetTesterInfomation("watsAtUnitSw"));
        }
        private void SwitchPingDetails(XmlElement parentElement, TestBrief testBrief)
        {
            //NetworkIPv4
            string ipString = string.Empty;
            // The IPv4 network block is written only when the tester's own IPv4 address is
            // present. Offer and ACK times get an ms suffix when not empty, and lease time goes
            // through TimeUnitsConverstion.
            ipString = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4MyIP");
            if (!string.IsNullOrEmpty(ipString))
            {
                XmlElement xmlNetwork = AddChildElement(parentElement, "NetworkIPv4");
                AddChildElement(xmlNetwork, "MyIp", ipString);
                AddChildElement(xmlNetwork, "SubnetMask", testBrief.switchPoETest.GetTesterInfomation("netwokIpv4SubNetMask"));
                AddChildElement(xmlNetwork, "DHCPServer", testBrief.switchPoETest.GetTesterInfomation("netwokIpv4DhcpIp"));
                string offer = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4OfferTime");
                AddChildElement(xmlNetwork, "OfferTime", !string.IsNullOrEmpty(offer) ? offer + " ms" : offer);
                string ack = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4AckTime");
                AddChildElement(xmlNetwork, "ACKTime", !string.IsNullOrEmpty(ack) ? ack + " ms" : ack);
                string leaseTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv4LeaseTime");
                AddChildElement(xmlNetwork, "LeaseTime", SwitchPoETest.TimeUnitsConverstion(leaseTime));
            }

            //NetworkIPv6
            XmlElement xmlNetworkIpv6 = AddChildElement(parentElement, "NetworkIPv6");
            // NetworkIPv6 is always added but filled only when the address count parses above
            // zero; addresses are read with keys numbered from 0.
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6NetCount"), out int ipCount);
            if (ipCount > 0)
            {
                for (int i = 0; i < ipCount; i++)
                {
                    XmlElement xmlIpv6 = AddChildElement(xmlNetworkIpv6, "MyIp");
                    string ip = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6MyIP" + i.ToString());
                    AddChildElement(xmlIpv6, "Ip", ip);
                }
                AddChildElement(xmlNetworkIpv6, "DHCPServer", testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_DhcpIp"));
                string offer = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6OfferTime");
                AddChildElement(xmlNetworkIpv6, "OfferTime", !string.IsNullOrEmpty(offer) ? offer + " ms" : offer);
                string ack = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6AckTime");
                AddChildElement(xmlNetworkIpv6, "ACKTime", !string.IsNullOrEmpty(ack) ? ack + " ms" : ack);
                string leaseTime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6LeaseTime");
                AddChildElement(xmlNetworkIpv6, "LeaseTime", SwitchPoETest.TimeUnitsConverstion(leaseTime));
                string validLifetime = testBrief.switchPoETest.GetTesterInfomation("netwokIpv6_ValidLifetime");
                AddChildElement(xmlNetworkIpv6, "ValidLifetime", SwitchPoETest.TimeUnitsConverstion(validLifetime));
            }

            // Device Ping
            ipString = string.Empty;
            // Device and gateway pings are each written only when their address is present.
            ipString = testBrief.switchPoETest.GetTesterInfomation("deviceIp");
            if (!string.IsNullOrEmpty(ipString))
            {
                XmlElement xmlPingTest = AddChildElement(parentElement, "PingTest");
                // Array layout read by LoadToChild: display name, address, key of the response
                // count, then keys of the four round trip times.
                string[] dataArrayDevice = { Txt.ARROYO_DEVICE, ipString, "TargetNoofResponse", "rttTargetFirst", "rttTargetSecond", "rttTargetThird", "rttTargetFour" };
                LoadToChild(testBrief, dataArrayDevice, xmlPingTest);
            }

            // gatewayIpv4
            ipString = string.Empty;
            ipString = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv4");
            if (!string.IsNullOrEmpty(ipString))
            {
                XmlElement xmlPingTest = AddChildElement(parentElement, "PingTest");
                string[] dataArrayGatewayIpv4 = { Txt.ARROYO_IPV4_GATEWAY, ipString, "Gatewy_Ipv4_No_ofResponse", "rttGatewayIpv4First", "rttGatewayIpv4Second", "rttGatewayIpv4Third", "rttGatewayIpv4Four" };
                LoadToChild(testBrief, dataArrayGatewayIpv4, xmlPingTest);
            }

            //gatewayIpv6
            ipString = string.Empty;
            ipString = testBrief.switchPoETest.GetTesterInfomation("gatewayIpv6");
            if (!string.IsNullOrEmpty(ipString))
            {
                XmlElement xmlPingTest = AddChildElement(parentElement, "PingTest");
                string[] dataArraygatewayIpv6 = { Txt.ARROYO_IPV6_GATEWAY, ipString, "Gateway_Ipv6_No_ofResponse", "rttGatewayIpv6First", "rttGatewayIpv6Second", "rttGatewayIpv6Third", "rttGatewayIpv6Four" };
                LoadToChild(testBrief, dataArraygatewayIpv6, xmlPingTest);
            }

            // AddressDNS - IPV4
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation("dnsCount"), out int ipCountV4);
            // DNS pings are numbered from 1 in their names but read with keys numbered from 0; a
            // count that does not parse gives no entries.
            for (int i = 0; i < ipCountV4; i++)
            {
                XmlElement xmlPingTest = AddChildElement(parentElement, "PingTest");
                string ip = testBrief.switchPoETest.GetTesterInfomation("ipv4DdnsIp" + i.ToString());
                string[] dataArray_IPv4 = { Txt.ARROYO_IPV4_DNS + (i + 1).ToString(), ip, "ipv4DnsNoofResponse" + i.ToString(), "rttIpv4DnsFirst" + i.ToString(), "rttIpv4DnsSecond" + i.ToString(), "rttIpv4DnsThird" + i.ToString(), "rttIpv4DnsFour" + i.ToString() };
                LoadToChild(testBrief, dataArray_IPv4, xmlPingTest);
            }

            //AddressDNS - IPV6	
            int.TryParse(testBrief.switchPoETest.GetTesterInfomation("ipv6DnsCount"), out int ipCountV6);
            for (int i = 0; i < ipCountV6; i++)
            {
                XmlElement xmlPingTest = AddChildElement(parentElement, "PingTest");
                string ip = testBrief.switchPoETest.GetTesterInfomation("ipv6DnsIp" + i.ToString());
                string[] dataArray_IPv6 = { Txt.ARROYO_IPV6_DNS + (i + 1).ToString(), ip, "ipv6DnsNoofResponse" + i.ToString(), "rttIpv6DnsFirst" + i.ToString(), "rttIpv6DnsSecond" + i.ToString(), "rttIpv6DnsThird" + i.ToString(), "rttIpv6DnsFour" + i.ToString() };
                LoadToChild(testBrief, dataArray_IPv6, xmlPingTest);
            }
        }
        private void LoadToChild(TestBrief testBrief, string[] childData, XmlElement ParentElement)
        {
            // Status is Good only when the response count text is exactly 4 and the error text
            // otherwise, including when it is empty. Received fills the Txt.RECV format with that
            // count and 4.
            string rtt = testBrief.switchPoETest.GetTesterInfomation(childData[2]);
            AddChildElement(ParentElement, "Name", childData[0]);
            AddChildElement(ParentElement, "Status", rtt == "4" ? Txt.GOOD : Txt.ERROR);
            AddChildElement(ParentElement, "IPAddress", childData[1]);
            AddChildElement(ParentElement, "Ping1", testBrief.switchPoETest.GetTesterInfomation(childData[3]));
            AddChildElement(ParentElement, "Ping2", testBrief.switchPoETest.GetTesterInfomation(childData[4]));
            AddChildElement(ParentElement, "Ping3", testBrief.switchPoETest.GetTesterInfomation(childData[5]));
            AddChildElement(ParentElement, "Ping4", testBrief.switchPoETest.GetTesterInfomation(childData[6]));
            AddChildElement(ParentElement, "Received", string.Format(Txt.RECV, rtt, "4"));
        }
        private void AddSpeedsElement(XmlElement parentElement, TestBrief testBrief)
        {
            // Writes full and half duplex results for each of six speed standards, one child
            // element per standard.
            string tagF = "full";
            string tagH = "half";
            XmlElement xmlSpeed100 = AddChildElement(parentElement, "std1000BaseT");
            AddChildElement(xmlSpeed100, tagF, testBrief.switchPoETest.GetTesterInfomation("std1000BaseTFull"));
            AddChildElement(xmlSpeed100, tagH, testBrief.switchPoETest.GetTesterInfomation("std1000BaseTHalf"));

            XmlElement xmlSpeed10G = AddChildElement(parentElement, "std100BaseTx");
            AddChildElement(xmlSpeed10G, tagF, testBrief.switchPoETest.GetTesterInfomation("std100BaseTxFull"));
            AddChildElement(xmlSpeed10G, tagH, testBrief.switchPoETest.GetTesterInfomation("std100BaseTxHalf"));

            XmlElement xmlSpeed23G = AddChildElement(parentElement, "std10BaseT");
            AddChildElement(xmlSpeed23G, tagF, testBrief.switchPoETest.GetTesterInfomation("std10BaseTFull"));
            AddChildElement(xmlSpeed23G, tagH, testBrief.switchPoETest.GetTesterInfomation("std10BaseTHalf"));

            XmlElement xmlSpeed5G = AddChildElement(parentElement, "std10GBaseT");
            AddChildElement(xmlSpeed5G, tagF, testBrief.switchPoETest.GetTesterInfomation("std10GBaseTFull"));
            AddChildElement(xmlSpeed5G, tagH, testBrief.switchPoETest.GetTesterInfomation("std10GBaseTHalf"));

            XmlElement xmlSpeed1000 = AddChildElement(parentElement, "std2p5GBaseT");
            AddChildElement(xmlSpeed1000, tagF, testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTFull"));
            AddChildElement(xmlSpeed1000, tagH, testBrief.switchPoETest.GetTesterInfomation("std2p5GBaseTHalf"));

            XmlElement xmlSpeed100NB = AddChildElement(parentElement, "std5GBaseT");
            AddChildElement(xmlSpeed100NB, tagF, testBrief.switchPoETest.GetTesterInfomation("std5GBaseTFull"));
            AddChildElement(xmlSpeed100NB, tagH, testBrief.switchPoETest.GetTesterInfomation("std5GBaseTHalf"));
        }
        private void AddTelcoSystemVoltage(XmlElement parentElement, TestBrief testBrief)
        {
            // Writes the voltage of each pair; every V is removed from Number and RawData, while
            // Unit is written as read.
            XmlElement XmlPair12 = AddChildElement(parentElement, "pair12");
            AddChildElement(XmlPair12, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair12").Replace("V", string.Empty));
            AddChildElement(XmlPair12, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair12raw").Replace("V", string.Empty));
            AddChildElement(XmlPair12, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair12Unit"));

            XmlElement XmlPair36 = AddChildElement(parentElement, "pair36");
            AddChildElement(XmlPair36, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair36").Replace("V", string.Empty));
            AddChildElement(XmlPair36, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair36raw").Replace("V", string.Empty));
            AddChildElement(XmlPair36, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair36Unit"));

            XmlElement XmlPair45 = AddChildElement(parentElement, "pair45");
            AddChildElement(XmlPair45, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair45").Replace("V", string.Empty));
            AddChildElement(XmlPair45, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair45raw").Replace("V", string.Empty));
            AddChildElement(XmlPair45, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair45Unit"));

            XmlElement XmlPair78 = AddChildElement(parentElement, "pair78");
            AddChildElement(XmlPair78, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair78").Replace("V", string.Empty));
            AddChildElement(XmlPair78, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair78raw").Replace("V", string.Empty));
            AddChildElement(XmlPair78, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("Pair78Unit"));
            AddChildElement(parentElement, "WireColor", testBrief.telcoPassivePoeTest.GetTesterInfomation("WireColor"));
        }
        private void AddPassivePoeVoltageElement(XmlElement parentElement, TestBrief testBrief)
        {
            // Two pair-group voltages, with the same V removal from Number and RawData.
            XmlElement xmlpair12topair36 = AddChildElement(parentElement, "pair12ToPair36");
            AddChildElement(xmlpair12topair36, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36").Replace("V", string.Empty));
            AddChildElement(xmlpair12topair36, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36raw").Replace("V", string.Empty));
            AddChildElement(xmlpair12topair36, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("pair12topair36Unit"));

            XmlElement xmlpair45topair78 = AddChildElement(parentElement, "pair45ToPair78");
            AddChildElement(xmlpair45topair78, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78").Replace("V", string.Empty));
            AddChildElement(xmlpair45topair78, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78raw").Replace("V", string.Empty));
            AddChildElement(xmlpair45topair78, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("pair45topair78Unit"));
            AddChildElement(parentElement, "WireColor", testBrief.telcoPassivePoeTest.GetTesterInfomation("WireColor"));
        }
        private void AddunexpectedVoltageElement(XmlElement parentElement, TestBrief testBrief)
        {
            // Polarity values and one voltage, with the same V removal from Number and RawData.
            AddChildElement(parentElement, "negative", testBrief.telcoPassivePoeTest.GetTesterInfomation("negative"));
            AddChildElement(parentElement, "positive", testBrief.telcoPassivePoeTest.GetTesterInfomation("positive"));
            XmlElement xmlvoltage = AddChildElement(parentElement, "voltage");
            AddChildElement(xmlvoltage, "Number", testBrief.telcoPassivePoeTest.GetTesterInfomation("voltage").Replace("V", string.Empty));
            AddChildElement(xmlvoltage, "RawData", testBrief.telcoPassivePoeTest.GetTesterInfomation("voltageraw").Replace("V", string.Empty));
            AddChildElement(xmlvoltage, "Unit", testBrief.telcoPassivePoeTest.GetTesterInfomation("Unit"));
        }
        #endregion innder2
        #endregion
    }
}
