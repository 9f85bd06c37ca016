using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;

namespace ApkIDE.Tests
{
    /// <summary>
    /// The test APK: the decoded app kept as text under Data/TinyApp, built once with apktool.
    /// </summary>
    internal static class TinyApk
    {
        public const string PackageName = "net.example.tiny";
        public const string SmaliPath = "smali/net/example/tiny/MainActivity.smali";
        private static string builtApk;

        /// <summary>
        /// A fresh copy of the built APK in a folder of its own.
        /// </summary>
        public static string Copy()
        {
            if (builtApk == null)
            {
                string dir = TestEnvironment.NewTempDir();
                string source = Path.Combine(dir, "TinyApp");
                CopyTree(Path.Combine(TestEnvironment.OutputDir, "Data", "TinyApp"), source);
                builtApk = Path.Combine(dir, "tiny.apk");
                Run("apktool", string.Format("b \"{0}\" -o \"{1}\"", source, builtApk));
            }
            string copy = Path.Combine(TestEnvironment.NewTempDir(), "tiny.apk");
            File.Copy(builtApk, copy);
            return copy;
        }

        /// <summary>
        /// Settings with the stand-in JDK configured, as SDK Config leaves them.
        /// </summary>
        public static void ConfigureJdk()
        {
            AppSettings settings = TestEnvironment.FreshSettings();
            settings.JavaSdkPath = TestEnvironment.StubJdk;
            settings.JvmOptions = string.Empty;
        }

        /// <summary>
        /// Starts a worker on the UI thread, as the program does, and lets that thread handle its
        /// messages until the worker hands its result to the callback: its progress and completion
        /// then arrive there one at a time.
        /// </summary>
        public static WorkResult RunWorker(Func<Action<WorkResult>, ProgressWorkerBase> create)
        {
            WorkResult result = null;
            Ui.Run(() =>
            {
                if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                create(r => result = r).Start();
                if (!Ui.WaitFor(() => result != null, 180000))
                    throw new TimeoutException("The worker did not finish.");
            });
            return result;
        }

        public static string Run(string file, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(file, arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            {
                string error = process.StandardError.ReadToEndAsync().Result;
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(file + " " + arguments + " failed: " + error);
                return output + error;
            }
        }

        public static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
