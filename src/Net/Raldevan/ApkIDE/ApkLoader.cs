/*
 * Runs aapt dump badging on the APK through a CommandRunner, which waits for it to finish, and
 * reads its output line by line. Each line's prefix picks the ApkInfo fields it fills. Attribute
 * pulls key='value' pairs out of a line and Values pulls every quoted value after the colon.
 * Permissions and features are collected in local lists and set only at the end.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Fills an ApkInfo from what aapt reads out of the APK. A file that is not an APK gives no
    /// package line, so its PackageName stays empty.
    /// </summary>
    internal static class ApkLoader
    {
        public static void Load(ApkInfo apkInfo)
        {
            CommandRunner runner = new CommandRunner();
            runner.Run(new string[] { string.Format("aapt dump badging \"{0}\"", apkInfo.ApkPath) });
            List<string> permissions = new List<string>();
            List<string> features = new List<string>();
            foreach (string line in runner.Output.Split('\n'))
            {
                // The output is split on '\n' only, so a CRLF line keeps its '\r', which would
                // otherwise end up in the last value.
                string text = line.TrimEnd('\r');
                if (text.StartsWith("package:"))
                {
                    apkInfo.PackageName = Attribute(text, "name");
                    apkInfo.VersionCode = Attribute(text, "versionCode");
                    apkInfo.VersionName = Attribute(text, "versionName");
                }
                else if (text.StartsWith("sdkVersion:"))
                    apkInfo.MinSdkVersion = Values(text)[0];
                else if (text.StartsWith("targetSdkVersion:"))
                    apkInfo.TargetSdkVersion = Values(text)[0];
                else if (text.StartsWith("application-label:"))
                    apkInfo.AppLabel = Values(text)[0];
                else if (text.StartsWith("application:"))
                {
                    // An application-label: line seen earlier wins; the label attribute here only
                    // fills an AppLabel that is still empty.
                    if (string.IsNullOrEmpty(apkInfo.AppLabel))
                        apkInfo.AppLabel = Attribute(text, "label");
                    apkInfo.IconPath = Attribute(text, "icon");
                }
                else if (text.StartsWith("supports-screens:"))
                    apkInfo.SupportedScreens = Values(text);
                else if (text.StartsWith("densities:"))
                    apkInfo.Densities = Values(text);
                else if (text.StartsWith("uses-permission:"))
                    permissions.Add(Attribute(text, "name") ?? Values(text)[0]);
                else if (text.TrimStart().StartsWith("uses-feature:"))
                    features.Add(Attribute(text, "name"));
            }
            apkInfo.Permissions = permissions;
            apkInfo.Features = features;
        }

        /// <summary>
        /// The value of name='value' on a line, or null.
        /// </summary>
        private static string Attribute(string line, string name)
        {
            // \b stops a key from matching the tail of a longer key: "name" does not match inside
            // "codename='x'". Only the first match is used.
            Match match = Regex.Match(line, "\\b" + name + "='([^']*)'");
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// The quoted values after the line's colon: "densities: '160' '240'" gives 160 and 240.
        /// </summary>
        private static string[] Values(string line)
        {
            List<string> values = new List<string>();
            // Only the text after the first colon is searched, so quotes in the prefix are never
            // taken as values.
            foreach (Match match in Regex.Matches(line.Substring(line.IndexOf(':') + 1), "'([^']*)'"))
                values.Add(match.Groups[1].Value);
            // A line with no quoted value gives one empty string, so the [0] lookups in Load never
            // go out of range: "sdkVersion:" alone gives "".
            if (values.Count == 0)
                values.Add(string.Empty);
            return values.ToArray();
        }
    }
}
