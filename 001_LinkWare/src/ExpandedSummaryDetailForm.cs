/*
 * Shows a read-only table of the worst measurements from one test record, one row per measurement,
 * under column headers set in the display language. The constructor only stores the record; all
 * work happens in the Load handler, which sets the header texts, reads the record's brief and
 * sends it to the copper or fiber writer according to its media type. Both writers append rows to
 * the same list view, filling the detail, status, value, limit and margin cells in that fixed
 * order after the first cell. The two column-width handlers keep every column at least 20 pixels
 * wide.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
public partial class ExpandedSummaryDetailForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Record whose brief supplies every row; set once in the constructor and read only when the
    /// form loads.
    /// </summary>
    private TestRecord m_testRecord;
    
    /// <summary>
    /// The record is stored before InitializeComponent, so it is already present when the Load
    /// event (wired up there) fires; a null record would fail only at load time, in GetBrief.
    /// </summary>
    public ExpandedSummaryDetailForm(TestRecord testRec)
    {
        m_testRecord = testRec;
        
        // This call is required by the Windows Form Designer.
        InitializeComponent();
    }

#region events from form controls

    // ---- ---- ---- ---- ---- ---- ---- ---- ---- ---- ---- ---- ---- ----
    private void ExpandedSummaryDetailForm_Load(object sender, System.EventArgs e)
    {
        // Text field assignments are done here in the event handler,
        // instead of in "InitializeComponent", because they use language
        // text variables which may change depending on the Language chosen.
        hdrTests.Text = Txt.TESTS;
        hdrDetail.Text = Txt.TAB_DETAIL;
        hdrStatus.Text = Txt.STATUS;
        hdrLimit.Text = Txt.LIMIT_PNT;
        hdrValue.Text = Txt.VALUE;
        hdrMargin.Text = Txt.MARGIN_PNT;
        
        // With no brief nothing is written and the list stays empty under its headers; media types
        // other than the two handled below also leave it empty.
        ResultBrief brief = m_testRecord.GetBrief();
        if (brief != null)
        {
            if ((brief.MediaType == MediaType.TwistedPair) || (brief.MediaType == MediaType.TwistedPair))
            {
                OutputCopper(brief);
            }
            else if (brief.MediaType == MediaType.Fiber)
            {
                OutputFiber(brief);
            }
        }
    }// end event ExpandedSummaryDetailForm_Load
    
#endregion // end events from form controls

#region miscellaneous non-events

    /// <summary>
    /// Writes one row per test in the brief that has a worst measurement: first cell is test name
    /// with units, then pair and frequency detail, status, measured value, limit and margin. Null
    /// entries in the brief are skipped.
    /// </summary>
    private void OutputCopper(ResultBrief brief)
    {
        if (brief != null)
        {
            foreach (TestBrief testBrief in brief)
            {
                if (testBrief != null)
                {
                    // Only this single worst measurement is shown for each copper test, so a test
                    // with many pairs or frequencies still gives one row.
                    SingleMeasurement measurement = testBrief.GetWorstMeasurement();
                    if (measurement != null)
                    {
                        // For example a test shown as "NEXT" with measurement units "dB" gives the
                        // first cell "NEXT (dB)".
                        string testName = string.Format("{0} ({1})", EnumString.Text(testBrief.TestType), EnumString.Text(measurement.Units));
                        ListViewItem lvi = lvTests.Items.Add(testName);
                        if (lvi != null)
                        {
                            // Despite its name this holds the detail text for the second column,
                            // built from pair and frequency, not a unit label.
                            string units = "";
                            PairID pair = measurement.Pair;
                            // Pair text is added only when the pair is set; if it is not set but a
                            // frequency is, the detail cell starts with ", ".
                            if (pair != PairID.NotSet)
                            {
                                units = string.Format("{0} {1}", Txt.PAIR_PNT, TwistedPairs.PairIdText(pair));
                            }
                            float frequency = measurement.Frequency;
                            // Frequencies at or below 0.0001 count as absent, so a zero frequency
                            // adds nothing; a frequency of 250 adds ", " plus DataString.Text with
                            // precision argument 1, then " MHz".
                            if (frequency > 0.0001)
                            {
                                units += string.Format(", {0} MHz", DataString.Text(frequency, 1));
                            }
                            lvi.SubItems.Add(units);        // units column
                            lvi.SubItems.Add(EnumString.Text(measurement.Status));  // status column
                            // The row colour follows the measurement status through
                            // StatusColor.RedBlack, so the whole row, not just the status cell, is
                            // recoloured.
                            lvi.ForeColor = StatusColor.RedBlack(measurement.Status);
                            lvi.SubItems.Add(DataString.Text(measurement.Measured, false)); // value column
                            lvi.SubItems.Add(DataString.Text(measurement.Limit, false));    // limit column
                            lvi.SubItems.Add(DataString.Text(measurement.Margin, false));   // margin column
                        }
                    }
                    else if (testBrief != null)
                    {
                        // Without a worst measurement, only these two test types still get a row,
                        // carrying the overall test status and an empty detail cell; every other
                        // such test is left out.
                        if ((testBrief.TestType == TestID.LengthCopper) || (testBrief.TestType == TestID.DelaySkew))
                        {
                            ListViewItem lvi = lvTests.Items.Add(EnumString.Text(testBrief.TestType));
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add(EnumString.Text(testBrief.GetTestStatus()));  // status column
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes fiber results in four fixed groups of test IDs, in this order: loss and modal tests,
    /// the two OTDR ends, power tests, then tests shown only by status. A blank row follows each
    /// test of the first three groups that is present, so row order depends on these arrays and not
    /// on the order inside the brief.
    /// </summary>
    private void OutputFiber(ResultBrief brief)
    {
        if (brief != null)
        {
            ListViewItem lvi;
            TestBrief testBrief = null;
            // Loss group: each present test lists all its worst measurements, one row each.
            foreach (TestID testID in new TestID[] { TestID.BEST_REF, TestID.MODAL_BAND })
            {
                testBrief = brief[testID];
                if (testBrief != null)
                {
                    int index = 0;
                    foreach (SingleMeasurement measurement in testBrief.WorstMeasurements)
                    {
                        ++index;
                        string column0 = "";
                        // The first cell labels a multi-row block rather than each row: row 1 gets
                        // the test name, row 2 the status of that row's measurement, row 3 the
                        // test's limit text, and row 4 onward stays empty. A test with two
                        // measurements therefore shows only name and status on the left.
                        switch (index)
                        {
                        case 1:
                            column0 = EnumString.Text(testID);
                            break;
                        case 2:
                            column0 = EnumString.Text(measurement.Status);
                            break;
                        case 3:
                            column0 = testBrief.Limit;
                            break;
                        }
                        lvi = lvTests.Items.Add(column0);
                        bool lengthFlag = false;
                        string units = "";
                        // The measurement type byte is matched against the loss test's measurement
                        // kinds; an unmatched kind leaves the detail cell empty but still fills
                        // the other cells.
                        switch (measurement.MeasurementType)    // columns 1, 4, 5 and 6
                        {
                        case (byte) LossTest.MsmtType.Loss:
                            units = string.Format("{0} (dB)", EnumString.Text(LossTest.MsmtType.Loss));    // Loss
                            float wavelength = measurement.Wavelength;
                            if (wavelength > 0.0001)
                            {
                                // F0 rounds to a whole number of nanometres, so 1310.4 is shown as
                                // ", 1310 nm".
                                units += string.Format(", {0:F0} nm", wavelength);    // wavelength
                            }
                            break;
                        case (byte) LossTest.MsmtType.Length:
                            units = string.Format("{0} ({1})", EnumString.Text(LossTest.MsmtType.Length), UnitMgr.LengthUnitsString());    // Length
                            // Marks this row so that value, limit and margin below go through
                            // UnitMgr.LengthParam, matching the length unit label written into the
                            // detail cell.
                            lengthFlag = true;
                            break;
                        case (byte) LossTest.MsmtType.PropDelay:
                            units = string.Format("{0} (ns)", EnumString.Text(LossTest.MsmtType.PropDelay));    // Delay
                            break;
                        }
                        lvi.SubItems.Add(units);
                        lvi.SubItems.Add(EnumString.Text(measurement.Status));  // status column
                        MeasParam param = null;
                        string paramString = "";
                        if (lengthFlag)
                        {
                            param = UnitMgr.LengthParam(measurement.Measured);
                        }
                        else
                        {
                            param = measurement.Measured;
                        }
                        // The null check is made through a cast to Param; when it fails the cell
                        // is written as an empty string so later cells stay in their columns.
                        if ((Param)param != null)
                        {
                            paramString = DataString.Text(param, false);
                        }
                        lvi.SubItems.Add(paramString);  // value column
                        // Reset so a null limit does not reuse the value text from the cell
                        // before.
                        paramString = "";
                        if (lengthFlag)
                        {
                            param = UnitMgr.LengthParam(measurement.Limit);
                        }
                        else
                        {
                            param = measurement.Limit;
                        }
                        if ((Param)param != null)
                        {
                            paramString = DataString.Text(param, false);
                        }
                        lvi.SubItems.Add(paramString);  // limit column
                        paramString = "";
                        if (lengthFlag)
                        {
                            param = UnitMgr.LengthParam(measurement.Margin);
                        }
                        else
                        {
                            param = measurement.Margin;
                        }
                        if ((Param)param != null)
                        {
                            paramString = DataString.Text(param, false);
                        }
                        lvi.SubItems.Add(paramString);  // margin column
                    }
                    // Blank separator row after each present test; lvi is reassigned only to hold
                    // this row.
                    lvi = lvTests.Items.Add("");
                }
            }
            // OTDR group, End2 before End1, laid out the same way as the loss group but matched
            // against the OTDR measurement kinds.
            foreach (TestID testID in new TestID[] { TestID.OtdrEnd2, TestID.OtdrEnd1 })
            {
                testBrief = brief[testID];
                if (testBrief != null)
                {
                    int index = 0;
                    foreach (SingleMeasurement measurement in testBrief.WorstMeasurements)
                    {
                        ++index;
                        string column0 = "";
                        switch (index)
                        {
                        case 1:
                            column0 = EnumString.Text(testID);
                            break;
                        case 2:
                            column0 = EnumString.Text(measurement.Status);
                            break;
                        case 3:
                            column0 = testBrief.Limit;
                            break;
                        }
                        lvi = lvTests.Items.Add(column0);
                        bool lengthFlag = false;
                        string units = "";
                        switch (measurement.MeasurementType)    // columns 1, 4, 5 and 6
                        {
                        case (byte) OtdrTest.OtdrMsmtType.LossEvent:
                        case (byte) OtdrTest.OtdrMsmtType.Reflectance:
                            // Both loss events and reflectance share this branch; the byte is cast
                            // back to the OTDR kind so its own name labels the row, with the
                            // measurement's units in brackets.
                            OtdrTest.OtdrMsmtType otdrType = (OtdrTest.OtdrMsmtType) measurement.MeasurementType;
                            units = string.Format("{0} ({1})", EnumString.Text(otdrType), EnumString.Text(measurement.Units));
                            float wavelength = measurement.Wavelength;
                            if (wavelength > 0.0001)
                            {
                                units += string.Format(", {0:F0} nm", wavelength);    // wavelength
                            }
                            break;
                        case (byte) OtdrTest.OtdrMsmtType.Length:
                            units = string.Format("{0} ({1})", EnumString.Text(OtdrTest.OtdrMsmtType.Length), UnitMgr.LengthUnitsString());    // Length
                            lengthFlag = true;
                            break;
                        }
                        lvi.SubItems.Add(units);
                        lvi.SubItems.Add(EnumString.Text(measurement.Status));  // status column
                        MeasParam param = null;
                        string paramString = "";
                        if (lengthFlag)
                        {
                            param = UnitMgr.LengthParam(measurement.Measured);
                        }
                        else
                        {
                            param = measurement.Measured;
                        }
                        if ((Param)param != null)
                        {
                            paramString = DataString.Text(param, false);
                        }
                        lvi.SubItems.Add(paramString);  // value column
                        paramString = "";
                        if (lengthFlag)
                        {
                            param = UnitMgr.LengthParam(measurement.Limit);
                        }
                        else
                        {
                            param = measurement.Limit;
                        }
                        if ((Param)param != null)
                        {
                            paramString = DataString.Text(param, false);
                        }
                        lvi.SubItems.Add(paramString);  // limit column
                        paramString = "";
                        if (lengthFlag)
                        {
                            param = UnitMgr.LengthParam(measurement.Margin);
                        }
                        else
                        {
                            param = measurement.Margin;
                        }
                        if ((Param)param != null)
                        {
                            paramString = DataString.Text(param, false);
                        }
                        lvi.SubItems.Add(paramString);  // margin column
                    }
                    lvi = lvTests.Items.Add("");
                }
            }
            // Power group: each worst measurement is first passed to UnitMgr.PowerMeasurement and
            // a null result is skipped without adding a row, though the counter has already
            // advanced.
            foreach (TestID testID in new TestID[] { TestID.PowerEnd1, TestID.NOT_POWER })
            {
                testBrief = brief[testID];
                if (testBrief != null)
                {
                    int index = 0;
                    foreach (SingleMeasurement measurement in testBrief.WorstMeasurements)
                    {
                        ++index;
                        SingleMeasurement msmt = UnitMgr.PowerMeasurement(measurement);
                        if (msmt != null)
                        {
                            string column0 = "";
                            // Only the first measurement gets the test name and units, so if the
                            // first conversion returns null, no row of this test carries the name.
                            if (index == 1)
                            {
                                column0 = string.Format("{0} ({1})", EnumString.Text(testID), EnumString.Text(msmt.Units));
                            }
                            lvi = lvTests.Items.Add(column0);
                            string column1 = "";
                            float wavelength = msmt.Wavelength;
                            if (wavelength > 0.0001)
                            {
                                column1 = string.Format("{0:F0} nm", wavelength);    // wavelength
                            }
                            lvi.SubItems.Add(column1);
                            // The status cell is left empty and no limit or margin cells are
                            // added, so power rows have four cells, not six.
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add(DataString.Text(msmt.Measured, false));  // value column
                        }
                    }
                    // The separator is added even when every conversion returned null, giving a
                    // lone blank row.
                    lvi = lvTests.Items.Add("");
                }
            }
            // Status-only group: each present test gets one row with its name, an empty detail
            // cell and the overall test status, in this array's order, and no trailing blank row.
            foreach (TestID testID in new TestID[] { TestID.SCR_SETTING, TestID.SCR_IL_DIFFERENTIAL, TestID.SCR_LENGTH_DIFFERENTIAL, TestID.INSPECTION, TestID.FIBER_POLARITY, TestID.TEST_CONFIGURATION, TestID.LengthCopper })
            {
                testBrief = brief[testID];
                if (testBrief != null)
                {
                    lvi = lvTests.Items.Add(EnumString.Text(testID));
                    lvi.SubItems.Add("");
                    lvi.SubItems.Add(EnumString.Text(testBrief.GetTestStatus()));  // status column
                }
            }
        }
    }

#endregion // end miscellaneous methods

#region ListView handlers

    /// <summary>
    /// Cancelling keeps a drag from shrinking a column below 20 pixels, so a column cannot be
    /// dragged out of sight; widths of 20 or more pass unchanged.
    /// </summary>
    private void lvTests_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
    {
        if (e.NewWidth < 20)
        {
                e.Cancel = true;
        }
    }

    /// <summary>
    /// Runs after each width change and forces any column found narrower than 20 back to exactly
    /// 20, which backs up the cancel in the handler above.
    /// </summary>
    private void lvTests_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        int index = e.ColumnIndex;
        if (lvTests.Columns[index].Width < 20)
        {
                // This shouldn't happen, because we cancelled the column width change if it went below 20,
                // but it seems to anyway with some regularity.  Much quicker to check and just set it
                // here than to table the idea.
                lvTests.Columns[index].Width = 20;
        }
    }
#endregion // end ListView handlers
}// end public partial class ExpandedSummaryDetailForm : System.Windows.Forms.Form
}// end namespace LinkWare
