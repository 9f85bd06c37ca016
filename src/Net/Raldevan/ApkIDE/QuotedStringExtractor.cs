using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Net.Raldevan.ApkIDE
{
    class QuotedStringExtractor
    {
        public static string[] ExtractQuotedStrings(string input)
        {
            string deHtml = FileHelper.RemoveHtmlComment(input, EncodingDetector.DetectEncoding(input));

            // Matches a single- or double-quoted run that may contain backslash escapes and the
            // other quote character. Each result keeps its surrounding quotes.
            string pattern = @"([""'])(?:(?!\1)[^\\]|\\.)*\1";

            Regex regex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(deHtml);

            string[] urls = new string[matches.Count];
            for (int i = 0; i < urls.Length; i++)
            {
                urls[i] = matches[i].Value;
            }

            return urls;
        }
    }
}
