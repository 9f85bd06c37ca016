using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ConsoleControl
{
    public partial class ConsoleControl
    {
        private IContainer components = null;
        private RichTextBox richTextBoxConsole;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextBoxConsole = new RichTextBox();
            this.SuspendLayout();
            this.richTextBoxConsole.AcceptsTab = true;
            this.richTextBoxConsole.BackColor = Color.Black;
            this.richTextBoxConsole.Dock = DockStyle.Fill;
            this.richTextBoxConsole.ForeColor = Color.White;
            this.richTextBoxConsole.Location = new Point(0, 0);
            this.richTextBoxConsole.Name = "richTextBoxConsole";
            this.richTextBoxConsole.ReadOnly = true;
            this.richTextBoxConsole.Size = new Size(150, 138);
            this.richTextBoxConsole.TabIndex = 0;
            this.richTextBoxConsole.Text = "";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.richTextBoxConsole);
            this.Name = "ConsoleControl";
            this.Size = new Size(150, 138);
            this.ResumeLayout(false);
        }
    }
}
