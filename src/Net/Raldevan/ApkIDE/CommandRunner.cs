using System;
using System.Diagnostics;
using System.Text;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Runs command lines one after another in one command-interpreter session and waits for it
    /// to end, so a "set path=..." line holds for the lines after it.
    /// </summary>
    internal class CommandRunner
    {
        private Process process;
        private bool hasExited;
        private int exitCode;
        private readonly StringBuilder output = new StringBuilder();

        /// <summary>
        /// True once the session has ended, whether it ran to the end or was cancelled.
        /// </summary>
        public bool HasExited
        {
            get { return this.hasExited; }
        }

        /// <summary>
        /// The exit status of the interpreter, which is that of the last line it ran.
        /// </summary>
        public int ExitCode
        {
            get { return this.exitCode; }
        }

        /// <summary>
        /// Everything the lines wrote to standard output and standard error, line by line.
        /// </summary>
        public string Output
        {
            get
            {
                lock (this.output)
                {
                    return this.output.ToString();
                }
            }
        }

        public void Run(string[] lines)
        {
            // Echo off (/q): no prompts between the tools' output.
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd", "/q");
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            this.process = new Process();
            this.process.StartInfo = startInfo;
            this.process.OutputDataReceived += this.OnDataReceived;
            this.process.ErrorDataReceived += this.OnDataReceived;
            try
            {
                this.process.Start();
                this.process.BeginOutputReadLine();
                this.process.BeginErrorReadLine();
                foreach (string line in lines)
                {
                    this.process.StandardInput.WriteLine(line);
                }
                // The interpreter ends once its input is used up.
                this.process.StandardInput.Close();
                this.process.WaitForExit();
                this.exitCode = this.process.ExitCode;
            }
            finally
            {
                this.hasExited = true;
            }
        }

        /// <summary>
        /// Stops the session and the program it is running.
        /// </summary>
        public void Cancel()
        {
            if (this.process == null || this.hasExited)
                return;
            try
            {
                // The interpreter is held first, so that it starts no further line once the
                // program it runs is gone.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("sh", string.Format("-c \"kill -STOP {0}; pkill -KILL -P {0}; kill -KILL {0}\"", this.process.Id)).WaitForExit();
                else
                    Process.Start("taskkill", "/T /F /PID " + this.process.Id).WaitForExit();
            }
            catch (InvalidOperationException)
            {
                // The session ended on its own meanwhile.
            }
        }

        private void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
                return;
            lock (this.output)
            {
                this.output.AppendLine(e.Data);
            }
        }
    }
}
