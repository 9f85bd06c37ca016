using System.IO;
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
            Assert.Contains("done", runner.Output);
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
