using System;
using System.Collections.Generic;
using System.Text;

using TextLib;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Display text of enum values, read from TextLib.Txt. The Txt key of a value is its member name in
    /// upper case with '_' between the words (ResultStatus.PassAcceptable -> PASS_ACCEPTABLE), OTDR event
    /// types with the prefix EVENT_ and OTDR warnings with WARN_; a value with no Txt string shows its
    /// member name split into words. Texts are kept once read: call Update after the language changes.
    /// </summary>
    public static class EnumString
    {
        private static readonly Dictionary<string, string> s_texts = new Dictionary<string, string>();

        // Drops the texts read so far, so the next calls read them in the current language.
        public static void Update()
        {
            lock (s_texts)
            {
                s_texts.Clear();
            }
        }

        // Also called as value.Text().
        public static string Text(this Enum value)
        {
            return Lookup(value, null);
        }

        // A short form (key ending _SHORT or _ABBRV) where Txt has one, else the normal text.
        public static string Text(Enum value, bool abbreviate)
        {
            return abbreviate ? Lookup(value, "_SHORT", "_ABBRV") : Lookup(value, null);
        }

        // A splitter is shown with its split ratio, e.g. "Splitter 1x32" (as OtdrSettings.SplitterRatio names it).
        public static string Text(OtdrEvent.EventType eventType, int splitterRatio)
        {
            string text = Lookup(eventType, null);
            return (eventType == OtdrEvent.EventType.Splitter && splitterRatio > 1) ? text + " 1x" + splitterRatio : text;
        }

        // The span form (key ending _SPAN) of a measurement of an OTDR span test where Txt has one.
        public static string Text(OtdrTest.OtdrMsmtType msmtType, bool isSpan)
        {
            return isSpan ? Lookup(msmtType, "_SPAN") : Lookup(msmtType, null);
        }

        // The name of an OTDR test type, in its span form for an OTDR span test.
        public static string OtdrText(TestID testID, bool isSpan)
        {
            return isSpan ? Lookup(testID, "_SPAN") : Lookup(testID, null);
        }

        private static string Lookup(Enum value, params string[] suffixes)
        {
            string name = value.ToString();
            string key = value.GetType().FullName + "." + name + "|" + (suffixes == null ? "" : string.Join("|", suffixes));
            lock (s_texts)
            {
                string text;
                if (s_texts.TryGetValue(key, out text))
                {
                    return text;
                }

                string txtKey = TxtKey(name);
                if (value is OtdrEvent.EventType)
                {
                    txtKey = "EVENT_" + txtKey;
                }
                else if (value is OtdrTest.OtdrWarnings)
                {
                    txtKey = "WARN_" + txtKey;
                }
                if (suffixes != null)
                {
                    foreach (string suffix in suffixes)
                    {
                        text = text ?? Txt.ResourceManager.GetString(txtKey + suffix, Txt.Culture);
                    }
                }
                text = text ?? Txt.ResourceManager.GetString(txtKey, Txt.Culture) ?? Txt.ResourceManager.GetString(name.ToUpperInvariant(), Txt.Culture) ?? Words(name);
                s_texts[key] = text;
                return text;
            }
        }

        // PassAcceptable -> PASS_ACCEPTABLE, DTXPlus -> DTX_PLUS, WL1300 -> WL1300
        private static string TxtKey(string name)
        {
            StringBuilder sb = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; ++i)
            {
                if (i > 0 && char.IsUpper(name[i]) && name[i - 1] != '_' &&
                    (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                {
                    sb.Append('_');
                }
                sb.Append(char.ToUpperInvariant(name[i]));
            }
            return sb.ToString();
        }

        // PassAcceptable -> Pass Acceptable
        private static string Words(string name)
        {
            StringBuilder sb = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; ++i)
            {
                if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]))
                {
                    sb.Append(' ');
                }
                sb.Append(name[i] == '_' ? ' ' : name[i]);
            }
            return sb.ToString().Trim();
        }
    }
}
