/*
 * Holds a cable test result as a list of labelled tester values and turns single values into
 * display text. Deserialize rebuilds lstTesterData from a binary stream, and Serialize writes a
 * count, two strings and the items. GetTesterInfomation finds a value by label. Depending on the
 * label, it passes the value to TranslateStatus, a rate-name table, localized failure reasons,
 * GetRemoteId or GetOverallUnit. GetOverallUnit formats a length in feet or meters using
 * LengthFormat and NumberFormat. GetEndNotFound and GetRemoteId read other entries from the same
 * list, so the result for one label can depend on other labels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using TextLib;

namespace TesterInterfaceBase
{
  public class CableTest : ResultTest
  {
    /// <summary>
    /// Number of entries read or written. Serialize indexes lstTesterData up to Count, so Count
    /// must not exceed the list length; if it does, the catch reports the out-of-range error as
    /// StreamError.
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// Selects the length unit in GetOverallUnit: 0 gives whole feet, and any other value gives
    /// meters with one decimal.
    /// </summary>
    public int LengthFormat { get; set; }

    /// <summary>
    /// Selects the decimal mark of GetOverallUnit output: 0 turns commas into dots, and any other
    /// value turns dots into commas.
    /// </summary>
    public int NumberFormat { get; set; }

    public List<TesterDataInfo> lstTesterData = new List<TesterDataInfo>();

    public CableTest()
      : base(TestID.Cable)
    {
    }

    /// <summary>
    /// Compares exactly against the localized pass and fail texts first, then against English words
    /// ignoring case. Anything else, including "info", maps to Invalid.
    /// </summary>
    public static ResultStatus GetTestStatus(string status)
    {
      if (status == Txt.FAIL)
        return ResultStatus.Fail;
      if (status == Txt.PASS)
        return ResultStatus.Pass;
      switch (status.ToLower())
      {
        case "fail":
          return ResultStatus.Fail;
        case "pass":
          return ResultStatus.Pass;
        default:
          return ResultStatus.Invalid;
      }
    }

    /// <summary>
    /// For display: pass, fail and info in any case become localized text. Any other value is
    /// returned unchanged.
    /// </summary>
    public static string GetLocalizedTestStatus(string status)
    {
      switch (status.ToLower())
      {
        case "fail":
          return Txt.FAIL;
        case "pass":
          return Txt.PASS;
        case "info":
          return Txt.INFO;
        default:
          return status;
      }
    }

    /// <summary>
    /// Writes Count as an Int16 followed by two header strings, the same layout that
    /// Deserialize reads back.
    /// </summary>
    public virtual SerializeStatus Serialize(BinaryWriter writer)
    {
      if (writer == null)
        return SerializeStatus.InternalError;
      try
      {
        // The (short) cast keeps only the low 16 bits, so a Count above 32767 reads back as a
        // different number.
        writer.Write((short) this.Count);
        // Both strings are written empty; Deserialize reads them and discards them.
        for (int index = 0; index < 2; ++index)
          writer.Write(string.Empty);
        for (int index = 0; index < this.Count; ++index)
        {
          // Stops at the first item that is not OK, leaving the stream partly written.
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
        // Count is set from the stream before any item is read, so it can exceed the list length
        // if a later item fails.
        this.Count = (int) reader.ReadInt16();
        for (int index = 0; index < 2; ++index)
          reader.ReadString();
        // A fresh list replaces earlier data, so a failed read leaves only the items read before
        // the failure.
        this.lstTesterData = new List<TesterDataInfo>();
        for (int index1 = 0; index1 < this.Count; ++index1)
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
    /// Returns display text for the first entry whose Label equals param ignoring case, or an empty
    /// string when no label matches. isConfigur is not read.
    /// </summary>
    public string GetTesterInfomation(string param, bool isConfigur = true)
    {
      foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
      {
        if (param.ToLower() == testerDataInfo.Label.ToLower())
        {
          if (testerDataInfo.IsUnit)
          {
            if (testerDataInfo.Label == "Pair12" || testerDataInfo.Label == "Pair36" || (testerDataInfo.Label == "Pair45" || testerDataInfo.Label == "Pair78") || (testerDataInfo.Label == "Pair12Number" || testerDataInfo.Label == "Pair36Number" || (testerDataInfo.Label == "Pair45Number" || testerDataInfo.Label == "Pair78Number")))
            {
              // GetEndNotFound switches on param with exact case, so only exactly cased pair names
              // can produce the end-not-found text. Other casings go straight to the length.
              if (!this.GetEndNotFound(param))
                return this.GetOverallUnit(testerDataInfo.Value);
              return Txt.ARROYO_END_NOT_FOUND;
            }
            return this.GetOverallUnit(testerDataInfo.Value);
          }
          // Standard-name labels and Data Rate hold a status word, which TranslateStatus converts.
          if (testerDataInfo.Label.ToLower() == "Std1000BaseT".ToLower() || testerDataInfo.Label.ToLower() == "Std100BaseTX".ToLower() || testerDataInfo.Label.ToLower() == "Std10BaseT".ToLower() || (testerDataInfo.Label.ToLower() == "Std10GBaseT".ToLower() || testerDataInfo.Label.ToLower() == "Std2p5GBaseT".ToLower()) || (testerDataInfo.Label.ToLower() == "Std5GBaseT".ToLower() || testerDataInfo.Label.ToLower() == "Data Rate".ToLower()))
            return CableTest.TranslateStatus(testerDataInfo);
          // Rate holds a standard token. For example, "std2p5gbaset" becomes "2.5GBASE-T" and
          // WiremapOnly becomes localized text; unknown tokens pass through.
          if (testerDataInfo.Label == "Rate")
          {
            if (testerDataInfo.Value.ToLower() == "Std10BaseT".ToLower())
              return "10BASE-T";
            if (testerDataInfo.Value.ToLower() == "Std100BaseTX".ToLower())
              return "100BASE-TX";
            if (testerDataInfo.Value.ToLower() == "Std1000BaseT".ToLower())
              return "1000BASE-T";
            if (testerDataInfo.Value.ToLower() == "Std2p5GBaseT".ToLower())
              return "2.5GBASE-T";
            if (testerDataInfo.Value.ToLower() == "Std5GBaseT".ToLower())
              return "5GBASE-T";
            return testerDataInfo.Value.ToLower() == "Std10GBaseT".ToLower() ? "10GBASE-T" : (testerDataInfo.Value.ToLower() == "WiremapOnly".ToLower() ? Txt.ARROYO_WIREMAPONLY : testerDataInfo.Value);
          }
          else
          {
            if (testerDataInfo.Label.ToLower() == "FailureReason".ToLower())
            {
              // Reason codes match with exact case, and an unknown code is shown upper-cased, so
              // "delay" becomes "DELAY".
              switch (testerDataInfo.Value)
              {
                case "IL":
                  return Txt.IL;
                case "RL":
                  return Txt.RL_TITLE;
                case "Next":
                  return Txt.NEXT_MTITLE;
                case "Skew":
                  return Txt.DELAY_SKEW_PNT;
                case "SplitPair":
                  return Txt.SPLIT_PAIRS_LABEL_PNT;
                case "Wiremap":
                  return Txt.ARROYO_WIREMAP;
                default:
                  return testerDataInfo.Value.ToUpper();
              }
            }
            else if (testerDataInfo.Label == "RemoteID")
            {
              string remoteId = this.GetRemoteId("RemoteType");
              // The text is also assigned to the stored entry's Value, so this lookup changes the
              // list itself. An empty result from GetRemoteId keeps the original value.
              return testerDataInfo.Value = remoteId == string.Empty ? testerDataInfo.Value : remoteId;
            }
            else
            {
              // Wire Map matches with exact case and its status is translated. Every other label
              // returns its raw Value.
              if (testerDataInfo.Label == "Wire Map")
                return CableTest.TranslateStatus(testerDataInfo);
              return testerDataInfo.Value;
            }
          }
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Ignoring case, initial and above-selected-rate values show as "-", and pass and fail
    /// variants show as localized text. Anything else is upper-cased.
    /// </summary>
    private static string TranslateStatus(TesterDataInfo item)
    {
      switch (item.Value.ToLower())
      {
        case "initialvalue":
        case "aboveselectedrate":
          return "-";
        case "pass":
        case "passother":
          return Txt.PASS;
        case "fail":
        case "failother":
          return Txt.FAIL;
        default:
          return item.Value.ToUpper();
      }
    }

    /// <summary>
    /// True when the pair's "PairNNUnit" entry holds "Unitless" in any case. False when param is
    /// not one of the eight exact names or no such entry exists. For example, "Pair36Number" with a
    /// Pair36Unit value of "UNITLESS" gives true.
    /// </summary>
    private bool GetEndNotFound(string param)
    {
      switch (param)
      {
        case "Pair12":
        case "Pair12Number":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("Pair12Unit".ToLower() == testerDataInfo.Label.ToLower())
              return testerDataInfo.Value.ToLower() == "Unitless".ToLower();
          }
          break;
        case "Pair36":
        case "Pair36Number":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("Pair36Unit".ToLower() == testerDataInfo.Label.ToLower())
              return testerDataInfo.Value.ToLower() == "Unitless".ToLower();
          }
          break;
        case "Pair45":
        case "Pair45Number":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("Pair45Unit".ToLower() == testerDataInfo.Label.ToLower())
              return testerDataInfo.Value.ToLower() == "Unitless".ToLower();
          }
          break;
        case "Pair78":
        case "Pair78Number":
          foreach (TesterDataInfo testerDataInfo in this.lstTesterData.ToArray())
          {
            if ("Pair78Unit".ToLower() == testerDataInfo.Label.ToLower())
              return testerDataInfo.Value.ToLower() == "Unitless".ToLower();
          }
          break;
      }
      return false;
    }

    /// <summary>
    /// First aligns the input's separators with the culture read below, then parses it with the
    /// invariant culture. It converts and rounds according to LengthFormat, and finally forces the
    /// decimal mark chosen by NumberFormat.
    /// </summary>
    private string GetOverallUnit(string value)
    {
      int lengthFormat = this.LengthFormat;
      // Drops cached culture data so the culture read next is built from current settings.
      Thread.CurrentThread.CurrentCulture.ClearCachedData();
      // A separate thread stores its CurrentCulture in a State object. Join blocks until the
      // object is filled, so result1 is set before use.
      Thread thread = new Thread((ParameterizedThreadStart) (result => ((CableTest.State) result).Result = Thread.CurrentThread.CurrentCulture));
      CableTest.State state = new CableTest.State();
      thread.Start((object) state);
      thread.Join();
      CultureInfo result1 = state.Result;
      // If the decimal separator is a comma and the group separator is a comma or a dot, dots
      // become commas; in every other case commas become dots. For example, "12,5" under a dot
      // culture becomes "12.5".
      string str1 = result1.NumberFormat.NumberDecimalSeparator != "," || result1.NumberFormat.NumberGroupSeparator != "," ? (result1.NumberFormat.NumberDecimalSeparator != "," || result1.NumberFormat.NumberGroupSeparator != "." ? value.Replace(",", ".") : value.Replace(".", ",")) : value.Replace(".", ",");
      // Feet are converted with MeasUnitConverter.ToFeet and rounded to a whole number by
      // Math.Round, which rounds halves to even. Meters keep one decimal through F1. For example,
      // "12.34" with LengthFormat 1 under a dot culture gives "12.3 m".
      string str2 = lengthFormat == 0 ? (result1.NumberFormat.NumberDecimalSeparator == "," ? Math.Round(MeasUnitConverter.ToFeet(double.Parse(str1.Replace(',', '.'), (IFormatProvider) CultureInfo.InvariantCulture))).ToString() + string.Empty.PadLeft(1) + "ft" : Math.Round(MeasUnitConverter.ToFeet(double.Parse(str1, (IFormatProvider) CultureInfo.InvariantCulture))).ToString() + string.Empty.PadLeft(1) + "ft") : (result1.NumberFormat.NumberDecimalSeparator == "," ? decimal.Round(decimal.Parse(str1.Replace(",", "."), (IFormatProvider) CultureInfo.InvariantCulture), 1).ToString("F1") + string.Empty.PadLeft(1) + "m" : decimal.Parse(str1, (IFormatProvider) CultureInfo.InvariantCulture).ToString("F1") + string.Empty.PadLeft(1) + "m");
      // With NumberFormat 0, "12,3 m" becomes "12.3 m". With any other value, "12.3 m" becomes
      // "12,3 m".
      if (this.NumberFormat == 0)
        return str2.Replace(",", ".");
      return str2.Replace(".", ",");
    }

    /// <summary>
    /// value is not read; RemoteType is looked up instead. Returns the no-remote text when
    /// RemoteType is empty or equals that text lower-cased without spaces. Otherwise returns empty.
    /// </summary>
    private string GetRemoteId(string value)
    {
      string testerInfomation = this.GetTesterInfomation("RemoteType", true);
      if (string.IsNullOrEmpty(testerInfomation) || testerInfomation.ToString().ToLower() == Txt.NOREMOTEID.ToString().ToLower().Replace(string.Empty.PadLeft(1), string.Empty))
        return Txt.NOREMOTEID;
      return string.Empty;
    }

    protected override TestBrief GenerateBrief()
    {
      return new TestBrief(TestID.Cable, 1)
      {
        TestStatus = this.Status
      };
    }

    /// <summary>
    /// Lets the thread in GetOverallUnit hand back its culture, because a thread start delegate
    /// returns nothing.
    /// </summary>
    private class State
    {
      public CultureInfo Result { get; set; }
    }
  }
}
