using System;
using System.IO;
using Net.Raldevan.ApkIDE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ApkIDE.Tests
{
    /// <summary>
    /// The program reads its data (Langs, Appres, IDEConfig.xml) from the current folder, so the
    /// tests run in their output folder, where the build copied that data, and start from fresh
    /// settings there.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string OutputDir = AppDomain.CurrentDomain.BaseDirectory;

        public static readonly string RepoRoot = FindRepoRoot();

        public static string StubJdk
        {
            get { return Path.Combine(RepoRoot, "stubs", "jdk"); }
        }

        /// <summary>
        /// Settings as loaded from an IDEConfig.xml written from the given text, or a fresh one.
        /// </summary>
        public static AppSettings FreshSettings(string configXml = null)
        {
            Directory.SetCurrentDirectory(OutputDir);
            if (configXml == null)
                File.Delete("IDEConfig.xml");
            else
                File.WriteAllText("IDEConfig.xml", configXml);
            AppSettings settings = new AppSettings();
            settings.Load();
            AppSession.Settings = settings;
            return settings;
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "apkide-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string FindRepoRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(OutputDir);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
