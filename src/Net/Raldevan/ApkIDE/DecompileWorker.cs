namespace Net.Raldevan.ApkIDE
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    ///  decompile the apk file.
    /// </summary>
    class DecompileWorker : ProgressWorkerBase
    {
        string apkFilePath;
        string classDirPath;
        string smaliDirPath;
        string javaOutputDir;
        List<string> frameworkList;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="progressbar">The progress bar to show the progress</param>
        /// <param name="dEndWork">The delegate after the job done</param>
        /// <param name="apkFilePathForDecompile">Source apk file path type in user</param>
        /// <param name="smaliDirPathForOutput">File path of smali</param>
        /// <param name="classDirPathForOutput">File path of class</param>
        /// <param name="frameworkList">File List of Framework</param>
        /// <param name="outputDirPathForJavaFiles">The outpout direcory of java files.</param>
        public DecompileWorker(
            ToolStripProgressBar progressbar, 
            Action<WorkResult> dEndWork, 
            string apkFilePathForDecompile, 
            string smaliDirPathForOutput,
            string classDirPathForOutput,
            List<string> frameworkList,
            string outputDirPathForJavaFiles)
            : base(progressbar, dEndWork)
        {
            this.apkFilePath = apkFilePathForDecompile;
            this.smaliDirPath = smaliDirPathForOutput;
            this.classDirPath = classDirPathForOutput;
            this.frameworkList = frameworkList;
            this.javaOutputDir = outputDirPathForJavaFiles;
        }

        //The works to be done in the backgroup.
        protected override void DoWork(DoWorkEventArgs e)
        {
            try
            {
                string progressMessage;

                //Cleanup progress
                if(Directory.Exists(this.smaliDirPath))
                {
                    // Cleanup runs only when the smali directory already exists, so class and java
                    // folders are left alone on a first run even if they exist.
                    progressMessage = LanguageStrings.GetString("sTipProjectsCleanup");
                    backgroundWorker.ReportProgress(10, new ProgressInfo(progressMessage, LogPanel.LogStyle.PromptInline));

                    FileHelper.Recycle(new FileEntry(this.smaliDirPath));
                    // Class output is recycled only when the opened workspace has a source
                    // directory, and the java folder recycled is the workspace's JavaDirPath, not
                    // javaOutputDir.
                    if (AppSession.openedWorkspace.HasSourceDir)
                    {
                        FileHelper.Recycle(new FileEntry(this.classDirPath));                        
                    }
                    if (AppSession.openedWorkspace.HasJavaDir)
                    {
                        FileHelper.Recycle(new FileEntry(AppSession.openedWorkspace.JavaDirPath));
                    }

                    progressMessage = LanguageStrings.GetString("sTipProjectsCleanupSuccess");
                    backgroundWorker.ReportProgress(20, new ProgressInfo(progressMessage, LogPanel.LogStyle.DetailLine));
                }

                //Apk file decompiling progress
                progressMessage = LanguageStrings.GetString("sTipApkDecompiling");
                backgroundWorker.ReportProgress(20, new ProgressInfo(progressMessage, LogPanel.LogStyle.PromptInline));
                if (!Directory.Exists(this.smaliDirPath))
                {
                    Directory.CreateDirectory(this.smaliDirPath);
                }

                bool isDecompileSuccessfully; //flag value to sign whether the decompile progress is successfull
                string rtnErrMsg; //return error message.
                // rtnErrMsg carries apktool's error text, which is appended to the failure message
                // reported at 80.
                isDecompileSuccessfully = ApkToolRunner.DecompileApk(this.apkFilePath, this.smaliDirPath, this.frameworkList, out rtnErrMsg);
                progressMessage = (isDecompileSuccessfully)
                    ? LanguageStrings.GetString("sTipSuccessfully") : LanguageStrings.GetString("sTipFailedInfo") + rtnErrMsg;

                //Show result of apk decompile
                backgroundWorker.ReportProgress(80,
                   new ProgressInfo(progressMessage, LogPanel.LogStyle.DetailLine));

                workResult = new WorkResult(null, true);

                if (!isDecompileSuccessfully)
                {
                    backgroundWorker.ReportProgress(0);
                    return ;
                }

                //Extract class files and, when requested, java files
                try
                {
                    bool hasSetJavaOutputDir = !string.IsNullOrEmpty(this.javaOutputDir);
                    backgroundWorker.ReportProgress(80, new ProgressInfo(LanguageStrings.GetString("sTipDex2jaring"), LogPanel.LogStyle.PromptInline));

                    // The java step below runs whether or not this jar extraction succeeded; a
                    // failure shows only rtnErrMsg, without the failed-info prefix.
                    isDecompileSuccessfully =
                        ApkToolRunner.ExtractDexToJar(this.apkFilePath, this.classDirPath, out rtnErrMsg);
                    progressMessage = ( isDecompileSuccessfully )
                        ? LanguageStrings.GetString("sTipSuccessfully") : rtnErrMsg;

                    // With a java output directory the bar goes 80, 90, 90, 100; without one it
                    // goes straight from 80 to 100 here.
                    backgroundWorker.ReportProgress(( hasSetJavaOutputDir ) ? 90 : 100 , //Go on processing java-files when necessary.
                        new ProgressInfo(progressMessage, LogPanel.LogStyle.DetailLine));

                    if (!string.IsNullOrEmpty(this.javaOutputDir))
                    {
                        backgroundWorker.ReportProgress(90, new ProgressInfo(LanguageStrings.GetString("sTipClass2javaing"), LogPanel.LogStyle.PromptInline));
                        ApkToolRunner.DecompileClassesToJava(classDirPath, this.javaOutputDir);
                        // No result is read from the java step, so success is judged by the output
                        // directory existing; if it is missing, nothing more is reported.
                        if (Directory.Exists(javaOutputDir))
                        {
                            backgroundWorker.ReportProgress(100 ,
                                new ProgressInfo(LanguageStrings.GetString("sTipSuccessfully"), LogPanel.LogStyle.DetailLine));
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Jar and java failures are logged at 0 but leave the success result set
                    // earlier unchanged.
                    backgroundWorker.ReportProgress(0,
                        new ProgressInfo(LanguageStrings.GetString("sTipFailedInfo") + ex.Message, LogPanel.LogStyle.DetailLine));
                }

            }
            catch (Exception ex)
            {
                backgroundWorker.ReportProgress(0,
                    new ProgressInfo(LanguageStrings.GetString("sTipFailedInfo") + ex.Message, LogPanel.LogStyle.DetailLine));

                // Reached for failures in cleanup, directory creation or the apktool call itself.
                workResult = new WorkResult(null, false);
            }
        }

        //After job done
        protected override void RunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            LogPanel.AppendLog(
                LanguageStrings.GetString("sTipSmaliOutputInfo") +
                smaliDirPath, LogPanel.LogStyle.Prompt);

            // The class path is listed only if the directory exists; otherwise a fixed English
            // note is shown instead of a localized string.
            LogPanel.AppendLog(
                LanguageStrings.GetString("sTipClassOutputInfo") +
                (Directory.Exists(classDirPath) ? classDirPath : "Not supported."), LogPanel.LogStyle.Prompt);

            // The java line appears only when java output was requested, with the same existence
            // check.
            if (!string.IsNullOrEmpty( javaOutputDir ) )
            {
                LogPanel.AppendLog(
                    LanguageStrings.GetString("sTipJavaOutputInfo") +
                    (Directory.Exists(javaOutputDir) ? javaOutputDir : "Not Supported."), LogPanel.LogStyle.Prompt);

            }
        }
    }
}
