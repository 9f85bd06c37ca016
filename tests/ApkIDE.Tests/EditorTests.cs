/*
 * Exercises EditorPane with CodeEditor tabs: saving in the encoding the file was read in,
 * reloading after outside changes collected by FileChangeWatcher, closing tabs with a save prompt,
 * toolbar clipboard and undo buttons, dirty tracking with Save All, and TextConverter's escapes.
 * Every UI test builds its pane through NewEditorPane, which sets the static AppSession.OpenFiles,
 * MainLayout.ProjectExplorer and MainLayout.Editor, then shows the pane in a form before adding
 * editors. Message boxes are answered through Ui.AnswerMessageBoxes so prompts never wait for a
 * user.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// An editor pane joined to the session as the main window joins it, and a new folder.
        /// </summary>
        private static EditorPane NewEditorPane(out string dir)
        {
            // The statics set below are shared by all tests, so each call replaces them before the
            // pane is built.
            TestEnvironment.FreshSettings();
            AppSession.OpenFiles = new FileChangeWatcher();
            MainLayout.ProjectExplorer = new ProjectPane();
            EditorPane pane = new EditorPane();
            MainLayout.Editor = pane;
            dir = TestEnvironment.NewTempDir();
            return pane;
        }

        [Fact]
        public void EditorSavesEditsAndReloadsAfterAnOutsideChange()
        {
            Ui.Run(() =>
            {
                string dir;
                EditorPane pane = NewEditorPane(out dir);
                string file = Path.Combine(dir, "Main.smali");
                // Non-ASCII text written as UTF-8 without a byte order mark, so the byte
                // comparison after saving checks both the encoding and the absent mark.
                File.WriteAllText(file, "const-string v0, \"中文 one\"\n", new UTF8Encoding(false));

                using (Form window = new Form())
                {
                    window.Controls.Add(pane);
                    window.Show();
                    FileEntry entry = new FileEntry(file);
                    pane.Editors.AddEditor(entry, null);
                    CodeEditor editor = (CodeEditor)pane.Editors.SelectedEditor;
                    // The tab title is the file name followed by a space.
                    Assert.Equal("Main.smali ", pane.Editors.SelectedTab.Text);
                    Assert.Contains("中文 one", editor.CodeEdit.Text);

                    editor.CodeEdit.Text = editor.CodeEdit.Text.Replace("one", "two");
                    ToolStripItem save = pane.Toolbar.Items["tbtnSave"];
                    Assert.True(save.Enabled);
                    save.PerformClick();
                    // Save turning off after the click shows the editor is no longer dirty.
                    Assert.False(save.Enabled);
                    // Saved in the encoding it was read in, without a byte order mark.
                    Assert.Equal(Encoding.UTF8.GetBytes("const-string v0, \"中文 two\"\n"), File.ReadAllBytes(file));

                    // While the window is inactive the watcher collects outside changes; on return
                    // the editor asks and reloads.
                    AppSession.OpenFiles.AddWatcher(dir, "*.smali", true, false);
                    AppSession.OpenFiles.IsWatching = true;
                    File.WriteAllText(file, "changed outside\n");
                    Assert.True(Ui.WaitFor(() => AppSession.OpenFiles.ChangedFiles.Count > 0));
                    // Watching is turned off again before the reload; ChangedFiles still holds the
                    // outside write for ReloadOpenEditors.
                    AppSession.OpenFiles.IsWatching = false;
                    // The reload prompt is answered Yes only within this using block.
                    using (Ui.AnswerMessageBoxes("Yes"))
                        AppSession.ReloadOpenEditors();
                    Assert.Equal("changed outside\n", editor.CodeEdit.Text);
                    // Stopped so no watcher outlives the test.
                    AppSession.OpenFiles.StopWatchers();
                }
            });
        }

        [Fact]
        public void ClosingTheSelectedLastTabSavesOnYesAndKeepsTheOthers()
        {
            Ui.Run(() =>
            {
                string dir;
                EditorPane pane = NewEditorPane(out dir);
                File.WriteAllText(Path.Combine(dir, "A.smali"), "a\n");
                File.WriteAllText(Path.Combine(dir, "B.smali"), "b\n");

                using (Form window = new Form())
                {
                    window.Controls.Add(pane);
                    window.Show();
                    pane.Editors.AddEditor(new FileEntry(Path.Combine(dir, "A.smali")), null);
                    pane.Editors.AddEditor(new FileEntry(Path.Combine(dir, "B.smali")), null);
                    ((CodeEditor)pane.Editors.SelectedEditor).CodeEdit.Text = "b edited\n";
                    // The tab being closed holds the focus, as after typing in it.
                    ((CodeEditor)pane.Editors.SelectedEditor).CodeEdit.Focus();
                    // Closing index 1, the selected tab B, asks to save its edit; Yes writes it to
                    // disk and leaves A selected.
                    using (Ui.AnswerMessageBoxes("Yes"))
                        pane.Editors.CloseTab(1);
                    Assert.Equal("b edited\n", File.ReadAllText(Path.Combine(dir, "B.smali")));
                    Assert.Equal("A.smali ", pane.Editors.SelectedTab.Text);
                    ((CodeEditor)pane.Editors.SelectedEditor).CodeEdit.Focus();
                    // A holds no edits, so closing it needs no answer; with no tabs left
                    // SelectedEditor is null.
                    pane.Editors.CloseTab(0);
                    Assert.Equal(0, pane.Editors.TabCount);
                    Assert.Null(pane.Editors.SelectedEditor);
                }
            });
        }

        [Fact]
        public void ToolbarCopiesCutsPastesUndoesAndRedoes()
        {
            Ui.Run(() =>
            {
                string dir;
                EditorPane pane = NewEditorPane(out dir);
                File.WriteAllText(Path.Combine(dir, "A.smali"), "one two\n");

                using (Form window = new Form())
                {
                    window.Controls.Add(pane);
                    window.Show();
                    pane.Editors.AddEditor(new FileEntry(Path.Combine(dir, "A.smali")), null);
                    CodeEditor editor = (CodeEditor)pane.Editors.SelectedEditor;
                    ToolStripItemCollection tools = pane.Toolbar.Items;
                    // Selects characters 0 to 3, the word "one".
                    editor.CodeEdit.Selection.Start = 0;
                    editor.CodeEdit.Selection.Length = 3;
                    tools["tbtnCopy"].PerformClick();
                    Assert.Equal("one two\n", editor.CodeEdit.Text);
                    Assert.Equal("one", Clipboard.GetText());

                    editor.CodeEdit.Selection.Start = 4;
                    editor.CodeEdit.Selection.Length = 3;
                    // Cut removes "two" from "one two\n", leaving "one \n".
                    tools["tbtnCut"].PerformClick();
                    Assert.Equal("one \n", editor.CodeEdit.Text);
                    Assert.Equal("two", Clipboard.GetText());

                    editor.CodeEdit.Selection.Start = 0;
                    editor.CodeEdit.Selection.Length = 0;
                    // With an empty selection at 0, paste inserts "two" in front, giving "twoone
                    // \n"; the clipboard keeps its text.
                    tools["tbtnPaste"].PerformClick();
                    Assert.Equal("twoone \n", editor.CodeEdit.Text);
                    Assert.Equal("two", Clipboard.GetText());

                    // Undo reverts only the paste, back to "one \n", and redo applies it again.
                    tools["tbtnUndo"].PerformClick();
                    Assert.Equal("one \n", editor.CodeEdit.Text);
                    tools["tbtnRedo"].PerformClick();
                    Assert.Equal("twoone \n", editor.CodeEdit.Text);
                }
            });
        }

        [Fact]
        public void EditsMarkTheEditorDirtyAndSaveAllWritesOnlyTheEditedFiles()
        {
            Ui.Run(() =>
            {
                string dir;
                EditorPane pane = NewEditorPane(out dir);
                File.WriteAllText(Path.Combine(dir, "A.smali"), "a\n");
                File.WriteAllText(Path.Combine(dir, "B.smali"), "b\n");

                using (Form window = new Form())
                {
                    window.Controls.Add(pane);
                    window.Show();
                    pane.Editors.AddEditor(new FileEntry(Path.Combine(dir, "A.smali")), null);
                    CodeEditor a = (CodeEditor)pane.Editors.SelectedEditor;
                    pane.Editors.AddEditor(new FileEntry(Path.Combine(dir, "B.smali")), null);
                    CodeEditor b = (CodeEditor)pane.Editors.SelectedEditor;
                    Assert.False(a.IsDirty);
                    // Setting Text counts as an edit and marks only this editor dirty.
                    a.CodeEdit.Text = "a edited\n";
                    Assert.True(a.IsDirty);
                    Assert.False(b.IsDirty);

                    // Save follows the dirty state of the tab that is switched to.
                    ToolStripItem save = pane.Toolbar.Items["tbtnSave"];
                    pane.Editors.SelectedIndex = 0;
                    Assert.True(save.Enabled);
                    pane.Editors.SelectedIndex = 1;
                    Assert.False(save.Enabled);

                    // B changes on disk but not in its editor; since B is not dirty, Save All must
                    // leave the outside text in place.
                    File.WriteAllText(Path.Combine(dir, "B.smali"), "b changed outside\n");
                    pane.Toolbar.Items["tbtnSaveAll"].PerformClick();
                    Assert.Equal("a edited\n", File.ReadAllText(Path.Combine(dir, "A.smali")));
                    Assert.Equal("b changed outside\n", File.ReadAllText(Path.Combine(dir, "B.smali")));
                    Assert.False(a.IsDirty);
                    // Tab B is selected and clean, so Save stays off after Save All.
                    Assert.False(save.Enabled);
                }
            });
        }

        [Fact]
        public void ConvertToAsciiEscapesAndToUnicodeRestores()
        {
            Assert.Equal("\\u4e2d\\u6587 ok", TextConverter.ToAscii("中文 ok"));
            Assert.Equal("中文 ok \\uzz", TextConverter.ToUnicode("\\u4E2D\\u6587 ok \\uzz"));
        }
    }
}
