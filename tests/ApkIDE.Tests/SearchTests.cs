/*
 * Runs SearchTask and ReplaceTask through TinyApk.RunWorker over a folder made by MakeFolder. Its
 * files differ in case, word boundaries, extension and depth, and it has a build folder that every
 * call passes as the folder to skip. Search returns the SearchOutcome and Files turns it into
 * sorted file names for comparison. The history test reads lists from fresh settings through a
 * shown SearchPane.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// The extensions that are searched; .yml is not among them.
        /// </summary>
        private static readonly List<string> TextTypes = new List<string> { ".smali", ".xml", ".txt" };

        private static string MakeFolder()
        {
            string dir = TestEnvironment.NewTempDir();
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "build"));
            File.WriteAllText(Path.Combine(dir, "a.smali"), ".method\n    const-string v0, \"Hello\"\n.end method\n");
            File.WriteAllText(Path.Combine(dir, "b.xml"), "<s>hello world</s>");
            // HelloWorld has no word boundary after Hello, so a whole-word search skips it.
            File.WriteAllText(Path.Combine(dir, "c.txt"), "HelloWorld");
            File.WriteAllText(Path.Combine(dir, "sub", "d.smali"), "say hello");
            File.WriteAllText(Path.Combine(dir, "build", "e.smali"), "hello again");
            // Contains hello, but its extension is not in TextTypes.
            File.WriteAllText(Path.Combine(dir, "f.yml"), "hello: yaml");
            return dir;
        }

        private static SearchOutcome Search(string dir, string text, bool matchCase, bool wholeWord, bool regex, bool subfolders = true)
        {
            // Passes the build folder as the folder to skip, and subfolders decides whether the
            // search goes down into sub.
            WorkResult result = TinyApk.RunWorker(done => new SearchTask(null, done, text, dir, Path.Combine(dir, "build"),
                subfolders, matchCase, wholeWord, regex, TextTypes));
            Assert.True(result.Succeeded);
            return (SearchOutcome)result.Value;
        }

        private static string[] Files(SearchOutcome result)
        {
            return result.Matches.Select(m => Path.GetFileName(m.FileName)).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void SearchFollowsCaseWordRegexTypesAndFolders()
        {
            string dir = MakeFolder();
            // The build folder is left out and .yml is not among the types.
            Assert.Equal(new[] { "a.smali", "b.xml", "c.txt", "d.smali" }, Files(Search(dir, "hello", false, false, false)));
            // A case-sensitive search for lowercase hello finds only b.xml and d.smali.
            Assert.Equal(new[] { "b.xml", "d.smali" }, Files(Search(dir, "hello", true, false, false)));
            Assert.Equal(new[] { "a.smali", "b.xml", "d.smali" }, Files(Search(dir, "hello", false, true, false)));
            Assert.Equal(new[] { "a.smali", "c.txt" }, Files(Search(dir, "H[a-z]+o", false, false, true)));
            // With subfolders off, d.smali in sub is no longer found.
            Assert.Equal(new[] { "a.smali", "b.xml", "c.txt" }, Files(Search(dir, "hello", false, false, false, false)));
            // Special characters are searched for as they are.
            Assert.Equal(new[] { "a.smali" }, Files(Search(dir, "\"Hello\"", false, false, false)));
        }

        [Fact]
        public void MatchKnowsItsLineColumnAndOffset()
        {
            string dir = MakeFolder();
            SearchResult found = Search(dir, "Hello", true, false, false).Matches.Single(m => m.FileName.EndsWith("a.smali"));
            SearchMatch match = found.Matches.Single();
            Assert.Equal(2, match.Line);
            Assert.Equal(22, match.Column);
            Assert.Equal("    const-string v0, \"Hello\"", match.LineString);
            // TxtIndex is the offset in the whole file's text, so taking the match's length from
            // there gives the found text back.
            Assert.Equal("Hello", File.ReadAllText(found.FileName).Substring(match.TxtIndex, match.ResultString.Length));
        }

        [Fact]
        public void HistoryComesBackInItsSavedOrder()
        {
            Ui.Run(() =>
            {
                AppSettings settings = TestEnvironment.FreshSettings();
                // The lists are stored newest first, and the pane must show them in that same
                // order.
                settings.SearchLog.AddRange(new[] { "newest", "older", "oldest" });
                settings.ReplaceLog.AddRange(new[] { "Bye", "Ciao" });
                using (Form window = new Form())
                {
                    SearchPane pane = new SearchPane();
                    window.Controls.Add(pane);
                    window.Show();
                    Assert.Equal(new[] { "newest", "older", "oldest" }, pane.GetSearchHistory());
                    Assert.Equal(new[] { "Bye", "Ciao" }, pane.GetReplaceHistory());
                }
            });
        }

        [Fact]
        public void ReplaceRewritesOnlyTheMatchingFiles()
        {
            string dir = MakeFolder();
            string untouched = Path.Combine(dir, "c.txt");
            // Gives c.txt a fixed old write time, so any rewrite of it would show.
            File.SetLastWriteTimeUtc(untouched, new System.DateTime(2020, 1, 1));
            WorkResult result = TinyApk.RunWorker(done => new ReplaceTask(null, done, "hello", "Bye", dir, Path.Combine(dir, "build"),
                true, true, false, false, TextTypes));

            ReplaceResult outcome = (ReplaceResult)result.Value;
            // Only the files whose text holds lowercase hello are rewritten.
            Assert.Equal(new[] { "b.xml", "d.smali" }, outcome.ReplacedFiles.Select(f => Path.GetFileName(f.Path)).OrderBy(n => n).ToArray());
            Assert.Equal("<s>Bye world</s>", File.ReadAllText(Path.Combine(dir, "b.xml")));
            Assert.Equal("say Bye", File.ReadAllText(Path.Combine(dir, "sub", "d.smali")));
            Assert.Contains("\"Hello\"", File.ReadAllText(Path.Combine(dir, "a.smali")));
            // The file in the skipped build folder keeps its text.
            Assert.Equal("hello again", File.ReadAllText(Path.Combine(dir, "build", "e.smali")));
            // The unmatched file was not written to, because its write time is unchanged.
            Assert.Equal(new System.DateTime(2020, 1, 1), File.GetLastWriteTimeUtc(untouched));
        }
    }
}
