namespace ProcessInterface
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Handles the output, error, message and exit events of a ProcessWrapper.
    /// </summary>
    public delegate void ProcessEventHandler(object sender, OutputEventArgs e);

    /// <summary>
    /// Wraps the process class to allow easy running of command line apps.
    /// Listens and reports std out, std in, and std err
    /// </summary>
    public class ProcessWrapper
    {
        Process process = null;
        StreamWriter stream_writer = null;
        TextReader stream_reader = null;
        TextReader std_err_stream_reader = null;

        BackgroundWorker stream_reader_worker = null;
        BackgroundWorker std_err_stream_reader_worker = null;

        string execute;

        string arguments;

        /// <summary>
        /// Occurs when output has been written
        /// </summary>
        public event ProcessEventHandler OutputReceived;

        /// <summary>
        /// Occurs when error output has been written
        /// </summary>
        public event ProcessEventHandler ErrorReceived;

        /// <summary>
        /// Occurs when command to execute has been echoed
        /// </summary>
        public event ProcessEventHandler MessageReceived;

        /// <summary>
        /// Occurs when the process exits
        /// </summary>
        public event ProcessEventHandler Exited;

        /// <summary>
        /// Initialises a new instance of the ProcessWrapper class.
        /// </summary>
        public ProcessWrapper()
        {
            // Both workers report progress so each chunk read on a worker thread reaches
            // ProgressChanged. BackgroundWorker raises ProgressChanged on the context captured by
            // RunWorkerAsync, so when Start is called from the UI thread the output events arrive
            // on the UI thread.
            stream_reader_worker = new BackgroundWorker();
            stream_reader_worker.WorkerReportsProgress = true;
            stream_reader_worker.WorkerSupportsCancellation = true;
            stream_reader_worker.DoWork += stream_reader_worker_DoWork;
            stream_reader_worker.ProgressChanged += stream_reader_worker_ProgressChanged;

            std_err_stream_reader_worker = new BackgroundWorker();
            std_err_stream_reader_worker.WorkerReportsProgress = true;
            std_err_stream_reader_worker.WorkerSupportsCancellation = true;
            std_err_stream_reader_worker.DoWork += std_err_stream_reader_worker_DoWork;
            std_err_stream_reader_worker.ProgressChanged += std_err_stream_reader_worker_ProgressChanged;
        }

        /// <summary>
        /// Handles the ProgressChanged event of the stream_reader_worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        void stream_reader_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is string)
                OnOutputReceived(e.UserState as string);
        }

        /// <summary>
        /// Handles the DoWork event of the stream_reader_worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        void stream_reader_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The reader comes from Start, since process_Exited clears the field on another
            // thread while output may still wait in the pipe.
            TextReader reader = (TextReader)e.Argument;
            // Runs until process_Exited cancels it, with a first pass even if the process has
            // exited already. Each pass drains stdout, then polls again after 200 ms.
            do
            {
                int buff_size = 1024;
                int n_peek = 0;
                char[] buff;

                // Ends when a read returns zero at end of stream.
                while (true)
                {
                    buff = new char[buff_size];
                    // Each event carries at most 1024 chars, so one line may be split across two
                    // events, or several lines may arrive in one.
                    n_peek = reader.Read(buff, 0, buff_size);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(buff, 0, n_peek);
                    // A zero-length read is still reported once, as an empty string, before the
                    // loop ends.
                    stream_reader_worker.ReportProgress(0, sb.ToString());

                    if (n_peek <= 0)
                        break;
                }
                Thread.Sleep(200);
            }
            while (!stream_reader_worker.CancellationPending);
        }

        /// <summary>
        /// Handles the ProgressChanged event of the std_err_stream_reader_worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        void std_err_stream_reader_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is string)
                OnErrorReceived(e.UserState as string);
        }

        /// <summary>
        /// Handles the DoWork event of the std_err_stream_reader_worker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        void std_err_stream_reader_worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The reader comes from Start, as for stdout.
            TextReader reader = (TextReader)e.Argument;
            do
            {
                int buff_size = 1024;
                int n_peek = 0;
                char[] buff;

                // Same chunking as stdout: up to 1024 chars per ErrorReceived event, and the final
                // empty read is reported too.
                do
                {
                    buff = new char[buff_size];
                    n_peek = reader.Read(buff, 0, buff_size);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(buff, 0, n_peek);
                    std_err_stream_reader_worker.ReportProgress(0, sb.ToString());
                }
                while (n_peek > 0);
                Thread.Sleep(200);
            }
            while (!std_err_stream_reader_worker.CancellationPending);
        }

        /// <summary>
        /// Execute the specified command.
        /// </summary>
        /// <param name="execute">Program to execute (ie tasm.exe)</param>
        /// <param name="arguments">Arguments to execute (ie c:\test.asm /t)</param>
        public void Start(string execute, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo(execute, arguments);
            // Redirecting the standard streams requires UseShellExecute to be false.
            // CreateNoWindow hides the console window.
            psi.UseShellExecute = false;
            psi.ErrorDialog = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardError = true;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;

            process = new Process();
            // Without this the Exited event is never raised.
            process.EnableRaisingEvents = true;
            process.StartInfo = psi;
            process.Exited += new EventHandler(process_Exited);

            try
            {
                // On failure only a trace is written. No event is raised, the workers are not
                // started, and StartFileName keeps its previous value.
                process.Start();
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Failed to start process " + execute + " with arguments '" + arguments + "'");
                Trace.WriteLine(ex.ToString());
                return;
            }

            // Set only after a successful start, as the StartFileName and StartArguments docs
            // state.
            this.execute = execute;
            this.arguments = arguments;

            stream_writer = process.StandardInput;
            // Synchronized wrappers because these readers are used on the worker threads, not the
            // caller's thread.
            stream_reader = TextReader.Synchronized(process.StandardOutput);
            std_err_stream_reader = TextReader.Synchronized(process.StandardError);

            // RunWorkerAsync throws while a worker is still busy. A new Start must wait until both
            // loops have read to the end of their streams and seen the cancellation from the
            // previous exit, which takes up to one 200 ms sleep after the end.
            stream_reader_worker.RunWorkerAsync(stream_reader);
            std_err_stream_reader_worker.RunWorkerAsync(std_err_stream_reader);
        }

        /// <summary>
        /// Kills the currently running process.
        /// </summary>
        public void Kill()
        {
            // A local copy, since process_Exited clears the field on another thread. The check
            // also makes Kill a no-op after exit, when process has been cleared.
            Process current = process;
            if (!IsRunning)
                return;

            current.Kill();
        }

        /// <summary>
        /// Called when process has exited, raises the exit event with the exit code
        /// and releases the streams.
        /// </summary>
        void process_Exited(object sender, EventArgs e)
        {
            //Output exit code
            OnExited(process.ExitCode);

            // The Process class raises Exited on a thread-pool thread. ExitCode was read above
            // while process was still set. CancelAsync only sets a flag, and each worker stops
            // after its current pass.
            stream_reader_worker.CancelAsync();
            std_err_stream_reader_worker.CancelAsync();

            // Clearing these makes IsRunning false, which turns WriteInput and Kill into no-ops.
            stream_writer = null;
            stream_reader = null;
            std_err_stream_reader = null;
            process = null;
            execute = null;
            arguments = null;
        }

        /// <summary>
        /// Raises the OutputReceived event.
        /// </summary>
        /// <param name="output">Text that has been output.</param>
        void OnOutputReceived(string output)
        {
            // Copying to a local means a handler removed on another thread cannot leave a null
            // between the check and the call.
            ProcessEventHandler del = OutputReceived;
            if (del != null)
            {
                del(this, new OutputEventArgs(output));
            }
        }

        /// <summary>
        /// Raises the ErrorReceived event.
        /// </summary>
        /// <param name="output">Text that has been sent to the error stream.</param>
        void OnErrorReceived(string output)
        {
            ProcessEventHandler del = ErrorReceived;
            if (del != null)
            {
                del(this, new OutputEventArgs(output));
            }
        }

        /// <summary>
        /// Raises the MessageReceived event
        /// </summary>
        /// <param name="text">Text that has been echoed</param>
        void OnMessageReceived(string text)
        {
            ProcessEventHandler del = MessageReceived;
            if (del != null)
            {
                del(this, new OutputEventArgs(text));
            }
        }

        /// <summary>
        /// Raises the Exited event
        /// </summary>
        /// <param name="code">Exit code when the process exited</param>
        void OnExited(int code)
        {
            ProcessEventHandler del = Exited;
            if (del != null)
            {
                // Exit events carry only ExitCode; Content stays null.
                del(this, new OutputEventArgs(code));
            }
        }

        /// <summary>
        /// Writes input to std in
        /// </summary>
        /// <param name="input">Input</param>
        public void WriteInput(string input)
        {
            // Copied before the check: process_Exited clears the writer first, and IsRunning is
            // false by then.
            StreamWriter writer = stream_writer;
            if (!IsRunning)
                return;

            writer.WriteLine(input);
            // Flush so the child receives the line at once rather than when the buffer fills.
            writer.Flush();
        }

        /// <summary>
        /// Is the process running
        /// </summary>
        public bool IsRunning
        {
            get
            {
                // HasExited throws when the Process object has no started process, as after a
                // failed Start. That case counts as not running.
                try
                {
                    return process != null && !process.HasExited;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Underlying process
        /// </summary>
        public Process CurrentProcess
        {
            get
            {
                // Null before a successful Start and again after the process exits.
                return process;
            }
        }

        /// <summary>
        /// Execute value. Only set if process has been started, otherwise
        /// null.
        /// </summary>
        public string StartFileName
        {
            get
            {
                return execute;
            }
        }

        /// <summary>
        /// Arguments value. Only set if process has been started, otherwise
        /// null.
        /// </summary>
        public string StartArguments
        {
            get
            {
                return arguments;
            }
        }


    }

    /// <summary>
    /// Event arguments for process events
    /// </summary>
    public class OutputEventArgs : EventArgs
    {

        /// <summary>
        /// Each constructor sets only what it takes: text events leave code null and exit events
        /// leave text null.
        /// </summary>
        private string text;

        private int? code;

        /// <summary>
        /// No value
        /// </summary>
        public OutputEventArgs()
        {

        }

        /// <summary>
        /// String content
        /// </summary>
        /// <param name="content">Output text content</param>
        public OutputEventArgs(string content)
        {
            Content = content;
        }

        /// <summary>
        /// Code from when the process exits
        /// </summary>
        /// <param name="code">Code from when the process exits</param>
        public OutputEventArgs(int code)
        {
            ExitCode = code;
        }

        /// <summary>
        /// Code and text from process
        /// </summary>
        /// <param name="content"></param>
        /// <param name="code"></param>
        public OutputEventArgs(string content, int code)
        {
            Content = content;
            ExitCode = code;
        }

        /// <summary>
        /// Text from process, can be null.
        /// </summary>
        public string Content
        {
            get { return text; }
            private set { text = value; }
        }

        /// <summary>
        /// Code from when the process exits, can be null
        /// </summary>
        public int? ExitCode
        {
            get { return code; }
            private set { code = value; }
        }
    }
}
