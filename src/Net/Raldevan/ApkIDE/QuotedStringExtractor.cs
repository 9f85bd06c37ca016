/*
 * Reads a file, with its HTML comments stripped, and returns each single- or double-quoted literal
 * in it, quotes included, in the order found.
 */
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Net.Raldevan.ApkIDE
{
    class QuotedStringExtractor
    {
        public static string[] ExtractQuotedStrings(string path)
        {
            string text = FileHelper.RemoveHtmlComment(path, EncodingDetector.DetectEncoding(path));

            // The closing quote must match the opening one in group 1, and a backslash escapes the
            // next character, so "it's" is taken whole.
            string pattern = @"([""'])(?:(?!\1)[^\\]|\\.)*\1";

            Regex regex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(text);

            string[] quotedStrings = new string[matches.Count];
            for (int i = 0; i < quotedStrings.Length; i++)
            {
                quotedStrings[i] = matches[i].Value;
            }

            return quotedStrings;
        }
    }
}
