namespace Net.Raldevan.ApkIDE
{
	partial class EditorPane
	{
		private System.ComponentModel.IContainer components;
		internal EditorTabs Editors;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripButton1;
		internal System.Windows.Forms.ToolStrip Toolbar;
		private System.Windows.Forms.ContextMenuStrip EditMenu;
		private System.Windows.Forms.ToolStripMenuItem miSave;
		private System.Windows.Forms.ToolStripMenuItem miReload;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem miUndo;
		private System.Windows.Forms.ToolStripMenuItem miRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem miCopy;
		private System.Windows.Forms.ToolStripMenuItem miCut;
		private System.Windows.Forms.ToolStripMenuItem miPaste;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem miFind;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem miOpenFolder;
		private System.Windows.Forms.ToolStripMenuItem miOpenJavaSrc;
		private System.Windows.Forms.ToolStripMenuItem miOpenInSysEditor;
		internal System.Windows.Forms.ToolStripMenuItem EditMenuItem;
		private System.Windows.Forms.ContextMenuStrip cmsOpEdit;
		private System.Windows.Forms.ToolStripMenuItem tmiUndo;
		private System.Windows.Forms.ToolStripMenuItem tmiRedo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem tmiCopy;
		private System.Windows.Forms.ToolStripMenuItem tmiCut;
		private System.Windows.Forms.ToolStripMenuItem tmiPaste;
		private System.Windows.Forms.ToolStripButton tbtnSave;
		private System.Windows.Forms.ToolStripButton tbtnReload;
		private System.Windows.Forms.ToolStripButton tbtnCopy;
		private System.Windows.Forms.ToolStripButton tbtnCut;
		private System.Windows.Forms.ToolStripButton tbtnPaste;
		private System.Windows.Forms.ToolStripButton tbtnUndo;
		private System.Windows.Forms.ToolStripButton tbtnRedo;
		private System.Windows.Forms.ToolStripButton tbtnFind;
		private System.Windows.Forms.ToolStripButton tbtnOpenFolder;
		private System.Windows.Forms.ToolStripButton tbtnOpenJavaSrc;
		private System.Windows.Forms.ToolStripButton tbtnOpenInSysEditor;
		private System.Windows.Forms.ToolStripComboBox tcbxEncoding;
		private System.Windows.Forms.ToolStripButton tbtnSaveAll;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem tmiCloseSelEditor;
		private System.Windows.Forms.ToolStripMenuItem tmiCloseAllEditors;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tmiOpenFolder;
		private System.Windows.Forms.ToolStripMenuItem tmiMaximizeEditor;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem tmiSendToSearch;
		private System.Windows.Forms.ToolStripButton tbtnSendToSearch;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem miSendToSearch;
		private System.Windows.Forms.ToolStripMenuItem miGotoLine;
		private System.Windows.Forms.ToolStripMenuItem tmiSchConvertToAscII;
		private System.Windows.Forms.ToolStripMenuItem tmiSchConvertToUnicode;
		private System.Windows.Forms.ToolStripMenuItem miConvertToAscII;
		private System.Windows.Forms.ToolStripMenuItem miConvertToUnicode;
		private System.Windows.Forms.ToolStripMenuItem miSendToSearchBox;
		private System.Windows.Forms.ToolStripMenuItem tmiSendToSearchBox;
		private System.Windows.Forms.ToolStripMenuItem miSelectAll;
		private System.Windows.Forms.ToolStripMenuItem tmiSelectAll;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.EditMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.EditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miReload = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.miCut = new System.Windows.Forms.ToolStripMenuItem();
			this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.miConvertToAscII = new System.Windows.Forms.ToolStripMenuItem();
			this.miConvertToUnicode = new System.Windows.Forms.ToolStripMenuItem();
			this.miSendToSearchBox = new System.Windows.Forms.ToolStripMenuItem();
			this.miSendToSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.miFind = new System.Windows.Forms.ToolStripMenuItem();
			this.miGotoLine = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.miOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenJavaSrc = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenInSysEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsOpEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tmiUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiCut = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiSchConvertToAscII = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSchConvertToUnicode = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSendToSearchBox = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSendToSearch = new System.Windows.Forms.ToolStripMenuItem();
			this.Editors = new EditorTabs();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tmiCloseSelEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiCloseAllEditors = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiMaximizeEditor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.tmiOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.Toolbar = new System.Windows.Forms.ToolStrip();
			this.tbtnSave = new System.Windows.Forms.ToolStripButton();
			this.tbtnSaveAll = new System.Windows.Forms.ToolStripButton();
			this.tbtnReload = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnCopy = new System.Windows.Forms.ToolStripButton();
			this.tbtnCut = new System.Windows.Forms.ToolStripButton();
			this.tbtnPaste = new System.Windows.Forms.ToolStripButton();
			this.tbtnSendToSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnUndo = new System.Windows.Forms.ToolStripButton();
			this.tbtnRedo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnFind = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbtnOpenFolder = new System.Windows.Forms.ToolStripButton();
			this.tbtnOpenJavaSrc = new System.Windows.Forms.ToolStripButton();
			this.tbtnOpenInSysEditor = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
			this.tcbxEncoding = new System.Windows.Forms.ToolStripComboBox();
			this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.tmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenu.SuspendLayout();
			this.cmsOpEdit.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.Toolbar.SuspendLayout();
			this.SuspendLayout();
			// 
			// EditMenu
			// 
			this.EditMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditMenuItem});
			this.EditMenu.Name = "EditMenu";
			this.EditMenu.Size = new System.Drawing.Size(153, 48);
			// 
			// EditMenuItem
			// 
			this.EditMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miSave,
				this.miReload,
				this.toolStripMenuItem9,
				this.miUndo,
				this.miRedo,
				this.toolStripMenuItem10,
				this.miCopy,
				this.miCut,
				this.miPaste,
				this.miSelectAll,
				this.toolStripMenuItem4,
				this.miConvertToAscII,
				this.miConvertToUnicode,
				this.miSendToSearchBox,
				this.miSendToSearch,
				this.toolStripMenuItem11,
				this.miFind,
				this.miGotoLine,
				this.toolStripMenuItem12,
				this.miOpenFolder,
				this.miOpenJavaSrc,
				this.miOpenInSysEditor});
			this.EditMenuItem.Name = "EditMenu";
			this.EditMenuItem.Size = new System.Drawing.Size(152, 22);
			this.EditMenuItem.Text = "&Edit";
			this.EditMenuItem.DropDownOpening += new System.EventHandler(this.EditMenuItem_DropDownOpening);
			// 
			// miSave
			// 
			this.miSave.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.SaveImage;
			this.miSave.Name = "miSave";
			this.miSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.miSave.Size = new System.Drawing.Size(220, 22);
			this.miSave.Text = "&Save";
			this.miSave.Click += new System.EventHandler(this.tbtnSave_Click);
			// 
			// miReload
			// 
			this.miReload.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.ReloadImage;
			this.miReload.Name = "miReload";
			this.miReload.Size = new System.Drawing.Size(220, 22);
			this.miReload.Text = "Re&load";
			this.miReload.Click += new System.EventHandler(this.tbtnReload_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(217, 6);
			// 
			// miUndo
			// 
			this.miUndo.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.UndoImage;
			this.miUndo.Name = "miUndo";
			this.miUndo.ShortcutKeyDisplayString = "Ctrl+Z";
			this.miUndo.Size = new System.Drawing.Size(220, 22);
			this.miUndo.Text = "&Undo";
			this.miUndo.Click += new System.EventHandler(this.tbtnUndo_Click);
			// 
			// miRedo
			// 
			this.miRedo.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.RedoImage;
			this.miRedo.Name = "miRedo";
			this.miRedo.ShortcutKeyDisplayString = "Ctrl+Y";
			this.miRedo.Size = new System.Drawing.Size(220, 22);
			this.miRedo.Text = "&Redo";
			this.miRedo.Click += new System.EventHandler(this.tbtnRedo_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(217, 6);
			// 
			// miCopy
			// 
			this.miCopy.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.CopyImage;
			this.miCopy.Name = "miCopy";
			this.miCopy.ShortcutKeyDisplayString = "Ctrl+C";
			this.miCopy.Size = new System.Drawing.Size(220, 22);
			this.miCopy.Text = "&Copy";
			this.miCopy.Click += new System.EventHandler(this.tbtnCopy_Click);
			// 
			// miCut
			// 
			this.miCut.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.CutImage;
			this.miCut.Name = "miCut";
			this.miCut.ShortcutKeyDisplayString = "Ctrl+X";
			this.miCut.Size = new System.Drawing.Size(220, 22);
			this.miCut.Text = "Cu&t";
			this.miCut.Click += new System.EventHandler(this.tbtnCut_Click);
			// 
			// miPaste
			// 
			this.miPaste.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.PasteImage;
			this.miPaste.Name = "miPaste";
			this.miPaste.ShortcutKeyDisplayString = "Ctrl+V";
			this.miPaste.Size = new System.Drawing.Size(220, 22);
			this.miPaste.Text = "&Paste";
			this.miPaste.Click += new System.EventHandler(this.tbtnPaste_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(217, 6);
			// 
			// miConvertToAscII
			// 
			this.miConvertToAscII.Name = "miConvertToAscII";
			this.miConvertToAscII.Size = new System.Drawing.Size(220, 22);
			this.miConvertToAscII.Text = "Convert to Asc&II";
			this.miConvertToAscII.Click += new System.EventHandler(this.tmiSchConvertToUnicode_Click);
			// 
			// miConvertToUnicode
			// 
			this.miConvertToUnicode.Name = "miConvertToUnicode";
			this.miConvertToUnicode.Size = new System.Drawing.Size(220, 22);
			this.miConvertToUnicode.Text = "Convert to &Unicode";
			this.miConvertToUnicode.Click += new System.EventHandler(this.tmiSchConvertToUnicode_Click);
			// 
			// miSendToSearchBox
			// 
			this.miSendToSearchBox.Name = "miSendToSearchBox";
			this.miSendToSearchBox.Size = new System.Drawing.Size(220, 22);
			this.miSendToSearchBox.Text = "Send to Search &Box";
			this.miSendToSearchBox.Click += new System.EventHandler(this.tmiSendToSearchBox_Click);
			// 
			// miSendToSearch
			// 
			this.miSendToSearch.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Send4SearchImage;
			this.miSendToSearch.Name = "miSendToSearch";
			this.miSendToSearch.Size = new System.Drawing.Size(220, 22);
			this.miSendToSearch.Text = "&Send for Search";
			this.miSendToSearch.Click += new System.EventHandler(this.tbtnSendToSearch_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(217, 6);
			// 
			// miFind
			// 
			this.miFind.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.FindImage;
			this.miFind.Name = "miFind";
			this.miFind.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
			this.miFind.Size = new System.Drawing.Size(220, 22);
			this.miFind.Text = "&Find And Replace";
			this.miFind.Click += new System.EventHandler(this.tbtnFind_Click);
			// 
			// miGotoLine
			// 
			this.miGotoLine.Name = "miGotoLine";
			this.miGotoLine.ShortcutKeyDisplayString = "Ctrl+G";
			this.miGotoLine.Size = new System.Drawing.Size(220, 22);
			this.miGotoLine.Text = "&Go to Line";
			this.miGotoLine.Click += new System.EventHandler(this.miGotoLine_Click);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(217, 6);
			// 
			// miOpenFolder
			// 
			this.miOpenFolder.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.OpenFolderImage;
			this.miOpenFolder.Name = "miOpenFolder";
			this.miOpenFolder.Size = new System.Drawing.Size(220, 22);
			this.miOpenFolder.Text = "&Open Folder";
			this.miOpenFolder.Click += new System.EventHandler(this.tbtnOpenFolder_Click);
			// 
			// miOpenJavaSrc
			// 
			this.miOpenJavaSrc.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.JavaImage;
			this.miOpenJavaSrc.Name = "miOpenJavaSrc";
			this.miOpenJavaSrc.Size = new System.Drawing.Size(220, 22);
			this.miOpenJavaSrc.Text = "Open &Java Source";
			this.miOpenJavaSrc.Click += new System.EventHandler(this.tbtnOpenJavaSrc_Click);
			// 
			// miOpenInSysEditor
			// 
			this.miOpenInSysEditor.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.EditOuterImage;
			this.miOpenInSysEditor.Name = "miOpenInSysEditor";
			this.miOpenInSysEditor.Size = new System.Drawing.Size(220, 22);
			this.miOpenInSysEditor.Text = "&Edit in System Editor";
			this.miOpenInSysEditor.Click += new System.EventHandler(this.tbtnOpenInSysEditor_Click);
			// 
			// cmsOpEdit
			// 
			this.cmsOpEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tmiUndo,
				this.tmiRedo,
				this.toolStripSeparator6,
				this.tmiCopy,
				this.tmiCut,
				this.tmiPaste,
				this.tmiSelectAll,
				this.toolStripMenuItem2,
				this.tmiSchConvertToAscII,
				this.tmiSchConvertToUnicode,
				this.tmiSendToSearchBox,
				this.tmiSendToSearch});
			this.cmsOpEdit.Name = "cmsOpEdit";
			this.cmsOpEdit.Size = new System.Drawing.Size(191, 236);
			this.cmsOpEdit.Opening += new System.ComponentModel.CancelEventHandler(this.cmsOpEdit_Opening);
			// 
			// tmiUndo
			// 
			this.tmiUndo.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.UndoImage;
			this.tmiUndo.Name = "tmiUndo";
			this.tmiUndo.Size = new System.Drawing.Size(190, 22);
			this.tmiUndo.Text = "&Undo";
			this.tmiUndo.Click += new System.EventHandler(this.tbtnUndo_Click);
			// 
			// tmiRedo
			// 
			this.tmiRedo.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.RedoImage;
			this.tmiRedo.Name = "tmiRedo";
			this.tmiRedo.Size = new System.Drawing.Size(190, 22);
			this.tmiRedo.Text = "&Redo";
			this.tmiRedo.Click += new System.EventHandler(this.tbtnRedo_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(187, 6);
			// 
			// tmiCopy
			// 
			this.tmiCopy.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.CopyImage;
			this.tmiCopy.Name = "tmiCopy";
			this.tmiCopy.Size = new System.Drawing.Size(190, 22);
			this.tmiCopy.Text = "&Copy";
			this.tmiCopy.Click += new System.EventHandler(this.tbtnCopy_Click);
			// 
			// tmiCut
			// 
			this.tmiCut.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.CutImage;
			this.tmiCut.Name = "tmiCut";
			this.tmiCut.Size = new System.Drawing.Size(190, 22);
			this.tmiCut.Text = "Cu&t";
			this.tmiCut.Click += new System.EventHandler(this.tbtnCut_Click);
			// 
			// tmiPaste
			// 
			this.tmiPaste.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.PasteImage;
			this.tmiPaste.Name = "tmiPaste";
			this.tmiPaste.Size = new System.Drawing.Size(190, 22);
			this.tmiPaste.Text = "&Paste";
			this.tmiPaste.Click += new System.EventHandler(this.tbtnPaste_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(187, 6);
			// 
			// tmiSchConvertToAscII
			// 
			this.tmiSchConvertToAscII.Name = "tmiSchConvertToAscII";
			this.tmiSchConvertToAscII.Size = new System.Drawing.Size(190, 22);
			this.tmiSchConvertToAscII.Text = "Convert to Asc&II";
			this.tmiSchConvertToAscII.Click += new System.EventHandler(this.tmiSchConvertToUnicode_Click);
			// 
			// tmiSchConvertToUnicode
			// 
			this.tmiSchConvertToUnicode.Name = "tmiSchConvertToUnicode";
			this.tmiSchConvertToUnicode.Size = new System.Drawing.Size(190, 22);
			this.tmiSchConvertToUnicode.Text = "Convert to &Unicode";
			this.tmiSchConvertToUnicode.Click += new System.EventHandler(this.tmiSchConvertToUnicode_Click);
			// 
			// tmiSendToSearchBox
			// 
			this.tmiSendToSearchBox.Name = "tmiSendToSearchBox";
			this.tmiSendToSearchBox.Size = new System.Drawing.Size(190, 22);
			this.tmiSendToSearchBox.Text = "Send to Search &Box";
			this.tmiSendToSearchBox.Click += new System.EventHandler(this.tmiSendToSearchBox_Click);
			// 
			// tmiSendToSearch
			// 
			this.tmiSendToSearch.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Send4SearchImage;
			this.tmiSendToSearch.Name = "tmiSendToSearch";
			this.tmiSendToSearch.Size = new System.Drawing.Size(190, 22);
			this.tmiSendToSearch.Text = "&Send for Search";
			this.tmiSendToSearch.Click += new System.EventHandler(this.tbtnSendToSearch_Click);
			// 
			// Editors
			// 
			this.Editors.ContextMenuStrip = this.contextMenuStrip1;
			this.Editors.EditorAdded = null;
			this.Editors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Editors.ContentEdited = null;
			this.Editors.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.Editors.Location = new System.Drawing.Point(0, 25);
			this.Editors.Name = "Editors";
			this.Editors.SelectedIndex = 0;
			this.Editors.SelectionChanged = null;
			this.Editors.ShowToolTips = true;
			this.Editors.Size = new System.Drawing.Size(551, 334);
			this.Editors.TabIndex = 8;
			this.Editors.DoubleClick += new System.EventHandler(this.Editors_DoubleClick);
			this.Editors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Editors_MouseDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tmiCloseSelEditor,
				this.tmiCloseAllEditors,
				this.tmiMaximizeEditor,
				this.toolStripMenuItem1,
				this.tmiOpenFolder});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(182, 98);
			// 
			// tmiCloseSelEditor
			// 
			this.tmiCloseSelEditor.Name = "tmiCloseSelEditor";
			this.tmiCloseSelEditor.Size = new System.Drawing.Size(181, 22);
			this.tmiCloseSelEditor.Text = "&Close";
			this.tmiCloseSelEditor.Click += new System.EventHandler(this.tmiCloseAllEditors_Click);
			// 
			// tmiCloseAllEditors
			// 
			this.tmiCloseAllEditors.Name = "tmiCloseAllEditors";
			this.tmiCloseAllEditors.Size = new System.Drawing.Size(181, 22);
			this.tmiCloseAllEditors.Text = "Close &All";
			this.tmiCloseAllEditors.Click += new System.EventHandler(this.tmiCloseAllEditors_Click);
			// 
			// tmiMaximizeEditor
			// 
			this.tmiMaximizeEditor.Name = "tmiMaximizeEditor";
			this.tmiMaximizeEditor.Size = new System.Drawing.Size(181, 22);
			this.tmiMaximizeEditor.Text = "&Maximize/Restore";
			this.tmiMaximizeEditor.Click += new System.EventHandler(this.tmiMaximizeEditor_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 6);
			// 
			// tmiOpenFolder
			// 
			this.tmiOpenFolder.Name = "tmiOpenFolder";
			this.tmiOpenFolder.Size = new System.Drawing.Size(181, 22);
			this.tmiOpenFolder.Text = "Open &Folder";
			this.tmiOpenFolder.Click += new System.EventHandler(this.tbtnOpenFolder_Click);
			// 
			// Toolbar
			// 
			this.Toolbar.AllowDrop = true;
			this.Toolbar.Enabled = false;
			this.Toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbtnSave,
				this.tbtnSaveAll,
				this.tbtnReload,
				this.toolStripSeparator1,
				this.tbtnCopy,
				this.tbtnCut,
				this.tbtnPaste,
				this.tbtnSendToSearch,
				this.toolStripSeparator3,
				this.tbtnUndo,
				this.tbtnRedo,
				this.toolStripSeparator4,
				this.tbtnFind,
				this.toolStripSeparator2,
				this.tbtnOpenFolder,
				this.tbtnOpenJavaSrc,
				this.tbtnOpenInSysEditor,
				this.toolStripButton1,
				this.tcbxEncoding});
			this.Toolbar.Location = new System.Drawing.Point(0, 0);
			this.Toolbar.Name = "Toolbar";
			this.Toolbar.Size = new System.Drawing.Size(551, 25);
			this.Toolbar.TabIndex = 9;
			// 
			// tbtnSave
			// 
			this.tbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnSave.Enabled = false;
			this.tbtnSave.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.SaveImage;
			this.tbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnSave.Name = "tbtnSave";
			this.tbtnSave.Size = new System.Drawing.Size(23, 22);
			this.tbtnSave.Text = "Save";
			this.tbtnSave.Click += new System.EventHandler(this.tbtnSave_Click);
			// 
			// tbtnSaveAll
			// 
			this.tbtnSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnSaveAll.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.SaveAllImage;
			this.tbtnSaveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnSaveAll.Name = "tbtnSaveAll";
			this.tbtnSaveAll.Size = new System.Drawing.Size(23, 22);
			this.tbtnSaveAll.Text = "Save All";
			this.tbtnSaveAll.Click += new System.EventHandler(this.tbtnSaveAll_Click);
			// 
			// tbtnReload
			// 
			this.tbtnReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnReload.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.ReloadImage;
			this.tbtnReload.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnReload.Name = "tbtnReload";
			this.tbtnReload.Size = new System.Drawing.Size(23, 22);
			this.tbtnReload.Text = "Reload";
			this.tbtnReload.Click += new System.EventHandler(this.tbtnReload_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbtnCopy
			// 
			this.tbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnCopy.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.CopyImage;
			this.tbtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnCopy.Name = "tbtnCopy";
			this.tbtnCopy.Size = new System.Drawing.Size(23, 22);
			this.tbtnCopy.Text = "Copy";
			this.tbtnCopy.Click += new System.EventHandler(this.tbtnCopy_Click);
			// 
			// tbtnCut
			// 
			this.tbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnCut.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.CutImage;
			this.tbtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnCut.Name = "tbtnCut";
			this.tbtnCut.Size = new System.Drawing.Size(23, 22);
			this.tbtnCut.Text = "Cut";
			this.tbtnCut.Click += new System.EventHandler(this.tbtnCut_Click);
			// 
			// tbtnPaste
			// 
			this.tbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnPaste.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.PasteImage;
			this.tbtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnPaste.Name = "tbtnPaste";
			this.tbtnPaste.Size = new System.Drawing.Size(23, 22);
			this.tbtnPaste.Text = "Paste";
			this.tbtnPaste.Click += new System.EventHandler(this.tbtnPaste_Click);
			// 
			// tbtnSendToSearch
			// 
			this.tbtnSendToSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnSendToSearch.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.Send4SearchImage;
			this.tbtnSendToSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnSendToSearch.Name = "tbtnSendToSearch";
			this.tbtnSendToSearch.Size = new System.Drawing.Size(23, 22);
			this.tbtnSendToSearch.Click += new System.EventHandler(this.tbtnSendToSearch_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// tbtnUndo
			// 
			this.tbtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnUndo.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.UndoImage;
			this.tbtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnUndo.Name = "tbtnUndo";
			this.tbtnUndo.Size = new System.Drawing.Size(23, 22);
			this.tbtnUndo.Text = "Undo";
			this.tbtnUndo.Click += new System.EventHandler(this.tbtnUndo_Click);
			// 
			// tbtnRedo
			// 
			this.tbtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnRedo.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.RedoImage;
			this.tbtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnRedo.Name = "tbtnRedo";
			this.tbtnRedo.Size = new System.Drawing.Size(23, 22);
			this.tbtnRedo.Text = "Redo";
			this.tbtnRedo.Click += new System.EventHandler(this.tbtnRedo_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// tbtnFind
			// 
			this.tbtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnFind.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.FindImage;
			this.tbtnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnFind.Name = "tbtnFind";
			this.tbtnFind.Size = new System.Drawing.Size(23, 22);
			this.tbtnFind.Text = "Find And Replace";
			this.tbtnFind.Click += new System.EventHandler(this.tbtnFind_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tbtnOpenFolder
			// 
			this.tbtnOpenFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnOpenFolder.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.OpenFolderImage;
			this.tbtnOpenFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnOpenFolder.Name = "tbtnOpenFolder";
			this.tbtnOpenFolder.Size = new System.Drawing.Size(23, 22);
			this.tbtnOpenFolder.Text = "Open Folder";
			this.tbtnOpenFolder.Click += new System.EventHandler(this.tbtnOpenFolder_Click);
			// 
			// tbtnOpenJavaSrc
			// 
			this.tbtnOpenJavaSrc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnOpenJavaSrc.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.JavaImage;
			this.tbtnOpenJavaSrc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnOpenJavaSrc.Name = "tbtnOpenJavaSrc";
			this.tbtnOpenJavaSrc.Size = new System.Drawing.Size(23, 22);
			this.tbtnOpenJavaSrc.Text = "Open Java Source";
			this.tbtnOpenJavaSrc.Click += new System.EventHandler(this.tbtnOpenJavaSrc_Click);
			// 
			// tbtnOpenInSysEditor
			// 
			this.tbtnOpenInSysEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbtnOpenInSysEditor.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.EditOuterImage;
			this.tbtnOpenInSysEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnOpenInSysEditor.Name = "tbtnOpenInSysEditor";
			this.tbtnOpenInSysEditor.Size = new System.Drawing.Size(23, 22);
			this.tbtnOpenInSysEditor.Text = "Open in the system's default editor";
			this.tbtnOpenInSysEditor.Click += new System.EventHandler(this.tbtnOpenInSysEditor_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(6, 25);
			// 
			// tcbxEncoding
			// 
			this.tcbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcbxEncoding.Name = "tcbxEncoding";
			this.tcbxEncoding.Size = new System.Drawing.Size(121, 25);
			this.tcbxEncoding.ToolTipText = "File Encoding";
			this.tcbxEncoding.SelectedIndexChanged += new System.EventHandler(this.tcbxEncoding_SelectedIndexChanged);
			// 
			// miSelectAll
			// 
			this.miSelectAll.Name = "miSelectAll";
			this.miSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
			this.miSelectAll.Size = new System.Drawing.Size(220, 22);
			this.miSelectAll.Text = "Select &All";
			this.miSelectAll.Click += new System.EventHandler(this.tmiSelectAll_Click);
			// 
			// tmiSelectAll
			// 
			this.tmiSelectAll.Name = "tmiSelectAll";
			this.tmiSelectAll.Size = new System.Drawing.Size(190, 22);
			this.tmiSelectAll.Text = "Select &All";
			this.tmiSelectAll.Click += new System.EventHandler(this.tmiSelectAll_Click);
			// 
			// EditorPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Editors);
			this.Controls.Add(this.Toolbar);
			this.Name = "EditorPane";
			this.Size = new System.Drawing.Size(551, 359);
			this.EditMenu.ResumeLayout(false);
			this.cmsOpEdit.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.Toolbar.ResumeLayout(false);
			this.Toolbar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
