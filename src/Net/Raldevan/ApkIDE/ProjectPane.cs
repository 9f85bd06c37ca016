using System.Drawing;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Components;
using Net.Raldevan.ApkIDE.Properties;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// The Project pane: the file tree of the opened workspace's Work folder, loaded folder by
    /// folder as they are expanded, and below it the preview of the selected entry.
    /// </summary>
    public class ProjectPane : MainLayout
    {
        private FileTreeView categoryTree;
        private Splitter splitter;
        private MFileInfoPane fileInfoPane;
        private ApkWorkspace workspace;

        public ProjectPane()
        {
            // Image indices as FormApkIDE.InitializeFileIcons maps them: apk, folder, text, image,
            // library, code, audio.
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.Images.AddRange(new Image[]
            {
                Resources.ApkIdeImage, Resources.OpenFolderImage, Resources.EditImage, Resources.NoIconImage,
                Resources.FrameworksImage, Resources.JavaImage, Resources.PlayImage
            });
            this.categoryTree = new FileTreeView();
            this.categoryTree.Name = "CategoryTree";
            this.categoryTree.Dock = DockStyle.Fill;
            this.categoryTree.ImageList = imageList;
            this.categoryTree.ShellMenuEnabled = true;
            this.categoryTree.AfterSelect += this.OnAfterSelect;
            this.categoryTree.NodeMouseDoubleClick += this.OnNodeDoubleClick;
            this.fileInfoPane = new MFileInfoPane();
            this.fileInfoPane.Name = "fileInfoPane";
            this.fileInfoPane.Dock = DockStyle.Bottom;
            this.fileInfoPane.Height = 120;
            this.splitter = new Splitter();
            this.splitter.Dock = DockStyle.Bottom;
            this.Controls.Add(this.categoryTree);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.fileInfoPane);
            this.Name = "ProjectPane";
        }

        internal FileTreeView CategoryTree
        {
            get { return this.categoryTree; }
        }

        public FileNode SelectedFileNode
        {
            get { return this.categoryTree.SelectedFileNode; }
            set { this.categoryTree.SelectedFileNode = value; }
        }

        public ApkWorkspace Workspace
        {
            get { return this.workspace; }
        }

        /// <summary>
        /// Takes the newly opened workspace; the tree of the previous one is cleared.
        /// </summary>
        public void SetWorkspace(ApkWorkspace workspace)
        {
            this.workspace = workspace;
            this.categoryTree.Nodes.Clear();
        }

        /// <summary>
        /// Shows the workspace's Work folder as the tree root, expanded one level.
        /// </summary>
        public void LoadTree()
        {
            this.categoryTree.SetRoot(this.workspace.WorkDirPath, FileNode.GetIconIndex(FileKind.Directory));
            this.categoryTree.Nodes[0].Expand();
        }

        /// <summary>
        /// Shows the workspace's Work folder in the preview, in place of the previous project's
        /// entry.
        /// </summary>
        public void ShowProjectInfo()
        {
            this.fileInfoPane.ShowFileInfo(new FileEntry(this.workspace.WorkDirPath));
        }

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            FileNode node = e.Node as FileNode;
            if (node != null && node.Entry != null)
                this.fileInfoPane.ShowFileInfo(node.Entry);
        }

        /// <summary>
        /// A text file opens in an editor tab, or its tab is brought up when it is open already;
        /// other files are handed to the program the system opens them with.
        /// </summary>
        private void OnNodeDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            FileNode node = e.Node as FileNode;
            if (node == null || node.Entry == null || node.Entry.FileType != EntryKind.File)
                return;
            FileEntry entry = node.Entry;
            if (!FileKindHelper.IsTextKind(entry.FileStructType))
                FileHelper.ExecuteFile(entry.Path);
            else if (MainLayout.Editor.Editors.ContainsFile(entry))
                MainLayout.Editor.Editors.SelectFile(entry);
            else
                MainLayout.Editor.Editors.AddEditor(entry, this.workspace.FindCompiledOutput(entry));
        }
    }
}
