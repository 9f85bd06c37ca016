/*
 * Hosts a text editor that gets its starting text through EditorText and hands the edited text to
 * a caller-supplied SaveAction callback. Toolbar buttons and context-menu items share click
 * handlers, so both do the same thing. An edit marks the text as modified and enables Save. Saving
 * or loading new text clears that state, and closing with unsaved edits asks whether to save
 * first.
 */
using Net.Raldevan.ApkIDE.Components;
using Net.Raldevan.ApkIDE.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
	public class TextEditorDialog : Form
	{
        /// <summary>
        /// Set by any edit and cleared by a save or an EditorText assignment; it is read only when
        /// the form closes.
        /// </summary>
        private bool textModified = false;
        private IContainer components;
        private TextEditor tbxEditor;
        private ContextMenuStrip cmsOpEdit;
        private ToolStripMenuItem miSave;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem miUndo;
        private ToolStripMenuItem miRedo;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miPaste;
        private ToolStripMenuItem miCut;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tmiRepWordWrap;
        internal ToolStrip Toolbar;
        private ToolStripButton tbtnSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tbtnCut;
        private ToolStripButton tbtnCopy;
        private ToolStripButton tbtnPaste;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tbtnUndo;
        private ToolStripButton tbtnRedo;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem miSelectAll;
        private ToolStripSeparator toolStripMenuItem4;
        /// <summary>
        /// Receives the full editor text on save; while it is null, Save does nothing and the
        /// modified state stays set.
        /// </summary>
        private Action<string> saveAction;

        public TextEditorDialog()
		{
            this.InitializeComponent();
        }

		public string EditorText
		{
			set
			{
				this.tbxEditor.Text = value;
                // The flags are cleared after the assignment, so a TextChanged raised by the
                // assignment does not count as an unsaved edit.
                this.textModified = false;
				this.tbtnSave.Enabled = false;
			}
		}

		public bool WordWrap
		{
			get
			{
				return this.tbxEditor.WordWrap;
			}
			set
			{
				this.tbxEditor.WordWrap = value;
			}
		}

        public Action<string> SaveAction
        {
            get
            {
                return saveAction;
            }
            set
            {
                saveAction = value;
            }
        }

        private void TextEditorDialog_Load(object sender, EventArgs e)
		{
            LanguageStrings.ApplyLanguage(this, AppSession.Settings.LanguageFilePath, false);
		}

		private void tbtnUndo_Click(object sender, EventArgs e)
		{
			this.tbxEditor.Undo();
		}

		private void tbtnRedo_Click(object sender, EventArgs e)
		{
			this.tbxEditor.Redo();
		}

		private void tbtnCut_Click(object sender, EventArgs e)
		{
			this.tbxEditor.Cut();
		}

		private void tbtnCopy_Click(object sender, EventArgs e)
		{
			this.tbxEditor.Copy();
		}

		private void tbtnPaste_Click(object sender, EventArgs e)
		{
			this.tbxEditor.Paste();
		}

		private void tmiRepWordWrap_Click(object sender, EventArgs e)
		{
			// The checkmark is toggled first and then copied to the editor, so the menu and the
			// editor end up in the same state.
			this.tmiRepWordWrap.Checked = !this.tmiRepWordWrap.Checked;
			this.tbxEditor.WordWrap = this.tmiRepWordWrap.Checked;
		}

		private void tbtnSave_Click(object sender, EventArgs e)
		{
            // Without a callback nothing is saved and the flags stay set, so closing will still
            // prompt.
            if (SaveAction != null)
            {
                SaveAction(tbxEditor.Text);
                tbtnSave.Enabled = false;
                this.textModified = false;
            }
        }

		private void tbxEditor_TextChanged(object sender, EventArgs e)
		{
            this.textModified = true;
			this.tbtnSave.Enabled = true;
		}

		private void TextEditorDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is never cancelled: Yes takes the Save button's path, and No discards the
			// edits.
			if (this.textModified && MessageBoxHelper.ShowQuestion(this, LanguageStrings.GetString("sAskSaveExtEditorText"), string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				this.tbtnSave.PerformClick();
			}
		}

        private void miSelectAll_Click(object sender, EventArgs e)
        {
            tbxEditor.SelectAll();
        }

        private void cmsOpEdit_Opening(object sender, CancelEventArgs e)
        {
            // WordWrap can change through the property without touching the menu, so the checkmark
            // is resynced whenever the menu opens.
            tmiRepWordWrap.Checked = WordWrap;
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each toolbar button and its menu item share one handler; the editor fills the area below
		/// the toolbar, starting without word wrap.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.cmsOpEdit = new ContextMenuStrip(this.components);
			this.miSave = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.miUndo = new ToolStripMenuItem();
			this.miRedo = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.miCut = new ToolStripMenuItem();
			this.miCopy = new ToolStripMenuItem();
			this.miPaste = new ToolStripMenuItem();
			this.miSelectAll = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.tmiRepWordWrap = new ToolStripMenuItem();
			this.Toolbar = new ToolStrip();
			this.tbtnSave = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.tbtnCut = new ToolStripButton();
			this.tbtnCopy = new ToolStripButton();
			this.tbtnPaste = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.tbtnUndo = new ToolStripButton();
			this.tbtnRedo = new ToolStripButton();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.tbxEditor = new TextEditor();
			this.cmsOpEdit.SuspendLayout();
			this.Toolbar.SuspendLayout();
			base.SuspendLayout();
            this.cmsOpEdit.Items.AddRange(new ToolStripItem[]
			{
				this.miSave,
				this.toolStripMenuItem1,
				this.miUndo,
				this.miRedo,
				this.toolStripMenuItem2,
				this.miCut,
				this.miCopy,
				this.miPaste,
                this.miSelectAll,
                this.toolStripMenuItem4,
				this.tmiRepWordWrap
			});
			this.cmsOpEdit.Name = "cmsOpEdit";
			this.cmsOpEdit.Size = new Size(177, 220);
            this.cmsOpEdit.Opening += new CancelEventHandler(this.cmsOpEdit_Opening);
			this.miSave.Image = Resources.SaveImage;
            this.miSave.Name = "miSave";
            this.miSave.ShortcutKeys = ((Keys)(Keys.Control | Keys.S));
			this.miSave.Size = new Size(176, 22);
			this.miSave.Text = "&Save";
			this.miSave.Click += new EventHandler(this.tbtnSave_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(173, 6);
			this.miUndo.Image = Resources.UndoImage;
			this.miUndo.Name = "miUndo";
			this.miUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.miUndo.ShortcutKeys = ((Keys)(Keys.Control | Keys.Z));
			this.miUndo.Size = new Size(176, 22);
			this.miUndo.Text = "&Undo";
			this.miUndo.Click += new EventHandler(this.tbtnUndo_Click);
			this.miRedo.Image = Resources.RedoImage;
			this.miRedo.Name = "miRedo";
			this.miRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.miRedo.ShortcutKeys = ((Keys)(Keys.Control | Keys.Y));
			this.miRedo.Size = new Size(176, 22);
			this.miRedo.Text = "&Redo";
			this.miRedo.Click += new EventHandler(this.tbtnRedo_Click);
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(173, 6);
			this.miCut.Image = Resources.CutImage;
			this.miCut.Name = "miCut";
			this.miCut.ShortcutKeyDisplayString = "Ctrl+X";
			this.miCut.Size = new Size(176, 22);
			this.miCut.Text = "Cu&t";
			this.miCut.Click += new EventHandler(this.tbtnCut_Click);
			this.miCopy.Image = Resources.CopyImage;
			this.miCopy.Name = "miCopy";
			this.miCopy.ShortcutKeyDisplayString = "Ctrl+C";
			this.miCopy.Size = new Size(176, 22);
			this.miCopy.Text = "&Copy";
			this.miCopy.Click += new EventHandler(this.tbtnCopy_Click);
			this.miPaste.Image = Resources.PasteImage;
			this.miPaste.Name = "miPaste";
			this.miPaste.ShortcutKeyDisplayString = "Ctrl+V";
			this.miPaste.Size = new Size(176, 22);
			this.miPaste.Text = "&Paste";
            this.miPaste.Click += new EventHandler(this.tbtnPaste_Click);
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.miSelectAll.ShortcutKeys = ((Keys)(Keys.Control | Keys.A));
            this.miSelectAll.Size = new System.Drawing.Size(176, 22);
            this.miSelectAll.Text = "Sellect &All";
            this.miSelectAll.Click += new EventHandler(this.miSelectAll_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new Size(173, 6);
			this.tmiRepWordWrap.Name = "tmiRepWordWrap";
			this.tmiRepWordWrap.Size = new Size(176, 22);
			this.tmiRepWordWrap.Text = "WordW&rap";
			this.tmiRepWordWrap.Click += new EventHandler(this.tmiRepWordWrap_Click);
			this.Toolbar.AllowDrop = true;
			this.Toolbar.Items.AddRange(new ToolStripItem[]
			{
				this.tbtnSave,
				this.toolStripSeparator1,
				this.tbtnCut,
				this.tbtnCopy,
				this.tbtnPaste,
				this.toolStripSeparator3,
				this.tbtnUndo,
				this.tbtnRedo,
				this.toolStripSeparator4
			});
			this.Toolbar.Location = new Point(0, 0);
			this.Toolbar.Name = "Toolbar";
			this.Toolbar.Size = new Size(527, 25);
			this.Toolbar.TabIndex = 10;
			this.tbtnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnSave.Image = Resources.SaveImage;
			this.tbtnSave.ImageTransparentColor = Color.Magenta;
			this.tbtnSave.Name = "tbtnSave";
			this.tbtnSave.Size = new Size(23, 22);
			this.tbtnSave.Text = "Save";
			this.tbtnSave.Click += new EventHandler(this.tbtnSave_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			this.tbtnCut.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnCut.Image = Resources.CutImage;
			this.tbtnCut.ImageTransparentColor = Color.Magenta;
			this.tbtnCut.Name = "tbtnCut";
			this.tbtnCut.Size = new Size(23, 22);
			this.tbtnCut.Text = "Cut";
			this.tbtnCut.Click += new EventHandler(this.tbtnCut_Click);
			this.tbtnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnCopy.Image = Resources.CopyImage;
			this.tbtnCopy.ImageTransparentColor = Color.Magenta;
			this.tbtnCopy.Name = "tbtnCopy";
			this.tbtnCopy.Size = new Size(23, 22);
			this.tbtnCopy.Text = "Copy";
			this.tbtnCopy.Click += new EventHandler(this.tbtnCopy_Click);
			this.tbtnPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnPaste.Image = Resources.PasteImage;
			this.tbtnPaste.ImageTransparentColor = Color.Magenta;
			this.tbtnPaste.Name = "tbtnPaste";
			this.tbtnPaste.Size = new Size(23, 22);
			this.tbtnPaste.Text = "Paste";
			this.tbtnPaste.Click += new EventHandler(this.tbtnPaste_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 25);
			this.tbtnUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnUndo.Image = Resources.UndoImage;
			this.tbtnUndo.ImageTransparentColor = Color.Magenta;
			this.tbtnUndo.Name = "tbtnUndo";
			this.tbtnUndo.Size = new Size(23, 22);
			this.tbtnUndo.Text = "Undo";
			this.tbtnUndo.Click += new EventHandler(this.tbtnUndo_Click);
			this.tbtnRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnRedo.Image = Resources.RedoImage;
			this.tbtnRedo.ImageTransparentColor = Color.Magenta;
			this.tbtnRedo.Name = "tbtnRedo";
			this.tbtnRedo.Size = new Size(23, 22);
			this.tbtnRedo.Text = "Redo";
			this.tbtnRedo.Click += new EventHandler(this.tbtnRedo_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(6, 25);
			this.tbxEditor.ContextMenuStrip = this.cmsOpEdit;
			this.tbxEditor.Dirty = false;
			this.tbxEditor.Dock = DockStyle.Fill;
			this.tbxEditor.Location = new Point(0, 25);
			this.tbxEditor.MaxUndoLevels = 18;
			this.tbxEditor.Multiline = true;
			this.tbxEditor.Name = "tbxEditor";
			this.tbxEditor.ScrollBars = ScrollBars.Both;
			this.tbxEditor.Size = new Size(527, 303);
			this.tbxEditor.TabIndex = 0;
			this.tbxEditor.WordWrap = false;
			this.tbxEditor.TextChanged += new EventHandler(this.tbxEditor_TextChanged);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(527, 328);
			base.Controls.Add(this.tbxEditor);
			base.Controls.Add(this.Toolbar);
			base.Name = "TextEditorDialog";
			base.StartPosition = FormStartPosition.CenterParent;
			base.FormClosing += new FormClosingEventHandler(this.TextEditorDialog_FormClosing);
			base.Load += new EventHandler(this.TextEditorDialog_Load);
			this.cmsOpEdit.ResumeLayout(false);
			this.Toolbar.ResumeLayout(false);
			this.Toolbar.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
