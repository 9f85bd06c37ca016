using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
            string dir = TestEnvironment.NewTempDir();
            string tool = Path.Combine(dir, "greet");
            File.WriteAllText(tool, "#!/bin/sh\necho \"hello $1\"\n");
            File.SetAttributes(tool, FileAttributes.Normal);
            System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
            string output = Path.Combine(dir, "out.txt");

            CommandRunner runner = new CommandRunner();
            // The path set by the first line holds for the second, whose output is redirected.
            runner.Run(new[] { "set path=" + dir, "greet world > \"" + output + "\"", "echo done" });

            Assert.True(runner.HasExited);
            Assert.Equal(0, runner.ExitCode);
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
                string file = Path.Combine(TestEnvironment.NewTempDir(), "count.txt");
                using (Form window = new Form())
                {
                    CommandPane pane = new CommandPane();
                    window.Controls.Add(pane);
                    window.Show();
                    RichTextBox console = Ui.Find<RichTextBox>(pane, "richTextBoxConsole");
                    MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    Func<string> text = () => console.Text.Replace("\r", "");
                    // A fresh console shows its prompt and takes a command at once.
                    Assert.True(Ui.WaitFor(() => text().EndsWith(">")), text());
                    string prompt = text().Split('\n').Last();
                    Action<string, string> type = (command, expected) =>
                    {
                        console.SelectionStart = console.TextLength;
                        console.SelectedText = command;
                        keyDown.Invoke(console, new object[] { new KeyEventArgs(Keys.Return) });
                        console.SelectedText = "\n";
                        Assert.True(Ui.WaitFor(() => text().EndsWith(expected)), text());
                    };
                    type("echo a >> \"" + file + "\"", "\n" + prompt);
                    type("echo b >> \"" + file + "\"", "\n" + prompt);
                    Assert.Equal("a\nb\n", File.ReadAllText(file));
                    // exit leaves adb shell, not the console's own shell.
                    type("adb shell", "$ ");
                    type("exit", "\n" + prompt);
                    type("echo hi", "\n" + prompt);
                    Assert.Contains("echo hi\nhi\n", text());
                    Assert.True(pane.Commander.IsProcessRunning);
                }
            });
        }

        [Fact]
        public void FailingLastLineGivesItsStatus()
        {
            CommandRunner runner = new CommandRunner();
            runner.Run(new[] { "no-such-tool-here --version" });
            Assert.NotEqual(0, runner.ExitCode);
            Assert.Contains("no-such-tool-here", runner.Output);
        }
    
        [Fact]
        public void CancelStopsTheSessionAndTheProgramItRuns()
        {
            CommandRunner runner = new CommandRunner();
            System.Threading.Thread session = new System.Threading.Thread(() => runner.Run(new[] { "sleep 60", "echo after" }));
            session.Start();
            System.Threading.Thread.Sleep(1500);
            Assert.False(runner.HasExited);
            runner.Cancel();
            Assert.True(session.Join(10000));
            Assert.True(runner.HasExited);
            Assert.DoesNotContain("after", runner.Output);
        }
    }
}
