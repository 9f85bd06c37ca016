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
        [Fact]
        public void TreeListsTheWorkFolderWithFoldersAndFilesApart()
        {
            Ui.Run(() =>
            {
                TestEnvironment.FreshSettings();
                // The main window's icon map: 1 folder, 2 text, 5 code.
                typeof(FormApkIDE).GetMethod("InitializeFileIcons", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(FormatterServices.GetUninitializedObject(typeof(FormApkIDE)), null);
                ApkInfo info = new ApkInfo(TinyApk.Copy()) { PackageName = "net.example.tree" };
                ApkWorkspace workspace = new ApkWorkspace(info);
                string work = workspace.WorkDirPath;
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
                Assert.Same(code, pane.CategoryTree.SelectPath(new FilePath("net.example.tree/smali/net/A.smali")));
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
                pane.ShowFileInfo(new FileEntry(png));
                Assert.NotNull(Ui.Find<PictureBox>(pane, "picMFileInfo").Image);
                Assert.Equal(".png 48×32", Ui.Find<Label>(pane, "lblMFileInfo").Text);
                Assert.True(pane.CanReplaceImage);
            });
        }
    }
}
