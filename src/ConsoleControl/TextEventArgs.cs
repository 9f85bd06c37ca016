/*
 * Carries the text of ConsoleControl's OutputReceived and CommandEntered events. Content can be
 * set only through the constructor, so the parameterless form leaves it null.
 */
using System;

namespace ConsoleControl
{
    /// <summary>
    /// Handles the OutputReceived and CommandEntered events of a ConsoleControl.
    /// </summary>
    public delegate void ConsoleEventHandler(object sender, TextEventArgs e);

    public class TextEventArgs : EventArgs
    {
        public string Content
        {
            get
            {
                return this.content;
            }
            private set
            {
                this.content = value;
            }
        }
        private string content;
        public TextEventArgs()
        {
        }
        public TextEventArgs(string content)
        {
            this.Content = content;
        }
    }
}
