/*
 * Holds one search's settings together with its results: the files that matched and, for a content
 * search, one SearchResult per matching file. SearchTask fills it. The result pane reads Title for
 * the tab caption, Description for the tab tooltip and Matches for the tree. Title is cut to 20
 * characters and the keyword inside Description to 500.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// 用于存储搜索结果
    /// </summary>
    public class SearchOutcome
    {
        private string title;
        private string searchText;
        private string rootPath;
        private bool includeSubfolders;
        private bool matchCase;
        private bool wholeWord;
        private bool useRegex;
        private List<String> fileTypes;
        private List<FileEntry> matchedFiles;
        //如果是搜索内容，则记录keyword所在文件的每一行信息
        private List<SearchResult> matches;

        /// <summary>
        /// Both result lists start empty, so FileCount is 0 and callers can add items without null
        /// checks.
        /// </summary>
        public SearchOutcome()
        {
            MatchedFiles = new List<FileEntry>();
            Matches = new List<SearchResult>();
        }

        public string Title
        {
            get { return title; }
            set{
                string tempKeyWord = value;
                // Each carriage return and each line feed becomes one space, so "a\r\nb" turns
                // into "a  b"; then only the first 20 characters are kept.
                tempKeyWord = Regex.Replace(tempKeyWord, @"[\r\n]", " ");
                if (tempKeyWord.Length > 20)
                {
                    tempKeyWord = tempKeyWord.Substring(0, 20);
                }
                title = tempKeyWord;
            }
        }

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

        public List<String> FileTypes
        {
            get { return fileTypes; }
            set { fileTypes = value; }
        }
       
        public string Description
        {
            get
            {
                // The localized format string receives seven arguments in this order: keyword,
                // subfolder flag, case flag, whole-word flag, regex flag, root path and joined
                // file types.
                return string.Format(LanguageStrings.GetString("sTipSearchResultDesc"),
                    this.GetKeywordText(), this.IncludeSubfolders, this.MatchCase, this.WholeWord, this.UseRegex, RootPath, this.JoinFileTypes(this.FileTypes));
            }
        }

        public List<FileEntry> MatchedFiles
        {
            get { return matchedFiles; }
            set { matchedFiles = value; }
        }

        public List<SearchResult> Matches
        {
            get { return matches; }
            set { matches = value; }
        }

        /// <summary>
        /// Counts matched files, not individual matches within them.
        /// </summary>
        public int FileCount
        {
            get {
                return MatchedFiles.Count;
            }
        }

        public override string ToString()
        {
            return this.Title;
        }

        private string GetKeywordText()
        {
            string tempKeyWord = this.SearchText;
            //处理搜索内容包含中文的情况
            if (tempKeyWord.Contains("\\u"))
            {
                // The keyword gets a "[U]" marker and passes through TextConverter.ToUnicode
                // whenever it contains a backslash followed by u.
                tempKeyWord = "[U]" + TextConverter.ToUnicode(tempKeyWord);
            }
            // The 500-character cut comes after the conversion, so it limits the converted text
            // including the "[U]" marker.
            if (tempKeyWord.Length > 500)
            {
                tempKeyWord = tempKeyWord.Substring(0, 500);
            }
            return tempKeyWord;
        }

        private string JoinFileTypes(List<string> fileTypes)
        {
            // Null means no type filter. Types are joined with '|', so ".xml" and ".smali" give
            // ".xml|.smali". An empty list gives an empty string, although FileCollector treats
            // it as no filter.
            if (fileTypes == null)
            {
                return "All Files";
            }
            StringBuilder returnValue = new StringBuilder();
            foreach (string type in fileTypes)
            {
                if (returnValue.Length > 0)
                    returnValue.Append('|');
                returnValue.Append(type);
            }

            return returnValue.ToString();
        }
    }
}
