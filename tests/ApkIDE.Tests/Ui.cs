using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace ApkIDE.Tests
{
    /// <summary>
    /// Runs test code on one UI thread, finds controls by name and answers the message boxes
    /// that the code under test asks.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly Thread thread;

        static Ui()
        {
            thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs the body on the UI thread and waits for it. Mono hands the posts of every window
        /// to the thread that first used Windows Forms, so all of the tests' windows live on
        /// this one thread, as the program's do on its main thread. On that thread the body runs
        /// at once.
        /// </summary>
        public static void Run(Action body)
        {
            if (Thread.CurrentThread == thread)
            {
                body();
                return;
            }
            ExceptionDispatchInfo failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception ex)
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
                failure.Throw();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// From now on, every message box that opens is answered with the button of that name
        /// ("Yes", "No", "OK"); dispose the timer to stop.
        /// </summary>
        public static System.Windows.Forms.Timer AnswerMessageBoxes(string button)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.GetType().Name.Contains("MessageBox"))
                        continue;
                    foreach (Control control in form.Controls)
                    {
                        if (control is Button && control.Text.Replace("&", "") == button)
                        {
                            (control as Button).PerformClick();
                            return;
                        }
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Lets the UI thread handle its pending messages until the condition holds.
        /// </summary>
        public static bool WaitFor(System.Func<bool> condition, int timeoutMs = 20000)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
