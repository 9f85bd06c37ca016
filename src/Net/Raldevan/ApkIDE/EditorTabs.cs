/*
 * Keeps one CodeEditor tab per open file path. The tabs are tracked by a list in tab order and by
 * a dictionary from path to editor, and AddEditor and CloseTab update both together with the tab
 * pages. The owner receives three callbacks: EditorAdded after a tab is created, SelectionChanged
 * on every change of the selected tab, and ContentEdited on each text change. They are invoked
 * without null checks, so all three must be assigned before any editor is added or selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    public enum EditorKind
    {
        Code
    }

    public class EditorTabs : TabControlBase
    {
        /// <summary>
        /// Entry i is the path of tab i; SelectedEditor and CloseTab rely on this matching the
        /// TabPages order.
        /// </summary>
        private List<string> listOpenFile = new List<string>();
        /// <summary>
        /// Keyed by the same paths as the list, so a path can be open only once.
        /// </summary>
        private Dictionary<string, EditorControlBase> dicOpenFile = new Dictionary<string, EditorControlBase>();
        private EditorKind editorKind;
        private Action<object> actionEditorAdded;
        private Action<object> actionSelectionChanged;
        private Action<EventArgs> actionContentEdited;

        public EditorTabs()
        {
            ShowToolTips = true;
            this.SelectedIndexChanged += new EventHandler(tabControlFile_SelectedIndexChanged);
        }

        public Action<object> EditorAdded
        {
            get { return actionEditorAdded; }
            set { actionEditorAdded = value; }
        }

        public Action<object> SelectionChanged
        {
            get { return actionSelectionChanged; }
            set { actionSelectionChanged = value; }
        }

        public Action<EventArgs> ContentEdited
        {
            get { return actionContentEdited; }
            set { actionContentEdited = value; }
        }

        public EditorControlBase SelectedEditor
        {
            get
            {
                // The upper bound matters while CloseTab runs: the list shrinks before
                // base.CloseTab removes the page, so the selected index can briefly point past the
                // list.
                if (this.SelectedIndex != -1 && this.SelectedIndex < listOpenFile.Count)
                {
                    return dicOpenFile[listOpenFile[this.SelectedIndex]];
                }
                else
                {
                    return null;
                }
            }
        }

        public EditorControlBase[] AllEditors
        {
            get
            {
                // A copy in dictionary order, which need not match tab order.
                EditorControlBase[] editors = new EditorControlBase[dicOpenFile.Count];
                dicOpenFile.Values.CopyTo(editors, 0);
                return editors;
            }
        }

        public void AddEditor(FileEntry file, string javaSourcePath)
        {
            CodeEditor codeEditor = new CodeEditor();
            editorKind = EditorKind.Code;
            // The arguments are the Java source path, possibly null, and the lexer language, in
            // the order CodeEditor.OnOpened reads them.
            codeEditor.Open(file, new object[] { javaSourcePath, GetLanguage(file.FileStructType) });

            var tabtitle = file.MFileName + " ";
            var tp = new TabPage(tabtitle);
            tp.ToolTipText = file.Path;
            if (!this.ShowToolTips)
            {
                this.ShowToolTips = true;
            }

            codeEditor.Dock = DockStyle.Fill;
            tp.Controls.Add(codeEditor);
            this.Controls.Add(tp);

            // Dictionary.Add throws for a path that is already open; ContainsFile and SelectFile
            // cover that case.
            this.listOpenFile.Add(file.Path);
            this.dicOpenFile.Add(file.Path, codeEditor);
            this.SelectedIndex = this.TabCount - 1;

            // Adding the first page can already leave SelectedIndex at 0, and then the assignment
            // above raises no SelectedIndexChanged, hence the explicit call.
            if (this.TabCount == 1)
            {
                // 发送选项卡中只有一个窗口的信号
                this.SelectionChanged(this);
            }

            // Hooked after Open so that the initial load sends no edit notification.
            codeEditor.CodeEdit.TextChanged += (sender, e) =>
            {
                // 发送文本变化的信号
                this.ContentEdited(null);
                codeEditor.IsDirty = true;
            };

            codeEditor.IsDirty = false;

            // 发送选中的文件改变的信号
            this.EditorAdded(null);
        }

        public bool ContainsFile(FileEntry file)
        {
            return this.dicOpenFile.ContainsKey(file.Path);
        }

        public void SelectFile(FileEntry file)
        {
            this.SelectedIndex = this.listOpenFile.IndexOf(file.Path);
        }

        public EditorControlBase GetEditor(FileEntry file)
        {
            return this.dicOpenFile[file.Path];
        }

        /// <summary>
        /// Only a dirty CodeEditor prompts; Yes saves, No discards, and the tab closes either way.
        /// </summary>
        public override void CloseTab(int i)
        {
            var sPath = listOpenFile[i];
            var editor = this.dicOpenFile[sPath];
            if (editor is CodeEditor)
            {
                CodeEditor codeEditor = editor as CodeEditor;
                if (editor.IsDirty)
                {
                    this.SelectedIndex = this.listOpenFile.IndexOf(codeEditor.CurrentFile.Path);
                    var txt = LanguageStrings.GetString("sAskSaveFile");
                    txt = string.Format(txt, codeEditor.CurrentFile.Path);
                    if (MessageBoxHelper.ShowAlert(this, txt, LanguageStrings.GetString("sTipSaveFile"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            System.Windows.Forms.DialogResult.Yes)
                    {
                        codeEditor.Save();
                    }
                }
            }
            // The list and dictionary entries are removed before the page itself, which keeps
            // index i aligned for the remaining tabs.
            listOpenFile.RemoveAt(i);
            this.dicOpenFile.Remove(sPath);
            base.CloseTab(i);
        }

        public void CloseAllTabs()
        {
            // Runs from the last tab down, so removing tab i never shifts a tab still to be
            // closed; with three tabs it closes 2, then 1, then 0.
            for (int i = this.TabPages.Count - 1; i >= 0; i--)
            {
                this.CloseTab(i);
            }
        }

        /// <summary>
        /// Java and JSP use the "cs" configuration and plain text uses "html". Unknown and any
        /// unlisted kind fall back to smali.
        /// </summary>
        private string GetLanguage(FileKind fileKind)
        {
            switch (fileKind)
            {
                case FileKind.Unknown: return CodeEditor.LangSmali;

                case FileKind.JAVA: return CodeEditor.LangCSharp;
                case FileKind.JSP: return CodeEditor.LangCSharp;

                case FileKind.SMALI: return CodeEditor.LangSmali;

                case FileKind.XML: return CodeEditor.LangXml;

                case FileKind.TXT: return CodeEditor.LangHtml;
                case FileKind.HTM: return CodeEditor.LangHtml;
                case FileKind.HTML: return CodeEditor.LangHtml;

                case FileKind.JS: return CodeEditor.LangJs;

                case FileKind.ASP: return CodeEditor.LangVbscript;

                case FileKind.SQL: return CodeEditor.LangMssql;

                default: return CodeEditor.LangSmali;
            }
        }

        private void tabControlFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectionChanged(sender);
        }
    }
}
