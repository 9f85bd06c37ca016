/*
 * Tests CommandRunner, which runs a list of command lines in one shell session and reports Output,
 * ExitCode and HasExited, along with CommandPane's console, ConsoleControl and ProcessWrapper. The
 * UI tests type into a RichTextBox by inserting text at its end and raising OnKeyDown through
 * reflection, then poll with Ui.WaitFor for the expected text. Small sh scripts written to
 * temporary folders serve as tools, and the tests also call sh, chmod, cat and sleep.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class CommandRunnerTests
    {
        [Fact]
        public void LinesRunInOrderInOneSession()
        {
            // Each test works in a folder of its own, so tools and output files from different
            // tests never meet.
            string dir = TestEnvironment.NewTempDir();
            WriteGreetTool(Path.Combine(dir, "greet"));
            string output = Path.Combine(dir, "out.txt");

            CommandRunner runner = new CommandRunner();
            // The path set by the first line holds for the second, whose output is redirected.
            runner.Run(new[] { "set path=" + dir, "greet world > \"" + output + "\"", "echo done" });

            // These asserts follow Run at once, so Run is expected to block until the session has
            // ended.
            Assert.True(runner.HasExited);
            Assert.Equal(0, runner.ExitCode);
            // Trim drops the newline that echo adds.
            Assert.Equal("hello world", File.ReadAllText(output).Trim());
            // Only the lines' own output: the session prints no prompts.
            Assert.Equal("done", runner.Output.Trim());
        }

        [Fact]
        public void CommandTabRunsEachTypedCommandOnceAndKeepsItsShell()
        {
            Ui.Run(() =>
            {
                TestEnvironment.FreshSettings();
                // The file gains one line per command that runs, so a command run twice would show
                // up as a repeated line.
                string file = Path.Combine(TestEnvironment.NewTempDir(), "count.txt");
                using (Form window = new Form())
                {
                    CommandPane pane = new CommandPane();
                    window.Controls.Add(pane);
                    window.Show();
                    RichTextBox console = Ui.Find<RichTextBox>(pane, "richTextBoxConsole");
                    // Carriage returns are removed so every expectation can be written with "\n"
                    // alone.
                    Func<string> text = () => console.Text.Replace("\r", "");
                    // A fresh console shows its prompt and takes a command at once.
                    Assert.True(Ui.WaitFor(() => text().EndsWith(">")), text());
                    // The last line of a fresh console is the prompt; each later wait looks for it
                    // after a newline, meaning the command has finished and the console is ready
                    // again.
                    string prompt = text().Split('\n').Last();
                    // Inserts the command at the end, raises Return, then appends the newline
                    // itself, since raising OnKeyDown inserts no character, and waits for the
                    // expected tail.
                    Action<string, string> type = (command, expected) =>
                    {
                        console.SelectionStart = console.TextLength;
                        console.SelectedText = command;
                        PressKey(console, Keys.Return);
                        console.SelectedText = "\n";
                        Assert.True(Ui.WaitFor(() => text().EndsWith(expected)), text());
                    };
                    type("echo a >> \"" + file + "\"", "\n" + prompt);
                    type("echo b >> \"" + file + "\"", "\n" + prompt);
                    // Exactly two lines prove each typed command ran once and no more.
                    Assert.Equal("a\nb\n", File.ReadAllText(file));
                    // exit leaves adb shell, not the console's own shell.
                    type("adb shell", "$ ");
                    type("exit", "\n" + prompt);
                    type("echo hi", "\n" + prompt);
                    Assert.Contains("echo hi\nhi\n", text());
                    // The console's own process is still alive after exit left only the inner
                    // shell.
                    Assert.True(pane.Commander.IsProcessRunning);
                }
            });
        }

        [Fact]
        public void CommandTabHasTheJdkToolsOnItsPath()
        {
            Ui.Run(() =>
            {
                string jdk = TestEnvironment.NewTempDir();
                Directory.CreateDirectory(Path.Combine(jdk, "bin"));
                WriteGreetTool(Path.Combine(jdk, "bin", "greet"));
                // Settings name only the JDK folder, so finding greet proves the console adds its
                // bin folder to the path.
                TestEnvironment.FreshSettings("<Config><SDK><JavaSDK value=\"" + jdk + "\" /></SDK></Config>");
                using (Form window = new Form())
                {
                    CommandPane pane = new CommandPane();
                    window.Controls.Add(pane);
                    window.Show();
                    RichTextBox console = Ui.Find<RichTextBox>(pane, "richTextBoxConsole");
                    Func<string> text = () => console.Text.Replace("\r", "");
                    Assert.True(Ui.WaitFor(() => text().EndsWith(">")), text());
                    console.SelectionStart = console.TextLength;
                    console.SelectedText = "greet world";
                    PressKey(console, Keys.Return);
                    console.SelectedText = "\n";
                    Assert.True(Ui.WaitFor(() => text().Contains("hello world\n")), text());
                    // The process is stopped so it does not outlive the test.
                    pane.Commander.StopProcess();
                }
            });
        }

        [Fact]
        public void ConsoleSendsTabAndCtrlCToItsProgram()
        {
            Ui.Run(() =>
            {
                using (Form window = new Form())
                {
                    ConsoleControl.ConsoleControl console = new ConsoleControl.ConsoleControl();
                    // Set so that Tab and Ctrl+C are sent to the program rather than handled by
                    // the text box.
                    console.SendSpecialKeys = true;
                    window.Controls.Add(console);
                    window.Show();
                    RichTextBox box = console.ConsoleTextBox;
                    // cat writes back what reaches it, as it comes.
                    console.StartProcess("cat", "");
                    PressKey(box, Keys.C | Keys.Control);
                    // The Ctrl+C control character coming back from cat shows the key reached it
                    // as a character.
                    Assert.True(Ui.WaitFor(() => box.Text.Contains("\x0003")), box.Text);
                    PressKey(box, Keys.Tab);
                    Assert.True(Ui.WaitFor(() => box.Text.Contains("\t")), box.Text);
                    console.StopProcess();
                }
            });
        }

        [Fact]
        public void ConsoleProcessReportsOutputWrittenAfterItExits()
        {
            StringBuilder output = new StringBuilder();
            StringBuilder errors = new StringBuilder();
            // Exited may be raised on another thread, which is why the test waits on an event and
            // locks both builders.
            ManualResetEventSlim exited = new ManualResetEventSlim();
            ProcessInterface.ProcessWrapper process = new ProcessInterface.ProcessWrapper();
            process.OutputReceived += (sender, e) => { lock (output) output.Append(e.Content); };
            process.ErrorReceived += (sender, e) => { lock (errors) errors.Append(e.Content); };
            process.Exited += (sender, e) => exited.Set();
            // The shell exits at once; the program it started writes to both streams once the
            // exit has been seen.
            string go = Path.Combine(TestEnvironment.NewTempDir(), "go");
            // The background program waits for the go file, so nothing is written before the exit
            // is seen; the half-second sleep puts the second pair well after it.
            process.Start("sh", "-c \"(while [ ! -f '" + go + "' ]; do sleep 0.1; done; echo one; echo one >&2; sleep 0.5; echo two; echo two >&2) &\"");
            Assert.True(exited.Wait(20000));
            // Creating the go file releases the background program.
            File.WriteAllText(go, "");
            Func<StringBuilder, string> read = sb => { lock (sb) return sb.ToString(); };
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            // Polls for up to 10 seconds until both streams show their last line, rather than
            // sleeping a fixed time.
            while (!(read(output).Contains("two") && read(errors).Contains("two")) && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            // Exact equality also shows no line was lost or repeated on either stream.
            Assert.Equal("one\ntwo\n", read(output));
            Assert.Equal("one\ntwo\n", read(errors));
        }

        /// <summary>
        /// A tool that prints "hello" and its argument.
        /// </summary>
        private static void WriteGreetTool(string tool)
        {
            // Called as greet world, the script prints "hello world".
            File.WriteAllText(tool, "#!/bin/sh\necho \"hello $1\"\n");
            // WaitForExit makes sure the script is executable before any test runs it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
        }

        private static void PressKey(Control control, Keys key)
        {
            // OnKeyDown is protected; invoking it runs the control's KeyDown handling as a real
            // key press would, without focus or keyboard input.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        [Fact]
        public void FailingLastLineGivesItsStatus()
        {
            CommandRunner runner = new CommandRunner();
            // A tool name that does not exist makes the shell fail; its error message is expected
            // in Output and its status in ExitCode.
            runner.Run(new[] { "no-such-tool-here --version" });
            Assert.NotEqual(0, runner.ExitCode);
            Assert.Contains("no-such-tool-here", runner.Output);
        }
    
        [Fact]
        public void CancelStopsTheSessionAndTheProgramItRuns()
        {
            CommandRunner runner = new CommandRunner();
            // Run blocks, so it runs on a second thread while this one cancels it.
            System.Threading.Thread session = new System.Threading.Thread(() => runner.Run(new[] { "sleep 60", "echo after" }));
            session.Start();
            // Gives the session time to start sleep 60 before it is cancelled.
            System.Threading.Thread.Sleep(1500);
            Assert.False(runner.HasExited);
            runner.Cancel();
            // Ending within 10 seconds shows Cancel stopped sleep 60, and the missing "after"
            // shows the remaining lines were dropped.
            Assert.True(session.Join(10000));
            Assert.True(runner.HasExited);
            Assert.DoesNotContain("after", runner.Output);
        }
    }
}
