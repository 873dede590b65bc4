/*
 * Finds and replaces the user's search text, taken from MySettings, in a test record's text fields
 * and in its two fiber end names. Find walks the fields in FindType order from a given field and
 * character offset, and reports the first field and absolute position where the text occurs.
 * Replace takes that field and position and splices the replacement text in. It writes the change
 * back through the record's Edit and Update calls. The findPos reference carries the cursor
 * between calls, so a caller can step through matches one after another.
 */
using LinkWareData;
using System;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare
{
  public static class FindFuncs
  {
    /// <summary>
    /// Apart from None and Number, each member is also the index of its field in the array that
    /// Find builds, so the order here decides the search order. Number is one past the last index
    /// and ends the search loop.
    /// </summary>
    public enum FindType
    {
      None,
      Standard,
      Status,
      CableID,
      Operator,
      CableType,
      OutLocation,
      OutType,
      OutID,
      Faceplate,
      Links,
      Pathway,
      User,
      ServiceRec,
      Notes,
      FiberEnd1,
      FiberEnd2,
      Number,
    }

    public static FindFuncs.FindType Find(RecTbl rec, TesterInterfaceBase.ResultBrief resBrief, FindFuncs.FindType start, ref int findPos)
    {
      bool matchCase = MySettings.MatchCase;
      string findText = MySettings.FindText;
      // Without MatchCase both the search text and each field are lowered, so the comparison
      // ignores case.
      string lower = matchCase ? findText : findText.ToLower();
      if (start == FindFuncs.FindType.None)
        findPos = 0;
      // The caller's offset is saved here because the substring search below gives positions
      // relative to that offset.
      int findPos1 = findPos;
      FindFuncs.FindType findType = FindFuncs.FindType.None;
      if (rec != null)
      {
        string argv = rec.standard;
        // The array is indexed by FindType, so slot 0 (None) stays empty and slots 15 and 16 hold
        // the two end names of the result brief.
        string[] strArray = new string[17]
        {
          "",
                    argv,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null
        };
        string str1 = EnumString.Text(rec.testStatus);
        strArray[2] = str1;
        string str2 = rec.cableId;
        strArray[3] = str2;
        string str3 = rec.operatorName;
        strArray[4] = str3;
        string str4 = rec.cableType;
        strArray[5] = str4;
        string str5 = rec.outletLocation;
        strArray[6] = str5;
        string str6 = rec.outletType;
        strArray[7] = str6;
        string str7 = rec.outletId;
        strArray[8] = str7;
        string str8 = rec.faceplate;
        strArray[9] = str8;
        string str9 = rec.links;
        strArray[10] = str9;
        string str10 = rec.pathways;
        strArray[11] = str10;
        string str11 = rec.user;
        strArray[12] = str11;
        string str12 = rec.service;
        strArray[13] = str12;
        string brief1;
        if (resBrief == null)
          brief1 = "";
        else
          brief1 = resBrief.GetEndName(true);
        string str13 = brief1;
        strArray[15] = str13;
        string brief2;
        if (resBrief == null)
          brief2 = "";
        else
          brief2 = resBrief.GetEndName(false);
        string str14 = brief2;
        strArray[16] = str14;
        string str15 = rec.notes;
        // Notes sits at index 14, between ServiceRec and FiberEnd1, which matches its place in the
        // enum.
        strArray[14] = str15;
        string[] strArray1 = strArray;
        // A fresh search (None) starts at CableID, so Standard and Status are only checked when
        // the caller passes them in as start.
        for (FindFuncs.FindType index = start == FindFuncs.FindType.None ? FindFuncs.FindType.CableID : start; index < FindFuncs.FindType.Number; ++index)
        {
          if (!string.IsNullOrEmpty(strArray1[(int)index]))
          {
            string str16 = matchCase ? strArray1[(int)index] : strArray1[(int)index].ToLower();
            // An offset past the end of the field empties it, so the field can't match and the
            // loop moves on.
            if (findPos >= str16.Length)
              str16 = "";
            if (str16.Length > findPos)
              str16 = str16.Substring(findPos);
            if (str16.Contains(lower))
            {
              // For a field "abcabc" with findPos 2 and search "bc", the substring is "cabc",
              // IndexOf gives 2, and the result is 2 + 2 = 4. Passing 4 back unchanged would find
              // this same match again.
              findPos = str16.IndexOf(lower) + findPos1;
              findType = index;
              break;
            }
          }
          // Only the first field is searched from the caller's offset; every later field is
          // searched from its start.
          findPos = 0;
          findPos1 = 0;
        }
      }
      return findType;
    }

    /// <summary>
    /// Uses findPos as the start of the match and drops findText.Length characters there, without
    /// searching again. A null field gives an empty string.
    /// </summary>
    private static string ReplaceText(string changeText, bool match, string findText, string replaceText, ref int findPos, int maxLen)
    {
      string str = "";
      if (changeText != null)
      {
        if (!match)
          changeText.ToLower();
        int startIndex = findPos;
        // An offset past the end leaves the text and findPos as they are.
        if (startIndex >= changeText.Length)
          return changeText;
        if (startIndex > 0)
          str = changeText.Substring(0, startIndex);
        str += replaceText;
        str += changeText.Substring(startIndex + findText.Length);
        // Moves findPos to the last character of the inserted text. For "abcabc" at 4 with "bc"
        // replaced by "XY", the result is "abcaXY" and findPos becomes 5.
        if (replaceText.Length > 0)
          findPos = findPos + (replaceText.Length - 1);
        // A result longer than the field limit is dropped and the old text kept, though findPos
        // has already moved.
        if (str.Length > maxLen)
          str = changeText;
      }
      return str;
    }

    public static void Replace(RecTbl rec, TesterInterfaceBase.ResultBrief resBrief, FindFuncs.FindType type, ref int findPos)
    {
      bool matchCase = MySettings.MatchCase;
      string findText1 = MySettings.FindText;
      string replaceText = MySettings.ReplaceText;
      string findText2 = matchCase ? findText1 : findText1.ToLower();
      // Each case wraps its change in Edit and Update and applies that field's own length limit.
      // Types without a case, such as Standard and Status, change nothing.
      switch (type)
      {
        case FindFuncs.FindType.CableID:
          rec.Edit();
          rec.SetCableId(FindFuncs.ReplaceText(rec.cableId, matchCase, findText2, replaceText, ref findPos, 60));
          rec.Update();
          break;
        case FindFuncs.FindType.Operator:
          rec.Edit();
          rec.operatorName = FindFuncs.ReplaceText(rec.operatorName, matchCase, findText2, replaceText, ref findPos, 27);
          rec.Update();
          break;
        case FindFuncs.FindType.CableType:
          rec.Edit();
          rec.cableType = FindFuncs.ReplaceText(rec.cableType, matchCase, findText2, replaceText, ref findPos, 25);
          rec.Update();
          break;
        case FindFuncs.FindType.OutLocation:
          rec.Edit();
          rec.outletLocation = FindFuncs.ReplaceText(rec.outletLocation, matchCase, findText2, replaceText, ref findPos, 50);
          rec.Update();
          break;
        case FindFuncs.FindType.OutType:
          rec.Edit();
          rec.outletType = FindFuncs.ReplaceText(rec.outletType, matchCase, findText2, replaceText, ref findPos, 50);
          rec.Update();
          break;
        case FindFuncs.FindType.OutID:
          rec.Edit();
          rec.outletId = FindFuncs.ReplaceText(rec.outletId, matchCase, findText2, replaceText, ref findPos, 50);
          rec.Update();
          break;
        case FindFuncs.FindType.Faceplate:
          rec.Edit();
          rec.faceplate = FindFuncs.ReplaceText(rec.faceplate, matchCase, findText2, replaceText, ref findPos, 100);
          rec.Update();
          break;
        case FindFuncs.FindType.Links:
          rec.Edit();
          rec.links = FindFuncs.ReplaceText(rec.links, matchCase, findText2, replaceText, ref findPos, 100);
          rec.Update();
          break;
        case FindFuncs.FindType.Pathway:
          rec.Edit();
          rec.pathways = FindFuncs.ReplaceText(rec.pathways, matchCase, findText2, replaceText, ref findPos, 100);
          rec.Update();
          break;
        case FindFuncs.FindType.User:
          rec.Edit();
          rec.user = FindFuncs.ReplaceText(rec.user, matchCase, findText2, replaceText, ref findPos, 100);
          rec.Update();
          break;
        case FindFuncs.FindType.ServiceRec:
          rec.Edit();
          rec.service = FindFuncs.ReplaceText(rec.service, matchCase, findText2, replaceText, ref findPos, 100);
          rec.Update();
          break;
        case FindFuncs.FindType.FiberEnd1:
        case FindFuncs.FindType.FiberEnd2:
          // Without a result brief there are no end names, so the record is left unedited.
          if (resBrief == null)
            break;
          string changeText = resBrief.GetEndName(type == FindFuncs.FindType.FiberEnd1);
          string str = FindFuncs.ReplaceText(changeText, matchCase, findText2, replaceText, ref findPos, 30);
          // The end name is changed in the brief, and UpdateBrief then copies the brief into the
          // record.
          resBrief.SetEndName(str, type == FindFuncs.FindType.FiberEnd1);
          rec.Edit();
          rec.UpdateBrief(resBrief);
          rec.Update();
          break;
        case FindFuncs.FindType.Notes:
          rec.Edit();
          rec.notes = FindFuncs.ReplaceText(rec.notes, matchCase, findText2, replaceText, ref findPos, 512);
          rec.Update();
          break;
        default:
          break;
      }
    }
  }
}
