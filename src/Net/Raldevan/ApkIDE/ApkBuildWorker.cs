/*
 * Builds an APK from a smali folder on a background worker in two steps, compile then sign,
 * reporting progress as ProgressInfo messages with a log style. ApkToolRunner.CompileApk writes
 * the unsigned APK to apkFilePath. Signing produces a separate file, which then replaces the
 * unsigned one at that same path. Each outcome is stored in workResult, which RunWorkerCompleted
 * reads to log the created file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace Net.Raldevan.ApkIDE
{
    internal class ApkBuildWorker : ProgressWorkerBase
    {
        /// <summary>
        /// The framework list is kept by reference and handed to CompileApk unchanged.
        /// </summary>
        public ApkBuildWorker(ToolStripProgressBar progressbar, Action<WorkResult> dEndWork, string smaliDirPathForCompile, string apkFilePathForOutput, List<string> frameworkList) : base(progressbar, dEndWork)
        {
            this.smaliDirPath = smaliDirPathForCompile;
            this.apkFilePath = apkFilePathForOutput;
            this.frameworkList = frameworkList;
        }
        protected override void DoWork(DoWorkEventArgs e)
        {
            string text = LanguageStrings.GetString("sTipApkCompiling");
            try
            {
                // Progress goes to 10 when compiling starts, 60 after a successful compile, 70
                // when signing starts, and 100 on success or on any reported failure.
                this.backgroundWorker.ReportProgress(10, new ProgressInfo(text, LogPanel.LogStyle.PromptInline));
                try
                {
                    // Any old file at the output path is removed first, so that a stale build from
                    // earlier does not remain if compiling fails; errors while deleting are
                    // ignored.
                    if (System.IO.File.Exists(this.apkFilePath))
                    {
                        System.IO.File.Delete(this.apkFilePath);
                    }
                }
                catch
                {
                }
                bool compiled = ApkToolRunner.CompileApk(this.smaliDirPath, this.apkFilePath, this.frameworkList);
                if (compiled)
                {
                    text = LanguageStrings.GetString("sTipSuccessfully");
                }
                else
                {
                    text = LanguageStrings.GetString("sTipFailedCompiling");
                }
                // A failed compile jumps straight to 100 and returns, so signing is skipped.
                this.backgroundWorker.ReportProgress(compiled ? 60 : 100, new ProgressInfo(text, LogPanel.LogStyle.DetailLine));
                if (!compiled)
                {
                    // RunWorkerCompleted reads workResult rather than e.Result, so this early
                    // return still carries the failure to it.
                    this.workResult = new WorkResult(null, false);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised while compiling are reported as "Error:" plus the message,
                // without the localized prefix used by the signing step.
                this.backgroundWorker.ReportProgress(100, new ProgressInfo("Error:" + ex.Message, LogPanel.LogStyle.DetailLine));
                this.workResult = new WorkResult(null, false);
                return;
            }
            text = LanguageStrings.GetString("sTipApkSigning");
            try
            {
                this.backgroundWorker.ReportProgress(70, new ProgressInfo(text, LogPanel.LogStyle.PromptInline));
                string signedFilePath;
                // SignApk returns the signed copy's location in signedFilePath; the jarsigner
                // flag, keystore, alias and both passwords are passed to it unchanged.
                if (!ApkToolRunner.SignApk(this.apkFilePath, out signedFilePath, this.UseJarsigner, this.KeystorePath, this.KeyAlias, this.StorePassword, this.KeyPassword))
                {
                    this.workResult = new WorkResult(null, false);
                }
                else
                {
                    this.backgroundWorker.ReportProgress(100, new ProgressInfo(LanguageStrings.GetString("sTipSuccessfully"), LogPanel.LogStyle.DetailLine));
                    try
                    {
                        // The unsigned APK is deleted and the signed file moved into its place, so
                        // the result names the path the caller asked for.
                        if (System.IO.File.Exists(this.apkFilePath))
                        {
                            System.IO.File.Delete(this.apkFilePath);
                        }
                        System.IO.File.Move(signedFilePath, this.apkFilePath);
                        this.workResult = new WorkResult(this.apkFilePath, true);
                    }
                    catch (Exception ex)
                    {
                        // If the swap fails, the signed file stays where SignApk put it, and the
                        // result carries that path with a false flag.
                        this.apkFilePath = signedFilePath;
                        text = LanguageStrings.GetString("sTipErrorInfo") + ex.Message;
                        this.backgroundWorker.ReportProgress(100, new ProgressInfo(text, LogPanel.LogStyle.DetailLine));
                        this.workResult = new WorkResult(signedFilePath, false);
                    }
                }
            }
            catch (Exception ex)
            {
                this.backgroundWorker.ReportProgress(100, new ProgressInfo(LanguageStrings.GetString("sTipErrorInfo") + ex.Message, LogPanel.LogStyle.DetailLine));
                this.workResult = new WorkResult(null, false);
            }
            e.Result = this.workResult;
        }
        protected override void RunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            // Only a successful build is logged, with the result's Value appended to the
            // created-APK message.
            if (this.workResult.Succeeded)
            {
                LogPanel.AppendLog(LanguageStrings.GetString("sTipCreatedApkInfo") + this.workResult.Value, LogPanel.LogStyle.Prompt);
            }
        }
        /// <summary>
        /// These signing settings are read by DoWork only at the signing step, so they have to be
        /// set before the worker runs.
        /// </summary>
        public bool UseJarsigner
        {
            get
            {
                return this.useJarsigner;
            }
            set
            {
                this.useJarsigner = value;
            }
        }
        public string KeystorePath
        {
            get
            {
                return this.keystorePath;
            }
            set
            {
                this.keystorePath = value;
            }
        }
        public string KeyAlias
        {
            get
            {
                return this.keyAlias;
            }
            set
            {
                this.keyAlias = value;
            }
        }
        public string KeyPassword
        {
            get
            {
                return this.keyPassword;
            }
            set
            {
                this.keyPassword = value;
            }
        }
        public string StorePassword
        {
            get
            {
                return this.storePassword;
            }
            set
            {
                this.storePassword = value;
            }
        }
        private string smaliDirPath;
        private string apkFilePath;
        private List<string> frameworkList;
        private bool useJarsigner;
        private string keystorePath;
        private string keyAlias;
        private string keyPassword;
        private string storePassword;
    }
}
