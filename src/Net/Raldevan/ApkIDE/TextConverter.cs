using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Converts between characters and the \uXXXX escapes that smali and Java sources use for
    /// text outside ASCII.
    /// </summary>
    internal static class TextConverter
    {
        /// <summary>
        /// Every \uXXXX escape becomes its character: "\u4e2da" gives "中a".
        /// </summary>
        public static string ToUnicode(string text)
        {
            return Regex.Replace(text, @"\\u([0-9a-fA-F]{4})",
                m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }

        /// <summary>
        /// Every character outside ASCII becomes a \uXXXX escape: "中a" gives "\u4e2da".
        /// </summary>
        public static string ToAscii(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in text)
            {
                if (c > 127)
                    builder.Append("\\u").Append(((int)c).ToString("x4"));
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }
    }
}
