/*
 * Static helpers for file copying, status mapping, filename cleanup, decimal separator swapping
 * and serial string generation. FileCopy passes CopyCallback to FileRoutines.CopyFile, and the
 * callback updates the main form's progress bar and pumps Windows messages on each call. The
 * generated serial is nine characters long and mixes letters and digits.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using TextLib;
using TesterInterfaceBase;
using LinkWareData;
using System.Security.Cryptography;


namespace LinkWare
{
    static public class ToolBox
    {
        /// <summary>
        /// Returns true only when the source exists, a main form is available, the copy throws
        /// nothing and the source and destination lengths match afterwards.
        /// </summary>
        public static bool FileCopy(string src, string dst)
        {
            MainForm mf = LinkWareApp.MF;
            if (File.Exists(src) == false || mf == null) return false;
            // The progress bar is opened before copying so the callback's updates have something
            // to drive. ProgressEnd closes it after both success and an exception.
            mf.ProgressStart("", "", 100, false);
            Application.DoEvents();
            FileInfo srcFile = new FileInfo(src);
            FileInfo dstFile = new FileInfo(dst);

            try
            {
                FileRoutines.CopyFile(srcFile, dstFile, CopyFileOptions.None, CopyCallback);
            }
            catch (Exception)
            {
                // Clearing dstFile marks the failure, so the length comparison below is skipped
                // and false is returned.
                dstFile = null;
            }

            mf.ProgressEnd();
            return (dstFile != null && srcFile.Length == dstFile.Length);
        }

        public static CopyFileCallbackAction CopyCallback(FileInfo source, FileInfo destination, object state, long totalFileSize, long totalBytesTransferred)
        {
            MainForm mf = LinkWareApp.MF;

            if (mf != null)
            {
                // The maximum is reset from the file size on every callback, and both sizes are
                // cast to int.
                mf.ProgressMaximum((int)totalFileSize);
                mf.ProgressValue((int)totalBytesTransferred, "");
            }

            // Pumping messages keeps the form responsive during the copy. Returning Continue means
            // the copy is never cancelled from here.
            Application.DoEvents();

            return CopyFileCallbackAction.Continue;
        }

        public static TesterInterfaceBase.ResultStatus SortStatusToResultStatus(RecTbl.SortStatus sortStatus)
        {
            switch (sortStatus)
            {
                case RecTbl.SortStatus.Pass:
                    return ResultStatus.Pass;
                case RecTbl.SortStatus.PassStar:
                    return ResultStatus.PassStar;
                case RecTbl.SortStatus.Warning:
                    return ResultStatus.Warning;
                case RecTbl.SortStatus.Fail:
                    return ResultStatus.Fail;
                case RecTbl.SortStatus.Invalid:
                    return ResultStatus.Invalid;
                case RecTbl.SortStatus.FailStar:
                    return ResultStatus.FailStar;
                case RecTbl.SortStatus.PassAcceptable:
                    return ResultStatus.PassAcceptable;
                case RecTbl.SortStatus.Info:
                    return ResultStatus.Info;
                // Any sort state without its own case here maps to NotSet.
                default:
                    return ResultStatus.NotSet;
            }
        }

        /// <summary>
        /// A character is kept only if it lies in 0x20 to 0x7F and is not one of the listed
        /// punctuation marks. Every occurrence of any other character becomes '_', e.g. "a:b?c"
        /// becomes "a_b_c", so the length never changes.
        /// </summary>
        public static string GetValidFilename(string fileName)
        {
            string newName = fileName;
            foreach (char c in fileName)
            {
                // 0x20 is lower control ascii boundary
                // 0x7F is the upper ascii boundary
                // 0x80 - 0x9F are control characters outside ascii
                // 128 - 159 -- as decimal char::

                // in addition I am checking against these character as invalid characters for filenames
                // these characters also exist within ASCII and should be sanitized from filenames
                // " # ' * / : ; < > ? \ |

                if (((c >= 0x20 && c <= 0x7F)
                    && (c != '\"') && (c != '#')
                    && (c != '\'') && (c != '*')
                    && (c != '/') && (c != ':')
                    && (c != ';') && (c != '<')
                    && (c != '>') && (c != '?')
                    && (c != '\\') && (c != '|')) == false)
                {
                    newName = newName.Replace(c, '_');
                }

            }

            return newName;
        }

        public static string PreParse(string input)
        {
            if (string.IsNullOrEmpty(input) == false)
            {
                // Whichever of '.' and ',' the current culture does not use as its decimal
                // separator is replaced everywhere by the one it does use. For example, "3.14"
                // becomes "3,14" under a comma culture. Null or empty input returns "".
                string nfSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                string inSep = nfSep.Contains(".") ? "," : ".";
                return input.Replace(inSep, nfSep);
            }
            return "";
        }

        public static string GetUniqueSN()
        {
            string sn = "";
            RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
            var byteArray = new byte[8];
            provider.GetNonZeroBytes(byteArray);
            provider.Dispose();
            // The random value and the current tick count are added together. Nibbles of the sum
            // are then read from bit 8 upwards, one per output character.
            Int64 rnd64 = BitConverter.ToInt64(byteArray, 0);
            Int64 ticks = DateTime.Now.Ticks;
            Int64 uniq64 = rnd64 + ticks;
            int key_length = 9;                 // this app supports only 9 digit SN
            // Positions 0 and 3 become letters, and the other seven positions become digits.
            bool[] digit_type = new bool[] {true,false,false,true,false,false,false,false,false};     // one entry per digit

            int digit_offset = 2;

            for (int i = 0; i < key_length && sn.Length < key_length; i++)
            {
                // Nibble i+2 of the sum gives a value from 0 to 15.
                byte b = (byte)((uniq64 >> ((i + digit_offset) * 4)) & 0x0F);
                string s = b.ToString();
                if (digit_type[i])
                {
                    // use 2 groups of 4-bit digits, range = 0..25
                    byte b2 = (byte)((uniq64 >> ((i + digit_offset + 1) * 4)) & 0x0F);
                    // For letter positions the next nibble is added, giving 0 to 30, and values of
                    // 26 or more drop by 26. For example, 12 + 15 = 27 becomes 1, which is the
                    // letter 'B'.
                    b += b2;
                    if (b >= 26)
                        b -= 26;
                    char c = 'A';
                    c = (char)(c + b);
                    // 'I' becomes 'J' and 'O' becomes 'P', so neither letter appears in a serial.
                    if (c == 'I' || c == 'O')       // to avoid confusion of I and O with 1 and 0
                        c++;
                    s = c.ToString();
                }
                // Digit nibbles of 10 to 15 give two-character strings, and keeping only the last
                // character maps them to 0 to 5. This way every position adds exactly one
                // character.
                if (s.Length > 1)
                    s = s.Substring(1);
                sn += s;
            }
            return sn;
        }
    }
}
