/*
 * Builds the loss-test part of an autotest report page. It makes a results table with loss,
 * propagation delay and length, then a one-column table of test setup details. LossResults handles
 * a standard loss test and can leave out repeated content by comparing against the previous test.
 * MpoLossResults does the same for an MPO test seen from one fiber end, and adds a connector
 * layout picture. Both place tables on the shared m_page with the shared pens, fonts and brushes,
 * and fill the results table before calling AutoTextFit. Rows are appended in display order, so
 * the order of blocks in the code is their order on the page.
 */
namespace LinkWare {
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TextLib;

using TesterInterfaceBase;
using Svg;

public partial class RepGenAutotest : ReportGenerator {

  /// <summary>
  /// Renders one loss test. prevTest is the test shown before this one, or null. When it is given,
  /// unchanged length results and unchanged setup parameters are left out. Returns early, leaving
  /// the page untouched, when test is null or the page cannot supply a table.
  /// </summary>
  private void LossResults(LossTest test, LossTest prevTest) {
    if (test == null) {
      return;
    }

    // Create Loss / Length result table
    //
    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
    // NewTable can return null; returning here also skips the setup table.
    if (tbl == null) {
      return;
    }
    tbl.DefaultBorders(m_borderPen, true, false, false);
    tbl.DefaultCellMargins(0.05f, 0, ReportUnits.Inches);
    tbl.DefaultTextFont = m_arialSmall;
    // Three columns: labels, the first wavelength's values (right-aligned), and the second
    // wavelength's values with their own left margin and line border.
    tbl.NewColumn(1.35f, ReportUnits.Inches);
    tbl.NewColumn(0.6f, ReportUnits.Inches);
    tbl.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
    tbl.NewColumn(0.6f, ReportUnits.Inches);
    tbl.Column[2].SetLeftMargin(0.07f, ReportUnits.Inches);
    tbl.Column[2].SetLineBorder(m_borderPen, false, true);
    tbl.Column[2].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

    int curRowIdx = 0;

    SingleMeasurement prop  = test.PropDelay;
    SingleMeasurement len   = test.LengthMeasurement;
    bool               doLen = true;

    // Length rows are shown unless both propagation delay and length are absent. When a previous
    // test exists, they are also hidden if both are present and each IsSameAs its previous
    // counterpart.
    if (prop == null && len == null) {
      doLen = false; // Don't show length result table if both test types were turned off
    }
    else if (prevTest != null) {
      // See if test types changed compared to previous test that was showing prop and length table too
      SingleMeasurement prevProp = prevTest.PropDelay;
      SingleMeasurement prevLen  = prevTest.LengthMeasurement;
      // Before the comparison, the current test types are written onto the previous test's
      // measurements, using NotSet where the current one is missing. This changes the objects held
      // by prevTest.
      if (prevProp != null) {
        prevProp.TestType = prop  == null ? TestID.NotSet : prop.TestType;
      }
      if (prevLen != null) {
        prevLen.TestType  = len   == null ? TestID.NotSet : len.TestType;
      }

      // If only one of the two measurements is present, doLen stays true and the length rows are
      // printed even when unchanged.
      if (prop != null && prop.IsSameAs(prevProp) &&
          len  != null && len.IsSameAs(prevLen))  {
        doLen = false;
      }
    }

    // Fill table
    //
    FillLossResultTable(tbl, test, doLen);
    // Runs after filling, once every row and cell text of the results table exists.
    tbl.AutoTextFit();

    // Show test setup info under main table
    //
    if (prevTest == null || !test.IsSameTestParamsAs(prevTest)) {
      tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
      if (tbl == null) {
        return;
      }

      tbl.DefaultTextFont = m_arialSmall;
      // A single column spanning the width still available on the page.
      float w = m_page.AvailableWidth();
      tbl.NewColumn(w, ReportUnits.ReportPageUnits);
      tbl.Column[0].SetLeftMargin(0.1f, ReportUnits.Inches);

      // A value of -1 means the count is not set, while zero is still printed. The adapter count
      // is skipped when IsSystimax is set, since those tests list their connector counts at the
      // end instead.
      int adapters = test.Adapters;
      if (!test.IsSystimax && adapters > -1) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.NUMADAPT_PNT, adapters));
      }
      int splices = test.Splices;
      if (splices > -1) {
        curRowIdx = tbl.NewRow();
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.NUMSPLICES_PNT, splices));
      }
      // Jumper type and connector type are alternatives. Connector type is printed only when there
      // is no jumper type, and never when IsSystimax is set.
      string jumpType = test.JumperType;
      if (!String.IsNullOrEmpty(jumpType)) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.JUMPER_TYPE, jumpType));
      } else {
        string conType = test.ConnectorType;
        if (!String.IsNullOrEmpty(conType) && !test.IsSystimax) {
          curRowIdx = tbl.NewRow();
          tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.CONNECTOR_TYPE, conType));
        }
      }

      string lenUnits = string.Format("({0})", UnitMgr.LengthUnitsString());
      // One row per jumper length, numbered from 1. The units come from UnitMgr and each value is
      // converted with LengthParam, so two lengths give rows ending "1 (units): value" and "2
      // (units): value".
      for (int i = 0; i < test.JumperLength.Count; i++) {
        curRowIdx = tbl.NewRow();
        string measStr = DataString.Text(UnitMgr.LengthParam(test.JumperLength[i]), false);
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}{1} {2}: {3}", Txt.JUMPER_LEN, i+1, lenUnits, measStr));
      }

      if (test.TestPolarity != Polarity.None) {
        curRowIdx = tbl.NewRow();
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.POLARITY, EnumString.Text(test.TestPolarity)));
      }

      // The reference date is taken from the first loss measurement only. No row is added if that
      // measurement is missing or its date equals DateTimeNotSet.
      SingleMeasurement reflMsmt = test.GetLossMsmt(0);
      DateTime refDate = reflMsmt != null ? reflMsmt.LossReferenceDate : LwDataDate.DateTimeNotSet;
      if (refDate != LwDataDate.DateTimeNotSet) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.REFERENCE_DATE, LWDate.DateTimeString(refDate)));
      }

      if (test.TestMethod != LossTest.Method.None) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(EnumString.Text(test.TestMethod));
      }

      // One row per connector type whose count is above zero; zero and negative counts add
      // nothing.
      if (test.IsSystimax) {
        if (test.NumStScConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.ST_OR_SC, test.NumStScConnectors));
        }
        if (test.NumLcConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.LC, test.NumLcConnectors));
        }
        if (test.NumLcLowLossConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.LC_LL, test.NumLcLowLossConnectors));
        }
        if (test.NumLcUltraLowLossConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.LC_ULL, test.NumLcUltraLowLossConnectors));
        }
        if (test.NumMpoConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.MPO, test.NumMpoConnectors));
        }
        if (test.NumMpoLowLossConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.MPO_LL, test.NumMpoLowLossConnectors));
        }
        if (test.NumMpoUltraLowLossConnectors > 0) {
          curRowIdx = tbl.NewRow();
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.MPO_ULL, test.NumMpoUltraLowLossConnectors));
        }
      }
    }
  }

  /// <summary>
  /// Renders one MPO loss test seen from fiber end `end`. There is no previous-test comparison, so
  /// both tables are built whenever the page supplies them. Returns early when test is null or no
  /// table is available.
  /// </summary>
  private void MpoLossResults(MpoLossTest test, FiberEnd end) {
    if (test == null) {
      return;
    }

    // Create Loss / Length result table
    //
    ReportTable tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
    if (tbl == null) {
      return;
    }
    tbl.DefaultBorders(m_borderPen, true, false, false);
    tbl.DefaultCellMargins(0.05f, 0, ReportUnits.Inches);
    tbl.DefaultTextFont = m_arialSmall;

    tbl.NewColumn(1.35f, ReportUnits.Inches);
    // The value column is 0.8 in wide here, against 0.6 in LossResults.
    tbl.NewColumn(0.8f, ReportUnits.Inches);
    tbl.Column[1].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;
    tbl.NewColumn(0.6f, ReportUnits.Inches);
    tbl.Column[2].SetLeftMargin(0.07f, ReportUnits.Inches);
    tbl.Column[2].SetLineBorder(m_borderPen, false, true);
    tbl.Column[2].HorizontalAlignment = ReportTableColumn.HorizontalAlign.Right;

    int curRowIdx = 0;

    SingleMeasurement prop  = test.PropDelay;
    SingleMeasurement len   = test.LengthMeasurement;
    bool               doLen = true;

    // Without a previous test, this is the only case that hides the length rows.
    if (prop == null && len == null) {
      doLen = false; // Don't show length result table if both test types were turned off
    }

    // Fill table
    //
    FillMpoLossResultTable(tbl, test, doLen);
    tbl.AutoTextFit();

    // Show test setup info under main table
    //
    if (test != null) {
      tbl = m_page.NewTable(ReportPageStrip.Corner.TopLeft, true);
      if (tbl == null) {
        return;
      }

      tbl.DefaultTextFont = m_arialSmall;
      float w = m_page.AvailableWidth();
      tbl.NewColumn(w, ReportUnits.ReportPageUnits);
      tbl.Column[0].SetLeftMargin(0.1f, ReportUnits.Inches);

      // The adapter row shows NumMpoConnectors and the splice row shows NumStScConnectors. A value
      // of -1 suppresses either row.
      int adapters = test.NumMpoConnectors;
      if (adapters > -1) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.NUMADAPT_PNT, adapters));
      }
      int splices = test.NumStScConnectors;
      if (splices > -1) {
        curRowIdx = tbl.NewRow();
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.NUMSPLICES_PNT, splices));
      }
      string jumpType = test.JumperType;
      if (!String.IsNullOrEmpty(jumpType)) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.JUMPER_TYPE, jumpType));
      } else {
        // When there is no jumper type, a link configuration row is always added: connector type,
        // fiber count, then the pinned or unpinned word. Pinned wording needs a non-empty
        // connector type, IsSystimax unset and Pinned true. Every other case, including an empty
        // connector type, gets the unpinned wording.
        string conType = test.ConnectorType;
        int fiberCount = test.NumberOfFibers;
        bool pin = test.Pinned;
        if (!String.IsNullOrEmpty(conType) && !test.IsSystimax && pin) {
          curRowIdx = tbl.NewRow();
          tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;

          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.LINK_CONFI, conType + " " + fiberCount.ToString() + " " + Txt.PINNED));

        } else
        {
          curRowIdx = tbl.NewRow();
          tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
          tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.LINK_CONFI, conType + " " + fiberCount.ToString() + " " + Txt.UNPINNED));
        }
      }

      string lenUnits = string.Format("({0})", UnitMgr.LengthUnitsString());
      for (int i = 0; i < test.JumperLength.Count; i++) {
        curRowIdx = tbl.NewRow();
        string measStr = DataString.Text(UnitMgr.LengthParam(test.JumperLength[i]), false);
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}{1} {2}: {3}", Txt.JUMPER_LEN, i+1, lenUnits, measStr));
      }

      // Here the reference date comes from GetLossMsmt(1, 0) rather than the first loss
      // measurement.
      SingleMeasurement reflMsmt = test.GetLossMsmt(1, 0);
      DateTime refDate = reflMsmt != null ? reflMsmt.LossReferenceDate : LwDataDate.DateTimeNotSet;
      if (refDate != LwDataDate.DateTimeNotSet) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.REFERENCE_DATE, LWDate.DateTimeString(refDate)));
      }

      if (test.TestMethod != MpoLossTest.Method.None) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(EnumString.Text(test.TestMethod));
      }

      // The counter row reads "current/end", for example "3/10". It appears only when the counter
      // is enabled and both values are above -1.
      int currentValue = test.TestCounterCurrentValue;
      int endValue     = test.TestCounterEndValue;
      if (currentValue > -1 && endValue > -1 && test.IsEnabledCounter) {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.TRC_TEST_COUNT, currentValue.ToString() + "/" + endValue.ToString()));
      }

      if (test.TestTimerEndValue > -1 && test.TestTimerCurrentValue > -1 && test.IsEnabledTimer)
      {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        // Time left is clamped at zero. With end 60 and current 45 it shows "15 min"; with current
        // 70 it shows "0 min" rather than a negative number.
        int time_Left = Math.Max(0, test.TestTimerEndValue - test.TestTimerCurrentValue);
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.TIME_LEFT, time_Left.ToString() + " min"));
      }

        // Any end other than End1 is labelled End 2.
        if (end == FiberEnd.End1)
      {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.MAIN_LOCATION, "End 1"));  
      }
      else
      {
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0} {1}", Txt.MAIN_LOCATION, "End 2"));
      }

      MpoLossTest.Mode configuration = test.TestConfig;
      if (configuration != MpoLossTest.Mode.None)
      {
        curRowIdx = tbl.NewRow();
        // The configuration enum is formatted by its name, not through EnumString.
        tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.CONFIGURATION, configuration));
      }


        // MPO column info
        curRowIdx = tbl.NewRow();
        // The row added just before this one stays empty as a spacer; this one holds the bold
        // heading built from CONNECTOR_TYPE.
        curRowIdx = tbl.NewRow();
        tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
        tbl.Cell[curRowIdx, 0].OverrideDefaultFont(m_arialSmallBold);
        tbl.Cell[curRowIdx, 0].SetText(string.Format(Txt.CONNECTOR_TYPE));

        // The byte constants are widened to int when compared with the counts, so they behave like
        // 16 and 12.
        const byte byte16 = 16;
        const byte byte12 = 12;

        int noFiber = test.NumberOfFibers;
        string fiberPattern = test.GetFiberPatternType();

        // A fiber count of -1 skips both the layout label and the picture.
        if (noFiber > -1) {
          curRowIdx = tbl.NewRow();
          tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;

          // Special cases depend on both total fibers and fibers tested. For 8-of-12 and 16-of-24,
          // the pattern string "fibers-inner" picks the inner label, and any other pattern value
          // gives the outer one. All other combinations fall through to the switch on total count.
          // For example, 24 total with 20 tested gives "20 fibers (2x12)", while 24 total with 24
          // tested reaches the switch and also gives "(2x12)".
          if ((noFiber == byte12) && (test.NumberOfFibersTested == 8))
          {
            if (fiberPattern == "fibers-inner" )
            {
              tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers-inner (1x12)");
            }
            else
            {
              tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers-outer (1x12)");
            }
          }
          else if ((noFiber == byte12) && (test.NumberOfFibersTested == 10))
          {
            tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (1x12)");
          }
          else if ((noFiber == 24) && (test.NumberOfFibersTested == byte16))
          {
            if (fiberPattern == "fibers-inner")
            {
              tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers-inner (2x12)");
            }
            else
            {
              tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers-outer (2x12)");
            }
          }
          else if ((noFiber == 24) && (test.NumberOfFibersTested == 20))
          {
             tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (2x12)");
          }
          else
          {
            // A total count not listed here gets no label text, so its row stays empty.
            switch (noFiber)
              {
                case 8:
                  tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (1x8)");
                  break;
                case 12:
                  tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (1x12)");
                  break;
                case 16:
                  tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (1x16)");
                  break;
                case 24:
                  tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (2x12)");
                  break;
                case 32:
                  tbl.Cell[curRowIdx, 0].SetText(test.NumberOfFibersTested.ToString() + " fibers (2x16)");
                  break;
                default:
                  break;
              }
          }
          // The picture goes into this row; the extra NewRow after it leaves an empty row below
          // the picture.
          curRowIdx = tbl.NewRow();
          tbl.NewRow();

          byte[] mpo = null;

          // This chain mirrors the label chain above and must match it so label and picture agree.
          // A layout added to one needs the same case in the other. An unmatched count leaves mpo
          // null and no picture is drawn.
          if ((noFiber == byte12) && (test.NumberOfFibersTested == 8)) // 1x12 8 fibers
          {
            mpo = fiberPattern == "fibers-inner" 
              ? Properties.Resources.mpo_1x12_8a
              : Properties.Resources.mpo_1x12_8b;
          }
          else if ((noFiber == 12) && (test.NumberOfFibersTested == 10)) // 1x12 10 fibers
          {
            mpo = Properties.Resources.mpo_1x12_10;
          }
          else if ((noFiber == 24) && (test.NumberOfFibersTested == 16)) // 2x12 16 fibers
          {
            mpo = fiberPattern == "fibers-inner"
              ? Properties.Resources.mpo_2x12_161
              : Properties.Resources.mpo_2x12_16_b;
          }
          else if ((noFiber == 24) && (test.NumberOfFibersTested == 20)) // 2x12 20 fibers
          {
            mpo = Properties.Resources.mpo_2x12_201;
          }
          else
          {
            switch (noFiber)
            {
              case 8:
                mpo = Properties.Resources.mpo_1x81;
                break;
              case 12:
                mpo = Properties.Resources.mpo_1x12_12;
                break;
              case 16:
                mpo = Properties.Resources.mpo_1x161;
                break;
              case 24:
                mpo = Properties.Resources.mpo_2x12_3; // 2x12
                break;
              case 32:
                mpo = Properties.Resources.mpo_2x161;
                break;
              default:
                break;
            }
          }

          // SvgDocument.Open is given a path here, so the embedded SVG bytes go through a file
          // from GetTempFileName. The file is deleted after Draw has rendered the bitmap.
          if (mpo != null)
          {
            // Create temp file
            string svgFilePath = Path.GetTempFileName();

            // Save the image as a temp file
            File.WriteAllBytes(svgFilePath, mpo);

            // Load the temp svg image
            SvgDocument svgDoc = SvgDocument.Open(svgFilePath);

            // Save the svg image as bitmap
            Bitmap img = svgDoc.Draw();

            // Delete the temp file after loading
            File.Delete(svgFilePath);

            if (img != null)
            {

              int MPO_img_width = 150;
              int MPO_img_height = 50;

              // The render is scaled to a fixed 150x50 pixels whatever its own aspect, and the
              // full-size bitmap is disposed because only the scaled copy is kept.
              Bitmap Mpo_pic = new Bitmap(img, new Size(MPO_img_width, MPO_img_height));

              img.Dispose();

              // Adds 0.1 in above and below the picture row.
              tbl.Row[curRowIdx].VerticalAlignment = ReportTableRow.VerticalAlign.Top;
              tbl.Row[curRowIdx].SetTopMargin(0.1f, ReportUnits.Inches);
              tbl.Row[curRowIdx].SetBottomMargin(0.1f, ReportUnits.Inches);

              tbl.Cell[curRowIdx, 0].SetImage(Mpo_pic);   
            }
          }
        }

        // Same connector-count rows as LossResults: one per type with a count above zero.
        if (test.IsSystimax) 
        {
          if (test.NumStScConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.ST_OR_SC, test.NumStScConnectors));
          }
          if (test.NumLcConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.LC, test.NumLcConnectors));
          }
          if (test.NumLcLowLossConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.LC_LL, test.NumLcLowLossConnectors));
          }
          if (test.NumLcUltraLowLossConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.LC_ULL, test.NumLcUltraLowLossConnectors));
          }
          if (test.NumMpoConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.MPO, test.NumMpoConnectors));
          }
          if (test.NumMpoLowLossConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.MPO_LL, test.NumMpoLowLossConnectors));
          }
          if (test.NumMpoUltraLowLossConnectors > 0) {
            curRowIdx = tbl.NewRow();
            tbl.Cell[curRowIdx, 0].SetText(string.Format("{0}: {1}", Txt.MPO_ULL, test.NumMpoUltraLowLossConnectors));
          }
        }
    }
  }

  /// <summary>
  /// Fills the three-column results table made by LossResults. It writes an optional propagation
  /// delay and length block, then a loss block with one value column per wavelength. Does nothing
  /// if either argument is null.
  /// </summary>
  void FillLossResultTable(ReportTable tbl, LossTest test, bool showLength) {
    if (tbl == null || test == null) {
      return;
    }
    int row = 0;

    // Show Prop Delay and length
    //
    if (showLength) {
      // Index 0 is propagation delay, shown in ns as measured. Index 1 is length, converted to
      // display units with UnitMgr.LengthParam. The enters array marks manual entry only for
      // length.
      SingleMeasurement [] tests = { test.PropDelay, test.LengthMeasurement };
      String [] testLabels = {
        string.Format("{0} {1}", Txt.PROPAGATION_DELAY_PNT, Txt.NS_PARENS),
        string.Format("{0} {1}", Txt.LEN_CHOICE_PNT, UnitMgr.LengthUnitsString()),
        
      };
      bool [] enters    = { false, test.LengthManuallyEntered };
      
      bool nl = false;

      for (int i=0; i<2; i++) {
        SingleMeasurement msmt = tests[i];

        // A measurement is skipped if it is null, lacks a valid measurement or status, or formats
        // to an empty string.
        if (msmt != null && msmt.HasValidMeasurementOrStatus) {
          string valStr = DataString.Text(i == 0 ? msmt.Measured : UnitMgr.LengthParam(msmt.Measured), false);
          if (!string.IsNullOrEmpty(valStr)) {
            row = tbl.NewRow();
            tbl.Cell[row, 0].SetText(testLabels[i]);

            // A manually entered length gets " *" after its value and a footnote row below.
            if (enters[i])
              valStr += " *";
            tbl.Cell[row, 1].SetText(valStr);

            ResultStatus status = msmt.Status;
            // A NotSet status leaves the status cell empty; Fail is drawn in red.
            if (status != ResultStatus.NotSet) {
              tbl.Cell[row, 2].OverrideDefaultHorzAlign(ReportTableColumn.HorizontalAlign.Left);
              if (status == ResultStatus.Fail) {
                tbl.Cell[row, 2].OverrideDefaultTextBrush(m_redBrush);
              }
              tbl.Cell[row, 2].SetText(" " + EnumString.Text(status));
            }

            // nl records that the last printed measurement ended without a limit row. A limit row
            // resets it, so the spacer after the loop is added only when the block ended on a
            // value row.
            nl = true;

            MeasParam limit = msmt.Limit;
            if (limit != null) {
              // The length limit is converted to the same units as the length value.
              if (i == 1) {
                limit = UnitMgr.LengthParam(limit);
              }
              row = tbl.NewRow();
              tbl.Cell[row, 0].SetText(string.Format("   {0} {1}", Txt.LIMIT_PNT, DataString.Text(limit, false)));
              nl = false;
            }

            if (enters[i]) {
              row = tbl.NewRow();
              tbl.Cell[row, 0].SetText(string.Format("   * {0}", Txt.MANUAL_ENTRY));
            }
          }
        }
      }

      if (nl) {
        tbl.NewRow();  // Write 'Limit' line (and 'Entered' line) on next row
      }
    }

    // Show Loss
    //
    bool  showMax = false;
    bool  showMin = false;
    // CheckLossLimitInfo sets the two flags that decide which rows appear. With both set, the rows
    // are labelled max and min. With only showMax set, they use the plain LIMIT and MARGIN labels.
    // showMin alone adds only the min rows.
    test.CheckLossLimitInfo(ref showMax, ref showMin);

    // The two loss measurements are shown side by side. The first one with a non-zero wavelength
    // goes in column 1 and creates the labelled rows. The next one reuses those rows in column 2,
    // starting at topRow. A zero wavelength is skipped, so if the first is skipped the second
    // takes column 1.
    SingleMeasurement [] resultMsmtArray = { test.GetLossMsmt(0), test.GetLossMsmt(1) };

    bool firstTest = true;
    int topRow = row+1;
    for (int i=0; i<2; i++) {
      SingleMeasurement msmt = resultMsmtArray[i];

      if (msmt != null) {
        float wavelength = msmt.Wavelength;
        if (wavelength != 0) {
          
          int col = 0;

          // row is tracked by hand. For the first test each increment is paired with a NewRow, so
          // the index written matches the appended row. The second test only writes into existing
          // rows and relies on the same shared showMax and showMin layout. With showMax only, rows
          // from topRow r are: wavelength r, result r+1, loss r+2, limit r+3, margin r+4, blank
          // r+5, reference r+6.
          if (firstTest) {
            col = 1;
            row = tbl.NewRow();
            topRow = row;
          }
          else {
            col = 2;
            row = topRow;
          }

          tbl.Cell[row, col].SetText(DataString.Text(wavelength, 0, MeasUnits.Nm));
          row++;

          if (firstTest) {
            tbl.NewRow();
            tbl.Cell[row, 0].SetText(Txt.RESULT_PNT);
          }
          ResultStatus status = msmt.Status;
          // A Fail status is drawn in red in the value column as well as being printed.
          if (status == ResultStatus.Fail) {
            tbl.Cell[row, col].OverrideDefaultTextBrush(m_redBrush);
          }
          tbl.Cell[row, col].SetText(EnumString.Text(status));
          row++;

          if (firstTest) {
            tbl.NewRow();
            tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.LOSS_PNT, Txt.PARENS_DB));
          }
          MeasParam measured = msmt.Measured;
          tbl.Cell[row, col].SetText(DataString.Text(measured, false));
          if (showMax) {
            row++;
            if (firstTest) {
              tbl.NewRow();
              if (showMin) {
                tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.LIMIT_MAX, Txt.PARENS_DB));
              }
              else {
                tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.LIMIT_PNT, Txt.PARENS_DB));
              }
            }
            MeasParam limitHi = msmt.LimitHi;
            tbl.Cell[row, col].SetText(DataString.Text(limitHi, false));
            row++;
            if (firstTest) {
              tbl.NewRow();
              if (showMin) {
                tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.MARGIN_MAX, Txt.PARENS_DB));
              }
              else {
                tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.MARGIN_PNT, Txt.PARENS_DB));
              }
            }
            MeasParam marginHi = msmt.MarginHi;
            tbl.Cell[row, col].SetText(DataString.Text(marginHi, false));
          }

          if (showMin) {
            row++;

            if (firstTest) {
              tbl.NewRow();
              tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.LIMIT_MIN, Txt.PARENS_DB));
            }
            MeasParam limitLo = msmt.LimitLo;
            tbl.Cell[row, col].SetText(DataString.Text(limitLo, false));
            row++;

            if (firstTest) {
              tbl.NewRow();
              tbl.Cell[row, 0].SetText(string.Format("{0} {1}", Txt.MARGIN_MIN, Txt.PARENS_DB));
            }
            MeasParam marginLo = msmt.MarginLo;
            tbl.Cell[row, col].SetText(DataString.Text(marginLo, false));
          }
          // Leaves one empty row between the limit and margin rows and the reference level row.
          row++;

          if (firstTest) {
            tbl.NewRow();
          }

          row++;

          if (firstTest) {
            tbl.NewRow();
            tbl.Cell[row, 0].SetText(string.Format("{0} ({1})", Txt.REFERENCE_PNT, Txt.DBM));
          }
          // The reference level is shown in dBm, the last row of each wavelength's column.
          MeasParam refLevel = msmt.LossReference;
          tbl.Cell[row, col].SetText(DataString.Text(refLevel, false));
          firstTest = false;
        }
      }
    }
  }

}

}
