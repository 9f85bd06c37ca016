// Stand-in for the ScintillaNET editor control: its find window and go-to-line dialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// Finds the next match after the caret, wrapping to the start, and selects it.
    /// </summary>
    internal class FindDialog : Form
    {
        private readonly Scintilla owner;
        private readonly TextBox txtFind;
        private readonly CheckBox chkMatchCase;

        public FindDialog(Scintilla owner)
        {
            this.owner = owner;
            this.Name = "FindDialog";
            this.Text = "Find";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 80);

            Label lblFindWhat = new Label();
            lblFindWhat.Name = "lblFindWhat";
            lblFindWhat.Text = "Find what:";
            lblFindWhat.AutoSize = true;
            lblFindWhat.Location = new Point(10, 14);

            this.txtFind = new TextBox();
            this.txtFind.Name = "txtFind";
            this.txtFind.Location = new Point(80, 10);
            this.txtFind.Width = 180;

            this.chkMatchCase = new CheckBox();
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Text = "Match case";
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new Point(80, 44);

            Button btnFindNext = new Button();
            btnFindNext.Name = "btnFindNext";
            btnFindNext.Text = "Find Next";
            btnFindNext.Location = new Point(270, 9);
            btnFindNext.Width = 80;
            btnFindNext.Click += (s, e) => this.FindNext();

            Button btnClose = new Button();
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Location = new Point(270, 40);
            btnClose.Width = 80;
            btnClose.Click += (s, e) => this.Hide();

            this.Controls.Add(lblFindWhat);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(btnFindNext);
            this.Controls.Add(btnClose);
            this.AcceptButton = btnFindNext;
            this.CancelButton = btnClose;
        }

        public string SearchText
        {
            get { return this.txtFind.Text; }
            set { this.txtFind.Text = value; }
        }

        /// <summary>
        /// Only a plain forward search with a match-case option is offered; ScintillaNET's own find
        /// and replace window also replaces text and offers whole-word, regular-expression and
        /// upward searches.
        /// </summary>
        public void FindNext()
        {
            string find = this.txtFind.Text;
            if (find.Length == 0)
            {
                return;
            }
            TextBox box = this.owner.Box;
            string text = box.Text;
            StringComparison comparison = this.chkMatchCase.Checked
                ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int start = Math.Min(box.SelectionStart + box.SelectionLength, text.Length);
            int index = text.IndexOf(find, start, comparison);
            if (index < 0)
            {
                index = text.IndexOf(find, 0, comparison);
            }
            if (index < 0)
            {
                MessageBox.Show(this, "\"" + find + "\" was not found.", this.Text);
                return;
            }
            box.Select(index, find.Length);
            box.ScrollToCaret();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.txtFind.Focus();
            this.txtFind.SelectAll();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closed by the user, the window is only hidden so it can be shown again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Asks for a line number between 1 and the line count.
    /// </summary>
    internal class GoToDialog : Form
    {
        private readonly NumericUpDown numLine;

        public GoToDialog(int currentLine, int lineCount)
        {
            this.Name = "GoToDialog";
            this.Text = "Go To Line";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(260, 90);

            Label lblLine = new Label();
            lblLine.Name = "lblLine";
            lblLine.Text = "Line number (1 - " + lineCount + "):";
            lblLine.AutoSize = true;
            lblLine.Location = new Point(10, 12);

            this.numLine = new NumericUpDown();
            this.numLine.Name = "numLine";
            this.numLine.Minimum = 1;
            this.numLine.Maximum = lineCount;
            this.numLine.Value = Math.Max(1, Math.Min(currentLine, lineCount));
            this.numLine.Location = new Point(10, 32);
            this.numLine.Width = 240;

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(94, 60);

            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(175, 60);

            this.Controls.Add(lblLine);
            this.Controls.Add(this.numLine);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        public int Line
        {
            get { return (int)this.numLine.Value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.numLine.Select(0, this.numLine.Text.Length);
            this.numLine.Focus();
        }
    }
}
