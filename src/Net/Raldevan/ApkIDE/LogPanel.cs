using System;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Writes the jobs' progress lines to the text box of the Output tab.
    /// </summary>
    internal static class LogPanel
    {
        /// <summary>
        /// Prompt is a line of its own. PromptInline and Detail (indented) leave the line open, so
        /// the result that follows, usually a DetailLine, ends up on the same line.
        /// </summary>
        public enum LogStyle
        {
            Prompt,
            PromptInline,
            Detail,
            DetailLine
        }

        private static TextBoxBase logTextBox;

        public static TextBoxBase LogTextBox
        {
            set { logTextBox = value; }
        }

        public static void AppendLog(string text, LogStyle style)
        {
            if (logTextBox == null)
                return;
            switch (style)
            {
                case LogStyle.Prompt:
                    text = text + Environment.NewLine;
                    break;
                case LogStyle.Detail:
                    text = "    " + text;
                    break;
                case LogStyle.DetailLine:
                    text = " " + text + Environment.NewLine;
                    break;
            }
            if (logTextBox.InvokeRequired)
                logTextBox.BeginInvoke(new Action<string>(logTextBox.AppendText), text);
            else
                logTextBox.AppendText(text);
        }

        public static void ClearLog()
        {
            if (logTextBox != null)
                logTextBox.Clear();
        }
    }
}
