/*
 * Drives the whole program end to end. RunProgram starts the program's real entry point on a UI
 * thread and hands the main window to a test's steps from a timer tick. It waits until that window
 * is the only open form. Menu finds menu items by their names. HomeSiteRequest answers the
 * program's web requests in process, so the update check reads a version the test chooses.
 * LogPanel.LogTextBox and HomeSiteRequest.Published are static and outlive a test, so each is
 * reset after use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Net.Raldevan.ApkIDE.Properties;
using Xunit;

namespace ApkIDE.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Starts the program the way Program.Main does, runs the steps against its window on the
        /// UI thread and closes it when they are done; message boxes are answered with OK or Yes.
        /// </summary>
        private static void RunProgram(string[] args, Action<FormApkIDE> steps)
        {
            // CreateDirectory does nothing when the folder already exists, so repeated runs in the
            // same output folder are fine.
            Directory.CreateDirectory(Path.Combine(TestEnvironment.OutputDir, "Work"));
            Directory.CreateDirectory(Path.Combine(TestEnvironment.OutputDir, "Reference"));
            // The steps run on the UI thread, so their exception is captured here. It is rethrown
            // on the test thread, with its original stack trace, once Ui.Run returns.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo failure = null;
            Ui.Run(() =>
            {
                // The steps start from the window's own message loop, once it is up and no message
                // box (and so no nested loop) is open.
                Timer start = new Timer { Interval = 2000 };
                // Fires every two seconds. A tick that finds no visible main window, or finds a
                // second open form such as a dialog, returns and waits for the next tick.
                start.Tick += delegate
                {
                    FormApkIDE window = Application.OpenForms.OfType<FormApkIDE>().FirstOrDefault();
                    if (window == null || !window.Visible || Application.OpenForms.Count > 1)
                        return;
                    // Stopped before the steps run, so message loops that the steps pump cannot
                    // fire this tick again and repeat them.
                    start.Stop();
                    try
                    {
                        steps(window);
                    }
                    catch (Exception ex)
                    {
                        failure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex);
                    }
                    // Closed even when a step threw, so the program's loop can end and the Invoke
                    // below can return.
                    window.Close();
                };
                // Both automatic answers stay active for the whole run and are disposed only after
                // Main returns.
                using (Ui.AnswerMessageBoxes("OK"))
                using (Ui.AnswerMessageBoxes("Yes"))
                {
                    start.Start();
                    // This call blocks until the program's Main returns.
                    typeof(FormApkIDE).Assembly.EntryPoint.Invoke(null, new object[] { args });
                }
            });
            // The closed window's Output box is no place for the next test's log lines.
            LogPanel.LogTextBox = null;
            // Rethrown here so xUnit reports the failing step rather than a silent pass.
            if (failure != null)
                failure.Throw();
        }

        /// <summary>
        /// Walks the menu tree by item names. The first name is looked up in the main menu strip,
        /// and each later name in the previous item's drop-down. An unknown name gives null, which
        /// fails on the next lookup, or is returned if it was the last name.
        /// </summary>
        private static ToolStripMenuItem Menu(Form window, params string[] names)
        {
            ToolStripItemCollection items = window.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string name in names)
            {
                item = (ToolStripMenuItem)items[name];
                items = item.DropDownItems;
            }
            return item;
        }

        [Fact]
        public void WindowStartsWithTheSavedSettings()
        {
            // Two real copies, with a path to a file that does not exist saved between them.
            string first = TinyApk.Copy();
            string second = TinyApk.Copy();
            TestEnvironment.FreshSettings(string.Format(
                "<Config><SDK><JavaSDK value=\"{0}\" /></SDK><RecentApks><RecentApk0 value=\"{1}\" />" +
                "<RecentApk1 value=\"/gone/old.apk\" /><RecentApk2 value=\"{2}\" /></RecentApks></Config>",
                TestEnvironment.StubJdk, first, second));
            File.WriteAllText(Path.Combine(TestEnvironment.OutputDir, "Appres", "Start.java"), "an old start page");

            RunProgram(new string[0], window =>
            {
                // The missing file is not shown in the menu; only the two real copies appear, in
                // their saved order.
                string[] recent = Menu(window, "meuProject", "miRecentApks").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Equal(new[] { first, second }, recent);
                Assert.Contains(Menu(window, "meuTools", "miLanguages").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "English");
                Assert.Contains(Menu(window, "meuSkin").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Default");
                // The tab title of the start page ends with a space.
                Assert.Equal("Start.java ", MainLayout.Editor.Editors.SelectedTab.Text);
                // The start page is written anew, where it is opened from.
                Assert.Equal(Resources.StartEnText, ((CodeEditor)MainLayout.Editor.Editors.SelectedEditor).CodeEdit.Text);
            });
            // The list is written back on exit, the missing file included.
            Assert.Contains("/gone/old.apk", File.ReadAllText(Path.Combine(TestEnvironment.OutputDir, "IDEConfig.xml")));
        }

        /// <summary>
        /// Answers the program's requests to its home site here, so that no test reaches a server:
        /// the version file holds Published, and the rest (the ads list) fails as with no network.
        /// </summary>
        private class HomeSiteRequest : WebRequest, IWebRequestCreate
        {
            /// <summary>
            /// Set by the test before a run and set back to null in a finally block. While it is
            /// null, every request fails.
            /// </summary>
            public static string Published;
            private Uri uri;

            /// <summary>
            /// RegisterPrefix stores one instance as the factory, and WebRequest.Create calls this
            /// method to get a new request for each URI.
            /// </summary>
            public WebRequest Create(Uri uri)
            {
                return new HomeSiteRequest { uri = uri };
            }

            /// <summary>
            /// Plain stored properties, so callers that set a timeout, credentials or a proxy do
            /// not reach WebRequest's base members, which throw NotImplementedException.
            /// </summary>
            public override int Timeout { get; set; }
            public override ICredentials Credentials { get; set; }
            public override IWebProxy Proxy { get; set; }

            public override WebResponse GetResponse()
            {
                // Only the exact update-version URL gets a body. Any other URL, or any request
                // while Published is null, throws WebException the way an unreachable host would.
                if (Published == null || uri.AbsoluteUri != Resources.ApkIdeUpdateVerUrl)
                    throw new WebException("No network here: " + uri);
                return new Response(Published);
            }

            private class Response : WebResponse
            {
                private readonly byte[] body;

                public Response(string text)
                {
                    body = Encoding.UTF8.GetBytes(text);
                }

                /// <summary>
                /// Each call returns a new stream over the same bytes, so the body can be read more
                /// than once.
                /// </summary>
                public override Stream GetResponseStream()
                {
                    return new MemoryStream(body);
                }

                /// <summary>
                /// Nothing to release, because the body is a plain byte array.
                /// </summary>
                public override void Close()
                {
                }
            }
        }

        [Fact]
        public void UpdateIsReportedWhenThePublishedVersionIsHigher()
        {
            TestEnvironment.FreshSettings(string.Format("<Config><SDK><JavaSDK value=\"{0}\" /></SDK></Config>", TestEnvironment.StubJdk));
            // From here on, WebRequest.Create builds a HomeSiteRequest for every URL that starts
            // with the home site address, for the rest of the process.
            WebRequest.RegisterPrefix(Resources.HomeSiteUrl, new HomeSiteRequest());
            try
            {
                // 10.0.0 is higher than the installed 2.0.0, so the status label should end in
                // :10.0.0 and turn light green.
                HomeSiteRequest.Published = "10.0.0";
                RunProgram(new string[0], window =>
                {
                    // The installed version, as the title shows it.
                    Assert.Contains(" 2.0.0", window.Text);
                    ToolStripItem label = Ui.Find<StatusStrip>(window, "statusStrip1").Items["tlblAd"];
                    // The label changes some time after start-up, so it is polled for up to 15
                    // seconds. If the wait fails, the label's text is the failure message.
                    Assert.True(Ui.WaitFor(() => label.Text.EndsWith(":10.0.0"), 15000), label.Text);
                    Assert.Equal(Color.LightGreen, label.BackColor);
                });
                // An equal version reports no update, yet latest is still filled with the version
                // that was read.
                HomeSiteRequest.Published = "2.0.0";
                string latest = null;
                Assert.False(AppInfoService.IsNewerVersionAvailable(ref latest));
                Assert.Equal("2.0.0", latest);
            }
            finally
            {
                // Set back to null so requests made by later tests fail again, as they would with
                // no network.
                HomeSiteRequest.Published = null;
            }
        }

        [Fact]
        public void ApkFromTheCommandLineIsDecompiledThenCompiledAndInstalled()
        {
            string apk = TinyApk.Copy();
            TestEnvironment.FreshSettings(string.Format("<Config><SDK><JavaSDK value=\"{0}\" /></SDK></Config>", TestEnvironment.StubJdk));
            // Deleted first, so the tree and the smali file checked below come from this run.
            string work = Path.Combine(TestEnvironment.OutputDir, "Work", TinyApk.PackageName);
            if (Directory.Exists(work))
                Directory.Delete(work, true);

            RunProgram(new[] { apk }, window =>
            {
                TreeView tree = MainLayout.ProjectExplorer.CategoryTree;
                // Waits up to two minutes for the project tree to fill and for the Project menu to
                // be enabled again.
                Assert.True(Ui.WaitFor(() => tree.Nodes.Count > 0 && Menu(window, "meuProject").Enabled, 120000));
                Assert.Equal(TinyApk.PackageName, tree.Nodes[0].Text);
                Assert.True(File.Exists(Path.Combine(work, TinyApk.SmaliPath)));

                Menu(window, "meuBuild", "miCompile").PerformClick();
                // The rebuilt APK is written next to the input file.
                string built = Path.Combine(Path.GetDirectoryName(apk), "ApkIDE_tiny.apk");
                // Compiling is over once Cancel Compile is disabled again.
                Assert.True(Ui.WaitFor(() => !Menu(window, "meuBuild", "miCancelCompile").Enabled, 120000));
                Assert.True(File.Exists(built));

                Menu(window, "meuADB", "miInstallApk").PerformClick();
                RichTextBox console = Ui.Find<RichTextBox>(window, "richTextBoxConsole");
                // Uses WaitFor's default time limit. The console must show adb's Success line and
                // the install command with the rebuilt path in quotes.
                Assert.True(Ui.WaitFor(() => console.Text.Contains("Success")), console.Text);
                Assert.Contains("adb install -r \"" + built + "\"", console.Text);
            });
        }
    }
}
