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
        private static bool lineOpen;

        public static TextBoxBase LogTextBox
        {
            set { logTextBox = value; }
        }

        /// <summary>
        /// A prompt that follows a line still left open starts on a line of its own.
        /// </summary>
        public static void AppendLog(string text, LogStyle style)
        {
            if (logTextBox == null)
                return;
            string head = lineOpen && (style == LogStyle.Prompt || style == LogStyle.PromptInline) ? Environment.NewLine : string.Empty;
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
            text = head + text;
            lineOpen = style == LogStyle.PromptInline || style == LogStyle.Detail;
            if (logTextBox.InvokeRequired)
                logTextBox.BeginInvoke(new Action<string>(logTextBox.AppendText), text);
            else
                logTextBox.AppendText(text);
        }

        public static void ClearLog()
        {
            lineOpen = false;
            if (logTextBox != null)
                logTextBox.Clear();
        }
    }
}
