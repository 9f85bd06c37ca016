/*
 * Shows each finished search as a tab, and each tab holds a tree of matching files and their
 * matches. SearchResultPane hosts a ResultTabControl named Results and gives its tabs a Close and
 * Close All menu. For one SearchOutcome, AddResultTab builds the tree, its context menus and its
 * mouse handlers. Double-clicking a match opens the file in the editor and selects the matched
 * text, and the right-click menus can show the shell context menu for a file. One menuLocation
 * field is shared by every tab's tree and holds the point of the latest click.
 */
namespace Net.Raldevan.ApkIDE
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Net.Raldevan.ApkIDE.Properties;
    using GongSolutions.Shell;

    /// <summary>
    /// SearchResultPane
    /// </summary>
    public class SearchResultPane : MainLayout
    {
        #region field
        private IContainer components;
        internal ResultTabControl Results;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tmiCloseSelEditor;
        private ToolStripMenuItem tmiCloseAllEditors;
        #endregion
        public SearchResultPane()
        {
            InitializeComponent();

        }

        #region event
        /// <summary>
        /// 关闭当前窗口或所有窗口
        /// </summary>        
        private void CloseResultTabs(object sender, EventArgs e)
        {
            // Close acts on the selected tab; Results_MouseDown has already made the clicked tab
            // the selected one.
            if (sender == tmiCloseSelEditor)
            {
                Results.CloseTab(Results.SelectedIndex);
            }
            else if (sender == tmiCloseAllEditors)
            {
                // The loop ends once SelectedIndex becomes -1, which for a tab control means no
                // tab is selected, as happens after the last tab is closed.
                while (Results.SelectedIndex >= 0)
                {
                    Results.CloseTab(Results.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// 鼠标点击的时候修改选中状态
        /// </summary>        
        private void Results_MouseDown(object sender, MouseEventArgs e)
        {
            // Every tab rectangle is tested against the press point, so a press of any mouse
            // button on a tab selects it. This includes the right button that opens the Close
            // menu.
            Point p = new Point(e.X, e.Y);
            for (int i = 0; i < Results.TabCount; i++)
            {
                if (Results.GetTabRect(i).Contains(p))
                {
                    Results.SelectedIndex = i;
                }
            }
        }
        #endregion event

        #region release resource
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container and the components registered on it, such as the context
            // menu, are disposed only on explicit disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Results = new ResultTabControl();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.tmiCloseSelEditor = new ToolStripMenuItem();
            this.tmiCloseAllEditors = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.Results.ContextMenuStrip = this.contextMenuStrip1;
            this.Results.Dock = DockStyle.Fill;
            this.Results.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.Results.Location = new Point(0, 0);
            this.Results.Name = "Results";
            this.Results.SelectedIndex = 0;
            this.Results.ShowToolTips = true;
            this.Results.Size = new Size(0x194, 0x110);
            this.Results.TabIndex = 0;
            this.Results.MouseDown += new MouseEventHandler(this.Results_MouseDown);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.tmiCloseSelEditor, this.tmiCloseAllEditors });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(0x7f, 0x30);
            this.tmiCloseSelEditor.Name = "tmiCloseSelEditor";
            this.tmiCloseSelEditor.Size = new Size(0x7e, 0x16);
            this.tmiCloseSelEditor.Text = "&Close";
            this.tmiCloseSelEditor.Click += new EventHandler(this.CloseResultTabs);
            this.tmiCloseAllEditors.Name = "tmiCloseAllEditors";
            this.tmiCloseAllEditors.Size = new Size(0x7e, 0x16);
            this.tmiCloseAllEditors.Text = "Close &All";
            this.tmiCloseAllEditors.Click += new EventHandler(this.CloseResultTabs);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.Results);
            base.Name = "SearchResultPane";
            base.Size = new Size(0x194, 0x110);
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }

    /// <summary>
    /// 搜索结果控件
    /// </summary>
    public class ResultTabControl : TabControlBase
    {
        /// <summary>
        /// Point of the last mouse click on a result tree, in that tree's coordinates; the shell
        /// menu is shown there. A single field serves all tabs.
        /// </summary>
        private Point menuLocation;

        public ResultTabControl()
        {
            this.ShowToolTips = true;
        }


        public void AddResultTab(SearchOutcome result)
        {
            ResultTree treeViewSearchResult = new ResultTree();
            // The tree is filled from the outcome's Matches, one SearchResult per matching file.
            treeViewSearchResult.LoadResults(result.Matches.ToArray());
            treeViewSearchResult.Font = new System.Drawing.Font("宋体", 10F);

            var cms = new ContextMenuStrip();
            ToolStripMenuItem btn;
            btn = new ToolStripMenuItem(LanguageStrings.GetString("sTipExpandAllNodes"));
            btn.Click += (sender, e) => {
                foreach (TreeNode node in treeViewSearchResult.Nodes) {
                    node.ExpandAll();
                }
            };
            cms.Items.Add(btn);
            btn = new ToolStripMenuItem(LanguageStrings.GetString("sTipCloseAllNodes"));
            btn.Click += (sender, e) => {
                foreach (TreeNode node in treeViewSearchResult.Nodes) {
                    node.Collapse(true);
                }
            };
            cms.Items.Add(btn);
            btn = new ToolStripMenuItem(LanguageStrings.GetString("sTmiShowSysMenus"));
            btn.Image = Resources.SystemMenusImage;
            btn.Click += (sender, e) => {
                // The shell menu is shown only when the selected node is a file node; for a match
                // node this item does nothing. Exceptions from showing the menu are discarded.
                TreeNode node = treeViewSearchResult.SelectedNode;
                if (node is ResultFileNode)
                {
                    ShellItem shellItem = new ShellItem((node as ResultFileNode).Result.FileName);
                    ShellContextMenu shellContextMenu = new ShellContextMenu(shellItem);
                    try
                    {
                        shellContextMenu.ShowContextMenu(treeViewSearchResult, menuLocation);
                    }
                    catch { }
                }
            };
            // 按住Shift键时不显示此菜单
            cms.Opening += (sender,e)=> {
                if ((ModifierKeys & Keys.Shift) == Keys.Shift) {
                    e.Cancel = true;
                }
            };
            cms.Items.Add(btn);
            treeViewSearchResult.ContextMenuStrip = cms;
            treeViewSearchResult.MouseDoubleClick += (sender, e) => {
                TreeNode node = treeViewSearchResult.GetNodeAt(e.X, e.Y);
                if (node!=null)
                {
                    // Only match nodes open the editor. Their parent is expected to be a ResultFileNode
                    // that holds the file path.
                    if (node is MatchNode) {
                        // A new FileEntry is built from the parent file node's file name and
                        // passed to OpenMatch together with the match.
                        this.OpenMatch(new FileEntry((node.Parent as ResultFileNode).Result.FileName), (node as MatchNode).Match);
                    }
                }
            };
            // 直接显示文件夹的快捷菜单
            treeViewSearchResult.MouseClick += (sender, e) => {
                // The location is stored on every click, before the node test, so the menu items
                // always use the latest click point.
                menuLocation = e.Location;
                TreeNode node = treeViewSearchResult.GetNodeAt(e.X, e.Y);
                if (node != null) {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right && (ModifierKeys & Keys.Shift) == Keys.Shift) {
                        // A right-click with Shift held swaps the tree's menu for an empty strip
                        // and shows the shell menu for the clicked file. A match node is first
                        // replaced by its parent file node.
                        treeViewSearchResult.ContextMenuStrip = new ContextMenuStrip();
                        if (!(node is ResultFileNode)) {
                            node = node.Parent;
                        }
                        ShellItem shellItem = new ShellItem((node as ResultFileNode).Result.FileName);
                        ShellContextMenu shellContextMenu = new ShellContextMenu(shellItem);
                        try {
                            shellContextMenu.ShowContextMenu(treeViewSearchResult, menuLocation);
                        }
                        catch { }
                    } else {
                        // Any other click on a node restores the custom menu, which undoes an
                        // earlier Shift swap.
                        treeViewSearchResult.ContextMenuStrip = cms;
                    }
                }
            };

            treeViewSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;

            string keyWord = result.Title;
            //处理搜索内容包含中文的情况
            if (keyWord.Contains("\\u"))
            {
                // Title gets the same "[U]" marking as SearchOutcome's keyword text, and a
                // trailing space is then appended to the caption.
                keyWord = "[U]" + TextConverter.ToUnicode(keyWord);
            }
            keyWord += " ";
            TabPage tabPage = new TabPage(keyWord);
            tabPage.ToolTipText = result.Description;
            if (!this.ShowToolTips)
            {
                this.ShowToolTips = true;
            }
            tabPage.Controls.Add(treeViewSearchResult);
            this.Controls.Add(tabPage);
            // The new tab is always the last one, so this selects it.
            this.SelectedIndex = this.TabCount - 1;
        }
              

        /// <summary>
        /// 打开指定的文件并选中匹配的文本
        /// </summary>
        /// <param name="entry">指定文件</param>
        /// <param name="match">匹配项</param>
        private void OpenMatch(FileEntry entry, SearchMatch match)
        {
            if (entry != null) {
                // Only file entries are opened. A file of a non-text kind goes to
                // FileHelper.ExecuteFile. A text file is opened in a new editor, or its existing
                // editor is selected.
                if (entry.FileType == EntryKind.File) {
                    if (!FileKindHelper.IsTextKind(entry.FileStructType)) {
                        FileHelper.ExecuteFile(entry.Path);
                    } else {
                        if (!MainLayout.Editor.Editors.ContainsFile(entry)) {
                            // A new editor also receives the compiled output that the open
                            // workspace finds for this file.
                            MainLayout.Editor.Editors.AddEditor(entry, AppSession.openedWorkspace.FindCompiledOutput(entry));
                        } else {
                            MainLayout.Editor.Editors.SelectFile(entry);
                        }
                        CodeEditor codeEditor = MainLayout.Editor.Editors.GetEditor(entry) as CodeEditor;
                        // The match's TxtIndex is the start offset of the selection, and its
                        // ResultString length is the selection length.
                        codeEditor.SelectText(match.TxtIndex, match.ResultString.Length);
                    }
                }
            }
        }
    }
}
