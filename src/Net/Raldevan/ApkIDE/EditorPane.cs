/*
 * Hosts the tabbed file editors together with their toolbar, an Edit drop-down menu and two
 * context menus, and sends each command to the editor in the selected tab. Editors reports edits,
 * new tabs and tab changes through delegates set in the constructor. On each tab change the
 * toolbar state and encoding box are refreshed, and the project tree is moved to the shown file.
 * The toolbar buttons' Enabled flags are the reference state: both menus copy them each time they
 * open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
	public partial class EditorPane : MainLayout
	{
		public EditorPane()
		{
			// Must run first, because the code below uses controls that it creates.
			InitializeComponent();
			
			// Lists one item for every encoding the runtime reports; the combo is a DropDownList,
			// so only these can be picked.
			var encodingInfos = Encoding.GetEncodings();
			EncodingItem[] encodingItems = new EncodingItem[encodingInfos.Length];
			for (int i = 0; i < encodingItems.Length; i++)
			{
				encodingItems[i] = new EncodingItem(encodingInfos[i].GetEncoding());
			}
			tcbxEncoding.Items.AddRange(encodingItems);
			
			// Any edit in any editor enables Save, and a newly added editor starts with Save
			// disabled.
			Editors.ContentEdited = delegate(EventArgs e)
			{
				tbtnSave.Enabled = true;
			};
			Editors.EditorAdded = delegate(object o)
			{
				tbtnSave.Enabled = false;
			};
			
			// With no editor selected the whole toolbar is disabled and the rest of the refresh is
			// skipped.
			Editors.SelectionChanged = delegate(object o)
			{
				// 刷新工具栏按钮与下述设置保持一致
				EditorControlBase editor = Editors.SelectedEditor;	// 获取当前编辑框
				Toolbar.Enabled = editor != null;
				if (editor == null) {
					return;
				}
				// The editor gets cmsOpEdit again every time it becomes selected.
				editor.ContextMenuStrip = cmsOpEdit;

				// An encoding missing from the list is shown as Encoding.Default. Assigning
				// SelectedItem can raise SelectedIndexChanged, and that handler writes the shown
				// encoding back to the file.
				EncodingItem ei = new EncodingItem(editor.CurrentFile.TextEncoding);
				if (!tcbxEncoding.Items.Contains(ei))
					ei.Encoding = Encoding.Default;
				tcbxEncoding.SelectedItem = ei;
				tbtnSave.Enabled = editor.IsDirty;
				// Enabled only for a CodeEditor whose HasJavaSource is true.
				tbtnOpenJavaSrc.Enabled = (editor is CodeEditor) && ((editor as CodeEditor).HasJavaSource);
				
				// 在项目树中定位当前文件
				string path = editor.CurrentFile.Path;
				FileNode treeNode = MainLayout.ProjectExplorer.CategoryTree.SelectedFileNode;
				// The tree is moved only when its selected node is not already this file, and only
				// when a workspace is loaded.
				if (treeNode == null || treeNode.Entry.Path != path) {
					ApkWorkspace project = MainLayout.ProjectExplorer.Workspace;
					if (project != null) {
						// Maps a work-directory path to a tree path that starts at the root folder's
						// name. For example, WorkDirPath "C:\w\pkg" and file "C:\w\pkg\smali\A.smali"
						// give "pkg\smali\A.smali". Replace removes every occurrence, not just the
						// prefix.
						path = System.IO.Path.GetFileName(project.WorkDirPath) + path.Replace(project.WorkDirPath, string.Empty);
						MainLayout.ProjectExplorer.CategoryTree.SelectPath(new FilePath(path));
					}
				}
				
			};
		}
		
		#region 快捷方法
		public bool SaveButtonVisible
		{
			get { return tbtnSave.Visible; }
			set { tbtnSave.Visible = value; }
		}
		
		public bool SaveAllButtonVisible
		{
			get { return tbtnSaveAll.Visible; }
			set { tbtnSaveAll.Visible = value; }
		}
		
		/// <summary>
		/// Also hides the matching cmsOpEdit item; the matching EditMenu item keeps its visibility.
		/// </summary>
		public bool SendToSearchVisible
		{
			get { return tbtnSendToSearch.Visible; }
			set { tbtnSendToSearch.Visible = tmiSendToSearch.Visible = value; }
		}
		
		public bool UndoVisible
		{
			get { return tbtnUndo.Visible; }
			set { tbtnUndo.Visible = tmiUndo.Visible = value; }
		}
		
		public bool RedoVisible
		{
			get { return tbtnRedo.Visible; }
			set { tbtnRedo.Visible = tmiRedo.Visible = value; }
		}
		
		public bool OpenJavaSrcVisible
		{
			get { return tbtnOpenJavaSrc.Visible; }
			set { tbtnOpenJavaSrc.Visible = value; }
		}
		
		public bool CutVisible
		{
			get { return tbtnCut.Visible; }
			set { tbtnCut.Visible = tmiCut.Visible = value; }
		}
		
		public bool PasteVisible
		{
			get { return tbtnPaste.Visible; }
			set { tbtnPaste.Visible = tmiPaste.Visible = value; }
		}
		#endregion
	
		/// <summary>
		/// Save reflects only the selected editor, so it is cleared even if other editors are still
		/// dirty.
		/// </summary>
		void tbtnSave_Click(object sender, EventArgs e)
		{
			EditorControlBase editor = Editors.SelectedEditor;
			if (editor != null)
			{
				editor.Save();
				tbtnSave.Enabled = false;
			}
		}
		
		void tbtnSaveAll_Click(object sender, EventArgs e)
		{
			// Only dirty editors are written, and the selected editor is among them, so Save is
			// cleared afterwards.
			EditorControlBase[] editors = Editors.AllEditors;
			foreach (EditorControlBase editor in editors)
			{
				if (editor.IsDirty)
				{
					editor.Save();
				}
			}
			tbtnSave.Enabled = false;
		}
		
		void tbtnReload_Click(object sender, EventArgs e)
		{
			EditorControlBase editor = Editors.SelectedEditor;
			if (editor != null)
			{
				// Save is cleared after a reload, the same as after a save.
				editor.Reload(false);
				tbtnSave.Enabled = false;
			}
		}
		
		void tbtnCopy_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.Copy();
			}
		}
		
		void tbtnCut_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.Cut();
			}
		}
		
		void tbtnPaste_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.Paste();
			}
		}
		
		void tbtnUndo_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.Undo();
			}
		}
		
		void tbtnRedo_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.Redo();
			}
		}
		
		void tbtnFind_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.ShowFindAndReplaceDialog();
			}
		}
		
		void tbtnOpenFolder_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.OpenFolder();
			}
		}
		
		void tbtnOpenJavaSrc_Click(object sender, EventArgs e)
		{
			EditorControlBase editor = Editors.SelectedEditor;
			// Editors that are not CodeEditor are ignored.
			if (editor is CodeEditor)
			{
				(editor as CodeEditor).ViewAsJava();
			}
		}

		void tbtnOpenInSysEditor_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.OpenInSysEditor();
			}
		}
		
		/// <summary>
		/// Applies the chosen encoding to the selected editor's file. This also runs when
		/// SelectionChanged sets the item.
		/// </summary>
		void tcbxEncoding_SelectedIndexChanged(object sender, EventArgs e)
		{
			EditorControlBase editor = Editors.SelectedEditor;
			if (editor != null)
			{
				editor.CurrentFile.TextEncoding = (tcbxEncoding.SelectedItem as EncodingItem).Encoding;
			}
		}
		
		
		/// <summary>
		/// Each item copies its toolbar button's Enabled flag at the moment the menu opens. Select
		/// All and the two convert items are not synced.
		/// </summary>
		void cmsOpEdit_Opening(object sender, CancelEventArgs e)
		{
			tmiUndo.Enabled = tbtnUndo.Enabled;
			tmiRedo.Enabled = tbtnRedo.Enabled;

			tmiCopy.Enabled = tbtnCopy.Enabled;
			tmiCut.Enabled = tbtnCut.Enabled;
			tmiPaste.Enabled = tbtnPaste.Enabled;

			tmiSendToSearch.Enabled = tbtnSendToSearch.Enabled;
		}
		
		/// <summary>
		/// Works the same way for the Edit drop-down. Go to Line, Select All, the convert items and
		/// Send to Search Box are not synced.
		/// </summary>
		void EditMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			miSave.Enabled = tbtnSave.Enabled;
			miReload.Enabled = tbtnReload.Enabled;
			miUndo.Enabled = tbtnUndo.Enabled;
			miRedo.Enabled = tbtnRedo.Enabled;

			miCopy.Enabled = tbtnCopy.Enabled;
			miCut.Enabled = tbtnCut.Enabled;
			miPaste.Enabled = tbtnPaste.Enabled;
			
			miFind.Enabled = tbtnFind.Enabled;
			miOpenFolder.Enabled = tbtnOpenFolder.Enabled;
			miOpenJavaSrc.Enabled = tbtnOpenJavaSrc.Enabled;
			miOpenInSysEditor.Enabled = tbtnOpenInSysEditor.Enabled;
			
			miSendToSearch.Enabled = tbtnSendToSearch.Enabled;
		}
		
		
		/// <summary>
		/// Close and Close All share this handler and are told apart by sender. Close acts on
		/// SelectedIndex, which Editors_MouseDown has just set to the tab under the pointer.
		/// </summary>
		void tmiCloseAllEditors_Click(object sender, EventArgs e)
		{
			if (sender == tmiCloseSelEditor)
			{
				Editors.CloseTab(Editors.SelectedIndex);
			}
			else if (sender == tmiCloseAllEditors)
			{
				Editors.CloseAllTabs();
			}
		}
		
		void tmiMaximizeEditor_Click(object sender, EventArgs e)
		{
			MainLayout.ToggleExpandedPanels();
		}
		
		/// <summary>
		/// 双击Tab Control最大化编辑窗口
		/// </summary>
		void Editors_DoubleClick(object sender, EventArgs e)
		{
			MainLayout.ToggleExpandedPanels();
		}
		
		/// <summary>
		/// Fills the search box with the selection and starts the search. tmiSendToSearchBox_Click
		/// only fills the box.
		/// </summary>
		void tbtnSendToSearch_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				MainLayout.SearchView.SearchTermText = Editors.SelectedEditor.GetSelectedText();
				MainLayout.SearchView.TriggerSearch();
			}
		}
		
		/// <summary>
		/// Selects the tab under the pointer for any mouse button, so a right-click picks that tab
		/// before the tab context menu acts on it.
		/// </summary>
		void Editors_MouseDown(object sender, MouseEventArgs e)
		{
			//selectTab
			Point point = new Point(e.X, e.Y);
			
			for (int i = 0; i < Editors.TabCount; i++)
			{
				Rectangle r = Editors.GetTabRect(i);
				if (r.Contains(point))
				{
					Editors.SelectedIndex = i;
				}
			}
		}
		
		void miGotoLine_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor != null)
			{
				Editors.SelectedEditor.ShowGotoLineDialog();
			}
		}
		
		/// <summary>
		/// Shared by four menu items, two for ASCII and two for Unicode, told apart by sender. An
		/// empty or whitespace-only selection is left as it is.
		/// </summary>
		void tmiSchConvertToUnicode_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor == null)
				return;
			string selText = Editors.SelectedEditor.GetSelectedText();
			
			if (selText.Trim().Length == 0)
				return;
			else
			{
				if (sender == tmiSchConvertToAscII || sender == miConvertToAscII)
				{
					selText = TextConverter.ToAscii(selText);
					Editors.SelectedEditor.SetSelectedText(selText);
				}
				else if (sender == tmiSchConvertToUnicode || sender == miConvertToUnicode)
				{
					selText = TextConverter.ToUnicode(selText);
					Editors.SelectedEditor.SetSelectedText(selText);
				}
			}
		}
		
		void tmiSendToSearchBox_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor == null)
				return;
			MainLayout.SearchView.SearchTermText = Editors.SelectedEditor.GetSelectedText();
		}
		
		void tmiSelectAll_Click(object sender, EventArgs e)
		{
			if (Editors.SelectedEditor == null)
				return;
			Editors.SelectedEditor.SelectAll();
		}
	}
}
