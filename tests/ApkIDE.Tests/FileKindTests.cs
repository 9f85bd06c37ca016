/*
 * Checks that FileKindHelper maps extensions to FileKind without regard to case, giving Unknown
 * for an unlisted extension and Directory for an empty one. FileEntry is checked to tell folders,
 * files and missing paths apart and to detect a text encoding for text kinds, whether built from a
 * path or from FileInfo objects.
 */
using System.IO;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class FileKindTests
    {
        [Theory]
        [InlineData(".smali", FileKind.SMALI)]
        [InlineData(".XML", FileKind.XML)]
        [InlineData(".apk", FileKind.APK)]
        [InlineData(".png", FileKind.PNG)]
        [InlineData(".mid", FileKind.MID)]
        [InlineData(".xyz", FileKind.Unknown)]
        [InlineData("", FileKind.Directory)]
        public void KindFollowsTheExtension(string extension, FileKind kind)
        {
            // ".XML" in the data shows the lookup ignores case.
            Assert.Equal(kind, FileKindHelper.GetKindFromExtension(extension));
        }

        [Fact]
        public void EntryTellsFoldersFilesAndMissingPathsApart()
        {
            string dir = TestEnvironment.NewTempDir();
            string file = Path.Combine(dir, "Main.smali");
            File.WriteAllText(file, ".class public LMain;");

            Assert.Equal(FileKind.Directory, new FileEntry(dir).FileStructType);
            FileEntry entry = new FileEntry(file);
            Assert.Equal(EntryKind.File, entry.FileType);
            Assert.Equal(FileKind.SMALI, entry.FileStructType);
            // Text kinds get their encoding detected; binary ones keep none.
            Assert.True(FileKindHelper.IsTextKind(entry.FileStructType));
            Assert.False(FileKindHelper.IsTextKind(FileKind.PNG));
            Assert.NotNull(entry.TextEncoding);
            // A missing path gives EntryKind.Unknown instead of throwing.
            Assert.Equal(EntryKind.Unknown, new FileEntry(Path.Combine(dir, "gone.txt")).FileType);
        }

        [Fact]
        public void EntriesFromFileInfosKeepTheirFolder()
        {
            string dir = TestEnvironment.NewTempDir();
            string file = Path.Combine(dir, "Main.smali");
            File.WriteAllText(file, ".class public LMain;");

            FileEntry entry = FileEntry.FromFileInfos(new DirectoryInfo(dir).GetFiles())[0];
            Assert.Equal(EntryKind.File, entry.FileType);
            // Both sides are turned into full paths so relative and absolute forms compare equal.
            Assert.Equal(new FileInfo(file).FullName, new FileInfo(entry.Path).FullName);
            Assert.NotNull(entry.TextEncoding);
        }
    }
}
