/*
 * Runs a file content search as a background job and gathers the results in a SearchOutcome.
 * Search lists candidate files under RootPath with FileFinder and drops those under ExcludePath.
 * It then tests each file through FileEntry, either for containment only or collecting every
 * match. DoWork runs it with match collection, and ReplaceTask calls it with containment only
 * before replacing. Each Search call replaces Result with a new outcome, so the settings must be
 * in place before it runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Desc:文件搜索或替换
    /// </summary>
    class SearchTask : ProgressWorkerBase
    {
        #region field
        private SearchOutcome result;
        private string searchText;
        private string rootPath;
        private string excludePath;
        private bool includeSubfolders;
        private bool matchCase;
        private bool wholeWord;
        private bool useRegex;
        private List<string> fileTypes;
        #endregion

        #region construct
        /// <summary>
        /// Leaves every setting unset and passes null for the progress bar and for the end
        /// callback; the properties must be filled before Search runs.
        /// </summary>
        public SearchTask()
            : base(null, null)
        {
        }

        /// <summary>
        /// A search run as a job; its WorkResult holds the SearchOutcome with every match.
        /// </summary>
        public SearchTask(ToolStripProgressBar progressbar, Action<WorkResult> dEndWork, string searchText, string rootPath, string excludePath, bool includeSubfolders, bool matchCase, bool wholeWord, bool useRegex, List<string> fileTypes)
            : base(progressbar, dEndWork)
        {
            this.searchText = searchText;
            this.rootPath = rootPath;
            this.excludePath = excludePath;
            this.includeSubfolders = includeSubfolders;
            this.matchCase = matchCase;
            this.wholeWord = wholeWord;
            this.useRegex = useRegex;
            this.fileTypes = fileTypes;
        }
        #endregion

        #region Property
        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }
        public string RootPath
        {
            get { return rootPath; }
            set { rootPath = value; }
        }
        public string ExcludePath
        {
            get { return excludePath; }
            set { excludePath = value; }
        }
        public bool IncludeSubfolders
        {
            get { return includeSubfolders; }
            set { includeSubfolders = value; }
        }
        public bool MatchCase
        {
            get { return matchCase; }
            set { matchCase = value; }
        }
        public bool WholeWord
        {
            get { return wholeWord; }
            set { wholeWord = value; }
        }
        public bool UseRegex
        {
            get { return useRegex; }
            set { useRegex = value; }
        }
        public List<string> FileTypes
        {
            get { return fileTypes; }
            set { fileTypes = value; }
        }
        public SearchOutcome Result
        {
            get { return result; }
        }
        #endregion

        #region Method
        protected override void DoWork(DoWorkEventArgs e)
        {
            try
            {
                this.Search(this.backgroundWorker, true);
            }
            finally
            {
                // The flag is false only while Result is still null. A search that found nothing
                // still counts as a success.
                this.workResult = new WorkResult(this.Result, this.Result != null);
            }
        }

        /// <summary>
        /// 搜索文件
        /// </summary>        
        public void Search(BackgroundWorker worker,bool collectMatches)
        {
            worker.ReportProgress(0, new ProgressInfo(LanguageStrings.GetString("sTipFileSearching"), LogPanel.LogStyle.PromptInline));
            // A new outcome is created on every call and stamped with the current settings. Title
            // receives the search text, which its setter cuts to 20 characters.
            result = new SearchOutcome();
            result.SearchText = SearchText;
            result.RootPath = RootPath;
            result.IncludeSubfolders = IncludeSubfolders;
            result.MatchCase = MatchCase;
            result.WholeWord = WholeWord;
            result.UseRegex = UseRegex;
            result.Title = SearchText;
            result.FileTypes = FileTypes;

            int len;
            int i;
            FileInfo[] fileInfos;
            // A RootPath that is not an existing directory is treated as a single file. The type
            // filter does not apply to it, because only FileFinder.ListFiles filters by type.
            if (!Directory.Exists(RootPath))
            {
                fileInfos = new FileInfo[] { new FileInfo(RootPath) };
            }
            else
            {
                fileInfos = FileFinder.ListFiles(new DirectoryInfo(RootPath), IncludeSubfolders, FileTypes);
            }

            //排除指定的文件或文件夹
            FileEntry entry;
            SearchResult fileMatches;

            List<FileInfo> restFiles = new List<FileInfo>();
            // The exclude path is resolved to an absolute path, and any file whose full path
            // begins with it is dropped by plain string prefix comparison. A null or empty
            // ExcludePath keeps every file.
            string excludeFullPath = string.IsNullOrEmpty(ExcludePath) ? string.Empty : new DirectoryInfo(ExcludePath).FullName;
            foreach (FileInfo f in fileInfos) {
                if (string.IsNullOrEmpty(excludeFullPath) || !(f.FullName.StartsWith(excludeFullPath))) {
                    restFiles.Add(f);
                }
            }
            fileInfos = restFiles.ToArray();

            len = fileInfos.Length;
            for (i = 0; i < len; ++i)
            {
                try
                {
                    entry = new FileEntry(fileInfos[i].FullName);
                    // Without match collection, files are recorded only through ContainsText. With
                    // it, FindMatches returns null for a file with no match. Otherwise the file's
                    // SearchResult goes into Matches and the file into MatchedFiles.
                    if (!collectMatches)
                    {
                        if (entry.ContainsText(SearchText, MatchCase, WholeWord, UseRegex))
                        {
                            Result.MatchedFiles.Add(entry);
                        }
                    }
                    else
                    {
                        fileMatches = entry.FindMatches(SearchText, MatchCase, WholeWord, UseRegex);
                        if (fileMatches!=null)
                        {
                            Result.Matches.Add(fileMatches);
                            Result.MatchedFiles.Add(entry);
                        }
                    }
                }
                catch { }
                // An exception for a file skips that file silently, and progress is still
                // reported. With 5 files the reports are 0, 20, 40, 60 and 80. The division runs
                // only inside the loop, where len is at least 1.
                worker.ReportProgress(i*100/len);
            }            
        }
        #endregion
    }
}
