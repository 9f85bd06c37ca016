/*
 * Runs a search-and-replace as a background job. The inherited Search first finds the files
 * containing the text, without collecting per-line matches. Each matched file is then rewritten
 * through FileEntry.ReplaceInFile and recorded as replaced or failed on a ReplaceResult. The base
 * job machinery calls DoWork, which hands that ReplaceResult back as the job's WorkResult.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace Net.Raldevan.ApkIDE
{
    #region 替换文件时使用的实体类

    class ReplaceTask : SearchTask
    {
        #region field
        private ReplaceResult replaceOutcome;
        private string replaceText;
        #endregion

        #region construct
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReplaceTask()
        {
            // This constructor sets no search settings and no replace text; they must be set
            // through the properties before Replace runs.
            replaceOutcome = new ReplaceResult();
        }

        /// <summary>
        /// A replace run as a job; its WorkResult holds the ReplaceResult.
        /// </summary>
        public ReplaceTask(ToolStripProgressBar progressbar, Action<WorkResult> dEndWork, string searchText, string replaceText, string rootPath, string excludePath, bool includeSubfolders, bool matchCase, bool wholeWord, bool useRegex, List<string> fileTypes)
            : base(progressbar, dEndWork, searchText, rootPath, excludePath, includeSubfolders, matchCase, wholeWord, useRegex, fileTypes)
        {
            this.replaceText = replaceText;
            replaceOutcome = new ReplaceResult();
        }
        #endregion

        #region Property
        public string ReplaceText
        {
            get { return replaceText; }
            set { replaceText = value; }
        }

        public ReplaceResult ReplaceOutcome
        {
            get { return replaceOutcome; }
        } 
        #endregion

        #region Method
        protected override void DoWork(DoWorkEventArgs e)
        {
            try
            {
                this.Replace(this.backgroundWorker);
            }
            finally
            {
                // The outcome is wrapped with a true flag even when Replace throws, so partly
                // filled replaced and failed lists still reach the end-of-work callback.
                this.workResult = new WorkResult(this.replaceOutcome, true);
            }
        }

        /// <summary>
        /// 批量替换内容
        /// </summary>
        public void Replace(BackgroundWorker worker)
        {
            // Passing false makes Search record only the matching files through ContainsText,
            // which is all the replace step uses.
            this.Search(worker,false);
            worker.ReportProgress(100, new ProgressInfo(string.Format(LanguageStrings.GetString("sTipSearchResultStatistics"), Result.MatchedFiles.Count), LogPanel.LogStyle.DetailLine));
                            
            string tip = LanguageStrings.GetString("sTipFileReplacing");
            // The bar is reset to 0 so that the replace pass shows its own progress from the
            // start.
            worker.ReportProgress(0);

            List<FileEntry> matchedFiles = Result.MatchedFiles;
            // The same list object is shared with the search Result. Only the file lists are
            // filled on replaceOutcome; the search settings that Search stamps on Result are not
            // copied here.
            replaceOutcome.MatchedFiles = matchedFiles;
            int len;
            int i;
            FileEntry entry;

            len = matchedFiles.Count;
            for (i = 0; i < len; ++i) {
                entry = matchedFiles[i];
                try {
                    tip = LanguageStrings.GetString("sTipReplaceTheFileInfo") + entry.Path;
                    // Progress is the share of files already handled: with 4 files the third one
                    // (i = 2) reports 50. Inside the loop len is at least 1, so the division
                    // always has a nonzero divisor.
                    worker.ReportProgress(i * 100 / len, new ProgressInfo(tip, LogPanel.LogStyle.Detail));

                    entry.ReplaceInFile(SearchText, ReplaceText, MatchCase, WholeWord, UseRegex);

                    tip = LanguageStrings.GetString("sTipSuccessfully");
                    worker.ReportProgress(i * 100 / len, new ProgressInfo(tip, LogPanel.LogStyle.DetailLine));
                    replaceOutcome.ReplacedFiles.Add(entry);
                } catch (Exception ex) {
                    tip = LanguageStrings.GetString("sTipFailedInfo") + ex.Message;
                    worker.ReportProgress(i*100/len, new ProgressInfo(tip, LogPanel.LogStyle.DetailLine));
                    replaceOutcome.FailedFiles.Add(entry);
                }
            }
        } 
        #endregion
    }


    /// <summary>
    /// Extends a search outcome with the files whose replacement succeeded and the files whose
    /// replacement threw; both lists start empty.
    /// </summary>
    class ReplaceResult : SearchOutcome
    {
        //如果是替换文件，则保存文件替换成功与失败的结果
        private List<FileEntry> replacedFiles;
        private List<FileEntry> failedFiles;

        public ReplaceResult()
        {
            this.ReplacedFiles = new List<FileEntry>();
            this.FailedFiles = new List<FileEntry>();
        }

        public List<FileEntry> ReplacedFiles
        {
            get { return replacedFiles; }
            set { replacedFiles = value; }
        }

        public List<FileEntry> FailedFiles
        {
            get { return failedFiles; }
            set { failedFiles = value; }
        }
    } 
    #endregion
}
