using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Net.Raldevan.ApkIDE
{
    class AppSession
    {
        internal const string WorkDirName = "Work";
        internal const string SourceDirName = "Worksrc";
        internal const string JavaDirName = "Workjava";
        internal const string ReferenceDirName = "Reference";
        internal const string ConfigFileName = "Config.xml";
        /// <summary>
        /// Static and shared by every caller. It is set from outside this file and is not assigned
        /// here.
        /// </summary>
        internal static ApkWorkspace openedWorkspace;
        private static AppSettings settings;

        internal static AppSettings Settings
        {
            get { return AppSession.settings; }
            set { AppSession.settings = value; }
        }

        private static FileChangeWatcher _OpenFiles;

        internal static FileChangeWatcher OpenFiles
        {
            get { return AppSession._OpenFiles; }
            set { AppSession._OpenFiles = value; }
        }

        /// <summary>
        /// Appends the trimmed JvmOptions setting after "java", so a blank setting yields just
        /// "java" with no trailing space.
        /// </summary>
        internal static string GetJavaCommand()
        {
            // Throws if Initialize has not created Settings yet. The JavaSdkPath getter is the
            // only member here that checks for that.
            string jvmOptions = Settings.JvmOptions.Trim();
            if (jvmOptions.Length == 0)
                return "java";
            else
                return "java" + " " + jvmOptions;
        }

        private static CommandRunner _CompileRunner;

        internal static CommandRunner CompileRunner
        {
            get { return _CompileRunner; }
            set { _CompileRunner = value; }
        }

        private static bool ignoreCompileError;

        internal static bool IgnoreCompileError
        {
            get { return AppSession.ignoreCompileError; }
            set { AppSession.ignoreCompileError = value; }
        }

        /// <summary>
        /// JDK路径
        /// </summary>
        internal static string JavaSdkPath
        {
            get {
                if (AppSession.Settings == null)
                    return string.Empty;
                return AppSession.Settings.JavaSdkPath;
            }
            set {
                // Unlike the getter, the setter has no null check, so it throws when Settings has
                // not been created.
                AppSession.Settings.JavaSdkPath = value;
            }
        }

        internal static string AndroidSdkPath
        {
            get { return AppSession.Settings.AndroidSdkPath; }
            set { AppSession.Settings.AndroidSdkPath = value; }
        }

        internal static string NoIconPath
        {
            get {
                return Path.Combine(Application.StartupPath, "Appres", "NOICON.png");
            }
        }
        internal static bool UseJavaOutput
        {
            get { return Settings.JavaDecompilerUseJad; }
        }

        /// <summary>
        /// Settings must be loaded before the JDK check can read the stored path. OpenFiles is
        /// created last, and ReloadOpenEditors and StopWatchingFiles depend on it.
        /// </summary>
        public static void Initialize()
        {
            AppSession.Settings = new AppSettings();
            Settings.Load();
            // An empty JavaSdkPath, or one that fails the JDK check, is replaced with the application
            // startup path.
            if (string.IsNullOrEmpty(Settings.JavaSdkPath) || !AppUtilities.HasJdkInstalled(Settings.JavaSdkPath))
                Settings.JavaSdkPath = FileHelper.GetApplicationStartupPath();
            AppSession.OpenFiles = new FileChangeWatcher();
        }
        /// <summary>
        /// Takes every path queued in ChangedFiles and reloads the open editor that shows it. Paths
        /// are compared without regard to case.
        /// </summary>
        public static void ReloadOpenEditors()
        {
            // Returns quickly when nothing has changed. This count check happens before the lock
            // is taken.
            if (AppSession.OpenFiles.ChangedFiles.Count == 0) return;
            lock (AppSession.OpenFiles) {
                List<FileEntry> changedEntries = new List<FileEntry>();
                EditorControlBase[] editors = MainLayout.Editor.Editors.AllEditors;
                // Walks backwards so that RemoveAt(i) shifts only entries already handled. Every
                // queued path is removed, including those with no matching editor, which are
                // dropped.
                for (int i = AppSession.OpenFiles.ChangedFiles.Count - 1; i >= 0; i--) {
                    string changedPath = AppSession.OpenFiles.ChangedFiles[i];
                    AppSession.OpenFiles.ChangedFiles.RemoveAt(i);
                    foreach (EditorControlBase editor in editors) {
                        if (editor.CurrentFile.AbsolutePath.ToLower() == changedPath.ToLower()) {
                            changedEntries.Add(editor.CurrentFile);
                            break;
                        }
                    }
                }
                // Each changed file's tab is selected, and the editor it brings up is reloaded.
                foreach (FileEntry entry in changedEntries) {
                    // Selection comes first because Reload is called on SelectedEditor. After the
                    // loop, the last reloaded file remains the selected tab.
                    MainLayout.Editor.Editors.SelectFile(entry);
                    MainLayout.Editor.Editors.SelectedEditor.Reload(true);
                }
            }
        }
        public static void StopWatchingFiles()
        {
            AppSession.OpenFiles.StopWatchers();
        }
    }

    /// <summary>
    /// The DirectoryInfo objects only compute paths and never create directories, so the Has*
    /// properties check the disk again on each call.
    /// </summary>
    public class ApkWorkspace
    {
        private DirectoryInfo appWork;
        private DirectoryInfo sourceDir;
        private DirectoryInfo javaDir;
        private string buildDirPath;
        private ApkInfo parentApk;
        private String rebuiltApkPath;
        private string projectName;

        public ApkWorkspace(string projectFile)
        {
            // This overload always throws, so a workspace can only be built from an ApkInfo.
            throw new Exception("JMS: Has not been supported.");
        }

        /// <summary>
        /// Requires apk.ApkPath to be set, because ApkFile.Directory is read. PackageName becomes
        /// the folder name, e.g. package "com.a.b" gives "&lt;startup&gt;\Work\com.a.b",
        /// "&lt;startup&gt;\Work\com.a.b\build", "&lt;startup&gt;\Worksrc\com.a.b" and
        /// "&lt;startup&gt;\Workjava\com.a.b".
        /// </summary>
        public ApkWorkspace(ApkInfo apk)
        {
            this.parentApk = apk;
            this.ProjectName = apk.AppLabel;
            string appPath = Application.StartupPath;
            /*
             * WORK/Apk/build
             */
            string dirPath = Path.Combine(appPath, AppSession.WorkDirName + "\\" + apk.PackageName);
            this.appWork = new DirectoryInfo(dirPath);
            this.buildDirPath = Path.Combine(dirPath, "build");

            /*Work Src*/
            dirPath = Path.Combine(appPath, AppSession.SourceDirName + "\\" + apk.PackageName);
            this.sourceDir = new DirectoryInfo(dirPath);

            /*WorkJava Src*/
            dirPath = Path.Combine(appPath, AppSession.JavaDirName + "\\" + apk.PackageName);
            this.javaDir = new DirectoryInfo(dirPath);

            FileInfo apkFile = apk.ApkFile;
            // The rebuilt package goes next to the source file with a prefix, e.g.
            // "D:\apps\game.apk" gives "D:\apps\ApkIDE_game.apk".
            this.RebuiltApkPath = Path.Combine(apkFile.Directory.ToString(), "ApkIDE_" + apkFile.Name);
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public ApkInfo ParentApk
        {
            get { return parentApk; }
        }
        public string RebuiltApkPath
        {
            get { return rebuiltApkPath; }
            set { rebuiltApkPath = value; }
        }
        /// <summary>
        /// 反编译的build路径
        /// </summary>
        public string BuildDirPath
        {
            get { return buildDirPath; }
        }
        /// <summary>
        /// 项目工作基础路径
        /// </summary>
        public string WorkDirPath
        {
            get { return appWork.FullName; }
        }
        public bool HasWorkDir
        {
            get { return Directory.Exists(WorkDirPath); }
        }
        /// <summary>
        /// 项目输出文件夹
        /// </summary>
        public string SourceDirPath
        {
            get { return sourceDir.FullName; }
        }
        /// <summary>
        /// 反编译输出的JAVA路径
        /// </summary>
        public string JavaDirPath
        {
            get { return javaDir.FullName; }
        }
        /// <summary>
        /// 项目输出文件夹是否存在
        /// </summary>
        public bool HasSourceDir
        {
            get { return Directory.Exists(SourceDirPath); }
        }
        /// <summary>
        /// 项目输出的Java源文件夹是否存在
        /// </summary>
        public bool HasJavaDir
        {
            get { return Directory.Exists(this.JavaDirPath); }
        }

        /// <summary>
        /// 将Smali文件映射为对应的Java或Class文件
        /// </summary>
        /// <param name="entry">具体的文件</param>
        /// <returns>返回对应的文件，不存在时返回null</returns>
        public string FindCompiledOutput(FileEntry entry)
        {
            // Only files of the SMALI kind are mapped. Directories, unknown entries and other
            // kinds give null.
            if (entry.FileType == EntryKind.File) {
                switch (entry.FileStructType) {
                    case FileKind.SMALI: {
                        string outputPath;
                        FileInfo fi = new FileInfo(entry.Path);

                        DirectoryInfo di = new DirectoryInfo(Path.Combine(WorkDirPath, "smali"));
                        //此处需要转化为对应目录
                        bool isJava = AppSession.UseJavaOutput && this.HasJavaDir;
                        // Replaces the "<Work>\smali" prefix with the Java or source directory,
                        // e.g. "...\Work\com.a.b\smali\x\Y.smali" becomes
                        // "...\Workjava\com.a.b\x\Y.smali". Replace is case-sensitive, so a path
                        // outside that prefix keeps its place and will normally fail the
                        // File.Exists check.
                        outputPath = fi.FullName.Replace(di.FullName, isJava ? (this.JavaDirPath) : (this.SourceDirPath));
                        // FileHelper.GetPathWithoutExtension's result gets ".java" or ".class" appended, and
                        // null is returned when that file does not exist.
                        outputPath = FileHelper.GetPathWithoutExtension(outputPath) + (isJava ? ".java" : ".class");
                        if (!File.Exists(outputPath)) return null;
                        return outputPath;
                    }
                    default:
                        return null;
                }
            }
            return null;
        }
    }
}
