// Stand-in for the ScintillaNET editor control: a plain multi-line TextBox with its own undo and
// redo, byte-offset selection, a find dialog and a go-to-line dialog. It has no syntax
// highlighting, margins or auto-completion; those settings are only kept.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNET
{
    public class Scintilla : UserControl, ISupportInitialize
    {
        private readonly EditBox box;
        private readonly ContextMenuStrip popUpMenu;
        private bool usePopUp = true;
        private bool applyingUndo;
        private string lastText = "";
        private Encoding encoding = Encoding.UTF8;

        public Scintilla()
        {
            this.NativeInterface = new NativeInterface(this);
            this.Selection = new Selection(this);
            this.UndoRedo = new UndoRedo(this);
            this.Clipboard = new Clipboard(this);
            this.Scrolling = new Scrolling(this);
            this.FindReplace = new FindReplace(this);
            this.GoTo = new GoTo(this);
            this.ConfigurationManager = new ConfigurationManager();
            this.AutoComplete = new AutoComplete();
            this.Margins = new Margins();
            this.Styles = new Styles(this);

            this.box = new EditBox(this);
            this.box.Multiline = true;
            this.box.AcceptsTab = true;
            this.box.AcceptsReturn = true;
            this.box.WordWrap = false;
            this.box.HideSelection = false;
            this.box.MaxLength = int.MaxValue;
            this.box.ScrollBars = ScrollBars.Both;
            this.box.Dock = DockStyle.Fill;
            this.box.TextChanged += this.OnBoxTextChanged;
            this.box.MouseUp += this.OnBoxMouseUp;

            // In this stub every item stays enabled and there is no Delete item; Scintilla's own
            // menu has Delete and greys out Undo, Redo, Cut, Copy, Paste and Delete when they
            // cannot act.
            this.popUpMenu = new ContextMenuStrip();
            this.popUpMenu.Items.Add("Undo", null, (s, e) => this.UndoRedo.Undo());
            this.popUpMenu.Items.Add("Redo", null, (s, e) => this.UndoRedo.Redo());
            this.popUpMenu.Items.Add(new ToolStripSeparator());
            this.popUpMenu.Items.Add("Cut", null, (s, e) => this.Clipboard.Cut());
            this.popUpMenu.Items.Add("Copy", null, (s, e) => this.Clipboard.Copy());
            this.popUpMenu.Items.Add("Paste", null, (s, e) => this.Clipboard.Paste());
            this.popUpMenu.Items.Add(new ToolStripSeparator());
            this.popUpMenu.Items.Add("Select All", null, (s, e) => this.Selection.SelectAll());
            // An empty ContextMenu keeps the TextBox's own edit menu, which has its own undo, from
            // showing; OnBoxMouseUp shows the right menu instead.
            this.box.ContextMenu = new ContextMenu();

            this.Controls.Add(this.box);
        }

        public NativeInterface NativeInterface { get; private set; }
        public Selection Selection { get; private set; }
        public UndoRedo UndoRedo { get; private set; }
        public Clipboard Clipboard { get; private set; }
        public Scrolling Scrolling { get; private set; }
        public FindReplace FindReplace { get; private set; }
        public GoTo GoTo { get; private set; }
        public ConfigurationManager ConfigurationManager { get; private set; }
        public AutoComplete AutoComplete { get; private set; }
        public Margins Margins { get; private set; }
        public Styles Styles { get; private set; }

        /// <summary>
        /// The encoding that Selection.Start and Selection.Length count bytes in.
        /// </summary>
        public Encoding Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value ?? Encoding.UTF8; }
        }

        /// <summary>
        /// Setting the text is recorded as one undoable change and raises TextChanged.
        /// </summary>
        public override string Text
        {
            get { return this.box.Text; }
            set { this.box.Text = value ?? ""; }
        }

        public void BeginInit()
        {
            // Nothing is deferred during initialization.
        }

        public void EndInit()
        {
        }

        internal TextBox Box
        {
            get { return this.box; }
        }

        internal void SetUsePopUp(bool value)
        {
            this.usePopUp = value;
        }

        internal void SetFontName(string fontName)
        {
            this.box.Font = new Font(fontName, this.box.Font.Size, this.box.Font.Style);
        }

        internal int CharToByte(int charPos)
        {
            string text = this.box.Text;
            charPos = Math.Max(0, Math.Min(charPos, text.Length));
            return this.encoding.GetByteCount(text.Substring(0, charPos));
        }

        internal int ByteToChar(int bytePos)
        {
            string text = this.box.Text;
            char[] pair = new char[2];
            int bytes = 0;
            int i = 0;
            while (i < text.Length && bytes < bytePos)
            {
                int count = (char.IsHighSurrogate(text[i]) && i + 1 < text.Length) ? 2 : 1;
                text.CopyTo(i, pair, 0, count);
                bytes += this.encoding.GetByteCount(pair, 0, count);
                i += count;
            }
            return i;
        }

        internal void ApplyUndoStep(int pos, int removeLength, string insert)
        {
            this.applyingUndo = true;
            try
            {
                this.box.Select(pos, removeLength);
                this.box.SelectedText = insert;
                this.box.Select(pos, insert.Length);
                this.box.ScrollToCaret();
            }
            finally
            {
                this.applyingUndo = false;
            }
            this.lastText = this.box.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.popUpMenu.Dispose();
                this.FindReplace.DisposeWindow();
            }
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.box.Focus();
        }

        private void OnBoxTextChanged(object sender, EventArgs e)
        {
            string text = this.box.Text;
            if (!this.applyingUndo)
            {
                this.UndoRedo.Record(this.lastText, text);
            }
            this.lastText = text;
            this.OnTextChanged(e);
        }

        private void OnBoxMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (this.usePopUp)
            {
                this.popUpMenu.Show(this.box, e.Location);
                return;
            }
            // With the built-in menu off, the nearest menu of an enclosing control is shown.
            for (Control c = this; c != null; c = c.Parent)
            {
                if (c.ContextMenuStrip != null)
                {
                    c.ContextMenuStrip.Show(this.box, e.Location);
                    return;
                }
            }
        }

        /// <summary>
        /// Sends Ctrl+Z and Ctrl+Y to the control's own undo history instead of the TextBox's.
        /// </summary>
        private class EditBox : TextBox
        {
            private readonly Scintilla owner;

            public EditBox(Scintilla owner)
            {
                this.owner = owner;
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (keyData == (Keys.Control | Keys.Z))
                {
                    this.owner.UndoRedo.Undo();
                    return true;
                }
                if (keyData == (Keys.Control | Keys.Y) || keyData == (Keys.Control | Keys.Shift | Keys.Z))
                {
                    this.owner.UndoRedo.Redo();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
