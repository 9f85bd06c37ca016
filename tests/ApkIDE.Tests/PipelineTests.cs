/*
 * Runs the build pipeline without the main window. ApkLoader reads package facts from an APK, and
 * workers started through TinyApk.RunWorker unpack a workspace and rebuild it. ApkToolRunner signs
 * an APK with a keystore, and KeystoreVerify.jar names what is wrong with a set of credentials.
 * Tests that run workers do so inside Ui.Run and set LogPanel.LogTextBox first, so log output can
 * be checked afterwards. Each test calls TinyApk.ConfigureJdk before anything else.
 */
using System.IO;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class PipelineTests
    {
        [Fact]
        public void LoaderReadsTheApkAndRejectsOtherFiles()
        {
            TinyApk.ConfigureJdk();
            // Load fills this object in place instead of returning a result.
            ApkInfo info = new ApkInfo(TinyApk.Copy());
            ApkLoader.Load(info);
            Assert.Equal(TinyApk.PackageName, info.PackageName);
            Assert.Equal("Tiny App", info.AppLabel);
            Assert.Equal("1.2", info.VersionName);
            Assert.Equal("3", info.VersionCode);
            Assert.Equal("15", info.MinSdkVersion);
            Assert.Equal("res/drawable/icon.xml", info.IconPath);

            string notApk = Path.Combine(TestEnvironment.NewTempDir(), "notes.apk");
            File.WriteAllText(notApk, "not a zip");
            ApkInfo other = new ApkInfo(notApk);
            // A file that is not a zip does not throw; it just leaves PackageName empty.
            ApkLoader.Load(other);
            Assert.True(string.IsNullOrEmpty(other.PackageName));
        }

        [Fact]
        public void DecompileThenRebuildSignsTheEditedApk()
        {
            Ui.Run(() =>
            {
                TinyApk.ConfigureJdk();
                TextBox log = new TextBox();
                LogPanel.LogTextBox = log;
                ApkInfo info = new ApkInfo(TinyApk.Copy());
                ApkLoader.Load(info);
                ApkWorkspace workspace = AppSession.openedWorkspace = new ApkWorkspace(info);

                // This worker fills three folders: apktool output in the work folder, class files
                // in the source folder, and Java sources in the Java folder.
                TinyApk.RunWorker(done => new DecompileWorker(null, done, info.ApkPath, workspace.WorkDirPath,
                    workspace.SourceDirPath, null, workspace.JavaDirPath));
                // The work folder is named after the package that ApkLoader read.
                Assert.EndsWith(Path.Combine("Work", TinyApk.PackageName), workspace.WorkDirPath);
                Assert.True(File.Exists(Path.Combine(workspace.WorkDirPath, "AndroidManifest.xml")));
                string smali = Path.Combine(workspace.WorkDirPath, TinyApk.SmaliPath);
                Assert.Contains("Hello from Tiny", File.ReadAllText(smali));
                Assert.True(File.Exists(Path.Combine(workspace.SourceDirPath, "net/example/tiny/MainActivity.class")));
                Assert.True(File.Exists(Path.Combine(workspace.JavaDirPath, "net/example/tiny/MainActivity.java")));

                // Changes a string in the smali, so the rebuild can be shown to carry the edit.
                File.WriteAllText(smali, File.ReadAllText(smali).Replace("Hello from Tiny", "Hello edited"));
                // Even with UseJarsigner off, the result must pass jarsigner -verify below.
                WorkResult built = TinyApk.RunWorker(done => new ApkBuildWorker(null, done, workspace.WorkDirPath,
                    workspace.RebuiltApkPath, null) { UseJarsigner = false });
                Assert.True(built.Succeeded, log.Text);
                Assert.Equal(workspace.RebuiltApkPath, built.Value);
                Assert.Equal("ApkIDE_tiny.apk", Path.GetFileName(workspace.RebuiltApkPath));
                Assert.Contains("jar verified.", TinyApk.Run("jarsigner", "-verify \"" + workspace.RebuiltApkPath + "\""));

                // Unpacking the rebuilt APK with apktool shows the edited string made it into the
                // build.
                string decoded = Path.Combine(TestEnvironment.NewTempDir(), "decoded");
                TinyApk.Run("apktool", string.Format("d -f \"{0}\" -o \"{1}\"", workspace.RebuiltApkPath, decoded));
                Assert.Contains("Hello edited", File.ReadAllText(Path.Combine(decoded, TinyApk.SmaliPath)));
            });
        }

        [Fact]
        public void JarsignerUsesTheKeystoreFromSdkConfig()
        {
            TinyApk.ConfigureJdk();
            string apk = TinyApk.Copy();
            string signed;
            // The true argument, the keystore path, the alias and the two passwords select signing
            // with the test keystore. signed receives the path of the signed file.
            bool ok = ApkToolRunner.SignApk(apk, out signed, true, Path.Combine(TestEnvironment.OutputDir, "Appres", "test.keystore"),
                "apkide", "apkide-test", "apkide-test");
            Assert.True(ok);
            Assert.Contains("jar verified.", TinyApk.Run("jarsigner", "-verify \"" + signed + "\""));

            // A wrong key password makes SignApk return false instead of throwing.
            Assert.False(ApkToolRunner.SignApk(apk, out signed, true, Path.Combine(TestEnvironment.OutputDir, "Appres", "test.keystore"),
                "apkide", "apkide-test", "wrong-password"));
        }

        [Fact]
        public void KeystoreVerifyBesideTheProgramNamesWhatIsWrong()
        {
            TinyApk.ConfigureJdk();
            string keystore = Path.Combine(TestEnvironment.OutputDir, "Appres", "test.keystore");
            // Puts the test JDK's bin folder on the path, then runs KeystoreVerify.jar with
            // keystore, store password, alias and key password, in that order.
            System.Func<string, string, string, CommandRunner> verify = (storePassword, alias, keyPassword) =>
            {
                // As SDK Config's Verify runs it, headless here, so it prints and shows no dialog.
                CommandRunner runner = new CommandRunner();
                runner.Run(new[] { "set path=" + Path.Combine(TestEnvironment.StubJdk, "bin"), string.Format(
                    "java -Djava.awt.headless=true -jar KeystoreVerify.jar \"{0}\" \"{1}\" \"{2}\" \"{3}\"", keystore, storePassword, alias, keyPassword) });
                return runner;
            };
            CommandRunner right = verify("apkide-test", "apkide", "apkide-test");
            // Exit code 0 together with "all right" means all four values match.
            Assert.Equal(0, right.ExitCode);
            Assert.Contains("all right", right.Output);
            // A wrong key password gives exit code 1 and names the key password as the fault.
            CommandRunner wrong = verify("apkide-test", "apkide", "wrong");
            Assert.Equal(1, wrong.ExitCode);
            Assert.Contains("key password is wrong", wrong.Output);
            // Each wrong value is named separately: first the store password, then an alias that
            // is not in the keystore.
            Assert.Contains("keystore password is wrong", verify("wrong", "apkide", "apkide-test").Output);
            Assert.Contains("no key with the alias \"other\"", verify("apkide-test", "other", "apkide-test").Output);
        }

        [Fact]
        public void BrokenSmaliFailsTheBuildAndIsLogged()
        {
            Ui.Run(() =>
            {
                TinyApk.ConfigureJdk();
                TextBox log = new TextBox();
                LogPanel.LogTextBox = log;
                string source = Path.Combine(TestEnvironment.NewTempDir(), "TinyApp");
                TinyApk.CopyTree(Path.Combine(TestEnvironment.OutputDir, "Data", "TinyApp"), source);
                string smali = Path.Combine(source, TinyApk.SmaliPath);
                // A misspelled opcode makes the smali fail to assemble.
                File.WriteAllText(smali, File.ReadAllText(smali).Replace("const-string", "const-strin"));
                string output = Path.Combine(Path.GetDirectoryName(source), "ApkIDE_tiny.apk");

                // Default signing settings. The build must fail before any output file is written.
                WorkResult built = TinyApk.RunWorker(done => new ApkBuildWorker(null, done, source, output, null));
                Assert.False(built.Succeeded);
                Assert.False(File.Exists(output));
                // The log holds both the localized failure tip and the misspelled text.
                Assert.Contains(LanguageStrings.GetString("sTipFailedCompiling"), log.Text);
                Assert.Contains("const-strin", log.Text);
            });
        }
    }
}
