/*
 * Static helpers for the IDE. They check whether a JDK folder and an Android SDK folder hold the
 * expected executables, and they read the major version of an apktool jar from its embedded
 * properties. That number is then matched against a one-digit JDK version read from a text file.
 * The other members are small value helpers for ranges, colour blending and a circled-digit marker
 * string. No member keeps state, so calls may come in any order.
 */
namespace Net.Raldevan.ApkIDE
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    internal class AppUtilities
    {
        /// <summary>
        /// Only the first character of the file is read as a single digit. With apktool version 1 the
        /// file needs a 6 or higher, version 2 or above needs 7 or higher, and version 0 or below is
        /// never compatible; a missing file, empty content or a non-digit gives false.
        /// </summary>
        internal static bool IsFileVersionCompatible(string filePath, int apktoolVersion)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    char digit = ReadFileContent(filePath)[0];
                    int jdkMajorVersion = int.Parse(digit.ToString());
                    if (apktoolVersion >= 2 && jdkMajorVersion >= 7)
                    {
                        return true;
                    }
                    return apktoolVersion == 1 && jdkMajorVersion >= 6;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        internal static int GetApkToolVersion(string jarPath)
        {
            int result;
            try
            {
                int majorVersion;
                string properties = ZipHelper.ReadEntryText(jarPath, "properties/apktool.properties");
                // The pattern is unanchored and its leading dot matches any character, so the
                // first key ending in version= is taken, with its value running up to the next
                // whitespace.
                Match match = Regex.Match(properties, ".version=(?<version>\\S+)");
                if (!match.Success)
                {
                    // This throw is caught by the method's own catch, so an unmatched file yields
                    // 1 rather than an exception.
                    throw new ApplicationException("Invalid ApkTool.jar.");
                }
                // Only the first character of the value counts: a value starting with 2 gives 2,
                // while a non-digit leaves majorVersion at 0, which is then raised to 1.
                int.TryParse(match.Groups["version"].Value[0].ToString(), out majorVersion);
                if (majorVersion == 0)
                {
                    majorVersion = 1;
                }
                result = majorVersion;
            }
            catch
            {
                // Any exception while reading or parsing falls back to version 1.
                result = 1;
            }
            return result;
        }

        internal static string ReadFileContent(string filePath)
        {
            return FileHelper.ReadAllText(filePath);
        }

        internal static bool HasJdkInstalled(string jdkPath)
        {
            string binDir = Path.Combine(jdkPath, "bin");
            // Both java.exe and jarsigner.exe must exist under bin; if either one is missing the
            // result is false.
            return ((Directory.Exists(binDir) && File.Exists(Path.Combine(binDir, "java.exe"))) && File.Exists(Path.Combine(binDir, "jarsigner.exe")));
        }

        internal static bool HasAndroidSdk(string sdkPath)
        {
            return (File.Exists(Path.Combine(sdkPath, "AVD Manager.exe")) && File.Exists(Path.Combine(sdkPath, "SDK Manager.exe")));
        }

        /// <summary>
        /// Appends a circled digit for each true flag in argument order, so (true, false, true)
        /// gives ①③ and all false gives an empty string.
        /// </summary>
        internal static string BuildMarkerString(bool first, bool second, bool third)
        {
            StringBuilder builder = new StringBuilder();
            if (first)
            {
                builder.Append("①");
            }
            if (second)
            {
                builder.Append("②");
            }
            if (third)
            {
                builder.Append("③");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns min when value is below it and max when above, e.g. Clamp(15, 0, 10) is 10 and
        /// Clamp(-3, 0, 10) is 0.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            if (value >= min)
            {
                if (value <= max)
                {
                    return value;
                }
                return max;
            }
            return min;
        }

        public static bool IsInRange(int value, int min, int max)
        {
            return ((value >= min) && (value <= max));
        }

        public static Color AverageColor(Color first, Color second)
        {
            // Each channel is the floored mean, because >> 1 halves the non-negative sum: 255 and
            // 0 give 127.
            int alpha = (first.A + second.A) >> 1;
            int red = (first.R + second.R) >> 1;
            int green = (first.G + second.G) >> 1;
            int blue = (first.B + second.B) >> 1;
            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
