/*
 * Runs a child process through a ProcessWrapper and shows its output in a rich text box that also
 * serves as the input line. Output and error events from the wrapper pass through WriteText.
 * WriteText marshals each write onto the UI thread with Invoke and moves inputStart, the index
 * where the user's typing begins, to the end of what was written. KeyDown blocks edits before
 * inputStart and forwards bound special keys straight to the process's standard input. On Return,
 * KeyDown passes the text typed after inputStart to SendCommand, which records lastCommand so that
 * WriteText can discard the process's echo of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ConsoleControl
{
    /// <summary>
    /// Anchors the toolbox bitmap to this assembly.
    /// </summary>
    internal class ResourceFinder
    {
    }

    [ToolboxBitmap(typeof(ResourceFinder), "ConsoleControl.ConsoleControl.bmp")]
    public partial class ConsoleControl : UserControl
    {
        /// <summary>
        /// WriteTextDelegate and SendCommandDelegate give the lambdas passed to Invoke a concrete
        /// delegate type, which Invoke needs instead of a bare lambda.
        /// </summary>
        private delegate void WriteTextDelegate();
        private delegate void SendCommandDelegate();
        private delegate void DisplayUpdateDelegate();
        /// <summary>
        /// Null until the first SendCommand, and while it is null or empty WriteText filters
        /// nothing.
        /// </summary>
        private string lastCommand;
        private bool acceptInput = true;
        private ProcessInterface.ProcessWrapper processWrapper = new ProcessInterface.ProcessWrapper();
        /// <summary>
        /// It stays -1 until the first write or clear, so Return sends nothing before then.
        /// </summary>
        private int inputStart = -1;
        /// <summary>
        /// Checked on each KeyDown while SendSpecialKeys is on and a process runs; every matching
        /// binding is written, not just the first.
        /// </summary>
        private List<KeyMapping> keyBindings = new List<KeyMapping>();
        public event ConsoleEventHandler OutputReceived;
        public event ConsoleEventHandler CommandEntered;
      
        public ConsoleControl()
        {
            // The text box has to exist before the KeyDown handler below is attached to it.
            this.InitializeComponent();
            this.ShowDiagnostics = false;
            // Goes through the property setter, which with no process running only stores the
            // flag.
            this.AcceptInput = true;
            this.SendSpecialKeys = false;
            this.InitializeKeyMappings();
            // StartProcess detaches these same handlers and attaches them again to each new
            // wrapper.
            this.processWrapper.OutputReceived += new ProcessInterface.ProcessEventHandler(this.OnProcessOutput);
            this.processWrapper.ErrorReceived += new ProcessInterface.ProcessEventHandler(this.OnProcessError);
            this.processWrapper.Exited += new ProcessInterface.ProcessEventHandler(this.OnProcessExited);
            this.richTextBoxConsole.KeyDown += new KeyEventHandler(this.richTextBoxConsole_KeyDown);
        }

        private void OnProcessError(object sender, ProcessInterface.OutputEventArgs e)
        {
            // Error text is shown in red as received, without the line-break normalisation applied
            // to standard output.
            this.WriteText(e.Content, Color.Red);
            this.FireOutputReceived(e.Content);
        }

        private void OnProcessOutput(object sender, ProcessInterface.OutputEventArgs e)
        {
            // Every line-break form is reduced to a single \r, runs of \r collapse into one, and
            // each \r then becomes \r\n, so blank lines disappear: "x\n\ny" becomes "x\r\ry", then
            // "x\ry", then "x\r\ny".
            string text = e.Content;
            while (text.Contains("\r\n"))
            {
                text = text.Replace("\r\n", "\r");
            }
            while (text.Contains("\n"))
            {
                text = text.Replace("\n", "\r");
            }
            // One Replace pass turns "\r\r\r" into "\r\r", so the loop repeats until no pair is
            // left.
            while (text.Contains("\r\r"))
            {
                text = text.Replace("\r\r", "\r");
            }
            text = text.Replace("\r", "\r\n");
            this.WriteText(text, Color.White);
            this.FireOutputReceived(text);
        }

        private void OnProcessExited(object sender, ProcessInterface.OutputEventArgs e)
        {
            // The exit is reported only with diagnostics on, in opaque green, naming the file the
            // wrapper was started with.
            if (this.ShowDiagnostics)
            {
                this.WriteText(Environment.NewLine + this.processWrapper.StartFileName + " exited.", Color.FromArgb(0xff, 0, 0xff, 0));
            }
        }

        private void InitializeKeyMappings()
        {
            this.keyBindings.Add(new KeyMapping(false, false, false, Keys.Tab, "{TAB}", "\t"));
            this.keyBindings.Add(new KeyMapping(true, false, false, Keys.C, "^(c)", "\x0003\r\n"));
        }

        private void richTextBoxConsole_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.End:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // The caret is snapped to the end of the text before the navigation key acts,
                    // so these keys cannot move it back into earlier output.
                    this.richTextBoxConsole.SelectionStart = this.richTextBoxConsole.Text.Length;
                    e.SuppressKeyPress = false;
                    return;
            }
            // A key that matches a binding on key, Alt, Ctrl and Shift is written to the process
            // as its stream mapping and goes no further.
            if (this.SendSpecialKeys && this.IsProcessRunning)
            {
                List<KeyMapping> matches = new List<KeyMapping>();
                foreach (KeyMapping mapping in this.keyBindings)
                {
                    if (mapping.Key == e.KeyCode && mapping.AltKey == e.Alt && mapping.ControlKey == e.Control && mapping.ShiftKey == e.Shift)
                    {
                        matches.Add(mapping);
                    }
                }
                if (matches.Count > 0)
                {
                    foreach (KeyMapping mapping in matches)
                    {
                        this.processWrapper.CurrentProcess.StandardInput.Write(mapping.StreamMapping);
                    }
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            // Backspace at or before inputStart would delete earlier output, so the key is
            // suppressed there.
            if ((this.richTextBoxConsole.SelectionStart <= this.inputStart) && (e.KeyCode == Keys.Back))
            {
                e.SuppressKeyPress = true;
            }
            // Other keys with the caret before inputStart are suppressed so earlier output cannot
            // be edited; Ctrl+C is let through so a selection can still be copied.
            if (this.richTextBoxConsole.SelectionStart < this.inputStart
                && e.KeyCode != Keys.Left
                && e.KeyCode != Keys.Right
                && e.KeyCode != Keys.Up
                && e.KeyCode != Keys.Down
                && !(e.KeyCode == Keys.C && e.Control))
            {
                e.SuppressKeyPress = true;
            }
            // Sends the text from inputStart up to the caret: with inputStart 40 and the caret at
            // 47, the 7 typed characters go out. Echo is off because the typed text is already in
            // the box.
            if (e.KeyCode == Keys.Return && this.inputStart >= 0 && this.richTextBoxConsole.SelectionStart >= this.inputStart)
            {
                string input = this.richTextBoxConsole.Text.Substring(this.inputStart, this.richTextBoxConsole.SelectionStart - this.inputStart);
                this.SendCommand(input, Color.White, false);
            }
        }

        public void WriteText(string text, Color color)
        {
            // Output equal to lastCommand, either exactly or once its \r\n pairs are removed, is
            // dropped. With lastCommand "dir", both "dir" and "dir\r\n" are dropped, but longer
            // text that only contains the command gets through.
            if (!string.IsNullOrEmpty(this.lastCommand))
            {
                if (text == this.lastCommand)
                {
                    return;
                }
                if (text.Replace("\r\n", "") == this.lastCommand)
                {
                    return;
                }
            }
            // Invoke blocks the calling thread until the UI thread has run the lambda. Setting
            // SelectedText replaces the current selection with itself plus the text, and
            // inputStart then moves to the caret after the insert.
            this.Invoke(new WriteTextDelegate(() =>
                {
                    this.richTextBoxConsole.SelectionColor = color;
                    this.richTextBoxConsole.SelectedText += text;
                    this.inputStart = this.richTextBoxConsole.SelectionStart;
                }));
        }

        public void ClearOutput()
        {
            // Not marshalled through Invoke, so it has to be called on the UI thread; inputStart 0
            // makes the whole empty box the input area.
            this.richTextBoxConsole.Clear();
            this.inputStart = 0;
        }

        /// <summary>
        /// Recording lastCommand lets WriteText drop the shell's echo of it. With echo on, the
        /// command is appended at the end and the input start moves past it.
        /// </summary>
        public void SendCommand(string command, Color color, bool echo)
        {
            this.Invoke(new SendCommandDelegate(() =>
                {
                    // The echoed command goes at the very end whatever the caret's position, and
                    // inputStart ends after its line break so that the next input starts on a new
                    // line.
                    if (echo)
                    {
                        this.richTextBoxConsole.SelectionColor = color;
                        this.inputStart = this.richTextBoxConsole.Text.Length;
                        this.richTextBoxConsole.SelectionStart = this.inputStart;
                        this.richTextBoxConsole.SelectedText += command + "\r\n";
                        this.inputStart = this.richTextBoxConsole.SelectionStart;
                        this.richTextBoxConsole.ScrollToCaret();
                    }
                    // lastCommand is set before WriteInput, so an echo produced in response is
                    // already filtered when it arrives; CommandEntered is then raised on the UI
                    // thread inside this Invoke.
                    this.lastCommand = command;
                    this.processWrapper.WriteInput(command);
                    this.FireCommandEntered(command);
                }));
        }

        public void StartProcess(string fileName, string arguments)
        {
            if (this.ShowDiagnostics)
            {
                // The diagnostic header is written in two pieces, for example "Preparing to run
                // cmd" and then " with arguments /k x." plus a newline.
                this.WriteText("Preparing to run " + fileName, Color.FromArgb(0xff, 0, 0xff, 0));
                if (!string.IsNullOrEmpty(arguments))
                {
                    this.WriteText(" with arguments " + arguments + "." + Environment.NewLine, Color.FromArgb(0xff, 0, 0xff, 0));
                }
                else
                {
                    this.WriteText("." + Environment.NewLine, Color.FromArgb(0xff, 0, 0xff, 0));
                }
            }
            // A fresh wrapper is used for each start, and the old one is let go, so that its
            // output no longer reaches the control. Handlers are attached before Start, so
            // output raised once it runs reaches them.
            this.processWrapper.OutputReceived -= new ProcessInterface.ProcessEventHandler(this.OnProcessOutput);
            this.processWrapper.ErrorReceived -= new ProcessInterface.ProcessEventHandler(this.OnProcessError);
            this.processWrapper.Exited -= new ProcessInterface.ProcessEventHandler(this.OnProcessExited);
            this.processWrapper = new ProcessInterface.ProcessWrapper();
            this.processWrapper.OutputReceived += new ProcessInterface.ProcessEventHandler(this.OnProcessOutput);
            this.processWrapper.ErrorReceived += new ProcessInterface.ProcessEventHandler(this.OnProcessError);
            this.processWrapper.Exited += new ProcessInterface.ProcessEventHandler(this.OnProcessExited);
            this.processWrapper.Start(fileName, arguments);
            // Editing is enabled only here, after the start; if AcceptInput is false, ReadOnly is
            // left as it was.
            if (this.AcceptInput)
            {
                this.richTextBoxConsole.ReadOnly = false;
            }
            // Moves the caret to the end so that typing begins after any existing output.
            this.richTextBoxConsole.SelectionStart = this.richTextBoxConsole.Text.Length;
        }

        public void StopProcess()
        {
            // Acts on the current wrapper only, leaving the text, inputStart and AcceptInput as
            // they are.
            this.processWrapper.Kill();
        }

        private void FireOutputReceived(string content)
        {
            // Copying the event to a local first means that a handler removed between the null
            // check and the call cannot cause a null reference.
            ConsoleEventHandler handler = this.OutputReceived;
            if (handler != null)
            {
                handler(this, new TextEventArgs(content));
            }
        }

        private void FireCommandEntered(string content)
        {
            ConsoleEventHandler handler = this.CommandEntered;
            if (handler != null)
            {
                handler(this, new TextEventArgs(content));
            }
        }

        [Category("Console Control"), Description("Show diagnostic information, such as exceptions.")]
        public bool ShowDiagnostics { get; set; }

        [Description("If true, the user can key in input."), Category("Console Control")]
        public bool AcceptInput
        {
            get
            {
                return this.acceptInput;
            }
            set
            {
                this.acceptInput = value;
                // Before a process runs, the setter only stores the value, and StartProcess
                // applies it to ReadOnly later.
                if (this.IsProcessRunning)
                {
                    this.richTextBoxConsole.ReadOnly = !value;
                }
            }
        }

        [Description("If true, special keyboard commands like Ctrl-C and tab are sent to the process."), Category("Console Control")]
        public bool SendSpecialKeys { get; set; }

        [Browsable(false)]
        public bool IsProcessRunning
        {
            get
            {
                // False both when there is no wrapper and when the wrapper reports it is not
                // running; special keys are forwarded only while this is true.
                return (this.processWrapper != null) && this.processWrapper.IsRunning;
            }
        }

        [Browsable(false)]
        public RichTextBox ConsoleTextBox
        {
            get
            {
                return this.richTextBoxConsole;
            }
        }

        [Browsable(false)]
        public ProcessInterface.ProcessWrapper ConsoleProcess
        {
            get
            {
                return this.processWrapper;
            }
        }

        [Browsable(false)]
        public List<KeyMapping> KeyBindings
        {
            get
            {
                // The live list is returned, so additions take effect on the next key press.
                return this.keyBindings;
            }
        }
    }
}
