using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Runs the APK tools, each through a CommandRunner session that waits until the tool is
    /// done, so these methods block and belong on a worker thread: apktool decodes and builds,
    /// dex2jar turns the dex code into class files, JAD turns those into Java sources, and
    /// signapk or jarsigner signs a built APK.
    /// </summary>
    internal static class ApkToolRunner
    {
        /// <summary>
        /// signapk's jar as the system's package installs it, and the test key it signs with when
        /// no keystore is chosen.
        /// </summary>
        private const string SignApkJar = "/usr/share/signapk/signapk.jar";
        private const string TestKeyCertificate = "testkey.x509.pem";
        private const string TestKeyPrivateKey = "testkey.pk8";

        private static int apktoolMajorVersion = 2;

        /// <summary>
        /// 1 or 2: apktool 2 names its output with -o, apktool 1 takes it as the last argument.
        /// </summary>
        public static int ApktoolMajorVersion
        {
            get { return apktoolMajorVersion; }
            set { apktoolMajorVersion = value; }
        }

        /// <summary>
        /// Decodes the APK's resources and its code as smali into outDir, after installing the
        /// framework APKs it needs.
        /// </summary>
        public static bool DecompileApk(string apkFilePath, string outDir, List<string> frameworkList, out string errorMessage)
        {
            List<string> lines = FrameworkLines(frameworkList);
            lines.Add(ApktoolLine("d -f", apkFilePath, outDir));
            CommandRunner runner = Run(lines);
            bool done = runner.ExitCode == 0 && File.Exists(Path.Combine(outDir, "AndroidManifest.xml"));
            errorMessage = done ? string.Empty : runner.Output;
            return done;
        }

        /// <summary>
        /// Turns the APK's dex code into a jar and unpacks its class files into classDir.
        /// </summary>
        public static bool ExtractDexToJar(string apkFilePath, string classDirPath, out string errorMessage)
        {
            string jarPath = classDirPath.TrimEnd('\\', '/') + ".jar";
            CommandRunner runner = Run(new List<string> { string.Format("d2j-dex2jar -f -o \"{0}\" \"{1}\"", jarPath, apkFilePath) });
            if (runner.ExitCode != 0 || !File.Exists(jarPath))
            {
                errorMessage = runner.Output;
                return false;
            }
            new FastZip().ExtractZip(jarPath, classDirPath, null);
            File.Delete(jarPath);
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Writes one Java source for each class file under classDir into javaDir.
        /// </summary>
        public static void DecompileClassesToJava(string classDirPath, string javaDirPath)
        {
            Run(new List<string> { string.Format("jad -o -r -sjava -d\"{0}\" \"{1}\"", javaDirPath, Path.Combine(classDirPath, "**", "*.class")) });
        }

        /// <summary>
        /// Builds the decoded folder into an APK. The build can be cancelled from the Build menu
        /// while it runs; with Ignore Error on, an APK that the build wrote despite reporting an
        /// error counts as built.
        /// </summary>
        public static bool CompileApk(string srcDirPath, string apkFilePath, List<string> frameworkList)
        {
            List<string> lines = FrameworkLines(frameworkList);
            lines.Add(ApktoolLine("b", srcDirPath, apkFilePath));
            CommandRunner runner = new CommandRunner();
            AppSession.CompileRunner = runner;
            runner.Run(lines.ToArray());
            if (runner.ExitCode != 0)
                LogPanel.AppendLog(runner.Output, LogPanel.LogStyle.DetailLine);
            return File.Exists(apkFilePath) && (runner.ExitCode == 0 || AppSession.IgnoreCompileError);
        }

        /// <summary>
        /// Signs the APK into signedApkPath: with jarsigner and the keystore, alias and passwords
        /// from SDK Config, or with signapk and the test key.
        /// </summary>
        public static bool SignApk(string apkFilePath, out string signedApkPath, bool useJarsigner, string keystorePath, string keyAlias, string storePassword, string keyPassword)
        {
            signedApkPath = Path.Combine(Path.GetDirectoryName(apkFilePath), "signed_" + Path.GetFileName(apkFilePath));
            List<string> lines = new List<string> { JdkPathLine() };
            if (useJarsigner)
            {
                lines.Add(string.Format("jarsigner -keystore \"{0}\" -storepass \"{1}\" -keypass \"{2}\" -signedjar \"{3}\" \"{4}\" \"{5}\"",
                    keystorePath, storePassword, keyPassword, signedApkPath, apkFilePath, keyAlias));
            }
            else
            {
                // SHA-256 digests, which current JDKs and devices accept, whatever the APK's minimum SDK.
                lines.Add(string.Format("{0} -jar \"{1}\" --min-sdk-version 18 \"{2}\" \"{3}\" \"{4}\" \"{5}\"", AppSession.GetJavaCommand(), SignApkJar,
                    Path.Combine(Application.StartupPath, "Appres", TestKeyCertificate), Path.Combine(Application.StartupPath, "Appres", TestKeyPrivateKey),
                    apkFilePath, signedApkPath));
            }
            CommandRunner runner = Run(lines);
            if (runner.ExitCode != 0)
                LogPanel.AppendLog(runner.Output, LogPanel.LogStyle.DetailLine);
            return runner.ExitCode == 0 && File.Exists(signedApkPath);
        }

        /// <summary>
        /// An apktool command from input to output, in the form of the configured major version.
        /// </summary>
        private static string ApktoolLine(string command, string input, string output)
        {
            return string.Format(ApktoolMajorVersion == 1 ? "apktool {0} \"{1}\" \"{2}\"" : "apktool {0} \"{1}\" -o \"{2}\"", command, input, output);
        }

        private static List<string> FrameworkLines(List<string> frameworkList)
        {
            List<string> lines = new List<string> { JdkPathLine() };
            if (frameworkList != null)
            {
                foreach (string framework in frameworkList)
                    lines.Add(string.Format("apktool if \"{0}\"", framework));
            }
            return lines;
        }

        /// <summary>
        /// Puts the configured JDK's bin folder first on the session's path.
        /// </summary>
        private static string JdkPathLine()
        {
            return string.Format("set path={0}", Path.Combine(AppSession.JavaSdkPath, "bin"));
        }

        private static CommandRunner Run(List<string> lines)
        {
            CommandRunner runner = new CommandRunner();
            runner.Run(lines.ToArray());
            return runner;
        }
    }
}
