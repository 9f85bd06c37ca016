using System;
using System.Windows.Forms;
using System.Threading;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// A step that Work hands back to the UI thread.
    /// </summary>
    internal delegate void ProgressCallback();

    public partial class ThreadActionDialog : Form
    {
        public ThreadActionDialog()
        {
            InitializeComponent();
        }
        public Action<object> Work { get; set; }
        public Action<Exception> OnCompleted { get; set; }

        /// <summary>
        /// Work runs on a new thread. Completion comes back through Invoke, so the form's handle
        /// must exist by the time Work ends.
        /// </summary>
        public void StartWork(string msg)
        {
            this.lblMsg.Text = msg;
            Thread thread = new Thread(new ThreadStart(DoWork));
            thread.Start();
        }
        private void DoWork()
        {
            try
            {
                // Work receives the label and the progress bar as a Control array and must update
                // them through Invoke.
                this.Work(new Control[] { this.lblMsg, this.pbrProgress });
                this.Invoke(new ExceptionCallback(OnDone), new object[] { null });
            }
            catch (Exception e)
            {
                this.Invoke(new ExceptionCallback(OnDone), new object[] { e });
            }
        }
        private delegate void ExceptionCallback(Exception e);
        void OnDone(Exception exception)
        {
            // OnCompleted gets null on success and the exception otherwise, so it must always be set.
            // The form is disposed after it returns.
            this.OnCompleted(exception);
            base.Dispose();
        }
    }
}
