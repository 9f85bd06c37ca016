/*
 * Tests the project tree and the file preview panes on a UI thread. Each test builds a real
 * folder, points a ProjectPane or FileTreeView at it and expands nodes, because a folder node
 * fills its children only when expanded. InitializeIconMap runs the main window's private icon
 * setup without opening a window, so later trees use image indexes 1, 2 and 5. SelectInShownPane
 * puts a pane holding one file into a shown form, which the audio and right-click tests need for
 * real layout and node bounds.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class ProjectTreeTests
    {
        /// <summary>
        /// The main window's icon map: 1 folder, 2 text, 5 code.
        /// </summary>
        private static void InitializeIconMap()
        {
            // GetUninitializedObject skips the form's constructor, so no window or controls are
            // made. The method is private, so it is reached through reflection.
            typeof(FormApkIDE).GetMethod("InitializeFileIcons", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(FormApkIDE)), null);
        }

        [Fact]
        public void TreeListsTheWorkFolderWithFoldersAndFilesApart()
        {
            Ui.Run(() =>
            {
                TestEnvironment.FreshSettings();
                InitializeIconMap();
                // Sets the package name by hand, so no loader is needed and the work folder gets a
                // name of its own.
                ApkInfo info = new ApkInfo(TinyApk.Copy()) { PackageName = "net.example.tree" };
                ApkWorkspace workspace = new ApkWorkspace(info);
                string work = workspace.WorkDirPath;
                // Cleared so the tree lists only what this test creates.
                if (Directory.Exists(work))
                    Directory.Delete(work, true);
                Directory.CreateDirectory(Path.Combine(work, "smali", "net"));
                Directory.CreateDirectory(Path.Combine(work, "res"));
                File.WriteAllText(Path.Combine(work, "AndroidManifest.xml"), "<manifest/>");
                File.WriteAllText(Path.Combine(work, "smali", "net", "A.smali"), ".class LA;");

                ProjectPane pane = new ProjectPane();
                pane.SetWorkspace(workspace);
                pane.LoadTree();

                TreeNode root = pane.CategoryTree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("net.example.tree", root.Text);
                FileNode[] children = root.Nodes.Cast<FileNode>().ToArray();
                Assert.Equal(new[] { "AndroidManifest.xml", "res", "smali" }, children.Select(n => n.Text).ToArray());
                FileNode smali = children.Single(n => n.Text == "smali");
                Assert.True(smali.IsFolder);
                Assert.Equal(1, smali.ImageIndex);
                // Folder nodes start unloaded, and the expansions below are what fill them.
                Assert.False(smali.IsLoaded);
                FileNode manifest = children.Single(n => n.Text == "AndroidManifest.xml");
                Assert.True(manifest.IsFile);
                Assert.Equal(2, manifest.ImageIndex);

                smali.Expand();
                FileNode net = (FileNode)smali.Nodes[0];
                net.Expand();
                FileNode code = (FileNode)net.Nodes[0];
                Assert.Equal("A.smali", code.Text);
                Assert.Equal(5, code.ImageIndex);
                // SelectPath takes a slash-separated path starting at the root node's text, and
                // must return the same node object that the expansions created.
                Assert.Same(code, pane.CategoryTree.SelectPath(new FilePath("net.example.tree/smali/net/A.smali")));
            });
        }

        [Fact]
        public void SelectPathFindsTheFileAndNotALaterSiblingOfItsName()
        {
            Ui.Run(() =>
            {
                InitializeIconMap();
                string dir = TestEnvironment.NewTempDir();
                Directory.CreateDirectory(Path.Combine(dir, "a"));
                // The same file name exists at two levels, so the path has to lead into a instead
                // of stopping at the top-level b.smali.
                File.WriteAllText(Path.Combine(dir, "a", "b.smali"), ".class La/b;");
                File.WriteAllText(Path.Combine(dir, "b.smali"), ".class Lb;");
                FileTreeView tree = new FileTreeView();
                tree.SetRoot(dir, 1);

                // The root node's text is the folder's own name, so the path starts with it.
                FileNode node = tree.SelectPath(new FilePath(Path.GetFileName(dir) + "/a/b.smali"));
                Assert.NotNull(node);
                Assert.Equal("a", node.Parent.Text);
                // Finding the node also makes it the tree's selected node.
                Assert.Same(node, tree.SelectedFileNode);
            });
        }

        [Fact]
        public void ImagePreviewShowsWhenTheEntryIsSelectedTwiceInARow()
        {
            Ui.Run(() =>
            {
                string png = Path.Combine(TestEnvironment.NewTempDir(), "pic.png");
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(48, 32))
                    bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                Net.Raldevan.ApkIDE.Components.MFileInfoPane pane = new Net.Raldevan.ApkIDE.Components.MFileInfoPane();
                // A mouse click selects the node twice under Mono.
                pane.ShowFileInfo(new FileEntry(png));
                // The preview is checked only after the second call with the same entry.
                pane.ShowFileInfo(new FileEntry(png));
                Assert.NotNull(Ui.Find<PictureBox>(pane, "picMFileInfo").Image);
                // The info label shows the extension, then width × height in pixels.
                Assert.Equal(".png 48×32", Ui.Find<Label>(pane, "lblMFileInfo").Text);
                Assert.True(pane.CanReplaceImage);
            });
        }

        /// <summary>
        /// The entry for a new file, selected in the tree of a Project pane in a shown window.
        /// </summary>
        private static FileNode SelectInShownPane(Form window, string fileName, out ProjectPane pane)
        {
            // Fresh settings, the icon map, and a new folder holding one 100-byte file with the
            // given name.
            TestEnvironment.FreshSettings();
            InitializeIconMap();
            string dir = TestEnvironment.NewTempDir();
            File.WriteAllBytes(Path.Combine(dir, fileName), new byte[100]);
            pane = new ProjectPane { Dock = DockStyle.Fill };
            window.Controls.Add(pane);
            // Shown before the tree is filled, so layout and node bounds are real.
            window.Show();
            pane.CategoryTree.SetRoot(dir, 1);
            // Expanding the root creates the file's node, and selecting that node should bring up
            // its preview, as the callers check.
            pane.CategoryTree.Nodes[0].Expand();
            FileNode node = (FileNode)pane.CategoryTree.Nodes[0].Nodes[0];
            pane.SelectedFileNode = node;
            return node;
        }

        [Fact]
        public void AudioPreviewShowsItsButtonsInsideThePaneAndPlays()
        {
            Ui.Run(() =>
            {
                using (Form window = new Form { Width = 250 })
                {
                    ProjectPane pane;
                    SelectInShownPane(window, "beep.mp3", out pane);
                    Panel buttons = Ui.Find<Panel>(pane, "pnlPlayAudio");
                    Assert.True(buttons.Visible);
                    // The buttons' right edge must lie within the info pane's client width, so
                    // they are not cut off in a window 250 pixels wide.
                    Assert.InRange(buttons.Right, buttons.Width, Ui.Find<Control>(pane, "fileInfoPane").ClientSize.Width);
                    Assert.NotNull(Ui.Find<PictureBox>(pane, "picMFileInfo").Image);
                    Button play = Ui.Find<Button>(pane, "btnPlayPauseAudio");
                    play.PerformClick();
                    // Tag holds the player state as a string: "1" after the first click, "2" after
                    // the second, and "0" after Stop.
                    Assert.Equal("1", play.Tag);
                    play.PerformClick();
                    Assert.Equal("2", play.Tag);
                    Ui.Find<Button>(pane, "btnStopPlayAudio").PerformClick();
                    Assert.Equal("0", play.Tag);
                }
            });
        }

        [Fact]
        public void RightClickOnATreeEntryAsksForItsShellMenu()
        {
            Ui.Run(() =>
            {
                using (Form window = new Form { Width = 250 })
                {
                    ProjectPane pane;
                    FileNode node = SelectInShownPane(window, "A.smali", out pane);
                    // Cleared so that only the right click can select the node.
                    pane.SelectedFileNode = null;
                    // OnMouseClick is protected, so it is invoked through reflection, at a point
                    // two pixels inside the node's bounds.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pane.CategoryTree,
                        new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
                    Assert.Same(node, pane.SelectedFileNode);
                    // The private shellContextMenu field is read through reflection; a non-null
                    // value shows that the shell menu was requested.
                    Assert.NotNull(typeof(FileTreeView).GetField("shellContextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane.CategoryTree));
                }
            });
        }
    }
}
