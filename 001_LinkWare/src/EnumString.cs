using System;
using System.Collections.Generic;
using System.Text;
using TesterInterfaceBase;
using TextLib;

namespace LinkWare
{
    /// <summary>
    /// The display text of an enum value: the TextLib string whose key is the member name written
    /// in capitals with underscores between words (PassStar -> PASS_STAR, DTXPlus -> DTX_PLUS), or
    /// the member name itself when there is no such string. Texts are kept once looked up; Update
    /// forgets them after the language changes.
    /// </summary>
    public static class EnumString
    {
        static Dictionary<string, string> m_texts = new Dictionary<string, string>();

        public static void Update()
        {
            lock (m_texts)
            {
                m_texts.Clear();
            }
        }

        /// <summary>
        /// Also called as value.Text().
        /// </summary>
        public static string Text(this Enum value)
        {
            return Text(value, false);
        }

        /// <summary>
        /// With shortText the abbreviated string (key + "_SHORT") is used where there is one.
        /// </summary>
        public static string Text(Enum value, bool shortText)
        {
            if (value == null)
            {
                return "";
            }
            string name = value.ToString();
            string key = Key(name);
            return (shortText ? Lookup(key + "_SHORT") : null) ?? Lookup(key) ?? Lookup(name.ToUpperInvariant()) ?? name.TrimStart('_');
        }

        /// <summary>
        /// An OTDR event type with its splitter ratio: a ratio above 1 is added as "1x32", or as
        /// "2x32" for 1032 (splitters with two inputs count from 1000).
        /// </summary>
        public static string Text(Enum eventType, int splitterRatio)
        {
            string text = Text(eventType);
            if (splitterRatio > 1)
            {
                text += splitterRatio < 1000 ? " 1x" + splitterRatio : " 2x" + (splitterRatio - 1000);
            }
            return text;
        }

        /// <summary>
        /// The name of an OTDR test; a span measurement has its own text (key + "_SPAN").
        /// </summary>
        public static string OtdrText(TestID testID, bool isSpan)
        {
            string key = Key(testID.ToString());
            return (isSpan ? Lookup(key + "_SPAN") : null) ?? Text(testID);
        }

        /// <summary>
        /// PassStar -> PASS_STAR, OtdrEnd1 -> OTDR_END1, DTXPlus -> DTX_PLUS, NEXT -> NEXT.
        /// </summary>
        static string Key(string name)
        {
            StringBuilder sb = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (i > 0 && char.IsUpper(c) && name[i - 1] != '_' &&
                    (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]))))
                {
                    sb.Append('_');
                }
                sb.Append(char.ToUpperInvariant(c));
            }
            return sb.ToString();
        }

        static string Lookup(string key)
        {
            lock (m_texts)
            {
                string text;
                if (!m_texts.TryGetValue(key, out text))
                {
                    text = Txt.ResourceManager.GetString(key, Txt.Culture);
                    m_texts[key] = text;
                }
                return text;
            }
        }
    }
}
