using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE.Components
{
    /// <summary>
    /// A text box with several levels of undo and redo, kept as snapshots of its text.
    /// </summary>
    public class TextEditor : TextBox
    {
        private readonly List<string> undoStack = new List<string>();
        private readonly Stack<string> redoStack = new Stack<string>();
        private string lastText = string.Empty;
        private bool restoring;
        private int maxUndoLevels = 100;

        /// <summary>
        /// True once the text has been edited since it was set from outside.
        /// </summary>
        public bool Dirty { get; set; }

        /// <summary>
        /// How many earlier texts Undo can go back to.
        /// </summary>
        public int MaxUndoLevels
        {
            get { return this.maxUndoLevels; }
            set { this.maxUndoLevels = Math.Max(1, value); }
        }

        public new void Undo()
        {
            if (this.undoStack.Count == 0)
                return;
            this.redoStack.Push(this.Text);
            string text = this.undoStack[this.undoStack.Count - 1];
            this.undoStack.RemoveAt(this.undoStack.Count - 1);
            this.Restore(text);
        }

        public void Redo()
        {
            if (this.redoStack.Count == 0)
                return;
            this.undoStack.Add(this.Text);
            this.Restore(this.redoStack.Pop());
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.restoring)
            {
                this.undoStack.Add(this.lastText);
                if (this.undoStack.Count > this.maxUndoLevels)
                    this.undoStack.RemoveAt(0);
                this.redoStack.Clear();
                this.Dirty = true;
            }
            this.lastText = this.Text;
            base.OnTextChanged(e);
        }

        private void Restore(string text)
        {
            this.restoring = true;
            this.Text = text;
            this.SelectionStart = text.Length;
            this.restoring = false;
        }
    }
}
