using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Runs a job on a BackgroundWorker: progress goes to the status-bar bar, ProgressInfo lines
    /// to the output pane, and the outcome to the callback once the job has ended.
    /// </summary>
    internal class ProgressWorkerBase
    {
        protected BackgroundWorker backgroundWorker;
        protected WorkResult workResult;
        private ToolStripProgressBar progressBar;
        private Action<WorkResult> endWork;

        public ProgressWorkerBase(ToolStripProgressBar progressbar, Action<WorkResult> dEndWork)
        {
            this.progressBar = progressbar;
            this.endWork = dEndWork;
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += (sender, e) => this.DoWork(e);
            this.backgroundWorker.ProgressChanged += this.OnProgressChanged;
            this.backgroundWorker.RunWorkerCompleted += this.OnRunWorkerCompleted;
        }

        /// <summary>
        /// Starts the job and returns at once.
        /// </summary>
        public void Start()
        {
            this.backgroundWorker.RunWorkerAsync();
        }

        protected virtual void DoWork(DoWorkEventArgs e)
        {
        }

        protected virtual void RunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.progressBar != null)
                this.progressBar.Value = AppUtilities.Clamp(e.ProgressPercentage, this.progressBar.Minimum, this.progressBar.Maximum);
            ProgressInfo info = e.UserState as ProgressInfo;
            if (info != null)
                LogPanel.AppendLog(info.Message, info.Style);
        }

        /// <summary>
        /// An exception that ended the job is logged; a job that set no result counts as failed.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                LogPanel.AppendLog(LanguageStrings.GetString("sTipErrorInfo") + e.Error.Message, LogPanel.LogStyle.DetailLine);
            if (this.workResult == null)
                this.workResult = new WorkResult(null, false);
            this.RunWorkerCompleted(e);
            if (this.endWork != null)
                this.endWork(this.workResult);
        }
    }

    /// <summary>
    /// The outcome of a job: its value (an output path, a search or a replace result) and whether
    /// it succeeded.
    /// </summary>
    internal class WorkResult
    {
        private object value;
        private bool succeeded;

        public WorkResult(object value, bool succeeded)
        {
            this.value = value;
            this.succeeded = succeeded;
        }

        public object Value
        {
            get { return this.value; }
        }

        public bool Succeeded
        {
            get { return this.succeeded; }
        }
    }

    /// <summary>
    /// One line for the output pane, handed over as the UserState of a progress report.
    /// </summary>
    internal class ProgressInfo
    {
        private string message;
        private LogPanel.LogStyle style;

        public ProgressInfo(string message, LogPanel.LogStyle style)
        {
            this.message = message;
            this.style = style;
        }

        public string Message
        {
            get { return this.message; }
        }

        public LogPanel.LogStyle Style
        {
            get { return this.style; }
        }
    }
}
