using System.Windows.Forms;

namespace ApkIDE.Tests
{
    /// <summary>
    /// Finds controls by name and answers the message boxes that the code under test asks.
    /// </summary>
    internal static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// From now on, every message box that opens is answered with the button of that name
        /// ("Yes", "No", "OK"); dispose the timer to stop.
        /// </summary>
        public static Timer AnswerMessageBoxes(string button)
        {
            Timer timer = new Timer { Interval = 100 };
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
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }
    }
}
