/*
 * Builds the tables and image rows of the graphical copper, switch and PoE report pages from a
 * test brief's key/value results. GraphicalCopperLinkIQTest takes the first brief of the current
 * record and branches on the record's test type to a cable, switch or telco loader. The table
 * builders fill tables handed to them, except the PoE builder, which creates its own strip,
 * container and table. Each builder sets table defaults and adds all columns before it adds rows.
 * Cells are then filled through AddDataToTable and through direct Cell writes, some of which use
 * the shared row member. Values come from GetTesterInfomation lookups by string key, and
 * left-padding spaces serve as indentation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinkWare.Properties;

namespace LinkWare
{
  public partial class RepGenAutotest : ReportGenerator
  {
    /// <summary>
    /// Decides whether a status reads as passing. The localized FAIL text gives false and the
    /// localized PASS text gives true, both matched after trimming and ignoring case. Any other
    /// status is true unless its lowercase, untrimmed form is exactly "fail". So an empty string
    /// gives true, and " FAIL " gives true when the localized word differs from it.
    /// </summary>
    public bool StatusBrush(string status)
    {
      if (status.Trim().ToLower() == TextLib.Txt.FAIL.ToLower())
        return false;
      if (status.Trim().ToLower() == TextLib.Txt.PASS.ToLower())
        return true;
      return status.ToLower() != "fail";
    }

    /// <summary>
    /// Fills a three-column wire map table with three parts: a first row with the wire map result
    /// and its color scheme, a merged row with the remote ID, and four blank rows after it. The
    /// result cell is red when StatusBrush rejects the raw Wire Map value and black otherwise.
    /// </summary>
    public void WireMapText(ReportTable tbl, TesterInterfaceBase.TestBrief testBrief)
    {
      using (TesterInterfaceBase.Log.StartContext("Generating wiremap report table"))
      {
        tbl.DefaultBorders(m_borderPen, true, false, false);
        tbl.DefaultTextFont = m_arialSmall;
        tbl.DefaultCellMargins(0, 0.026f, ReportUnits.Inches);
        // Column widths depend on the UI language, and each branch totals 3.66 inches (1.2 + 2.26
        // + 0.2, 1.38 + 2.08 + 0.2, 1.65 + 1.81 + 0.2). Only the split between the label and value
        // columns changes, and languages in neither list get the widest label column.
        if (TxtLang.Language == TxtLang.Lang.English || TxtLang.Language == TxtLang.Lang.ChineseS || TxtLang.Language == TxtLang.Lang.ChineseT || TxtLang.Language == TxtLang.Lang.German
            || TxtLang.Language == TxtLang.Lang.Korean || TxtLang.Language == TxtLang.Lang.Portuguese || TxtLang.Language == TxtLang.Lang.Thai)
        {
          tbl.NewColumn(1.2f, ReportUnits.Inches);
          tbl.NewColumn(2.26f, ReportUnits.Inches);
          tbl.NewColumn(0.2f, ReportUnits.Inches);
        }
        else
          if (TxtLang.Lang.Czech == TxtLang.Language || TxtLang.Lang.Hungarian == TxtLang.Language || TxtLang.Lang.Polish == TxtLang.Language || TxtLang.Lang.Turkish == TxtLang.Language
            || TxtLang.Lang.Swedish == TxtLang.Language)
          {
          tbl.NewColumn(1.38f, ReportUnits.Inches);
          tbl.NewColumn(2.08f, ReportUnits.Inches);
          tbl.NewColumn(0.2f, ReportUnits.Inches);
        }
        else
        {
          tbl.NewColumn(1.65f, ReportUnits.Inches);
          tbl.NewColumn(1.81f, ReportUnits.Inches);
          tbl.NewColumn(0.2f, ReportUnits.Inches);
        }

        // Two rows are created and merged vertically before the next row is added. The row added
        // after them is the one whose index is stored in row, and its cells are merged into one
        // span for the remote ID.
        tbl.NewRows(2);
        tbl.MergeCellsVertically(1, 0, 2);
        tbl.MergeCellsVertically(0, 0, 2);
        row = tbl.NewRow();
        tbl.Row[row].MergeCells(0, 2);

        // string.Empty.PadLeft(n) yields n spaces and is used throughout as indentation. The
        // result text is one space plus the uppercased Wire Map value.
        string resultValue = string.Empty.PadLeft(1) + testBrief.cableTest.GetTesterInfomation("Wire Map", true).ToUpper();
        string failureReason = testBrief.cableTest.GetTesterInfomation("failureReason", true);
        // When the failure reason matches the split pairs label, ignoring case, "-" and the
        // uppercased label are appended. For example, a value of "fail" becomes " FAIL-" followed
        // by that label.
        if (!string.IsNullOrEmpty(failureReason) && failureReason.ToLower() == TextLib.Txt.SPLIT_PAIRS_LABEL_PNT.ToLower())
        {
          resultValue = resultValue + "-" + TextLib.Txt.SPLIT_PAIRS_LABEL_PNT.ToUpper();
        }


        // Row 0 holds the caption in column 0, with the WireColor value in parentheses, and the
        // result in column 1. These writes use the fixed index 0 rather than row.
        tbl.Cell[0, 0].SetText(string.Format("{0}", string.Empty.PadLeft(3) + TextLib.Txt.ARROYO_WIREMAP + " (" + testBrief.cableTest.GetTesterInfomation("WireColor", true) + "): "));
        tbl.Cell[0, 1].SetText(string.Format("{0}", resultValue));
        // The color test uses the raw Wire Map value, not resultValue, so the appended split-pairs
        // text does not affect it.
        if (!StatusBrush(testBrief.cableTest.GetTesterInfomation("Wire Map", true)))
        {
          tbl.Cell[0, 1].OverrideDefaultTextBrush(m_redBrush);
        }
        else
        {
          tbl.Cell[0, 1].OverrideDefaultTextBrush(m_blackTextBrush);
        }

        // A RemoteID of "-1" is shown as the localized no-remote text, and any other non-empty
        // value is shown as is. A null or empty value leaves the caption with nothing after it.
        string remoteIdResult = string.Empty;
        string remoteid = testBrief.cableTest.GetTesterInfomation("RemoteID", true);
        if (!string.IsNullOrEmpty(remoteid))
        {
          remoteIdResult = (remoteid == "-1") ? TextLib.Txt.NOREMOTEID : remoteid;
        }
        // Written at row, the merged row created above, not at a fixed index.
        tbl.Cell[row,0].SetText(string.Format("{0}{1} {2}", string.Empty.PadLeft(3), TextLib.Txt.ARROYO_REMOTE_ID_CAPTION, remoteIdResult));
        
        // Four blank rows of padding are appended through AddDataToTable after the remote ID row.
        for (int i = 0; i <= 3; i++)
          AddDataToTable(tbl, string.Empty, true, 0);
      }
    }

    #region Copper Graphical
    /// <summary>
    /// Builds the two-column length table: an overall length line, a header naming the unit, then
    /// one row per wire pair. Always returns true. For the CopperGraphical report type, eight blank
    /// rows are appended after the pairs.
    /// </summary>
    public bool CableTestLengthTableForReport(ReportTable tbl, TesterInterfaceBase.TestBrief testBrief)
    {
      using (TesterInterfaceBase.Log.StartContext("Generating length report table"))
      {
        tbl.DefaultBorders(m_borderPen, true, false, false);
        tbl.DefaultCellMargins(0, 0.025f, ReportUnits.Inches);
        tbl.DefaultTextFont = m_arialSmall;
        // The number and length formats are set on the cable test before any of its values are
        // read below.
        testBrief.cableTest.NumberFormat = MySettings.NumberFormat;
        testBrief.cableTest.LengthFormat = MySettings.LengthFormat;
        for (int i = 0; i <= 1; i++)
        {
          tbl.NewColumn(1.62f, ReportUnits.Inches);
          tbl.Column[i].DefaultTextFont = m_arialSmall;
        }
        string lengthUnit;
        // The unit in the header follows the same LengthFormat setting: "ft" for FEET, "m" for
        // every other value.
        if (MySettings.LengthFormat == (int)LinkWareApp.LengthFormat.FEET)
          lengthUnit = "ft";
        else
          lengthUnit = "m";

        AddDataToTable(tbl, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_LENGTH_CAPTION + testBrief.cableTest.GetTesterInfomation("Length", true), true, 0);
        AddDataToTable(tbl, string.Empty, true, 0);
        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_PAIR, true, 0);
        AddDataToTable(tbl, TextLib.Txt.ARROYO_LENGTH + " (" + lengthUnit + ") ", false, 1);
        // The bottom border goes on the row index held in row after the header calls, separating
        // the header from the pair rows.
        tbl.Row[row].SetLineBorder(m_borderPen, false, true);

        // pairs and pairValue are parallel: the label at index i is shown with the value read from
        // the key at the same index. The loop walks pairs, so pairValue needs at least as many
        // entries in the same order.
        string[] pairs = { TextLib.Txt.ARROYO_1_2, TextLib.Txt.ARROYO_3_6, TextLib.Txt.ARROYO_4_5, TextLib.Txt.ARROYO_7_8 };
        string[] pairValue = { "Pair12", "Pair36", "Pair45", "Pair78" };
        for (int i = 0; i <= pairs.Count() - 1; i++)
          AddPairs(pairs[i], tbl, pairValue[i], testBrief);

        if (m_autoTestRptType == AutoTestReportType.CopperGraphical)
        {
          for (int i = 0; i <= 7; i++)
            AddDataToTable(tbl, string.Empty, true, 0);
        }
      }

      return true;
    }

    /// <summary>
    /// Adds a label row for one pair and its length in column 1. Every "m" and "ft" is removed from
    /// the value, since the unit sits in the column header. So "12.4 m" becomes "12.4 " and "40ft"
    /// becomes "40", and any other m in the text is removed too.
    /// </summary>
    public void AddPairs(string pairLable, ReportTable tbl, string pairValue, TesterInterfaceBase.TestBrief testBrief)
    {
      AddDataToTable(tbl, string.Empty.PadLeft(5) + pairLable, true, 0);
      AddDataToTable(tbl, testBrief.cableTest.GetTesterInfomation(pairValue, true).Replace("m", string.Empty).Replace("ft", ""), false, 1);
    }

    /// <summary>
    /// Entry point for the graphical LinkIQ report. It reads the record's metadata, takes the first
    /// brief, and dispatches on the metadata Type string compared with TestID names. A missing
    /// brief logs an error and returns PartFailed. A type matching none of Cable, SwitchAndPoe or
    /// TelcoPassivePoe loads nothing and returns result.
    /// </summary>
    private ReportGenerator.RptGenResult GraphicalCopperLinkIQTest()
    {
      using (TesterInterfaceBase.Log.StartContext("Generating LinkIQ text report"))
      {
        ReportGenerator.RptGenResult result = ReportGenerator.RptGenResult.OK;
        TesterInterfaceBase.ResultBrief M = m_testRec.GetMetaData().Brief;
        // Only the first brief is used, and a null Brief collection is handled the same as a null
        // first entry.
        TesterInterfaceBase.TestBrief brief = M != null ? M[0] : null;
        if (brief == null)
        {
          TesterInterfaceBase.Log.ErrMsg("missing brief result");
          return ReportGenerator.RptGenResult.PartFailed;
        }
        if (m_testRec.GetMetaData().Type == TesterInterfaceBase.TestID.Cable.ToString())
        {
          LoadCableTestDetails(brief, result);
        }
        else if (m_testRec.GetMetaData().Type == TesterInterfaceBase.TestID.SwitchAndPoe.ToString())
        {
          LoadSwitchTestDetails(brief, result);
        }
        else if (m_testRec.GetMetaData().Type == TesterInterfaceBase.TestID.TelcoPassivePoe.ToString())
        {
          LoadTelcoTestDetails(brief, result);
        }
        return result;
      }
    }
    #endregion

    #region Switch Graphical

    /// <summary>
    /// Fills the six-column network table in order: a header row, the name, description, port, port
    /// name and VLAN rows, the switch IP addresses, the MAC address and protocol rows, and one
    /// blank row, followed by an auto text fit. The description and port name cells hold see-note
    /// references numbered 1 and 2 instead of values.
    /// </summary>
    private void AddSwitchInfoSwitchTestGraphical(ReportTable tbl, TesterInterfaceBase.TestBrief testBrief)
    {
      using (TesterInterfaceBase.Log.StartContext("Generating text Switch Body"))
      {
        // These drive the IP address layout below. count is the position inside the current group
        // of three, and hasTwoValues alternates groups between column 1 and column 3. openMerge
        // stays true until the first column-1 address cell is written; that call passes false as
        // the flag and later column-1 calls pass true. Column-3 calls always pass false.
        int count = 1;
        int groupNo = 1;
        string str = string.Empty;
        bool hasTwoValues = true;
        bool openMerge = true;
        List<string> ipLstNormal = new List<string>();
        List<string> ipLstLong = new List<string>();
        tbl.DefaultBorders(m_borderPen, true, false, false);
        tbl.DefaultTextFont = m_arialSmall;
        tbl.DefaultCellMargins(0, 0.025f, ReportUnits.Inches);

        // Five columns of 1.25 inches and a last one of 1 inch, 7.25 inches in all.
        for (int j = 0; j <= 5; j++)
        {
          if (j == 5)
          {
            tbl.NewColumn(1, ReportUnits.Inches);
            tbl.Column[j].DefaultTextFont = m_arialSmall;
          }
          else
          {
            tbl.NewColumn(1.25f, ReportUnits.Inches);
            tbl.Column[j].DefaultTextFont = m_arialSmall;
          }
        }
        
        AddDataToTable(tbl, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_NETWORK_TEST, true, 0);
        AddDataToTable(tbl, string.Empty, true, 0);
        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_ITEM_VAL, true, 0);
        AddDataToTable(tbl, TextLib.Txt.VALUE, false, 1);

        // Columns 2 to 5 of the header row are filled with empty text before its bottom border is
        // set.
        for (int n = 2; n <= 5; n++)
          AddDataToTable(tbl, string.Empty, false, n);
        tbl.Row[row].SetLineBorder(m_borderPen, false, true);

        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_NAME, true, 0);
        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("Switch Name"), false, 1);
        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_SWITCH_DESCRIPTION, true, 0);
        AddDataToTable(tbl, String.Format(TextLib.Txt.SEE_NOTE_NUMBER, 1), false, 1);

        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_PORT, true, 0);
        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("portid"), false, 1);

        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_PORT_NAME, true, 0);
        AddDataToTable(tbl, String.Format(TextLib.Txt.SEE_NOTE_NUMBER, 2), false, 1);

        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_VLAN, true, 0);
        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("VLAN ID"), false, 1);

        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_VLAN_Name, true, 0);
        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("VLAN Name"), false, 1);

        // A missing or unparsable count leaves ipCount at 0. The loop reads indices 0 through
        // ipCount inclusive, so at least SwitchIPAddr0 is always read.
        int ipCount;
        int.TryParse(testBrief.switchPoETest.GetTesterInfomation("SwitchIPCount"), out ipCount);
        for (int n = 0; n <= ipCount; n++)
        {
          string ip = testBrief.switchPoETest.GetTesterInfomation("SwitchIPAddr" + n.ToString());
          // Addresses shorter than 18 characters are joined three to a cell, and longer ones get a
          // cell each. A dotted IPv4 address is at most 15 characters, so such addresses take the
          // short path.
          if (ip.Length < 18)
          {
            ipLstNormal.Add(ip);
          }
          else
          {
            ipLstLong.Add(ip);
          }
        }
        // fullGroups is the number of full groups of three and leftover the count left over. For
        // example, 7 short addresses give fullGroups = 2 and leftover = 1.
        int fullGroups = ipLstNormal.Count / 3;
        int leftover = ipLstNormal.Count % 3;
        str = string.Empty;
        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.IP_ADDR, true, 0);

        for (int n = 0;  n< ipLstNormal.Count; n++)
        {
          // Addresses in one cell are separated by seven spaces, and str is empty at the start of
          // each group.
          str = !string.Equals(str, string.Empty) ? str + string.Empty.PadLeft(7) + ipLstNormal[n] : ipLstNormal[n];
          // Trace with 7 short addresses (fullGroups 2, leftover 1): addresses 0 to 2 go to column
          // 1 with false and addresses 3 to 5 go to column 3. Address 6 is then flushed by the
          // partial-group check into column 1 with true.
          if (count == 3 && ipLstNormal[n].Length < 18)
          {
            if (hasTwoValues == true)
            {
              if (openMerge)
              {
                AddDataToTable(tbl, str, false, 1);
                openMerge = false;
              }
              else
              {
                AddDataToTable(tbl, str, true, 1);
              }
              hasTwoValues = false;
            }
            else
            {
              AddDataToTable(tbl, str, false, 3);
              hasTwoValues = true;
            }
              
            str = string.Empty;
            // count is reset to 0 and then incremented at the end of the pass, so the next address
            // starts at position 1.
            count = 0;
            groupNo++;
          }
          // groupNo is the 1-based number of the group being filled, so once all full groups are
          // out this flushes the partial group when count equals leftover.
          if (groupNo > fullGroups && leftover > 0 && leftover == count)
          {
            // With fewer than three short addresses, for example two, fullGroups is 0. The check
            // fires when count reaches 2 at the second address and writes both addresses in one
            // cell.
            if (openMerge)
            {
              AddDataToTable(tbl, str, false, 1);
              openMerge = false;
            }
            else
            {
              AddDataToTable(tbl, str, true, 1);
            }
          }
          count++;
        }

        // Long addresses reuse count as the target column: the first of each pair goes to column 1
        // and the second to column 3, then count wraps back to 1. openMerge carries over from the
        // short addresses, so a long address is written with false only when no short-address cell
        // came first.
        hasTwoValues = true;
        count = 1;
        for (int n = 0; n < ipLstLong.Count; n++)
        {
          if (hasTwoValues)
          {
            if (openMerge)
            {
              AddDataToTable(tbl, ipLstLong[n], false, count);
              openMerge = false;
            }
            else
            {
              AddDataToTable(tbl, ipLstLong[n], true, count);
            }
            
            hasTwoValues = false;
          }
          else
          {
            AddDataToTable(tbl, ipLstLong[n], false, 3);
          }
          count++;
          if (count == 3)
          {
            hasTwoValues = true;
            count = 1;
          }
        }
        
        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_Mac_Address, true, 0);
        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("Mac Address"), false, 1);
        
        AddDataToTable(tbl, string.Empty.PadLeft(5) + TextLib.Txt.ARROYO_Protocol, true, 0);
        AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation("Protocol"), false, 1);

        // One blank row closes the table before AutoTextFit runs on it.
        for (int n = 0; n < 1; n++)
          AddDataToTable(tbl, string.Empty, true, 1);

        tbl.AutoTextFit();
      }
    }

    /// <summary>
    /// Fills the advertised speeds table in order: a title row, a blank row, the first
    /// connected-speed string with Rate, Full Duplex and Half Duplex headings, the second
    /// connected-speed string, then one row per Ethernet standard.
    /// </summary>
    private void AddSpeedsInfoSwitchTestGraphical(ReportTable tbl, TesterInterfaceBase.TestBrief testBrief)
    {
      using (TesterInterfaceBase.Log.StartContext("Generating text Advertised Speeds"))
      {
        tbl.DefaultBorders(m_borderPen, true, false, false);
        tbl.DefaultTextFont = m_arialSmall;
        tbl.DefaultCellMargins(0, 0.025f, ReportUnits.Inches);

        // Six columns of 1.2 inches, 7.2 inches in all.
        for (int j = 0; j <= 5; j++)
        {
            tbl.NewColumn(1.2f, ReportUnits.Inches);
            tbl.Column[j].DefaultTextFont = m_arialSmall;
        }
        
        // This local row shadows the class-level row, so the direct Cell writes below address rows
        // 0 to 3 of the four created next.
        int row = 0;
        tbl.NewRows(4);
        tbl.Cell[row, 0].SetText(string.Format("{0}{1}", string.Empty.PadLeft(3), TextLib.Txt.ARROYO_ADVERTISED_SPEEDS));
        string[] speedStringArr = testBrief.switchPoETest.GetConnectedSpeedString();
        tbl.Cell[row + 1, 0].SetText(string.Format("{0}", string.Empty));
        // When GetConnectedSpeedString returns null, the first speed cell is left empty.
        if (speedStringArr != null)
	      {
          tbl.Cell[row + 2, 0].SetText(string.Format("{0}{1}", string.Empty.PadLeft(3), speedStringArr[0]));
	      }
        else
        {
          tbl.Cell[row + 2, 0].SetText(string.Format("{0}", string.Empty));
        }
        tbl.Cell[row + 2, 1].SetText(string.Format("{0}", string.Empty));
        tbl.Cell[row + 2, 2].SetText(string.Format("{0}{1}", string.Empty.PadLeft(5), TextLib.Txt.ARROYO_RATE));
        tbl.Cell[row + 2, 3].SetText(string.Format("{0}{1}", string.Empty.PadLeft(2), TextLib.Txt.ARROYO_FULL_DUPLEX));
        tbl.Cell[row + 2, 4].SetText(string.Format("{0}{1}", string.Empty.PadLeft(2), TextLib.Txt.ARROYO_HALF_DUPLEX));
        tbl.Cell[row + 2, 5].SetText(string.Format("{0}", string.Empty));
        // Without speed strings, row 3 gets no text here, and a blank AddDataToTable row is
        // appended instead.
        if (speedStringArr != null)
	      {
          tbl.Cell[row + 3, 0].SetText(string.Format("{0}{1}", string.Empty.PadLeft(3), speedStringArr[1]));
	      }
        else
        {
          AddDataToTable(tbl, string.Empty, true, 1);
        }
        // The three arrays are parallel, six entries each in the same order. The loop walks
        // testlabel1, so each key array must match it entry for entry.
        string[] testlabel1 = { TextLib.Txt.ARROYO_10BASE_T, TextLib.Txt.ARROYO_100BASE_TX, TextLib.Txt.ARROYO_1000BASE_T, TextLib.Txt.ARROYO_2P5GBASE_T, TextLib.Txt.ARROYO_5GBASE_T, TextLib.Txt.ARROYO_10GBASE_T };
        string[] testFullID = { "std10BaseTFull", "std100BaseTxFull", "std1000BaseTFull", "std2p5GBaseTFull", "std5GBaseTFull", "std10GBaseTFull" };
        string[] testHalfID = { "std10BaseTHalf", "std100BaseTxHalf", "std1000BaseTHalf", "std2p5GBaseTHalf", "std5GBaseTHalf", "std10GBaseTHalf" };
        for (int n = 0; n <= testlabel1.Count() - 1; n++)
            AddRatestoAdvertisedSpeeds(tbl, testlabel1[n], testFullID[n], testHalfID[n], testBrief);

        for (int n = 0; n < 1; n++)
          AddDataToTable(tbl, string.Empty, true, 1);

        tbl.AutoTextFit();
      }
    }
    
    /// <summary>
    /// Adds one standard's row: an empty cell in column 1, the indented label in column 2, the full
    /// and half duplex marks in columns 3 and 4, and an empty column 5.
    /// </summary>
    public void AddRatestoAdvertisedSpeeds(ReportTable tbl, string Rates, string fullRate, string halfRate, TesterInterfaceBase.TestBrief testBrief)
    {
      AddDataToTable(tbl, string.Empty, true, 1);
      AddDataToTable(tbl, string.Empty.PadLeft(5) + Rates.ToString(), false, 2);
      // A key value of "true" in any case shows YES and "false" shows "-". Anything else shows
      // only the two spaces of padding.
      AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation(fullRate).ToLower() == "true" ? string.Empty.PadLeft(2) + TextLib.Txt.YES : testBrief.switchPoETest.GetTesterInfomation(fullRate).ToLower() == "false" ? string.Empty.PadLeft(2) + "-" : string.Empty.PadLeft(2), false, 3);
      AddDataToTable(tbl, testBrief.switchPoETest.GetTesterInfomation(halfRate).ToLower() == "true" ? string.Empty.PadLeft(2) + TextLib.Txt.YES : testBrief.switchPoETest.GetTesterInfomation(halfRate).ToLower() == "false" ? string.Empty.PadLeft(2) + "-" : string.Empty.PadLeft(2), false, 4);
      AddDataToTable(tbl, string.Empty, false, 5);
    }

    /// <summary>
    /// Builds the PoE section in its own horizontal strip. It holds a table with single, dual A and
    /// dual B groups side by side, hardware and switch detail rows, and three pair diagrams below.
    /// Missing metadata or a missing brief returns PartFailed before a strip is opened, and a null
    /// table returns Aborted. Otherwise the method ends in FinishTopHorzStrip, whether or not
    /// StartHorzStrip succeeded.
    /// </summary>
    private ReportGenerator.RptGenResult AddPoeInfoSwitchTestGraphical()
    {
      using (TesterInterfaceBase.Log.StartContext("Generating text PoE"))
      {
        if (m_testRec.GetMetaData() == null)
        {
          TesterInterfaceBase.Log.ErrMsg("missing Switch result");
          return ReportGenerator.RptGenResult.PartFailed;
        }
        
        ReportGenerator.RptGenResult result = ReportGenerator.RptGenResult.OK;
        TesterInterfaceBase.ResultBrief M = m_testRec.GetMetaData().Brief;
        TesterInterfaceBase.TestBrief brief = M != null ? M[0] : null;
        if (brief == null)
        {
          TesterInterfaceBase.Log.ErrMsg("missing brief result");
          return ReportGenerator.RptGenResult.PartFailed;
        }
        // StartHorzStrip receives result by ref and may change it. When it returns false, the
        // table and diagrams are skipped and only FinishTopHorzStrip runs.
        if (StartHorzStrip(ref result))
        {
          m_page.SetOpenStripLineBorder(m_borderPen, true, true, false, true);
          ReportElementVerticalContainer ver = m_page.NewVerticalContainer(ReportPageStrip.Corner.BottomLeft, true);
          ReportTable tbl = ver.NewTable(ReportPageStrip.Corner.TopLeft);
          if (tbl == null)
            return ReportGenerator.RptGenResult.Aborted;

          tbl.DefaultTextFont = m_arialSmall;
          tbl.DefaultCellMargins(0f, 0.025f, ReportUnits.Inches);
          tbl.DefaultVertAlign = ReportTableRow.VerticalAlign.Top;

          // Column 0 is 0.1 inch, columns 1 to 9 are 0.75 inch, and an eleventh column of 0.27
          // inch follows: 7.12 inches in all. Each group uses three columns, with its label at 1,
          // 4 or 7 and its value at 3, 6 or 9.
          for (int i = 0; i <= 9; i++)
          {
            tbl.NewColumn(i == 0 ? 0.1f : 0.75f, ReportUnits.Inches);
            tbl.Column[i].DefaultTextFont = m_arialSmall;
          }
          tbl.NewColumn(0.27f, ReportUnits.Inches);
          row = tbl.NewRow();
          tbl.Row[row].SetLineBorder(m_borderPen, true, false);
          AddDataToTable(tbl, string.Empty.PadLeft(2) + TextLib.Txt.ARROYO_POE, true, 1);
          AddDataToTable(tbl, string.Empty, true, 1);
          // The group captions go into columns 2, 5 and 8 of the row index held in row after the
          // two AddDataToTable calls above.
          tbl.Cell[row, 2].SetText(TextLib.Txt.ARROYO_SINGLE);
          tbl.Cell[row, 5].SetText(TextLib.Txt.ARROYO_DUALALABEL);
          tbl.Cell[row, 8].SetText(TextLib.Txt.ARROYO_DUALBLABEL);
          AddDataToTable(tbl, string.Empty, true, 1);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_ITEM_VAL, true, 1);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_SETTING, false, 3);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_ITEM_VAL, false, 4);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_SETTING, false, 6);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_ITEM_VAL, false, 7);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_SETTING, false, 9);
          tbl.Row[row].SetLineBorder(m_borderPen, false, true);

          AddDataToTable(tbl, TextLib.Txt.ARROYO_STATUS, true, 1);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("statusSingle"), false, 3);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_STATUS, false, 4);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("statusDualA"), false, 6);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_STATUS, false, 7);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("statusDualB"), false, 9);

          AddDataToTable(tbl, TextLib.Txt.ARROYO_HWCLASS, true, 1);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("hwClassIdSingle"), false, 3);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_HWCLASS, false, 4);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("hwClassIdDualA"), false, 6);
          AddDataToTable(tbl, TextLib.Txt.ARROYO_HWCLASS, false, 7);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("hwClassIdDualB"), false, 9);

          // The hardware and switch blocks share hwLabels, and the key and unit arrays are
          // parallel to it by index. Status has no unit, so its unit keys are empty. AddPoeDetails
          // gets one value key and one unit key per group.
          string[] hwLabels = { TextLib.Txt.ARROYO_STATUS, TextLib.Txt.ARROYO_ATPD, TextLib.Txt.ARROYO_MINIMUM, TextLib.Txt.ARROYO_UNDERLOAD };
          string[] hwKey = { "hwStatusSingle", "watsAtPd", "voltsminimum", "voltsUnderLoad" };
          string[] hwKeyA = { "hwStatusDualA", "watsAtPdDualA", "voltsminimumDualA", "voltsUnderLoadDualA" };
          string[] hwKeyB = { "hwStatusDualB", "watsAtPdDualB", "voltsminimumDualB", "voltsUnderLoadDualB" };
          string[] hwKeyUnit = { string.Empty, "watsAtUnit", "voltsminimumUnit", "voltsUnderLoadUnit" };
          string[] hwKeyAUnit = { string.Empty, "watsAtUnitDualA", "voltsminimumUnitDualA", "voltsUnderLoadUnitDualA" };
          string[] hwKeyBUnit = { string.Empty, "watsAtUnitDualB", "voltsminimumUnitDualB", "voltsUnderLoadUnitDualB" };
          for (int n = 0; n <= 3; n++)
            AddPoeDetails(tbl, brief, hwLabels[n], hwKey[n], hwKeyA[n], hwKeyB[n], hwKeyUnit[n], hwKeyAUnit[n], hwKeyBUnit[n]);


          // The protocol text prefixes the negotiated class label in all three groups.
          string proTerm = brief.switchPoETest.GetTesterInfomation("Protocol");
          AddDataToTable(tbl, proTerm + " " + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS, true, 1);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("SWClassIdSingle"), false, 3);
          AddDataToTable(tbl, proTerm + " " + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS, false, 4);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("SWClassIdDualA"), false, 6);
          AddDataToTable(tbl, proTerm + " " + TextLib.Txt.ARROYO_SWNEGOTIATEDCLASS, false, 7);
          AddDataToTable(tbl, brief.switchPoETest.GetTesterInfomation("SWClassIdDualB"), false, 9);
          
          string[] swKey = { "SWStatusSingle", "watsAtPdSw", "voltsminimumSw", "voltsUnderLoadSw" };
          string[] swKeyA = { "SWStatusDualA", "watsAtPdSwDualA", "voltsminimumSwDualA", "voltsUnderLoadSwDualA" };
          string[] swKeyB = { "SWStatusDualB", "watsAtPdSwDualB", "voltsminimumSwDualB", "voltsUnderLoadSwDualB" };
          string[] swKeyUnit = { string.Empty, "watsAtUnitSw", "voltsminimumUnitSw", "voltsUnderLoadUnitSw" };
          string[] swKeyAUnit = { string.Empty, "watsAtUnitSwDualA", "voltsminimumUnitSwDualA", "voltsUnderLoadUnitSwDualA" };
          string[] swKeyBUnit = { string.Empty, "watsAtUnitSwDualB", "voltsminimumUnitSwDualB", "voltsUnderLoadUnitSwDualB" };
          for (int n = 0; n <= 3; n++)
            AddPoeDetails(tbl, brief, hwLabels[n], swKey[n], swKeyA[n], swKeyB[n], swKeyUnit[n], swKeyAUnit[n], swKeyBUnit[n]);

          ReportElementVerticalContainer hoz = ver.NewHorizontalContainer(ReportPageStrip.Corner.TopLeft);//make the poe pair diagram to be show in one line
          // The loop and its switch make three calls in fixed order, single, dual A and dual B,
          // into the horizontal container. The last argument differs for Print output. For the
          // dual diagrams on other outputs, it also differs for Simplified Chinese and Japanese.
          for (int n = 0; n <= 2; n++)
          {
            switch (n)
            {
              case 0:
                if (m_outputType == ReportWriter.OutputType.Print)
                {
                  LoadImageForPoe(hoz, brief, "poePairsSvgSingle", 2);
                }
                else
                {
                  LoadImageForPoe(hoz, brief, "poePairsSvgSingle", 5);
                }
                break;
              case 1:
                if (m_outputType == ReportWriter.OutputType.Print)
                {
                  LoadImageForPoe(hoz, brief, "poePairsSvgDualA", 7);
                }
                else
                {
                  int widthMargine = (TxtLang.Language == TxtLang.Lang.ChineseS || TxtLang.Language == TxtLang.Lang.Japanese) ? 16 : 29;
                  LoadImageForPoe(hoz, brief, "poePairsSvgDualA", widthMargine);
                }
                break;
              case 2:
                if (m_outputType == ReportWriter.OutputType.Print)
                {
                  LoadImageForPoe(hoz, brief, "poePairsSvgDualB", 7);
                }
                else
                {
                  int widthMarginB = (TxtLang.Language == TxtLang.Lang.ChineseS || TxtLang.Language == TxtLang.Lang.Japanese) ? 14 : 28;
                  LoadImageForPoe(hoz, brief, "poePairsSvgDualB", widthMarginB);
                }
                break;
              default:
                break;
            }
          }
        }
        return FinishTopHorzStrip(true);
      }
    }
    #endregion
  }
  }
