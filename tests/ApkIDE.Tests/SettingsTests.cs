/*
 * Tests saving and loading settings. AppSettings writes IDEConfig.xml and reads it back. Passwords
 * must not appear as written in the file, a fresh file gets defaults, and an unreadable file is
 * replaced. The XmlConfig tests cover Reload, node lookup with an index, and CleanupEmpty on an
 * element tree.
 */
using System.IO;
using System.Threading;
using System.Xml;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsLoadBackFromIdeConfig()
        {
            AppSettings settings = TestEnvironment.FreshSettings();
            settings.RecentApks.Add("/apks/one.apk");
            settings.RecentApks.Add("/apks/two.apk");
            settings.SearchLog.Add("const-string");
            settings.ReplaceLog.Add("Hello");
            settings.KeystorePassword = "store-secret";
            settings.KeyPassword = "key-secret";
            settings.UseJarsigner = true;
            settings.ApkToolVersion = 1;
            settings.Save();

            // Neither password may appear as written in the file, yet both must load back equal
            // below.
            string xml = File.ReadAllText("IDEConfig.xml");
            Assert.DoesNotContain("store-secret", xml);
            Assert.DoesNotContain("key-secret", xml);

            AppSettings loaded = new AppSettings();
            loaded.Load();
            Assert.Equal(new[] { "/apks/one.apk", "/apks/two.apk" }, loaded.RecentApks);
            Assert.Equal(new[] { "const-string" }, loaded.SearchLog);
            Assert.Equal(new[] { "Hello" }, loaded.ReplaceLog);
            Assert.Equal("store-secret", loaded.KeystorePassword);
            Assert.Equal("key-secret", loaded.KeyPassword);
            Assert.True(loaded.UseJarsigner);
            Assert.Equal(1, loaded.ApkToolVersion);
            // Loading also sets ApkToolRunner's static major version from the saved value.
            Assert.Equal(1, ApkToolRunner.ApktoolMajorVersion);
        }

        [Fact]
        public void FreshConfigHasDefaultsAndEmptyPasswords()
        {
            AppSettings settings = TestEnvironment.FreshSettings();
            Assert.Equal(string.Empty, settings.KeystorePassword);
            Assert.Equal(string.Empty, settings.KeyPassword);
            Assert.Equal(".smali|.xml|.html|.htm|.txt", settings.SelectedSearchExtensions);
            Assert.Equal(2, settings.ApkToolVersion);
            Assert.Equal("Langs\\" + settings.Language, settings.LanguageFilePath);
            // The regex presets come from the resources when the file has none.
            Assert.NotEmpty(settings.RegexEntries);
            Assert.All(settings.RegexEntries, entry => Assert.False(string.IsNullOrEmpty(entry.Content)));
        }

        [Fact]
        public void UnreadableConfigIsReplacedByAnEmptyOne()
        {
            // A half-written root element cannot be parsed. Loading must not throw, must give
            // empty lists, and must leave a new file behind.
            AppSettings settings = TestEnvironment.FreshSettings("<Config><broken");
            Assert.Empty(settings.RecentApks);
            Assert.Contains("<Config", File.ReadAllText("IDEConfig.xml"));
        }

        [Fact]
        public void ReloadReadsTheChangesMadeOnDisk()
        {
            string path = Path.Combine(TestEnvironment.NewTempDir(), "Config.xml");
            File.WriteAllText(path, "<Config><Options><SkinName value=\"old\" /></Options></Config>");
            XmlConfig config = new XmlConfig(path, false);
            // The file changes after it was read, so Reload has to go back to the disk to see the
            // new value.
            File.WriteAllText(path, "<Config><Options><SkinName value=\"new\" /></Options></Config>");

            Assert.True(config.Reload());
            Assert.Equal("new", config.Root["Options/SkinName"].Value);
            Assert.Contains("\"new\"", File.ReadAllText(path));
        }

        [Fact]
        public void ConfigNodesRefuseIndexZeroAndCleanupKeepsCommentedNodes()
        {
            XmlConfig config = new XmlConfig();
            XmlConfigNode found = config.Root;
            // The lookup runs on its own thread with a five-second limit, so a hang on index 0
            // fails the test instead of blocking it. Index 0 must give null.
            Thread lookup = new Thread(() => found = config.Root["Item#0"]);
            lookup.Start();
            bool ended = lookup.Join(5000);
            if (!ended)
                lookup.Abort();
            Assert.True(ended);
            Assert.Null(found);

            XmlDocument document = new XmlDocument();
            document.LoadXml("<Config><Kept><!--note--></Kept><Empty /></Config>");
            // CleanupEmpty removes the element that has no content and keeps the one that holds
            // only a comment.
            new XmlConfigNode(document.DocumentElement).CleanupEmpty();
            Assert.Equal("<Config><Kept><!--note--></Kept></Config>", document.OuterXml);
        }
    }
}
