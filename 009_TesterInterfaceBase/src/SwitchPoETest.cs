/*
 * Holds a switch and PoE test result as labelled tester values, and offers static helpers that
 * turn raw status, ping, connection and time values into display text. Deserialize fills
 * lstTesterData from a stream. GetTesterInfomation then returns a value by label: it adjusts
 * decimal marks for Float entries using NumberFormat, localizes status labels through
 * CableTest.GetLocalizedTestStatus, and hides class ids whose status is NotSet using GetNotSet.
 * GetConnectedSpeedString combines three lookups into a caption and a value.
 */
namespace TesterInterfaceBase
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  
  public class SwitchPoETest : ResultTest
  {
    public int Count { get; set; }

    public int NumberFormat { get; set; }

    public List<TesterDataInfo> lstTesterData = new List<TesterDataInfo>();

    public SwitchPoETest()
      : base(TestID.SwitchAndPoe)
    {
    }

    /// <summary>
    /// Ignores case and has no localized-text check. "notset" maps to NotSet, which GetNotSet
    /// relies on.
    /// </summary>
    public static ResultStatus GetTestStatus(string status)
    {
      switch (status.ToLower())
      {
        case "pass":
          return ResultStatus.Pass;
        case "fail":
          return ResultStatus.Fail;
        case "notset":
          return ResultStatus.NotSet;
        default:
          return ResultStatus.Invalid;
      }
    }

    /// <summary>
    /// failother and passother also count as fail and pass. Unknown values come back upper-cased.
    /// </summary>
    public static string GetLocalizedTestStatus(string status)
    {
      switch (status.ToLower())
      {
        case "fail":
        case "failother":
          return TextLib.Txt.FAIL;
        case "pass":
        case "passother":
          return TextLib.Txt.PASS;
        case "INFO":
        case "info":
          return TextLib.Txt.INFO;
        default:
          return status.ToUpper();
      }
    }

    /// <summary>
    /// Counts returned pings in the first four entries only; a null array gives 0. For example,
    /// {"5", "requesttimedout", "", "7"} gives 2.
    /// </summary>
    public static int TotalPingsReturned(string[] rttGraph)
    {
      if (rttGraph == null)
        return 0;
      int num = 0;
      if (SwitchPoETest.IsPingReturned(rttGraph[0]))
        ++num;
      if (SwitchPoETest.IsPingReturned(rttGraph[1]))
        ++num;
      if (SwitchPoETest.IsPingReturned(rttGraph[2]))
        ++num;
      if (SwitchPoETest.IsPingReturned(rttGraph[3]))
        ++num;
      return num;
    }

    /// <summary>
    /// Any non-empty response outside the ten failure codes counts as returned. Matching is
    /// case-sensitive, so "RequestTimedOut" counts as returned.
    /// </summary>
    public static bool IsPingReturned(string response)
    {
      if (string.IsNullOrEmpty(response))
        return false;
      switch (response)
      {
        case "destinationprohibited":
        case "destinationunknown":
        case "destinationunreachable":
        case "invalidinterface":
        case "invalidipaddress":
        case "redirect":
        case "requestfailed":
        case "requesttimedout":
        case "redirectreceived":
        case "dhcpunavailable":
          return false;
        default:
          return true;
      }
    }

    public static bool IsPingSent(string response)
    {
      // Only interface, address and DHCP failures mean no ping was sent. Other failure codes, such
      // as requesttimedout, still count as sent.
      if (string.IsNullOrEmpty(response) || response == "invalidinterface" || (response == "invalidipaddress" || response == "dhcpunavailable"))
        return false;
      return true;
    }

    /// <summary>
    /// Exact lowercase codes map to localized messages. Empty gives "-", and any other value is
    /// returned unchanged.
    /// </summary>
    public static string GetLocalizedPingResult(string pingResult)
    {
      if (string.IsNullOrEmpty(pingResult))
        return "-";
      switch (pingResult)
      {
        case "destinationprohibited":
          return TextLib.Txt.ARROYO_DESTINATION_PROHIBITED;
        case "destinationunknown":
          return TextLib.Txt.ARROYO_DESTINATION_UNKNOWN;
        case "destinationunreachable":
          return TextLib.Txt.ARROYO_DESTINATION_UNREACHABLE;
        case "invalidinterface":
          return TextLib.Txt.ARROYO_INVALID_INTERFACE;
        case "invalidipaddress":
          return TextLib.Txt.ARROYO_INVALID_IPADDRESS;
        case "redirect":
          return TextLib.Txt.ARROYO_REDIRECT;
        case "requestfailed":
          return TextLib.Txt.ARROYO_REQUEST_FAILED;
        case "requesttimedout":
          return TextLib.Txt.ARROYO_REQUEST_TIMEDOUT;
        case "redirectreceived":
          return TextLib.Txt.ARROYO_REDIRECT_RECIEVED;
        case "dhcpunavailable":
          return TextLib.Txt.ARROYO_DHCP_UNAVAILABLE;
        default:
          return pingResult;
      }
    }

    /// <summary>
    /// Matching ignores case, and AUTO is shown as the DHCP text. Unknown types come back
    /// upper-cased.
    /// </summary>
    public static string GetLocalizedIPConnectionType(string connectionType)
    {
      if (string.IsNullOrEmpty(connectionType))
        return "-";
      switch (connectionType.ToUpper())
      {
        case "STATIC":
          return TextLib.Txt.STATIC;
        case "AUTO":
          return TextLib.Txt.DHCP;
        default:
          return connectionType.ToUpper();
      }
    }

    public virtual SerializeStatus Serialize(BinaryWriter writer)
    {
      if (writer == null)
        return SerializeStatus.InternalError;
      try
      {
        // Count is written with Write(int), which takes four bytes, and the items follow directly.
        writer.Write(this.Count);
        for (int index = 0; index < this.Count; ++index)
        {
          SerializeStatus serializeStatus = this.lstTesterData[index].Serialize(writer);
          if (serializeStatus != SerializeStatus.OK)
            return serializeStatus;
        }
        return SerializeStatus.OK;
      }
      catch
      {
        return SerializeStatus.StreamError;
      }
    }

    public virtual SerializeStatus Deserialize(BinaryReader reader)
    {
      if (reader == null)
        return SerializeStatus.InternalError;
      try
      {
        // Reads a 16-bit count and discards two strings, then reads items until one fails. Items
        // read before a failure are kept.
        this.Count = (int) reader.ReadInt16();
        for (int index = 0; index < 2; ++index)
          reader.ReadString();
        this.lstTesterData = new List<TesterDataInfo>();
        for (int index = 0; index < this.Count; ++index)
        {
          TesterDataInfo testerDataInfo = new TesterDataInfo();
          this.m_deserializeStatus = testerDataInfo.Deserialize(reader);
          if (this.m_deserializeStatus != SerializeStatus.OK)
            return this.m_deserializeStatus;
          this.lstTesterData.Add(testerDataInfo);
        }
        return SerializeStatus.OK;
      }
      catch (Exception)
      {
        return SerializeStatus.StreamError;
      }
    }

    /// <summary>
    /// Turns a seconds count into days, hours and minutes, dropping seconds and zero parts. Text
    /// that cannot be parsed becomes 0 and, like anything under a minute, gives "-". For example,
    /// "93720" gives 1 day, 2 hours, 2 minutes.
    /// </summary>
    public static string TimeUnitsConverstion(string response)
    {
      string str = string.Empty;
      long result;
      long.TryParse(response, out result);
      TimeSpan timeSpan = TimeSpan.FromSeconds((double) result);
      if (!timeSpan.Days.Equals(0))
        str = timeSpan.Days.ToString() + TextLib.Txt.ARROYO_DAYS;
      if (!timeSpan.Hours.Equals(0))
        str = string.IsNullOrEmpty(str) ? timeSpan.Hours.ToString() + TextLib.Txt.ARROYO_HOURS : str + string.Empty.PadLeft(1) + timeSpan.Hours.ToString() + TextLib.Txt.ARROYO_HOURS;
      if (!timeSpan.Minutes.Equals(0))
        str = string.IsNullOrEmpty(str) ? timeSpan.Minutes.ToString() + TextLib.Txt.ARROYO_MINUTES : str + string.Empty.PadLeft(1) + timeSpan.Minutes.ToString() + TextLib.Txt.ARROYO_MINUTES;
      // When hours are zero between non-zero days and minutes, an explicit zero-hours part is
      // added. For example, 86460 gives 1 day, 0 hours, 1 minute.
      if (!timeSpan.Days.Equals(0) && timeSpan.Hours.Equals(0) && !timeSpan.Minutes.Equals(0))
        str = timeSpan.Days.ToString() + TextLib.Txt.ARROYO_DAYS + string.Empty.PadLeft(1) + timeSpan.Hours.ToString() + TextLib.Txt.ARROYO_HOURS + string.Empty.PadLeft(1) + timeSpan.Minutes.ToString() + TextLib.Txt.ARROYO_MINUTES;
      if (string.IsNullOrEmpty(str))
        return "-";
      return str;
    }

    /// <summary>
    /// Returns the first label match ignoring case, or an empty string when nothing matches.
    /// </summary>
    public string GetTesterInfomation(string param)
    {
      foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
      {
        if (param.ToLower() == testerDataInfo.Label.ToLower())
        {
          // Float values get the decimal mark chosen by NumberFormat: with 1, "3.5" becomes "3,5";
          // with 0, "3,5" becomes "3.5".
          if (testerDataInfo.DataType == "Float")
          {
            if (this.NumberFormat == 0)
              return testerDataInfo.Value.Replace(",", ".");
            return testerDataInfo.Value.Replace(".", ",");
          }
          else
          {
            // Status labels show "-" for notset and the power-budget text for verifybudget. Other
            // values are upper-cased and localized by CableTest, where pass, fail and info become
            // text and the rest stays as it is.
            if (testerDataInfo.Label.ToLower().Equals("statusDualA".ToLower()) || testerDataInfo.Label.ToLower().Equals("statusDualB".ToLower()) || (testerDataInfo.Label.ToLower().Equals("statusSingle".ToLower()) || testerDataInfo.Label.ToLower().Equals("hwStatusSingle".ToLower())) || (testerDataInfo.Label.ToLower().Equals("SWStatusSingle".ToLower()) || testerDataInfo.Label.ToLower().Equals("hwStatusDualA".ToLower())) || (testerDataInfo.Label.ToLower().Equals("SWStatusDualA".ToLower()) || testerDataInfo.Label.ToLower().Equals("hwStatusDualB".ToLower()) || testerDataInfo.Label.ToLower().Equals("SWStatusDualB".ToLower())))
            {
              if (testerDataInfo.Value.ToLower().Equals("notset".ToLower()))
                return "-";
              if (testerDataInfo.Value.ToLower().Equals("VERIFYBUDGET".ToLower()))
                return TextLib.Txt.ARROYO_PSE_OUT_POWERBUDGET;
              else
                return CableTest.GetLocalizedTestStatus(testerDataInfo.Value.ToUpper());
            }
            else if (testerDataInfo.Label.ToLower().Equals("hwClassIdDualA".ToLower()) || testerDataInfo.Label.ToLower().Equals("hwClassIdDualB".ToLower()) || (testerDataInfo.Label.ToLower().Equals("SWClassIdDualA".ToLower()) || testerDataInfo.Label.ToLower().Equals("SWClassIdDualB".ToLower())) || (testerDataInfo.Label.ToLower().Equals("hwClassIdSingle".ToLower()) || testerDataInfo.Label.ToLower().Equals("SWClassIdSingle".ToLower())))
            {
              // A class id of "0" shows "-" only when its status entry is NotSet. Non-zero class
              // ids go on to the check below.
              if (testerDataInfo.Value.Equals("0"))
              {
                if (!this.GetNotSet(param))
                  return testerDataInfo.Value;
                return "-";
              }
            }
            // The 2.5G, 5G and 10G half-duplex labels are always returned empty.
            if (testerDataInfo.Label.ToLower().Equals("std2p5GBaseTHalf".ToLower()) || testerDataInfo.Label.ToLower().Equals("std5GBaseTHalf".ToLower()) || testerDataInfo.Label.ToLower().Equals("std10GBaseTHalf".ToLower()))
              return string.Empty;
            return testerDataInfo.Value;
          }
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Maps each exactly cased class id label to its status label and reports whether that status
    /// is NotSet. An unknown label or a missing status entry gives false.
    /// </summary>
    private bool GetNotSet(string param)
    {
      switch (param)
      {
        case "hwClassIdDualA":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("hwStatusDualA".ToLower() == testerDataInfo.Label.ToLower())
              return SwitchPoETest.GetTestStatus(testerDataInfo.Value) == ResultStatus.NotSet;
          }
          break;
        case "hwClassIdDualB":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("hwStatusDualB".ToLower() == testerDataInfo.Label.ToLower())
              return SwitchPoETest.GetTestStatus(testerDataInfo.Value) == ResultStatus.NotSet;
          }
          break;
        case "SWClassIdDualA":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("SWStatusDualA".ToLower() == testerDataInfo.Label.ToLower())
              return SwitchPoETest.GetTestStatus(testerDataInfo.Value) == ResultStatus.NotSet;
          }
          break;
        case "SWClassIdDualB":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("SWStatusDualB".ToLower() == testerDataInfo.Label.ToLower())
              return SwitchPoETest.GetTestStatus(testerDataInfo.Value) == ResultStatus.NotSet;
          }
          break;
        case "hwClassIdSingle":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("hwStatusSingle".ToLower() == testerDataInfo.Label.ToLower())
              return SwitchPoETest.GetTestStatus(testerDataInfo.Value) == ResultStatus.NotSet;
          }
          break;
        case "SWClassIdSingle":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("SWStatusSingle".ToLower() == testerDataInfo.Label.ToLower())
              return SwitchPoETest.GetTestStatus(testerDataInfo.Value) == ResultStatus.NotSet;
          }
          break;
      }
      return false;
    }

    /// <summary>
    /// Needs all three lookups to be non-empty. For example, 1000, 100 and Full give a caption
    /// containing "(1000 Mb/s" and the value "100/" plus the full-duplex text. Any duplex other
    /// than exact "Full" shows as half. Otherwise both parts are dashes.
    /// </summary>
    public string[] GetConnectedSpeedString()
    {
      string[] strArray = new string[2];
      string testerInfomation1 = this.GetTesterInfomation("phyMaxSupportedSpeed");
      string testerInfomation2 = this.GetTesterInfomation("connectedSpeed");
      string testerInfomation3 = this.GetTesterInfomation("connectedDuplex");
      if (!string.IsNullOrEmpty(testerInfomation1) && !string.IsNullOrEmpty(testerInfomation2) && !string.IsNullOrEmpty(testerInfomation3))
      {
        strArray[0] = TextLib.Txt.CON_SPEED + " (" + testerInfomation1 + " Mb/s " + TextLib.Txt.MAX + "):";
        strArray[1] = testerInfomation2 + "/" + (testerInfomation3 == "Full" ? TextLib.Txt.ARROYO_FULL : TextLib.Txt.ARROYO_HALF);
      }
      else
      {
        strArray[0] = TextLib.Txt.CON_SPEED + ": " + "-";
        strArray[1] = "-" + "/" + "-";
      }
      return strArray;
    }

    protected override TestBrief GenerateBrief()
    {
      return new TestBrief(TestID.SwitchAndPoe, 1)
      {
        TestStatus = this.Status
      };
    }

    /// <summary>
    /// Returns a space and the unit's upper-cased initial; for example, "volts" gives " V". Empty
    /// or unknown units give an empty string.
    /// </summary>
    public static string GetShortUnit(string unit)
    {
      if (!string.IsNullOrEmpty(unit))
      {
        switch (unit.ToString().ToLower())
        {
          case "meters":
            return string.Empty.PadLeft(1) + "meters"[0].ToString().ToUpper();
          case "volts":
            return string.Empty.PadLeft(1) + "Volts"[0].ToString().ToUpper();
          case "watts":
            return string.Empty.PadLeft(1) + "watts"[0].ToString().ToUpper();
          default:
            return string.Empty;
        }
      }
      else
        return string.Empty;
    }
  }
}
