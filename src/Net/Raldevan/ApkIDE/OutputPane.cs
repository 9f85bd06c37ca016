using System.Drawing;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// The Output tab: a read-only text box that LogPanel writes to.
    /// </summary>
    public class OutputPane : UserControl
    {
        private RichTextBox tbxOutput;

        public OutputPane()
        {
            this.tbxOutput = new RichTextBox();
            this.tbxOutput.Dock = DockStyle.Fill;
            this.tbxOutput.Name = "tbxOutput";
            this.tbxOutput.ReadOnly = true;
            // Without this, ReadOnly would turn the background grey.
            this.tbxOutput.BackColor = SystemColors.Window;
            // Long log lines scroll sideways instead of wrapping.
            this.tbxOutput.WordWrap = false;
            this.Controls.Add(this.tbxOutput);
            this.Name = "OutputPane";
        }

        public RichTextBox OutputTextBox
        {
            get { return this.tbxOutput; }
        }
    }
}
