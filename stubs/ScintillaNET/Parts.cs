// Stand-in for the ScintillaNET editor control: the helper objects that Scintilla hands out
// (selection, undo and redo, clipboard, scrolling, find, go-to and kept settings).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// Only UsePopUp is offered in this stub, while ScintillaNET's NativeInterface passes the full
    /// set of native Scintilla messages through.
    /// </summary>
    public class NativeInterface
    {
        private readonly Scintilla owner;

        internal NativeInterface(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// True shows the control's own edit menu on right-click; false leaves right-click to the
        /// menu of an enclosing control.
        /// </summary>
        public void UsePopUp(bool value)
        {
            this.owner.SetUsePopUp(value);
        }
    }

    /// <summary>
    /// Start and Length are byte offsets in the owner's Encoding.
    /// </summary>
    public class Selection
    {
        private readonly Scintilla owner;

        internal Selection(Scintilla owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return this.owner.Box.SelectedText; }
            set { this.owner.Box.SelectedText = value ?? ""; }
        }

        /// <summary>
        /// Setting Start keeps the selected character count, as TextBox.SelectionStart does.
        /// </summary>
        public int Start
        {
            get { return this.owner.CharToByte(this.owner.Box.SelectionStart); }
            set
            {
                TextBox box = this.owner.Box;
                box.Select(this.owner.ByteToChar(value), box.SelectionLength);
            }
        }

        public int Length
        {
            get
            {
                TextBox box = this.owner.Box;
                return this.owner.CharToByte(box.SelectionStart + box.SelectionLength) - this.Start;
            }
            set
            {
                TextBox box = this.owner.Box;
                int start = box.SelectionStart;
                int end = this.owner.ByteToChar(this.Start + Math.Max(0, value));
                box.Select(start, end - start);
            }
        }

        public void SelectAll()
        {
            this.owner.Box.SelectAll();
        }
    }

    /// <summary>
    /// Each text change is one step, kept as the replaced and inserted strings at a position.
    /// </summary>
    public class UndoRedo
    {
        private readonly Scintilla owner;
        private readonly List<Change> undoList = new List<Change>();
        private readonly List<Change> redoList = new List<Change>();

        internal UndoRedo(Scintilla owner)
        {
            this.owner = owner;
        }

        public bool CanUndo
        {
            get { return this.undoList.Count > 0; }
        }

        public bool CanRedo
        {
            get { return this.redoList.Count > 0; }
        }

        public void Undo()
        {
            if (!this.CanUndo)
            {
                return;
            }
            Change change = this.undoList[this.undoList.Count - 1];
            this.undoList.RemoveAt(this.undoList.Count - 1);
            this.owner.ApplyUndoStep(change.Position, change.Inserted.Length, change.Removed);
            this.redoList.Add(change);
        }

        public void Redo()
        {
            if (!this.CanRedo)
            {
                return;
            }
            Change change = this.redoList[this.redoList.Count - 1];
            this.redoList.RemoveAt(this.redoList.Count - 1);
            this.owner.ApplyUndoStep(change.Position, change.Removed.Length, change.Inserted);
            this.undoList.Add(change);
        }

        public void EmptyUndoBuffer()
        {
            this.undoList.Clear();
            this.redoList.Clear();
        }

        /// <summary>
        /// Every TextChanged becomes its own undo step, found by trimming the text the old and new
        /// strings share at the start and end, so typing "abc" gives three steps; Scintilla itself
        /// merges consecutive typing into one undo step.
        /// </summary>
        internal void Record(string oldText, string newText)
        {
            int prefix = 0;
            int max = Math.Min(oldText.Length, newText.Length);
            while (prefix < max && oldText[prefix] == newText[prefix])
            {
                prefix++;
            }
            int suffix = 0;
            while (suffix < max - prefix &&
                oldText[oldText.Length - 1 - suffix] == newText[newText.Length - 1 - suffix])
            {
                suffix++;
            }
            if (prefix == oldText.Length && prefix == newText.Length)
            {
                return;
            }
            Change change = new Change();
            change.Position = prefix;
            change.Removed = oldText.Substring(prefix, oldText.Length - prefix - suffix);
            change.Inserted = newText.Substring(prefix, newText.Length - prefix - suffix);
            this.undoList.Add(change);
            this.redoList.Clear();
        }

        private class Change
        {
            public int Position;
            public string Removed;
            public string Inserted;
        }
    }

    public class Clipboard
    {
        private readonly Scintilla owner;

        internal Clipboard(Scintilla owner)
        {
            this.owner = owner;
        }

        public bool CanPaste
        {
            get { return System.Windows.Forms.Clipboard.ContainsText(); }
        }

        public void Copy()
        {
            this.owner.Box.Copy();
        }

        public void Cut()
        {
            this.owner.Box.Cut();
        }

        public void Paste()
        {
            this.owner.Box.Paste();
        }
    }

    public class Scrolling
    {
        private readonly Scintilla owner;

        internal Scrolling(Scintilla owner)
        {
            this.owner = owner;
        }

        public void ScrollToCaret()
        {
            this.owner.Box.ScrollToCaret();
        }
    }

    public class FindReplace
    {
        private readonly Scintilla owner;
        private FindDialog window;

        internal FindReplace(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The find window, made on first use and hidden rather than closed.
        /// </summary>
        public Form Window
        {
            get
            {
                if (this.window == null || this.window.IsDisposed)
                {
                    this.window = new FindDialog(this.owner);
                }
                return this.window;
            }
        }

        /// <summary>
        /// Shows the find window, filled with the selected text when there is one.
        /// </summary>
        public void ShowFind()
        {
            FindDialog form = (FindDialog)this.Window;
            string selected = this.owner.Box.SelectedText;
            if (selected.Length > 0 && selected.IndexOf('\n') < 0)
            {
                form.SearchText = selected;
            }
            if (!form.Visible)
            {
                form.Show(this.owner.FindForm());
            }
            form.Activate();
        }

        internal void DisposeWindow()
        {
            if (this.window != null)
            {
                this.window.Dispose();
                this.window = null;
            }
        }
    }

    public class GoTo
    {
        private readonly Scintilla owner;

        internal GoTo(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Asks for a line number and puts the caret at the start of that line.
        /// </summary>
        public void ShowGoToDialog()
        {
            TextBox box = this.owner.Box;
            string text = box.Text;
            int lineCount = 1;
            int currentLine = 1;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    lineCount++;
                    if (i < box.SelectionStart)
                    {
                        currentLine++;
                    }
                }
            }
            using (GoToDialog form = new GoToDialog(currentLine, lineCount))
            {
                if (form.ShowDialog(this.owner.FindForm()) != DialogResult.OK)
                {
                    return;
                }
                int pos = 0;
                for (int line = 1; line < form.Line; line++)
                {
                    pos = text.IndexOf('\n', pos) + 1;
                }
                box.Select(pos, 0);
                box.ScrollToCaret();
                box.Focus();
            }
        }
    }

    /// <summary>
    /// The language name is kept; the stand-in does no highlighting.
    /// </summary>
    public class ConfigurationManager
    {
        public string Language { get; set; }
    }

    /// <summary>
    /// Kept settings; the stand-in shows no completion list.
    /// </summary>
    public class AutoComplete
    {
        public bool IsCaseSensitive { get; set; }
        public string ListString { get; set; }
    }

    /// <summary>
    /// Kept margin widths; the stand-in draws no margins.
    /// </summary>
    public class Margins
    {
        public Margins()
        {
            this.Margin0 = new Margin();
            this.Margin2 = new Margin();
        }

        public Margin Margin0 { get; private set; }
        public Margin Margin2 { get; private set; }
    }

    public class Margin
    {
        public int Width { get; set; }
    }

    /// <summary>
    /// Kept style settings; only the Default style's font name is applied, to the whole text.
    /// </summary>
    public class Styles
    {
        internal Styles(Scintilla owner)
        {
            this.BraceBad = new Style(null);
            this.BraceLight = new Style(null);
            this.ControlChar = new Style(null);
            this.Default = new Style(owner);
            this.IndentGuide = new Style(null);
            this.LastPredefined = new Style(null);
            this.LineNumber = new Style(null);
            this.Max = new Style(null);
        }

        public Style BraceBad { get; private set; }
        public Style BraceLight { get; private set; }
        public Style ControlChar { get; private set; }
        public Style Default { get; private set; }
        public Style IndentGuide { get; private set; }
        public Style LastPredefined { get; private set; }
        public Style LineNumber { get; private set; }
        public Style Max { get; private set; }
    }

    public class Style
    {
        private readonly Scintilla owner;
        private string fontName;

        internal Style(Scintilla owner)
        {
            this.owner = owner;
        }

        public string FontName
        {
            get { return this.fontName; }
            set
            {
                this.fontName = value;
                if (this.owner != null && !string.IsNullOrEmpty(value))
                {
                    this.owner.SetFontName(value);
                }
            }
        }
    }
}
