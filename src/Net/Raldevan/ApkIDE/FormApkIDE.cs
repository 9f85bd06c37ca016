using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Properties;
using SkinSharp;

namespace Net.Raldevan.ApkIDE
{
    public class FormApkIDE : Form
    {
        /// <summary>
        /// Shown by the constructor before the controls are built, and hidden, disposed and set to
        /// null at the end of FormApkIDE_Load.
        /// </summary>
        private SplashForm splashForm;

        /// <summary>
        /// Created in LoadSkins. SkinMenuItem_Click and miEnableAreoSkin_Click both call into it,
        /// so they depend on LoadSkins having reached that line.
        /// </summary>
        private SkinH_Net skinEngine;

        /// <summary>
        /// Null until a skin is first chosen. SkinMenuItem_Click unchecks the old item before it
        /// stores the new one, so at most one skin item is checked.
        /// </summary>
        private ToolStripMenuItem selectedSkinItem;

        /// <summary>
        /// Starts at -1 so that the first adTimer_Tick increments it to 0 and shows the first
        /// entry.
        /// </summary>
        private int adIndex;

        /// <summary>
        /// Filled by LoadAds on the thread started in Load, and read by adTimer_Tick on the UI
        /// thread.
        /// </summary>
        private List<RegexEntry> adItems;

        /// <summary>
        /// Set by LoadLanguages to the item whose file name equals the saved language. Load then
        /// clicks it so the language is applied after every dynamic menu item exists.
        /// </summary>
        private ToolStripMenuItem selectedLanguageItem;

        /// <summary>
        /// Created on the first Add Framework click and then reused, so later dialogs keep the same
        /// filter and RestoreDirectory setting.
        /// </summary>
        private OpenFileDialog frameworkFileDialog;

        private MenuStrip msMenus;

        private ToolStripMenuItem meuProject;

        private ToolStripMenuItem meuADB;

        private ToolStripMenuItem meuView;

        private ToolStripMenuItem meuTools;

        private ToolStripMenuItem meuSkin;

        private ToolStripMenuItem miEnableAreoSkin;

        private ToolStripSeparator toolStripMenuItem1;

        private ToolStripMenuItem meuReferences;

        private ToolStripMenuItem meuHelp;

        private StatusStrip statusStrip1;

        private ToolStripProgressBar spbProgress;

        private ToolStrip miniToolStrip;

        private TabPage tabPage1;

        private TabPage tabPage2;

        private OpenFileDialog openApkFileDialog;

        private TabPage tabPage4;

        private ToolStripContainer tscToolbars;

        private BSE.Windows.Forms.Splitter splitter3;

        private BSE.Windows.Forms.Panel pnlInAndOut;

        private TabControl tabInAndOut;

        private TabPage tpOutput;

        private TabPage tpSearchResult;

        private TabPage tpCommand;

        private BSE.Windows.Forms.Splitter splitter1;

        private BSE.Windows.Forms.Splitter splitter2;

        private BSE.Windows.Forms.Panel pnlSearchReplace;

        private BSE.Windows.Forms.Panel pnlProject;

        private ToolStrip tbrMain;

        private ToolStripButton tbtnOpenProject;

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripButton tbtnCompile;

        private ToolStripButton tbtnInstallApk;

        private ToolStripButton tbtnGetCompiledApk;

        private SearchPane pnSearch;

        private CommandPane pnCommand;

        private ProjectPane pnProject;

        private SearchResultPane pnSearchResult;

        private ToolStripMenuItem miViewToolbar;

        private ToolStripSeparator toolStripMenuItem2;

        private ToolStripMenuItem miViewProjectPane;

        private ToolStripMenuItem miViewStatusBar;

        private ToolStripMenuItem miViewInAndOutputPane;

        private ToolStripMenuItem miSearchReplacePane;

        private ToolStripMenuItem miOpenProject;

        private ToolStripMenuItem meuBuild;

        private ToolStripMenuItem miCompile;

        private ToolStripMenuItem miSDKConfig;

        private ToolStripMenuItem miHelp;

        private ToolStripMenuItem miStart;

        private ToolStripSeparator toolStripMenuItem5;

        private ToolStripMenuItem miReportBug;

        private ToolStripSeparator toolStripMenuItem6;

        private ToolStripMenuItem miUpdate;

        private ToolStripMenuItem miUpdateApkIDE;

        private ToolStripSeparator toolStripMenuItem3;

        private ToolStripMenuItem miUpdateApkTool;

        private ToolStripMenuItem miUpdateDex2jar;

        private ToolStripMenuItem miUpdateJdGui;

        private ToolStripSeparator toolStripMenuItem4;

        private ToolStripMenuItem miHomeSite;

        private ToolStripMenuItem miAbout;

        private ToolStripSeparator toolStripMenuItem7;

        private ToolStripMenuItem miGetCompiledApk;

        private ToolStripMenuItem miCreateAppQRCode;

        private OutputPane pnOutput;

        private ToolStripSeparator toolStripMenuItem8;

        private ToolStripMenuItem miFrameworks;

        private ToolStripMenuItem miInstallApk;

        private EditorPane pnEditor;

        private ToolStripSeparator toolStripMenuItem9;

        private ToolStripMenuItem miAdbLogcat;

        private ToolStripMenuItem miAdbShell;

        private ToolStripSeparator toolStripMenuItem10;

        private ToolStripMenuItem miStartAVDManager;

        private ToolStripMenuItem miStartSDKManager;

        private ToolStripSeparator toolStripMenuItem11;

        private ToolStripMenuItem miRestartAdb;

        private ToolStripMenuItem miCancelCompile;

        private ToolStripMenuItem miIngoreCompileError;

        private ToolStripMenuItem miWeibo;

        private ToolStripStatusLabel toolStripStatusLabel1;

        private ToolStripStatusLabel tlblAd;

        private ToolStripMenuItem miAddFramework;

        private ToolStripSeparator toolStripMenuItem12;

        private ToolStrip tbrHelp;

        private ToolStripButton tbtnWeibo;

        private ToolStripButton tbtnHomeSite;

        private ToolStripButton tbtnReportBug;

        private ToolStripButton tbtnHelp;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripSeparator toolStripMenuItem13;

        private ToolStripMenuItem miLanguages;

        private System.Windows.Forms.Timer adTimer;

        private IContainer components;

        private ToolStripMenuItem miAndroidDdms;

        private ToolStripMenuItem miQRCodeBuilder;

        private ToolStripSeparator toolStripMenuItem14;

        private ToolStripSeparator toolStripMenuItem15;

        private ToolStripSeparator toolStripMenuItem16;

        private ToolStripMenuItem miProjectsCleanup;

        private ToolStripMenuItem miRecentApks;

        private ToolStripMenuItem miOpenProjectsDirectory;

        private ToolStripMenuItem miUninstallApk;

        private ToolStripMenuItem miAdbLogcatApp;

        /// <summary>
        /// Path given at start-up. FormApkIDE_Shown opens it only when it is non-empty and the file
        /// exists.
        /// </summary>
        private string initialFile;

        public FormApkIDE()
        {
            // -1 means no status-bar entry has been shown yet. See adTimer_Tick.
            this.adIndex = -1;
            this.adItems = new List<RegexEntry>();
            this.splashForm = new SplashForm();
            this.splashForm.Show();
            this.InitializeComponent();
            // The start page is rewritten before AppSession.Initialize runs, so miStart_Click in
            // Load finds the file already present.
            this.WriteStartPage(true);
            AppSession.Initialize();
            // When the window gains focus, watching is switched off and open editors are reloaded.
            // When it loses focus, watching is switched back on. OnReplaceCompleted applies the
            // same focus rule after a replace.
            Activated += delegate(object sender, EventArgs e)
                { AppSession.OpenFiles.IsWatching = false; AppSession.ReloadOpenEditors(); };
            Deactivate += delegate(object sender, EventArgs e)
                { AppSession.OpenFiles.IsWatching = true; };
            FormClosed += delegate(object sender, FormClosedEventArgs e)
                { AppSession.StopWatchingFiles(); };
        }

        public string InitialFile
        {
            // The getter is private, and FormApkIDE_Shown is its only reader.
            private get { return this.initialFile; }
            set { this.initialFile = value; }
        }

        /// <summary>
        /// Applies the skin whose file path is stored in the item's Tag. The same path is saved as
        /// SkinName, which is the string LoadSkins compares against on the next start.
        /// </summary>
        private void SkinMenuItem_Click(object sender, EventArgs e)
        {
            if (this.selectedSkinItem != null)
            {
                this.selectedSkinItem.Checked = false;
            }
            this.selectedSkinItem = (ToolStripMenuItem) sender;
            // The Tag holds the path in the form Directory.GetFiles returned it, relative to the
            // "Skin" folder, and it is passed to AttachEx together with an empty string.
            this.skinEngine.AttachEx(this.selectedSkinItem.Tag.ToString(), string.Empty);
            this.selectedSkinItem.Checked = true;
            AppSession.Settings.SkinEnabled = true;
            AppSession.Settings.SkinName = this.selectedSkinItem.Tag.ToString();
        }

        /// <summary>
        /// Adds one menu item for each *.she file in the relative "Skin" folder and reapplies the
        /// saved skin by clicking its item. Errors from a single item are swallowed. If the folder
        /// cannot be listed, the outer catch skips both the skin items and the Aero restore.
        /// </summary>
        private void LoadSkins()
        {
            try
            {
                // The Aero toggle is wired here, not in InitializeComponent, so its Click handler
                // exists only once LoadSkins has started.
                this.miEnableAreoSkin.Click += this.miEnableAreoSkin_Click;
                this.skinEngine = new SkinH_Net();
                string[] files = Directory.GetFiles("Skin", "*.she");
                bool skinApplied = false;
                foreach (string skinPath in files)
                {
                    string skinTitle = FileHelper.GetFileTitle(skinPath);
                    ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(skinTitle);
                    toolStripMenuItem.Tag = skinPath;
                    toolStripMenuItem.Click += SkinMenuItem_Click;
                    this.meuSkin.DropDownItems.Add(toolStripMenuItem);
                    try
                    {
                        // The match is an exact string comparison against the path form that
                        // SkinMenuItem_Click saved, and skinApplied limits the restore to one
                        // skin.
                        if (!skinApplied && AppSession.Settings.SkinEnabled &&
                            skinPath == AppSession.Settings.SkinName)
                        {
                            // PerformClick runs SkinMenuItem_Click, which attaches the skin,
                            // checks the item and saves the same SkinName again.
                            toolStripMenuItem.PerformClick();
                            skinApplied = true;
                        }
                    }
                    catch
                    {
                    }
                }
                // The item starts unchecked, so PerformClick flips it to checked. This sets
                // SkinAero back to true and calls SetAero(50).
                if (AppSession.Settings.SkinAero)
                {
                    this.miEnableAreoSkin.PerformClick();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flips the check mark and stores the new state. SetAero receives 50 when Aero is on and 0
        /// when it is off.
        /// </summary>
        private void miEnableAreoSkin_Click(object sender, EventArgs e)
        {
            this.miEnableAreoSkin.Checked = !this.miEnableAreoSkin.Checked;
            AppSession.Settings.SkinAero = this.miEnableAreoSkin.Checked;
            if (AppSession.Settings.SkinAero)
            {
                this.skinEngine.SetAero(50);
            }
            else
            {
                this.skinEngine.SetAero(0);
            }
        }

        /// <summary>
        /// The start-up order matters. LogPanel gets the output box before the loaders run, so they
        /// can log. MainLayout is filled before its SearchView events are subscribed and before
        /// MainLayout.Editor.Toolbar is joined. The language item is clicked only after all dynamic
        /// menus exist.
        /// </summary>
        private void FormApkIDE_Load(object sender, EventArgs e)
        {
            this.InitializeFileIcons();
            LogPanel.LogTextBox = this.pnOutput.OutputTextBox;
            this.LoadSkins();
            this.LoadReferences();
            this.LoadLanguages();
            MainLayout.ProgressBar = this.spbProgress;
            MainLayout.SearchView = this.pnSearch;
            MainLayout.SearchResults = this.pnSearchResult;
            MainLayout.ProjectExplorer = this.pnProject;
            MainLayout.Tabs = this.tabInAndOut;
            MainLayout.Editor = this.pnEditor;
            MainLayout.SearchView.SearchStarting += OnSearchStarting;
            MainLayout.SearchView.SearchCompleted += OnSearchCompleted;
            MainLayout.SearchView.ReplaceStarting += OnReplaceStarting;
            MainLayout.SearchView.ReplaceCompleted += OnReplaceCompleted;
            // The designer-placed toolbars are removed and then rejoined together with the
            // editor's toolbar, all into row 0 of the top panel.
            this.tscToolbars.TopToolStripPanel.Controls.Clear();
            this.tscToolbars.TopToolStripPanel.Join(this.tbrHelp, 0);
            this.tscToolbars.TopToolStripPanel.Join(MainLayout.Editor.Toolbar, 0);
            this.tscToolbars.TopToolStripPanel.Join(this.tbrMain, 0);
            // The editor supplies its own Edit menu, which is inserted at index 1, right after
            // Project, so Build and the later menus shift one place to the right.
            this.msMenus.Items.Insert(1, MainLayout.Editor.EditMenuItem);
            // Clicking Start rewrites the start page and opens it in the editor if it is not open
            // yet.
            this.miStart.PerformClick();
            if (this.selectedLanguageItem != null)
            {
                this.selectedLanguageItem.PerformClick();
            }
            // With no Java path, or one where HasJdkInstalled fails, the options dialog opens
            // modally while the form is still loading.
            if (string.IsNullOrEmpty(AppSession.JavaSdkPath) || !AppUtilities.HasJdkInstalled(AppSession.JavaSdkPath))
            {
                this.miSDKConfig.PerformClick();
            }
            this.LoadCleanupMenu();
            this.LoadRecentApks();
            this.pnlSearchReplace.DoubleClick += this.pnlSearchReplace_DoubleClick;
            this.pnlProject.DoubleClick += this.pnlProject_DoubleClick;
            this.pnlInAndOut.DoubleClick += this.pnlInAndOut_DoubleClick;
            // LoadAds runs on its own thread so that the AppInfoService calls do not hold up Load.
            // The timer set up next shows the entries every 10000 ms, the interval set in
            // InitializeComponent.
            new Thread(LoadAds).Start();
            this.adTimer.Tick += this.adTimer_Tick;
            this.adTimer.Enabled = true;
            Text = Text + " " + Application.ProductVersion;
            // The NoIconImage resource is written to NoIconPath only when no file is there yet.
            if (!File.Exists(AppSession.NoIconPath))
            {
                Resources.NoIconImage.Save(AppSession.NoIconPath);
            }
            // DragEnter accepts any drag with the Link effect. FormApkIDE_DragDrop then decides
            // whether anything is opened.
            AllowDrop = true;
            DragDrop += FormApkIDE_DragDrop;
            DragEnter += delegate(object dragSender, DragEventArgs dragEventArgs)
                { dragEventArgs.Effect = DragDropEffects.Link; };
            this.splashForm.Hide();
            this.splashForm.Dispose();
            this.splashForm = null;
        }

        /// <summary>
        /// Runs after the window is first shown, so the warnings appear over the visible form. An
        /// initial file is opened last.
        /// </summary>
        private void FormApkIDE_Shown(object sender, EventArgs e)
        {
            if (Application.StartupPath.Contains(" "))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInstallPathContainsSpaces"));
            }
            // The java.exe under the Java path and the configured ApkToolVersion are passed to
            // IsFileVersionCompatible. The warning is shown only when a Java path is set and that
            // check fails.
            if (!string.IsNullOrEmpty(AppSession.JavaSdkPath) &&
                !AppUtilities.IsFileVersionCompatible(Path.Combine(AppSession.JavaSdkPath, "bin\\java.exe"),
                    AppSession.Settings.ApkToolVersion))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipApktoolV2NeedJDK7"));
            }
            if (!string.IsNullOrEmpty(this.InitialFile) && File.Exists(this.InitialFile))
            {
                this.OpenApk(this.InitialFile);
            }
        }

        /// <summary>
        /// Adds one cleanup item for each subdirectory of the relative "Work" folder, with the
        /// DirectoryInfo in the Tag for CleanupProjectItem_Click. The list is built only here, so
        /// directories created later do not appear until the next start.
        /// </summary>
        private void LoadCleanupMenu()
        {
            foreach (DirectoryInfo directoryInfo in FileFinder.ListDirectories(new DirectoryInfo("Work"), false))
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(directoryInfo.Name,
                    Resources.DeleteImage);
                toolStripMenuItem.ToolTipText = directoryInfo.FullName;
                toolStripMenuItem.Tag = directoryInfo;
                toolStripMenuItem.Click += CleanupProjectItem_Click;
                this.miProjectsCleanup.DropDownItems.Add(toolStripMenuItem);
            }
        }

        /// <summary>
        /// Paths whose files no longer exist stay in the settings list but get no menu item.
        /// </summary>
        private void LoadRecentApks()
        {
            foreach (string apkPath in AppSession.Settings.RecentApks)
            {
                if (File.Exists(apkPath))
                {
                    // skipIfKnown is false because each path is already in RecentApks and still
                    // needs its menu item. append is true so the saved order is kept.
                    this.AddRecentApk(apkPath, false, true);
                }
            }
        }

        /// <summary>
        /// The Tag holds only the file name, for example "en.xml", because Settings.Language stores
        /// that form and LanguageItem_Click writes it back. The item is not checked here; the click
        /// in Load does that.
        /// </summary>
        private void LoadLanguages()
        {
            List<string> extensions = new List<string>();
            extensions.Add(".xml");
            foreach (FileInfo fileInfo in FileFinder.ListFiles(new DirectoryInfo("Langs"), false, extensions))
            {
                ToolStripMenuItem toolStripMenuItem =
                    new ToolStripMenuItem(FileHelper.GetFileTitle(fileInfo.FullName));
                toolStripMenuItem.Tag = fileInfo.Name;
                toolStripMenuItem.Click += LanguageItem_Click;
                this.miLanguages.DropDownItems.Add(toolStripMenuItem);
                if (AppSession.Settings.Language == fileInfo.Name)
                {
                    this.selectedLanguageItem = toolStripMenuItem;
                }
            }
        }

        /// <summary>
        /// One item for each file that FileFinder.ListFiles returns with a null extension list. A
        /// click passes the item's full path to FileHelper.ExecuteFile.
        /// </summary>
        private void LoadReferences()
        {
            foreach (FileInfo fileInfo in FileFinder.ListFiles(new DirectoryInfo("Reference"), false, null))
            {
                ToolStripMenuItem toolStripMenuItem =
                    new ToolStripMenuItem(FileHelper.GetFileTitle(fileInfo.FullName));
                toolStripMenuItem.Tag = fileInfo.FullName;
                toolStripMenuItem.Click += delegate(object sender, EventArgs e)
                {
                    ToolStripMenuItem clickedItem = sender as ToolStripMenuItem;
                    FileHelper.ExecuteFile(clickedItem.Tag.ToString());
                };
                this.meuReferences.DropDownItems.Add(toolStripMenuItem);
            }
        }

        /// <summary>
        /// Maps each FileKind to an icon index for FileNode.SetIconMap, with 2 passed as the second
        /// argument: APK 0, Directory 1, Unknown and the text kinds 2, images 3, libraries 4, SMALI
        /// 5, audio 6. Dictionary.Add throws on a duplicate key, so listing one kind in two groups
        /// would throw an ArgumentException during Load.
        /// </summary>
        private void InitializeFileIcons()
        {
            Dictionary<FileKind, int> dictionary = new Dictionary<FileKind, int>();
            dictionary.Add(FileKind.Directory, 1);
            dictionary.Add(FileKind.Unknown, 2);
            dictionary.Add(FileKind.APK, 0);
            FileKind[] array = new FileKind[]
            {
                FileKind.BMP,
                FileKind.GIF,
                FileKind.ICO,
                FileKind.JPEG,
                FileKind.JPG,
                FileKind.PNG
            };
            foreach (FileKind kind in array)
            {
                dictionary.Add(kind, 3);
            }
            array = new FileKind[]
            {
                FileKind.MP3,
                FileKind.WAV,
                FileKind.MID
            };
            foreach (FileKind kind in array)
            {
                dictionary.Add(kind, 6);
            }
            array = new FileKind[]
            {
                FileKind.TXT,
                FileKind.XML,
                FileKind.HTM,
                FileKind.HTML
            };
            foreach (FileKind kind in array)
            {
                dictionary.Add(kind, 2);
            }
            array = new FileKind[]
            {
                FileKind.DLL,
                FileKind.LIB,
                FileKind.SO
            };
            foreach (FileKind kind in array)
            {
                dictionary.Add(kind, 4);
            }
            dictionary.Add(FileKind.SMALI, 5);
            FileNode.SetIconMap(dictionary, 2);
        }

        private void DisableProjectActions()
        {
            MainLayout.SearchView.SearchButtonsEnabled = false;
            this.tbtnCompile.Enabled = false;
            this.tbtnOpenProject.Enabled = false;
        }

        /// <summary>
        /// Counterpart of DisableProjectActions. It turns on Open and Compile even if no project
        /// was open before the search.
        /// </summary>
        private void EnableProjectActions()
        {
            MainLayout.SearchView.SearchButtonsEnabled = true;
            this.tbtnCompile.Enabled = true;
            this.tbtnOpenProject.Enabled = true;
        }

        /// <summary>
        /// Shared by the Open toolbar button and the Open menu item. Without a Java path the user
        /// is sent to the options dialog instead of the file dialog.
        /// </summary>
        private void tbtnOpenProject_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(AppSession.JavaSdkPath))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipConfigSDKFirst"));
                this.miSDKConfig.PerformClick();
            }
            else if (this.openApkFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = this.openApkFileDialog.FileName;
                // The check runs on the name returned by FileHelper.GetFileTitle. A rejected name
                // shows an error and opens nothing.
                if (!FileHelper.IsValidFileName(FileHelper.GetFileTitle(fileName)))
                {
                    MessageBoxHelper.ShowAlert(this, LanguageStrings.GetString("sTipInvalidApkFileName"),
                        LanguageStrings.GetString("sTipError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Editors.CloseAllTabs is called before any new APK is opened.
                    MainLayout.Editor.Editors.CloseAllTabs();
                    this.OpenApk(fileName);
                    // skipIfKnown is true, so reopening a path already in the recent list adds no
                    // second menu item. A new path goes to the top.
                    this.AddRecentApk(fileName, true);
                }
            }
        }

        /// <summary>
        /// Three cases. A known path with skipIfKnown returns at once. A known path without it gets
        /// only a menu item, which is the start-up case. An unknown path is saved and then gets an
        /// item. Items are created only while the drop-down has 10 or fewer, so it stops at 11
        /// entries while the settings list keeps growing.
        /// </summary>
        private void AddRecentApk(string apkPath, bool skipIfKnown = true, bool append = false)
        {
            if (AppSession.Settings.RecentApks.Contains(apkPath))
            {
                if (skipIfKnown)
                {
                    return;
                }
            }
            else
            {
                AppSession.Settings.RecentApks.Add(apkPath);
            }
            if (this.miRecentApks.DropDownItems.Count <= 10)
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(apkPath);
                toolStripMenuItem.Click += delegate(object sender, EventArgs e)
                {
                    this.meuProject.Enabled = false;
                    MainLayout.Editor.Editors.CloseAllTabs();
                    this.OpenApk(toolStripMenuItem.Text);
                };
                // Newly opened APKs go to the top. Start-up items are appended in saved order.
                if (!append)
                {
                    this.miRecentApks.DropDownItems.Insert(0, toolStripMenuItem);
                }
                else
                {
                    this.miRecentApks.DropDownItems.Add(toolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// Switches to the Output tab (index 0) and enables Cancel. It then hands the worker the
        /// progress bar, the finish callback, the workspace paths, the framework list and the
        /// signing settings. OnCompileFinished undoes the disabling.
        /// </summary>
        private void CompileProject()
        {
            this.DisableProjectActions();
            this.miCancelCompile.Enabled = true;
            this.tabInAndOut.SelectedIndex = 0;
            new ApkBuildWorker(this.spbProgress, OnCompileFinished, AppSession.openedWorkspace.WorkDirPath,
                    AppSession.openedWorkspace.RebuiltApkPath, this.GetFrameworkPaths())
                {
                    UseJarsigner = AppSession.Settings.UseJarsigner,
                    KeystorePath = AppSession.Settings.KeystoreFile,
                    StorePassword = AppSession.Settings.KeystorePassword,
                    KeyAlias = AppSession.Settings.KeyAlias,
                    KeyPassword = AppSession.Settings.KeyPassword
                }.Start();
        }

        /// <summary>
        /// An APK whose load throws or yields an empty PackageName is rejected with a message, and
        /// the previous workspace stays in place. Otherwise the log is cleared, the old watchers
        /// stop, and a new workspace replaces AppSession.openedWorkspace before the project pane is
        /// pointed at it.
        /// </summary>
        private void OpenApk(string apkPath)
        {
            ApkInfo apkInfo = new ApkInfo(apkPath);
            try
            {
                ApkLoader.Load(apkInfo);
                if (string.IsNullOrEmpty(apkInfo.PackageName))
                {
                    MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipErrorInfo") +
                                                 LanguageStrings.GetString("sNotApkFile"));
                    this.meuProject.Enabled = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipErrorInfo") + ex.Message);
                this.meuProject.Enabled = true;
                return;
            }
            LogPanel.ClearLog();
            // The previous project's watchers stop before the workspace is replaced.
            // LoadProjectFiles adds watchers for the new one.
            AppSession.OpenFiles.StopWatchers();
            AppSession.openedWorkspace = new ApkWorkspace(apkInfo);
            this.pnProject.SetWorkspace(AppSession.openedWorkspace);
            if (AppSession.openedWorkspace.HasWorkDir)
            {
                string message = string.Format(LanguageStrings.GetString("sAskWorkdirExists"),
                    AppSession.openedWorkspace.WorkDirPath);
                if (MessageBoxHelper.ShowAlert(this, message,
                    LanguageStrings.GetString("sTipWorkdirExists"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.pnProject.LoadTree();
                    this.pnProject.ShowProjectInfo();
                    this.tbtnCompile.Enabled = true;
                    MainLayout.SearchView.SearchButtonsEnabled = true;
                    // Install and Get Compiled APK depend only on whether the rebuilt APK file
                    // exists from an earlier build.
                    this.tbtnInstallApk.Enabled = this.tbtnGetCompiledApk.Enabled =
                        File.Exists(AppSession.openedWorkspace.RebuiltApkPath);
                    this.LoadProjectFiles();
                    this.meuProject.Enabled = true;
                    return;
                }
            }
            this.DecompileApk();
        }

        private void DecompileApk()
        {
            this.DisableProjectActions();
            this.tabInAndOut.SelectedIndex = 0;
            DecompileWorker task = new DecompileWorker(this.spbProgress,
                OnDecompileFinished,
                AppSession.openedWorkspace.ParentApk.ApkPath,
                AppSession.openedWorkspace.WorkDirPath,
                AppSession.openedWorkspace.SourceDirPath,
                this.GetFrameworkPaths(),
                AppSession.Settings.JavaDecompilerUseJad ? AppSession.openedWorkspace.JavaDirPath : null);
            task.Start();
        }

        /// <summary>
        /// Adds two watchers on the work directory, one for *.smali and one for *.xml, each with
        /// the flags true and false. OpenApk stops the earlier watchers before this runs again.
        /// </summary>
        private void LoadProjectFiles()
        {
            AppSession.OpenFiles.AddWatcher(AppSession.openedWorkspace.WorkDirPath, "*.smali", true, false);
            AppSession.OpenFiles.AddWatcher(AppSession.openedWorkspace.WorkDirPath, "*.xml", true, false);
        }

        /// <summary>
        /// The Frameworks drop-down also holds the Add item and a separator. Only menu items whose
        /// Tag is a FileInfo count, so those two are skipped. Paths come out in the order they were
        /// added, and the result is an empty list when none were added.
        /// </summary>
        private List<string> GetFrameworkPaths()
        {
            List<string> paths = new List<string>();
            foreach (ToolStripItem toolStripItem in this.miFrameworks.DropDownItems)
            {
                if (toolStripItem is ToolStripMenuItem && toolStripItem.Tag is FileInfo)
                {
                    paths.Add((toolStripItem.Tag as FileInfo).FullName);
                }
            }
            return paths;
        }

        private void tbtnCompile_Click(object sender, EventArgs e)
        {
            this.CompileProject();
        }

        /// <summary>
        /// The panel caption follows the selected tab's text, for example "Command" when tab 2 is
        /// selected.
        /// </summary>
        private void tabInAndOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.pnlInAndOut.Text = this.tabInAndOut.SelectedTab.Text;
        }

        /// <summary>
        /// Shared by the five View items. The check mark is flipped first and then applied to the
        /// matching toolbar panel, pane or status bar. meuView_DropDownOpening resyncs the marks,
        /// so the flip starts from the real state.
        /// </summary>
        private void miSearchReplacePane_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            toolStripMenuItem.Checked = !toolStripMenuItem.Checked;
            if (toolStripMenuItem == this.miViewToolbar)
            {
                this.tscToolbars.TopToolStripPanel.Visible = toolStripMenuItem.Checked;
                return;
            }
            if (toolStripMenuItem == this.miViewProjectPane)
            {
                this.pnlProject.Expand = toolStripMenuItem.Checked;
                return;
            }
            if (toolStripMenuItem == this.miViewInAndOutputPane)
            {
                this.pnlInAndOut.Expand = toolStripMenuItem.Checked;
                return;
            }
            if (toolStripMenuItem == this.miSearchReplacePane)
            {
                this.pnlSearchReplace.Expand = toolStripMenuItem.Checked;
                return;
            }
            if (toolStripMenuItem == this.miViewStatusBar)
            {
                this.statusStrip1.Visible = toolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Called each time the View menu opens, so panes collapsed through their captions or by
        /// double-click still show the right check marks.
        /// </summary>
        private void meuView_DropDownOpening(object sender, EventArgs e)
        {
            this.miViewToolbar.Checked = this.tbrMain.Visible;
            this.miViewProjectPane.Checked = this.pnlProject.Expand;
            this.miViewInAndOutputPane.Checked = this.pnlInAndOut.Expand;
            this.miSearchReplacePane.Checked = this.pnlSearchReplace.Expand;
            this.miViewStatusBar.Checked = this.statusStrip1.Visible;
        }

        /// <summary>
        /// Also reached through PerformClick from Load and from the Open handler when no Java path
        /// is set.
        /// </summary>
        private void miSDKConfig_Click(object sender, EventArgs e)
        {
            new OptionsDialog().ShowDialog(this);
        }

        /// <summary>
        /// The SDK, AVD and ddms items are enabled only when AndroidSdkPath is set, because their
        /// paths are built from it.
        /// </summary>
        private void meuTools_DropDownOpening(object sender, EventArgs e)
        {
            this.miStartSDKManager.Enabled = this.miStartAVDManager.Enabled =
                this.miAndroidDdms.Enabled = !string.IsNullOrEmpty(AppSession.AndroidSdkPath);
        }

        /// <summary>
        /// Shared by three Tools items. Each branch builds its launcher path under AndroidSdkPath
        /// and runs it.
        /// </summary>
        private void miAndroidDdms_Click(object sender, EventArgs e)
        {
            if (sender == this.miStartAVDManager)
            {
                string avdManagerPath = Path.Combine(AppSession.AndroidSdkPath, "AVD Manager.exe");
                FileHelper.ExecuteFile(avdManagerPath);
                return;
            }
            if (sender == this.miStartSDKManager)
            {
                string sdkManagerPath = Path.Combine(AppSession.AndroidSdkPath, "SDK Manager.exe");
                FileHelper.ExecuteFile(sdkManagerPath);
                return;
            }
            if (sender == this.miAndroidDdms)
            {
                string ddmsPath = Path.Combine(AppSession.AndroidSdkPath, "tools\\ddms.bat");
                FileHelper.ExecuteFile(ddmsPath);
            }
        }

        /// <summary>
        /// Modeless, so the builder can stay open beside the main window.
        /// </summary>
        private void miQRCodeBuilder_Click(object sender, EventArgs e)
        {
            new QRCodeBuilderDialog
            {
                Icon = this.Icon
            }.Show();
        }

        /// <summary>
        /// The saved search and replace logs are cleared before refilling, so each save holds
        /// exactly the panes' current histories. The timer stops first so no tick runs during
        /// shutdown.
        /// </summary>
        private void FormApkIDE_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.adTimer.Enabled = false;
            AppSession.Settings.SearchLog.Clear();
            AppSession.Settings.SearchLog.AddRange(MainLayout.SearchView.GetSearchHistory());
            AppSession.Settings.ReplaceLog.Clear();
            AppSession.Settings.ReplaceLog.AddRange(MainLayout.SearchView.GetReplaceHistory());
            AppSession.Settings.Save();
        }

        /// <summary>
        /// True only for a non-empty string made entirely of ASCII letters, digits, underscores and
        /// dots. For example, "com.example.app" passes, while "a b" or a name containing a quote or
        /// a semicolon fails. It guards every package name that is formatted into an adb command.
        /// </summary>
        private static bool IsSafePackageName(string packageName)
        {
            return !string.IsNullOrEmpty(packageName) && Regex.IsMatch(packageName, "^[A-Za-z0-9_.]+$");
        }

        /// <summary>
        /// Shared by the Install toolbar button and the six ADB menu items. It first selects the
        /// Command tab (index 2) and then sends the matching adb lines through pnCommand.Commander.
        /// Each sender matches at most one branch.
        /// </summary>
        private void tbtnInstallApk_Click(object sender, EventArgs e)
        {
            this.tabInAndOut.SelectedIndex = 2;
            if (sender == this.miInstallApk || sender == this.tbtnInstallApk)
            {
                // Install runs only when a workspace is open and its rebuilt APK exists. The path
                // is quoted and -r is passed to adb install.
                if (AppSession.openedWorkspace != null &&
                    !string.IsNullOrEmpty(AppSession.openedWorkspace.RebuiltApkPath) &&
                    File.Exists(AppSession.openedWorkspace.RebuiltApkPath))
                {
                    string[] commands = new string[]
                    {
                        string.Format("adb install -r \"{0}\"", AppSession.openedWorkspace.RebuiltApkPath)
                    };
                    foreach (string command in commands)
                    {
                        this.pnCommand.Commander.SendCommand(command, Color.White, true);
                    }
                }
            }
            if (sender == this.miUninstallApk)
            {
                string packageName = AppSession.openedWorkspace.ParentApk.PackageName;
                // If the name fails IsSafePackageName, nothing is sent.
                if (IsSafePackageName(packageName))
                {
                    this.pnCommand.Commander.SendCommand(
                        string.Format("adb uninstall \"{0}\"", packageName), Color.White, true);
                }
            }
            if (sender == this.miAdbLogcat)
            {
                this.pnCommand.Commander.SendCommand("adb logcat", Color.White, true);
            }
            if (sender == this.miAdbLogcatApp)
            {
                string packageName = AppSession.openedWorkspace.ParentApk.PackageName;
                if (IsSafePackageName(packageName))
                {
                    // The filter prints Info-level and higher for the tag equal to the package
                    // name and silences every other tag (*:S). -d sends the command to a
                    // USB-connected device.
                    this.pnCommand.Commander.SendCommand(
                        string.Format("adb -d logcat {0}:I *:S", packageName), Color.White, true);
                }
            }
            if (sender == this.miAdbShell)
            {
                this.pnCommand.Commander.SendCommand("adb shell", Color.White, true);
            }
            if (sender == this.miRestartAdb)
            {
                // These three lines are sent in this order: stop the server, start it again, then
                // remount.
                string[] commands = new[]
                {
                    "adb kill-server",
                    "adb start-server",
                    "adb remount"
                };
                foreach (string command in commands)
                {
                    this.pnCommand.Commander.SendCommand(command, Color.White, true);
                }
            }
        }

        /// <summary>
        /// Shared by the toolbar button and the Build menu item.
        /// </summary>
        private void tbtnGetCompiledApk_Click(object sender, EventArgs e)
        {
            FileHelper.OpenContainingFolder(AppSession.openedWorkspace.RebuiltApkPath);
        }

        /// <summary>
        /// The icon is shown only when a workspace is open and the APK's IconPath is non-empty. The
        /// label texts come from the current language.
        /// </summary>
        private void miCreateAppQRCode_Click(object sender, EventArgs e)
        {
            QRCodeBuilderDialog qrcodeBuilderDialog = new QRCodeBuilderDialog();
            if (AppSession.openedWorkspace != null &&
                !string.IsNullOrEmpty(AppSession.openedWorkspace.ParentApk.IconPath))
            {
                // The icon path is the work directory joined with IconPath.
                qrcodeBuilderDialog.SetImageIconPath(Path.Combine(AppSession.openedWorkspace.WorkDirPath,
                                             AppSession.openedWorkspace.ParentApk.IconPath));
            }
            qrcodeBuilderDialog.ImageIconLabelText = LanguageStrings.GetString("sTipAppIconInfo");
            qrcodeBuilderDialog.MessageLabelText = LanguageStrings.GetString("sTipAppDownlinkInfo");
            qrcodeBuilderDialog.Icon = this.Icon;
            qrcodeBuilderDialog.Show();
        }

        /// <summary>
        /// Install and Uninstall follow the Get Compiled APK button, which is enabled when a
        /// rebuilt APK exists or the last compile succeeded.
        /// </summary>
        private void meuADB_DropDownOpening(object sender, EventArgs e)
        {
            this.miInstallApk.Enabled = this.miUninstallApk.Enabled =
                this.tbtnGetCompiledApk.Enabled;
            this.miAdbLogcatApp.Enabled = AppSession.openedWorkspace != null &&
                                          AppSession.openedWorkspace.ParentApk != null;
        }

        /// <summary>
        /// The Build items copy the toolbar's current states each time the menu opens, so the two
        /// never disagree. The QR item needs only an open workspace.
        /// </summary>
        private void meuBuild_DropDownOpening(object sender, EventArgs e)
        {
            this.miCompile.Enabled = this.tbtnCompile.Enabled;
            this.miGetCompiledApk.Enabled = this.tbtnGetCompiledApk.Enabled;
            this.miCreateAppQRCode.Enabled = AppSession.openedWorkspace != null;
        }

        private void miCancelCompile_Click(object sender, EventArgs e)
        {
            // Cancelling only acts when CompileRunner is set and its HasExited is false. CompileRunner
            // is set to null afterwards, so a second click does nothing.
            if (AppSession.CompileRunner != null && !AppSession.CompileRunner.HasExited)
            {
                AppSession.CompileRunner.Cancel();
                AppSession.CompileRunner = null;
                this.EnableProjectActions();
                // The progress bar is reset to 0 because the cancelled worker's finish callback is
                // not relied on here.
                this.spbProgress.Value = 0;
                this.miCancelCompile.Enabled = false;
                LogPanel.AppendLog(LanguageStrings.GetString("sCancelCompiling"),
                    LogPanel.LogStyle.DetailLine);
            }
        }

        /// <summary>
        /// AppSession.IgnoreCompileError is a global setting read elsewhere. The check mark is its
        /// only display here.
        /// </summary>
        private void miIngoreCompileError_Click(object sender, EventArgs e)
        {
            this.miIngoreCompileError.Checked = !this.miIngoreCompileError.Checked;
            AppSession.IgnoreCompileError = this.miIngoreCompileError.Checked;
        }

        /// <summary>
        /// Shared by the three tool-update items. The tip is shown first, and then the download
        /// page for the clicked tool is opened through FileHelper.ExecuteFile.
        /// </summary>
        private void miUpdateJdGui_Click(object sender, EventArgs e)
        {
            MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipUpdateTool"));
            if (sender == this.miUpdateApkTool)
            {
                FileHelper.ExecuteFile("http://code.google.com/p/android-apktool/downloads/list");
            }
            else if (sender == this.miUpdateDex2jar)
            {
                FileHelper.ExecuteFile("http://code.google.com/p/dex2jar/downloads/list");
            }
            else if (sender == this.miUpdateJdGui)
            {
                FileHelper.ExecuteFile("http://java.decompiler.free.fr/?q=jdgui");
            }
        }

        /// <summary>
        /// Shared by the Help menu items and the help toolbar buttons, which come in pairs. Each
        /// pair opens the same Resources link. The update entry exists only in the menu.
        /// </summary>
        private void tbtnHomeSite_Click(object sender, EventArgs e)
        {
            if (sender == this.miHelp || sender == this.tbtnHelp)
            {
                FileHelper.ExecuteFile(Resources.ApkIdeHelpUrl);
            }
            else if (sender == this.miWeibo || sender == this.tbtnWeibo)
            {
                FileHelper.ExecuteFile(Resources.WeiboUrl);
            }
            else if (sender == this.miHomeSite || sender == this.tbtnHomeSite)
            {
                FileHelper.ExecuteFile(Resources.HomeSiteUrl);
            }
            else if (sender == this.miUpdateApkIDE)
            {
                FileHelper.ExecuteFile(Resources.ApkIdeDownloadUrl);
            }
            else if (sender == this.miReportBug || sender == this.tbtnReportBug)
            {
                FileHelper.ExecuteFile(Resources.ApkIdeReportBugUrl);
            }
        }

        /// <summary>
        /// Each chosen file becomes a menu item with the Delete image, and clicking that item
        /// offers to remove it. The same file can be added twice and is then passed twice by
        /// GetFrameworkPaths. The list lives only in the menu.
        /// </summary>
        private void miAddFramework_Click(object sender, EventArgs e)
        {
            if (this.frameworkFileDialog == null)
            {
                this.frameworkFileDialog = new OpenFileDialog();
                this.frameworkFileDialog.Filter = "*.apk|*.apk";
                this.frameworkFileDialog.RestoreDirectory = true;
            }
            if (this.frameworkFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = this.frameworkFileDialog.FileName;
                FileInfo info = new FileInfo(fileName);
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(info.Name);
                toolStripMenuItem.ToolTipText = info.FullName;
                toolStripMenuItem.Image = Resources.DeleteImage;
                toolStripMenuItem.Tag = info;
                toolStripMenuItem.Click += FrameworkItem_Click;
                this.miFrameworks.DropDownItems.Add(toolStripMenuItem);
            }
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            new AboutDialog().ShowDialog(this);
        }

        /// <summary>
        /// FileEntry comparison prevents a second tab for Appres\Start.java when it is already
        /// open.
        /// </summary>
        private void miStart_Click(object sender, EventArgs e)
        {
            this.WriteStartPage(true);
            FileEntry entry = new FileEntry(Path.Combine("Appres", "Start.java"));
            if (!MainLayout.Editor.Editors.ContainsFile(entry))
            {
                MainLayout.Editor.Editors.AddEditor(entry, null);
            }
        }

        /// <summary>
        /// overwrite defaults to false, but the constructor and miStart_Click both pass true.
        /// Unless the UI culture's LCID is 2052, StartEnText is written; otherwise StartChsText is
        /// written, in UTF-8 in both cases. Write errors are ignored.
        /// </summary>
        private void WriteStartPage(bool overwrite = false)
        {
            string startPagePath = Path.Combine("Appres", "Start.java");
            if (overwrite || !File.Exists(startPagePath))
            {
                if (CultureInfo.CurrentUICulture.LCID != 2052)
                {
                    try
                    {
                        FileHelper.ModifyString(startPagePath, Resources.StartEnText, Encoding.UTF8);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        FileHelper.ModifyString(startPagePath, Resources.StartChsText, Encoding.UTF8);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The Tag starts as the designer value and is replaced by each adTimer_Tick with the shown
        /// entry's Content.
        /// </summary>
        private void tlblAd_Click(object sender, EventArgs e)
        {
            FileHelper.ExecuteFile(this.tlblAd.Tag.ToString());
        }

        /// <summary>
        /// "Work" is relative to the current directory, the same folder that LoadCleanupMenu lists.
        /// </summary>
        private void miOpenProjectsDirectory_Click(object sender, EventArgs e)
        {
            FileHelper.OpenFolder("Work");
        }

        /// <summary>
        /// Builds the layout. In the content panel, pnlProject is docked left, pnlSearchReplace
        /// right, pnlInAndOut at the bottom and pnEditor fills the rest. The tabs are Output 0,
        /// Search Results 1 and Command 2, the indexes other methods select. Compile, Install, Get
        /// Compiled APK and Cancel start disabled, the app-specific logcat item starts hidden, and
        /// the status timer interval is 10000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager =
                new ComponentResourceManager(typeof(FormApkIDE));
            this.msMenus = new MenuStrip();
            this.meuProject = new ToolStripMenuItem();
            this.miOpenProject = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripSeparator();
            this.miFrameworks = new ToolStripMenuItem();
            this.miAddFramework = new ToolStripMenuItem();
            this.toolStripMenuItem12 = new ToolStripSeparator();
            this.toolStripMenuItem15 = new ToolStripSeparator();
            this.toolStripMenuItem16 = new ToolStripSeparator();
            this.miOpenProjectsDirectory = new ToolStripMenuItem();
            this.miProjectsCleanup = new ToolStripMenuItem();
            this.miRecentApks = new ToolStripMenuItem();
            this.meuBuild = new ToolStripMenuItem();
            this.miCompile = new ToolStripMenuItem();
            this.miCancelCompile = new ToolStripMenuItem();
            this.miIngoreCompileError = new ToolStripMenuItem();
            this.toolStripMenuItem7 = new ToolStripSeparator();
            this.miGetCompiledApk = new ToolStripMenuItem();
            this.miCreateAppQRCode = new ToolStripMenuItem();
            this.meuADB = new ToolStripMenuItem();
            this.miInstallApk = new ToolStripMenuItem();
            this.miUninstallApk = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripSeparator();
            this.miAdbLogcat = new ToolStripMenuItem();
            this.miAdbLogcatApp = new ToolStripMenuItem();
            this.miAdbShell = new ToolStripMenuItem();
            this.toolStripMenuItem11 = new ToolStripSeparator();
            this.miRestartAdb = new ToolStripMenuItem();
            this.meuView = new ToolStripMenuItem();
            this.miViewToolbar = new ToolStripMenuItem();
            this.miViewStatusBar = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.miViewProjectPane = new ToolStripMenuItem();
            this.miViewInAndOutputPane = new ToolStripMenuItem();
            this.miSearchReplacePane = new ToolStripMenuItem();
            this.meuTools = new ToolStripMenuItem();
            this.miSDKConfig = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripSeparator();
            this.miStartAVDManager = new ToolStripMenuItem();
            this.miStartSDKManager = new ToolStripMenuItem();
            this.toolStripMenuItem13 = new ToolStripSeparator();
            this.miAndroidDdms = new ToolStripMenuItem();
            this.miQRCodeBuilder = new ToolStripMenuItem();
            this.toolStripMenuItem14 = new ToolStripSeparator();
            this.miLanguages = new ToolStripMenuItem();
            this.meuSkin = new ToolStripMenuItem();
            this.miEnableAreoSkin = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.meuReferences = new ToolStripMenuItem();
            this.meuHelp = new ToolStripMenuItem();
            this.miHelp = new ToolStripMenuItem();
            this.miStart = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.miWeibo = new ToolStripMenuItem();
            this.miReportBug = new ToolStripMenuItem();
            this.toolStripMenuItem6 = new ToolStripSeparator();
            this.miUpdate = new ToolStripMenuItem();
            this.miUpdateApkIDE = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.miUpdateApkTool = new ToolStripMenuItem();
            this.miUpdateDex2jar = new ToolStripMenuItem();
            this.miUpdateJdGui = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.miHomeSite = new ToolStripMenuItem();
            this.miAbout = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.tlblAd = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.spbProgress = new ToolStripProgressBar();
            this.miniToolStrip = new ToolStrip();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.openApkFileDialog = new OpenFileDialog();
            this.tabPage4 = new TabPage();
            this.adTimer = new System.Windows.Forms.Timer(this.components);
            this.tscToolbars = new ToolStripContainer();
            this.pnEditor = new EditorPane();
            this.splitter3 = new BSE.Windows.Forms.Splitter();
            this.pnlInAndOut = new BSE.Windows.Forms.Panel();
            this.tabInAndOut = new TabControl();
            this.tpOutput = new TabPage();
            this.pnOutput = new OutputPane();
            this.tpSearchResult = new TabPage();
            this.pnSearchResult = new SearchResultPane();
            this.tpCommand = new TabPage();
            this.pnCommand = new CommandPane();
            this.splitter1 = new BSE.Windows.Forms.Splitter();
            this.splitter2 = new BSE.Windows.Forms.Splitter();
            this.pnlSearchReplace = new BSE.Windows.Forms.Panel();
            this.pnSearch = new SearchPane();
            this.pnlProject = new BSE.Windows.Forms.Panel();
            this.pnProject = new ProjectPane();
            this.tbrMain = new ToolStrip();
            this.tbtnOpenProject = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.tbtnCompile = new ToolStripButton();
            this.tbtnInstallApk = new ToolStripButton();
            this.tbtnGetCompiledApk = new ToolStripButton();
            this.tbrHelp = new ToolStrip();
            this.tbtnHelp = new ToolStripButton();
            this.tbtnReportBug = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tbtnWeibo = new ToolStripButton();
            this.tbtnHomeSite = new ToolStripButton();
            this.msMenus.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tscToolbars.ContentPanel.SuspendLayout();
            this.tscToolbars.TopToolStripPanel.SuspendLayout();
            this.tscToolbars.SuspendLayout();
            this.pnlInAndOut.SuspendLayout();
            this.tabInAndOut.SuspendLayout();
            this.tpOutput.SuspendLayout();
            this.tpSearchResult.SuspendLayout();
            this.tpCommand.SuspendLayout();
            this.pnlSearchReplace.SuspendLayout();
            this.pnlProject.SuspendLayout();
            this.tbrMain.SuspendLayout();
            this.tbrHelp.SuspendLayout();
            this.SuspendLayout();
            this.msMenus.Items.AddRange(new ToolStripItem[]
            {
                this.meuProject,
                this.meuBuild,
                this.meuADB,
                this.meuView,
                this.meuTools,
                this.meuSkin,
                this.meuReferences,
                this.meuHelp
            });
            this.msMenus.Location = new Point(0, 0);
            this.msMenus.Name = "msMenus";
            this.msMenus.Size = new Size(867, 24);
            this.msMenus.TabIndex = 0;
            this.meuProject.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miOpenProject,
                this.toolStripMenuItem8,
                this.miFrameworks,
                this.toolStripMenuItem15,
                this.miOpenProjectsDirectory,
                this.miProjectsCleanup,
                this.toolStripMenuItem16,
                this.miRecentApks
            });
            this.meuProject.Name = "meuProject";
            this.meuProject.Size = new Size(59, 20);
            this.meuProject.Text = "&Project";
            this.miOpenProject.Image = Resources.OpenImage;
            this.miOpenProject.Name = "miOpenProject";
            this.miOpenProject.Size = new Size(208, 22);
            this.miOpenProject.Text = "&Open Apk...";
            this.miOpenProject.Click += this.tbtnOpenProject_Click;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new Size(205, 6);
            this.miFrameworks.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miAddFramework,
                this.toolStripMenuItem12
            });
            this.miFrameworks.Image = Resources.FrameworksImage;
            this.miFrameworks.Name = "miFrameworks";
            this.miFrameworks.Size = new Size(208, 22);
            this.miFrameworks.Text = "&Frameworks";
            this.miAddFramework.Image = Resources.AddImage;
            this.miAddFramework.Name = "miAddFramework";
            this.miAddFramework.Size = new Size(172, 22);
            this.miAddFramework.Text = "&Add Framework ...";
            this.miAddFramework.Click += this.miAddFramework_Click;
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new Size(169, 6);
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new Size(205, 6);
            this.miOpenProjectsDirectory.Name = "miOpenProjectsDirectory";
            this.miOpenProjectsDirectory.Size = new Size(208, 22);
            this.miOpenProjectsDirectory.Text = "Open &Projects Directory";
            this.miOpenProjectsDirectory.Click += this.miOpenProjectsDirectory_Click;
            this.miProjectsCleanup.Name = "miProjectsCleanup";
            this.miProjectsCleanup.Size = new Size(208, 22);
            this.miProjectsCleanup.Text = "Projects &cleanup...";
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new Size(205, 6);
            this.miRecentApks.Name = "miRecentApks";
            this.miRecentApks.Size = new Size(208, 22);
            this.miRecentApks.Text = "&Recent APKs";
            this.meuBuild.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miCompile,
                this.miCancelCompile,
                this.miIngoreCompileError,
                this.toolStripMenuItem7,
                this.miGetCompiledApk,
                this.miCreateAppQRCode
            });
            this.meuBuild.Name = "meuBuild";
            this.meuBuild.Size = new Size(47, 20);
            this.meuBuild.Text = "&Build";
            this.meuBuild.DropDownOpening += this.meuBuild_DropDownOpening;
            this.miCompile.Image = Resources.CompileImage;
            this.miCompile.Name = "miCompile";
            this.miCompile.Size = new Size(166, 22);
            this.miCompile.Text = "&Compile Project";
            this.miCompile.Click += this.tbtnCompile_Click;
            this.miCancelCompile.Enabled = false;
            this.miCancelCompile.Image = Resources.CancelCompilingImage;
            this.miCancelCompile.Name = "miCancelCompile";
            this.miCancelCompile.Size = new Size(166, 22);
            this.miCancelCompile.Text = "Canc&el";
            this.miCancelCompile.Click += this.miCancelCompile_Click;
            this.miIngoreCompileError.Name = "miIngoreCompileError";
            this.miIngoreCompileError.Size = new Size(166, 22);
            this.miIngoreCompileError.Text = "&Ingore Error";
            this.miIngoreCompileError.Click += this.miIngoreCompileError_Click;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new Size(163, 6);
            this.miGetCompiledApk.Image = Resources.GetApkImage;
            this.miGetCompiledApk.Name = "miGetCompiledApk";
            this.miGetCompiledApk.Size = new Size(166, 22);
            this.miGetCompiledApk.Text = "&Get Compiled APK";
            this.miGetCompiledApk.Click += this.tbtnGetCompiledApk_Click;
            this.miCreateAppQRCode.Image = Resources.QrCodeImage;
            this.miCreateAppQRCode.Name = "miCreateAppQRCode";
            this.miCreateAppQRCode.Size = new Size(166, 22);
            this.miCreateAppQRCode.Text = "Create Q&R Code";
            this.miCreateAppQRCode.Click += this.miCreateAppQRCode_Click;
            this.meuADB.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miInstallApk,
                this.miUninstallApk,
                this.toolStripMenuItem9,
                this.miAdbLogcat,
                this.miAdbLogcatApp,
                this.miAdbShell,
                this.toolStripMenuItem11,
                this.miRestartAdb
            });
            this.meuADB.Name = "meuADB";
            this.meuADB.Size = new Size(35, 20);
            this.meuADB.Text = "&ADB";
            this.meuADB.DropDownOpening += this.meuADB_DropDownOpening;
            this.miInstallApk.Image = Resources.ProjectImage;
            this.miInstallApk.Name = "miInstallApk";
            this.miInstallApk.Size = new Size(202, 22);
            this.miInstallApk.Text = "&Install Compiled Apk";
            this.miInstallApk.Click += this.tbtnInstallApk_Click;
            this.miUninstallApk.Image = Resources.UninstallImage;
            this.miUninstallApk.Name = "miUninstallApk";
            this.miUninstallApk.Size = new Size(202, 22);
            this.miUninstallApk.Text = "Uninstall Compiled Apk";
            this.miUninstallApk.Click += this.tbtnInstallApk_Click;
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new Size(199, 6);
            this.miAdbLogcat.Image = Resources.LogImage;
            this.miAdbLogcat.Name = "miAdbLogcat";
            this.miAdbLogcat.Size = new Size(202, 22);
            this.miAdbLogcat.Text = "ADB &Logcat";
            this.miAdbLogcat.Click += this.tbtnInstallApk_Click;
            this.miAdbLogcatApp.Image = Resources.LogImage;
            this.miAdbLogcatApp.Name = "miAdbLogcatApp";
            this.miAdbLogcatApp.Size = new Size(202, 22);
            this.miAdbLogcatApp.Text = "ADB Logcat -d";
            this.miAdbLogcatApp.Visible = false;
            this.miAdbLogcatApp.Click += this.tbtnInstallApk_Click;
            this.miAdbShell.Image = Resources.AdbImage;
            this.miAdbShell.Name = "miAdbShell";
            this.miAdbShell.Size = new Size(202, 22);
            this.miAdbShell.Text = "ADB &Shell";
            this.miAdbShell.Click += this.tbtnInstallApk_Click;
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new Size(199, 6);
            this.miRestartAdb.Image = Resources.RebootAdbServerImage;
            this.miRestartAdb.Name = "miRestartAdb";
            this.miRestartAdb.Size = new Size(202, 22);
            this.miRestartAdb.Text = "&Restart ADB Server";
            this.miRestartAdb.Click += this.tbtnInstallApk_Click;
            this.meuView.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miViewToolbar,
                this.miViewStatusBar,
                this.toolStripMenuItem2,
                this.miViewProjectPane,
                this.miViewInAndOutputPane,
                this.miSearchReplacePane
            });
            this.meuView.Name = "meuView";
            this.meuView.Size = new Size(41, 20);
            this.meuView.Text = "&View";
            this.meuView.DropDownOpening += this.meuView_DropDownOpening;
            this.miViewToolbar.Name = "miViewToolbar";
            this.miViewToolbar.Size = new Size(196, 22);
            this.miViewToolbar.Text = "&Toolbar";
            this.miViewToolbar.Click += this.miSearchReplacePane_Click;
            this.miViewStatusBar.Name = "miViewStatusBar";
            this.miViewStatusBar.Size = new Size(196, 22);
            this.miViewStatusBar.Text = "Stat&us Bar";
            this.miViewStatusBar.Click += this.miSearchReplacePane_Click;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(193, 6);
            this.miViewProjectPane.Name = "miViewProjectPane";
            this.miViewProjectPane.Size = new Size(196, 22);
            this.miViewProjectPane.Text = "&Project Pane";
            this.miViewProjectPane.Click += this.miSearchReplacePane_Click;
            this.miViewInAndOutputPane.Name = "miViewInAndOutputPane";
            this.miViewInAndOutputPane.Size = new Size(196, 22);
            this.miViewInAndOutputPane.Text = "Input && &Output Pane";
            this.miViewInAndOutputPane.Click += this.miSearchReplacePane_Click;
            this.miSearchReplacePane.Name = "miSearchReplacePane";
            this.miSearchReplacePane.Size = new Size(196, 22);
            this.miSearchReplacePane.Text = "&Search && Replace Pane";
            this.miSearchReplacePane.Click += this.miSearchReplacePane_Click;
            this.meuTools.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miSDKConfig,
                this.toolStripMenuItem10,
                this.miStartAVDManager,
                this.miStartSDKManager,
                this.miAndroidDdms,
                this.toolStripMenuItem13,
                this.miQRCodeBuilder,
                this.toolStripMenuItem14,
                this.miLanguages
            });
            this.meuTools.Name = "meuTools";
            this.meuTools.Size = new Size(47, 20);
            this.meuTools.Text = "&Tools";
            this.meuTools.DropDownOpening += this.meuTools_DropDownOpening;
            this.miSDKConfig.Image = Resources.SettingsImage;
            this.miSDKConfig.Name = "miSDKConfig";
            this.miSDKConfig.Size = new Size(274, 22);
            this.miSDKConfig.Text = "SDK &Config";
            this.miSDKConfig.Click += this.miSDKConfig_Click;
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new Size(271, 6);
            this.miStartAVDManager.Image = Resources.EmulatorImage;
            this.miStartAVDManager.Name = "miStartAVDManager";
            this.miStartAVDManager.Size = new Size(274, 22);
            this.miStartAVDManager.Text = "Start Android Emulator Manager";
            this.miStartAVDManager.Click += this.miAndroidDdms_Click;
            this.miStartSDKManager.Image = Resources.AndroidSdkImage;
            this.miStartSDKManager.Name = "miStartSDKManager";
            this.miStartSDKManager.Size = new Size(274, 22);
            this.miStartSDKManager.Text = "Start Android SDK Manager";
            this.miStartSDKManager.Click += this.miAndroidDdms_Click;
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new Size(271, 6);
            this.miAndroidDdms.Image = Resources.MonitorImage;
            this.miAndroidDdms.Name = "miAndroidDdms";
            this.miAndroidDdms.Size = new Size(274, 22);
            this.miAndroidDdms.Text = "Dalvik Debug Monitor Service(ddms)";
            this.miAndroidDdms.Click += this.miAndroidDdms_Click;
            this.miQRCodeBuilder.Image = Resources.QrCodeImage;
            this.miQRCodeBuilder.Name = "miQRCodeBuilder";
            this.miQRCodeBuilder.Size = new Size(274, 22);
            this.miQRCodeBuilder.Text = "QR Code Builder";
            this.miQRCodeBuilder.Click += this.miQRCodeBuilder_Click;
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new Size(271, 6);
            this.miLanguages.Image = Resources.UiLanguageImage;
            this.miLanguages.Name = "miLanguages";
            this.miLanguages.Size = new Size(274, 22);
            this.miLanguages.Text = "UI &Language";
            this.meuSkin.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miEnableAreoSkin,
                this.toolStripMenuItem1
            });
            this.meuSkin.Name = "meuSkin";
            this.meuSkin.Size = new Size(41, 20);
            this.meuSkin.Text = "&Skin";
            this.miEnableAreoSkin.Name = "miEnableAreoSkin";
            this.miEnableAreoSkin.Size = new Size(136, 22);
            this.miEnableAreoSkin.Text = "Enable Areo";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(133, 6);
            this.meuReferences.Name = "meuReferences";
            this.meuReferences.Size = new Size(77, 20);
            this.meuReferences.Text = "&References";
            this.meuHelp.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miHelp,
                this.miStart,
                this.toolStripMenuItem5,
                this.miWeibo,
                this.miReportBug,
                this.toolStripMenuItem6,
                this.miUpdate,
                this.toolStripMenuItem4,
                this.miHomeSite,
                this.miAbout
            });
            this.meuHelp.Name = "meuHelp";
            this.meuHelp.Size = new Size(41, 20);
            this.meuHelp.Text = "&Help";
            this.miHelp.Image = Resources.HelpImage;
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new Size(142, 22);
            this.miHelp.Text = "View &Help";
            this.miHelp.Click += this.tbtnHomeSite_Click;
            this.miStart.Image = Resources.InfoImage;
            this.miStart.Name = "miStart";
            this.miStart.Size = new Size(142, 22);
            this.miStart.Text = "&Start";
            this.miStart.Click += this.miStart_Click;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(139, 6);
            this.miWeibo.Image = Resources.SinaWeiboImage;
            this.miWeibo.Name = "miWeibo";
            this.miWeibo.Size = new Size(142, 22);
            this.miWeibo.Text = "@ToolAuthor";
            this.miWeibo.Click += this.tbtnHomeSite_Click;
            this.miReportBug.Image = Resources.BugImage;
            this.miReportBug.Name = "miReportBug";
            this.miReportBug.Size = new Size(142, 22);
            this.miReportBug.Text = "Report a &Bug";
            this.miReportBug.Click += this.tbtnHomeSite_Click;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new Size(139, 6);
            this.miUpdate.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.miUpdateApkIDE,
                this.toolStripMenuItem3,
                this.miUpdateApkTool,
                this.miUpdateDex2jar,
                this.miUpdateJdGui
            });
            this.miUpdate.Image = Resources.UpdateImage;
            this.miUpdate.Name = "miUpdate";
            this.miUpdate.Size = new Size(142, 22);
            this.miUpdate.Text = "&Update";
            this.miUpdateApkIDE.Image = Resources.ApkIdeImage;
            this.miUpdateApkIDE.Name = "miUpdateApkIDE";
            this.miUpdateApkIDE.Size = new Size(154, 22);
            this.miUpdateApkIDE.Text = "&Visual APKTool";
            this.miUpdateApkIDE.Click += this.tbtnHomeSite_Click;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(151, 6);
            this.miUpdateApkTool.Name = "miUpdateApkTool";
            this.miUpdateApkTool.Size = new Size(154, 22);
            this.miUpdateApkTool.Text = "Apk &Tool";
            this.miUpdateApkTool.Click += this.miUpdateJdGui_Click;
            this.miUpdateDex2jar.Name = "miUpdateDex2jar";
            this.miUpdateDex2jar.Size = new Size(154, 22);
            this.miUpdateDex2jar.Text = "&Dex2jar";
            this.miUpdateDex2jar.Click += this.miUpdateJdGui_Click;
            this.miUpdateJdGui.Name = "miUpdateJdGui";
            this.miUpdateJdGui.Size = new Size(154, 22);
            this.miUpdateJdGui.Text = "JD-&GUI";
            this.miUpdateJdGui.Click += this.miUpdateJdGui_Click;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(139, 6);
            this.miHomeSite.Image = Resources.HomeImage;
            this.miHomeSite.Name = "miHomeSite";
            this.miHomeSite.Size = new Size(142, 22);
            this.miHomeSite.Text = "Home &Site";
            this.miHomeSite.Click += this.tbtnHomeSite_Click;
            this.miAbout.Image = Resources.ApkIdeImage;
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new Size(142, 22);
            this.miAbout.Text = "&About";
            this.miAbout.Click += this.miAbout_Click;
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.tlblAd,
                this.toolStripStatusLabel1,
                this.spbProgress
            });
            this.statusStrip1.Location = new Point(0, 581);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(867, 22);
            this.statusStrip1.TabIndex = 2;
            this.tlblAd.Image = Resources.InfoImage;
            this.tlblAd.IsLink = true;
            this.tlblAd.Name = "tlblAd";
            this.tlblAd.Size = new Size(123, 17);
            this.tlblAd.Tag = "http://www.visual-apktool.example";
            this.tlblAd.Text = "www.visual-apktool.example";
            this.tlblAd.Click += this.tlblAd_Click;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(627, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.spbProgress.Name = "spbProgress";
            this.spbProgress.RightToLeft = RightToLeft.Yes;
            this.spbProgress.Size = new Size(100, 16);
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = DockStyle.None;
            this.miniToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new Point(7, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new Size(161, 25);
            this.miniToolStrip.TabIndex = 0;
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(643, 317);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(643, 317);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.openApkFileDialog.DefaultExt = "apk";
            this.openApkFileDialog.Filter = "*.apk|*.apk";
            this.openApkFileDialog.RestoreDirectory = true;
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(404, 94);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.adTimer.Interval = 10000;
            this.tscToolbars.ContentPanel.Controls.Add(this.pnEditor);
            this.tscToolbars.ContentPanel.Controls.Add(this.splitter3);
            this.tscToolbars.ContentPanel.Controls.Add(this.pnlInAndOut);
            this.tscToolbars.ContentPanel.Controls.Add(this.splitter1);
            this.tscToolbars.ContentPanel.Controls.Add(this.splitter2);
            this.tscToolbars.ContentPanel.Controls.Add(this.pnlSearchReplace);
            this.tscToolbars.ContentPanel.Controls.Add(this.pnlProject);
            this.tscToolbars.ContentPanel.Size = new Size(867, 532);
            this.tscToolbars.Dock = DockStyle.Fill;
            this.tscToolbars.Location = new Point(0, 24);
            this.tscToolbars.Name = "tscToolbars";
            this.tscToolbars.Size = new Size(867, 557);
            this.tscToolbars.TabIndex = 5;
            this.tscToolbars.TopToolStripPanel.Controls.Add(this.tbrMain);
            this.tscToolbars.TopToolStripPanel.Controls.Add(this.tbrHelp);
            this.pnEditor.Dock = DockStyle.Fill;
            this.pnEditor.Location = new Point(203, 0);
            this.pnEditor.Name = "pnEditor";
            this.pnEditor.Size = new Size(428, 291);
            this.pnEditor.TabIndex = 14;
            this.splitter3.BackColor = Color.Transparent;
            this.splitter3.Dock = DockStyle.Bottom;
            this.splitter3.Location = new Point(203, 291);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new Size(428, 3);
            this.splitter3.TabIndex = 11;
            this.splitter3.TabStop = false;
            this.pnlInAndOut.AssociatedSplitter = null;
            this.pnlInAndOut.BackColor = Color.Transparent;
            this.pnlInAndOut.CaptionFont = new Font("SimSun", 9f, FontStyle.Bold);
            this.pnlInAndOut.CaptionHeight = 20;
            this.pnlInAndOut.Controls.Add(this.tabInAndOut);
            this.pnlInAndOut.CustomColors.BorderColor = Color.FromArgb(160, 160, 160);
            this.pnlInAndOut.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.pnlInAndOut.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.pnlInAndOut.CustomColors.CaptionGradientBegin = Color.FromArgb(245, 244, 242);
            this.pnlInAndOut.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.pnlInAndOut.CustomColors.CaptionGradientMiddle = Color.FromArgb(234, 232, 228);
            this.pnlInAndOut.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(182, 189, 210);
            this.pnlInAndOut.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(182, 189, 210);
            this.pnlInAndOut.CustomColors.CaptionText = SystemColors.ControlText;
            this.pnlInAndOut.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.pnlInAndOut.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.pnlInAndOut.CustomColors.ContentGradientEnd = Color.FromArgb(246, 245, 244);
            this.pnlInAndOut.CustomColors.InnerBorderColor = SystemColors.Window;
            this.pnlInAndOut.Dock = DockStyle.Bottom;
            this.pnlInAndOut.ForeColor = SystemColors.ControlText;
            this.pnlInAndOut.Image = null;
            this.pnlInAndOut.Location = new Point(203, 294);
            this.pnlInAndOut.MinimumSize = new Size(20, 20);
            this.pnlInAndOut.Name = "pnlInAndOut";
            this.pnlInAndOut.ShowExpandIcon = true;
            this.pnlInAndOut.Size = new Size(428, 238);
            this.pnlInAndOut.TabIndex = 6;
            this.pnlInAndOut.Text = "Output";
            this.pnlInAndOut.ToolTipTextCloseIcon = null;
            this.pnlInAndOut.ToolTipTextExpandIconPanelCollapsed = null;
            this.pnlInAndOut.ToolTipTextExpandIconPanelExpanded = null;
            this.tabInAndOut.Alignment = TabAlignment.Bottom;
            this.tabInAndOut.Controls.Add(this.tpOutput);
            this.tabInAndOut.Controls.Add(this.tpSearchResult);
            this.tabInAndOut.Controls.Add(this.tpCommand);
            this.tabInAndOut.Dock = DockStyle.Fill;
            this.tabInAndOut.Location = new Point(1, 21);
            this.tabInAndOut.Multiline = true;
            this.tabInAndOut.Name = "tabInAndOut";
            this.tabInAndOut.SelectedIndex = 0;
            this.tabInAndOut.Size = new Size(426, 216);
            this.tabInAndOut.TabIndex = 0;
            this.tabInAndOut.SelectedIndexChanged += this.tabInAndOut_SelectedIndexChanged;
            this.tpOutput.Controls.Add(this.pnOutput);
            this.tpOutput.Location = new Point(4, 4);
            this.tpOutput.Name = "tpOutput";
            this.tpOutput.Padding = new Padding(3);
            this.tpOutput.Size = new Size(418, 190);
            this.tpOutput.TabIndex = 0;
            this.tpOutput.Text = "Output";
            this.tpOutput.UseVisualStyleBackColor = true;
            this.pnOutput.Dock = DockStyle.Fill;
            this.pnOutput.Location = new Point(3, 3);
            this.pnOutput.Name = "pnOutput";
            this.pnOutput.Size = new Size(412, 184);
            this.pnOutput.TabIndex = 0;
            this.tpSearchResult.Controls.Add(this.pnSearchResult);
            this.tpSearchResult.Location = new Point(4, 4);
            this.tpSearchResult.Name = "tpSearchResult";
            this.tpSearchResult.Padding = new Padding(3);
            this.tpSearchResult.Size = new Size(418, 190);
            this.tpSearchResult.TabIndex = 1;
            this.tpSearchResult.Text = "Search Results";
            this.tpSearchResult.UseVisualStyleBackColor = true;
            this.pnSearchResult.Dock = DockStyle.Fill;
            this.pnSearchResult.Location = new Point(3, 3);
            this.pnSearchResult.Name = "pnSearchResult";
            this.pnSearchResult.Size = new Size(412, 184);
            this.pnSearchResult.TabIndex = 0;
            this.tpCommand.Controls.Add(this.pnCommand);
            this.tpCommand.Location = new Point(4, 4);
            this.tpCommand.Name = "tpCommand";
            this.tpCommand.Padding = new Padding(3);
            this.tpCommand.Size = new Size(418, 190);
            this.tpCommand.TabIndex = 2;
            this.tpCommand.Text = "Command";
            this.tpCommand.UseVisualStyleBackColor = true;
            this.pnCommand.Dock = DockStyle.Fill;
            this.pnCommand.Location = new Point(3, 3);
            this.pnCommand.Name = "pnCommand";
            this.pnCommand.Size = new Size(412, 184);
            this.pnCommand.TabIndex = 0;
            this.splitter1.BackColor = Color.Transparent;
            this.splitter1.Location = new Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 532);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            this.splitter2.BackColor = Color.Transparent;
            this.splitter2.Dock = DockStyle.Right;
            this.splitter2.Location = new Point(631, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new Size(3, 532);
            this.splitter2.TabIndex = 10;
            this.splitter2.TabStop = false;
            this.pnlSearchReplace.AssociatedSplitter = null;
            this.pnlSearchReplace.BackColor = Color.Transparent;
            this.pnlSearchReplace.CaptionFont = new Font("SimSun", 9f, FontStyle.Bold);
            this.pnlSearchReplace.CaptionHeight = 27;
            this.pnlSearchReplace.Controls.Add(this.pnSearch);
            this.pnlSearchReplace.CustomColors.BorderColor = Color.FromArgb(160, 160, 160);
            this.pnlSearchReplace.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.pnlSearchReplace.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.pnlSearchReplace.CustomColors.CaptionGradientBegin = Color.FromArgb(245, 244, 242);
            this.pnlSearchReplace.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.pnlSearchReplace.CustomColors.CaptionGradientMiddle = Color.FromArgb(234, 232, 228);
            this.pnlSearchReplace.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(182, 189, 210);
            this.pnlSearchReplace.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(182, 189, 210);
            this.pnlSearchReplace.CustomColors.CaptionText = SystemColors.ControlText;
            this.pnlSearchReplace.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.pnlSearchReplace.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.pnlSearchReplace.CustomColors.ContentGradientEnd = Color.FromArgb(246, 245, 244);
            this.pnlSearchReplace.CustomColors.InnerBorderColor = SystemColors.Window;
            this.pnlSearchReplace.Dock = DockStyle.Right;
            this.pnlSearchReplace.ForeColor = SystemColors.ControlText;
            this.pnlSearchReplace.Image = Resources.SearchImage;
            this.pnlSearchReplace.Location = new Point(634, 0);
            this.pnlSearchReplace.MinimumSize = new Size(27, 27);
            this.pnlSearchReplace.Name = "pnlSearchReplace";
            this.pnlSearchReplace.ShowExpandIcon = true;
            this.pnlSearchReplace.Size = new Size(233, 532);
            this.pnlSearchReplace.TabIndex = 8;
            this.pnlSearchReplace.Text = "Search & Replace";
            this.pnlSearchReplace.ToolTipTextCloseIcon = null;
            this.pnlSearchReplace.ToolTipTextExpandIconPanelCollapsed = null;
            this.pnlSearchReplace.ToolTipTextExpandIconPanelExpanded = null;
            this.pnSearch.SearchCompleted = null;
            this.pnSearch.SearchStarting = null;
            this.pnSearch.Dock = DockStyle.Fill;
            this.pnSearch.Location = new Point(1, 28);
            this.pnSearch.Name = "pnSearch";
            this.pnSearch.SearchButtonsEnabled = false;
            this.pnSearch.Size = new Size(231, 503);
            this.pnSearch.TabIndex = 0;
            this.pnlProject.AssociatedSplitter = null;
            this.pnlProject.BackColor = Color.Transparent;
            this.pnlProject.CaptionFont = new Font("SimSun", 9f, FontStyle.Bold);
            this.pnlProject.CaptionHeight = 27;
            this.pnlProject.Controls.Add(this.pnProject);
            this.pnlProject.CustomColors.BorderColor = Color.FromArgb(160, 160, 160);
            this.pnlProject.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.pnlProject.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.pnlProject.CustomColors.CaptionGradientBegin = Color.FromArgb(245, 244, 242);
            this.pnlProject.CustomColors.CaptionGradientEnd = SystemColors.ButtonFace;
            this.pnlProject.CustomColors.CaptionGradientMiddle = Color.FromArgb(234, 232, 228);
            this.pnlProject.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(182, 189, 210);
            this.pnlProject.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(182, 189, 210);
            this.pnlProject.CustomColors.CaptionText = SystemColors.ControlText;
            this.pnlProject.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.pnlProject.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.pnlProject.CustomColors.ContentGradientEnd = Color.FromArgb(246, 245, 244);
            this.pnlProject.CustomColors.InnerBorderColor = SystemColors.Window;
            this.pnlProject.Dock = DockStyle.Left;
            this.pnlProject.ForeColor = SystemColors.ControlText;
            this.pnlProject.Image = Resources.ProjectImage;
            this.pnlProject.Location = new Point(0, 0);
            this.pnlProject.MinimumSize = new Size(27, 27);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.ShowExpandIcon = true;
            this.pnlProject.Size = new Size(210, 532);
            this.pnlProject.TabIndex = 5;
            this.pnlProject.Text = "Project";
            this.pnlProject.ToolTipTextCloseIcon = null;
            this.pnlProject.ToolTipTextExpandIconPanelCollapsed = null;
            this.pnlProject.ToolTipTextExpandIconPanelExpanded = null;
            this.pnProject.Dock = DockStyle.Fill;
            this.pnProject.Location = new Point(1, 28);
            this.pnProject.Name = "pnProject";
            this.pnProject.SelectedFileNode = null;
            this.pnProject.Size = new Size(208, 503);
            this.pnProject.TabIndex = 0;
            this.tbrMain.Dock = DockStyle.None;
            this.tbrMain.Items.AddRange(new ToolStripItem[]
            {
                this.tbtnOpenProject,
                this.toolStripSeparator6,
                this.tbtnCompile,
                this.tbtnInstallApk,
                this.tbtnGetCompiledApk
            });
            this.tbrMain.Location = new Point(3, 0);
            this.tbrMain.Name = "tbrMain";
            this.tbrMain.Size = new Size(85, 25);
            this.tbrMain.TabIndex = 7;
            this.tbtnOpenProject.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnOpenProject.Image = Resources.OpenImage;
            this.tbtnOpenProject.ImageTransparentColor = Color.Magenta;
            this.tbtnOpenProject.Name = "tbtnOpenProject";
            this.tbtnOpenProject.Size = new Size(23, 22);
            this.tbtnOpenProject.Text = "Open Project";
            this.tbtnOpenProject.Click += this.tbtnOpenProject_Click;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            this.tbtnCompile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnCompile.Enabled = false;
            this.tbtnCompile.Image = Resources.CompileImage;
            this.tbtnCompile.ImageTransparentColor = Color.Magenta;
            this.tbtnCompile.Name = "tbtnCompile";
            this.tbtnCompile.Size = new Size(23, 22);
            this.tbtnCompile.Text = "Compile";
            this.tbtnCompile.Click += this.tbtnCompile_Click;
            this.tbtnInstallApk.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnInstallApk.Enabled = false;
            this.tbtnInstallApk.Image = Resources.ProjectImage;
            this.tbtnInstallApk.ImageTransparentColor = Color.Magenta;
            this.tbtnInstallApk.Name = "tbtnInstallApk";
            this.tbtnInstallApk.Size = new Size(23, 22);
            this.tbtnInstallApk.Text = "Install APK";
            this.tbtnInstallApk.Click += this.tbtnInstallApk_Click;
            this.tbtnGetCompiledApk.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnGetCompiledApk.Enabled = false;
            this.tbtnGetCompiledApk.Image = Resources.GetApkImage;
            this.tbtnGetCompiledApk.ImageTransparentColor = Color.Magenta;
            this.tbtnGetCompiledApk.Name = "tbtnGetCompiledApk";
            this.tbtnGetCompiledApk.Size = new Size(23, 22);
            this.tbtnGetCompiledApk.Text = "Get Compiled APK";
            this.tbtnGetCompiledApk.Click += this.tbtnGetCompiledApk_Click;
            this.tbrHelp.Dock = DockStyle.None;
            this.tbrHelp.Items.AddRange(new ToolStripItem[]
            {
                this.tbtnHelp,
                this.tbtnReportBug,
                this.toolStripSeparator1,
                this.tbtnWeibo,
                this.tbtnHomeSite
            });
            this.tbrHelp.Location = new Point(88, 0);
            this.tbrHelp.Name = "tbrHelp";
            this.tbrHelp.Size = new Size(108, 25);
            this.tbrHelp.TabIndex = 8;
            this.tbtnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnHelp.Image = Resources.HelpImage;
            this.tbtnHelp.ImageTransparentColor = Color.Magenta;
            this.tbtnHelp.Name = "tbtnHelp";
            this.tbtnHelp.Size = new Size(23, 22);
            this.tbtnHelp.Text = "Help";
            this.tbtnHelp.Click += this.tbtnHomeSite_Click;
            this.tbtnReportBug.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnReportBug.Image = Resources.BugImage;
            this.tbtnReportBug.ImageTransparentColor = Color.Magenta;
            this.tbtnReportBug.Name = "tbtnReportBug";
            this.tbtnReportBug.Size = new Size(23, 22);
            this.tbtnReportBug.Text = "Report a Bug";
            this.tbtnReportBug.Click += this.tbtnHomeSite_Click;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            this.tbtnWeibo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnWeibo.Image = Resources.SinaWeiboImage;
            this.tbtnWeibo.ImageTransparentColor = Color.Magenta;
            this.tbtnWeibo.Name = "tbtnWeibo";
            this.tbtnWeibo.Size = new Size(23, 22);
            this.tbtnWeibo.Text = "@ToolAuthor";
            this.tbtnWeibo.Click += this.tbtnHomeSite_Click;
            this.tbtnHomeSite.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbtnHomeSite.Image = Resources.HomeImage;
            this.tbtnHomeSite.ImageTransparentColor = Color.Magenta;
            this.tbtnHomeSite.Name = "tbtnHomeSite";
            this.tbtnHomeSite.Size = new Size(23, 22);
            this.tbtnHomeSite.Text = "Home Site";
            this.tbtnHomeSite.Click += this.tbtnHomeSite_Click;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(960, 660);
            this.Controls.Add(this.tscToolbars);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.msMenus);
            this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
            this.MainMenuStrip = this.msMenus;
            this.Name = "FormApkIDE";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Visual APKTool";
            this.FormClosing += this.FormApkIDE_FormClosing;
            this.Load += this.FormApkIDE_Load;
            this.Shown += this.FormApkIDE_Shown;
            this.msMenus.ResumeLayout(false);
            this.msMenus.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tscToolbars.ContentPanel.ResumeLayout(false);
            this.tscToolbars.TopToolStripPanel.ResumeLayout(false);
            this.tscToolbars.TopToolStripPanel.PerformLayout();
            this.tscToolbars.ResumeLayout(false);
            this.tscToolbars.PerformLayout();
            this.pnlInAndOut.ResumeLayout(false);
            this.tabInAndOut.ResumeLayout(false);
            this.tpOutput.ResumeLayout(false);
            this.tpSearchResult.ResumeLayout(false);
            this.tpCommand.ResumeLayout(false);
            this.pnlSearchReplace.ResumeLayout(false);
            this.pnlProject.ResumeLayout(false);
            this.tbrMain.ResumeLayout(false);
            this.tbrMain.PerformLayout();
            this.tbrHelp.ResumeLayout(false);
            this.tbrHelp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Blocks Open and Compile while a search runs.
        /// </summary>
        private void OnSearchStarting(object state)
        {
            this.DisableProjectActions();
        }

        private void OnSearchCompleted(object state)
        {
            this.EnableProjectActions();
        }

        /// <summary>
        /// Both flags are set before files are rewritten. OnReplaceCompleted clears IsSuspended and
        /// restores IsWatching.
        /// </summary>
        private static void OnReplaceStarting(object state)
        {
            AppSession.OpenFiles.IsWatching = true;
            AppSession.OpenFiles.IsSuspended = true;
        }

        /// <summary>
        /// IsWatching follows the same focus rule as the Activated and Deactivate handlers: off
        /// while the form has focus. Open editors are then reloaded.
        /// </summary>
        private void OnReplaceCompleted(object state)
        {
            AppSession.OpenFiles.IsSuspended = false;
            AppSession.OpenFiles.IsWatching = !this.Focused;
            AppSession.ReloadOpenEditors();
        }

        /// <summary>
        /// Switches between a wide width of half the form minus 20 and a narrow width of
        /// min(quarter of the form, 233). With Width 960, a 233 panel widens to 460, and the next
        /// double-click returns it to min(240, 233) = 233. When the form is 41 wide or less,
        /// nothing changes.
        /// </summary>
        private void pnlSearchReplace_DoubleClick(object sender, EventArgs e)
        {
            if (Width / 2 - 20 <= 0)
            {
                return;
            }
            if (this.pnlSearchReplace.Width < Width / 2 - 20)
            {
                this.pnlSearchReplace.Width = Width / 2 - 20;
            }
            else
            {
                this.pnlSearchReplace.Width = Math.Min(Width / 4, 233);
            }
        }

        /// <summary>
        /// Same toggle as the search pane, with 200 as the narrow cap. With Width 960 it switches
        /// between 460 and min(240, 200) = 200.
        /// </summary>
        private void pnlProject_DoubleClick(object sender, EventArgs e)
        {
            if (Width / 2 - 20 <= 0)
            {
                return;
            }
            if (this.pnlProject.Width < Width / 2 - 20)
            {
                this.pnlProject.Width = Width / 2 - 20;
            }
            else
            {
                this.pnlProject.Width = Math.Min(Width / 4, 200);
            }
        }

        /// <summary>
        /// If either side pane is expanded, both collapse. If both are collapsed, both expand.
        /// </summary>
        private void pnlInAndOut_DoubleClick(object sender, EventArgs e)
        {
            bool anyExpanded = this.pnlProject.Expand || this.pnlSearchReplace.Expand;
            this.pnlProject.Expand = this.pnlSearchReplace.Expand = !anyExpanded;
        }

        /// <summary>
        /// Runs on the thread started in Load. An empty result gets a single home-site entry. When
        /// a newer version is reported, its text arrives through the ref argument, the whole list
        /// is replaced by one update entry, and UpdateNotifier is given OnUpdateFound.
        /// </summary>
        private void LoadAds()
        {
            AppInfoService.LoadAds(this.adItems);
            if (this.adItems.Count == 0)
            {
                this.adItems.Add(new RegexEntry(LanguageStrings.GetString("sTipHomeSite"), Resources.HomeSiteUrl));
            }
            string text = string.Empty;
            if (AppInfoService.IsNewerVersionAvailable(ref text))
            {
                this.adItems.Clear();
                this.adItems.Insert(0,
                    new RegexEntry(LanguageStrings.GetString("sTipCanUpdate") + ":" + text, Resources.ApkIdeDownloadUrl));
                UpdateNotifier.Notify(this, OnUpdateFound);
            }
        }

        /// <summary>
        /// Cycles through the entries. With three items the index goes -1, 0, 1, 2, 0, and so on.
        /// The Description becomes the label text, and the Content goes into the Tag that
        /// tlblAd_Click opens. Nothing changes while the list is empty.
        /// </summary>
        private void adTimer_Tick(object sender, EventArgs e)
        {
            if (this.adItems.Count > 0)
            {
                this.adIndex++;
                if (this.adIndex >= this.adItems.Count)
                {
                    this.adIndex = 0;
                }
                RegexEntry item = this.adItems[this.adIndex];
                this.tlblAd.Text = item.Description;
                this.tlblAd.Tag = item.Content;
            }
        }

        /// <summary>
        /// Only the first dropped path is used, and only if it ends in ".apk" in any letter case.
        /// It goes straight to OpenApk, without the name check, the tab closing or the recent-list
        /// entry done by tbtnOpenProject_Click.
        /// </summary>
        private void FormApkIDE_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                object data = e.Data.GetData(DataFormats.FileDrop);
                if (data != null)
                {
                    string[] droppedPaths = data as string[];
                    if (droppedPaths.Length > 0 && droppedPaths[0].ToLower().EndsWith(".apk"))
                    {
                        this.OpenApk(droppedPaths[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the status-bar label in light green once an update has been reported.
        /// </summary>
        private void OnUpdateFound(string version)
        {
            this.tlblAd.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// After confirmation, a ThreadActionDialog sends the project's directory under Work and
        /// the directories with the same name under Worksrc and Workjava to FileHelper.Recycle.
        /// Each one is recycled only if it exists, and progress moves through 30, 60, 90 and then
        /// 100.
        /// </summary>
        private void CleanupProjectItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            DirectoryInfo directoryInfo = toolStripMenuItem.Tag as DirectoryInfo;
            string message = LanguageStrings.GetString("sAskDeleteProject") + directoryInfo.FullName;
            if (MessageBoxHelper.ShowAlert(this, message, LanguageStrings.GetString("sTipDeleteProject"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            ThreadActionDialog threadActionDialog = new ThreadActionDialog();
            threadActionDialog.Work = labelAndProgressBar =>
            {
                // The dialog passes its own label and progress bar as a two-element object array,
                // in that order.
                object[] controls =
                    (object[]) labelAndProgressBar;
                Label label = controls[0] as Label;
                ProgressBar progressBar = controls[1] as ProgressBar;
                FileEntry entry =
                    new FileEntry(directoryInfo.FullName);
                if (entry.Exists)
                {
                    // BeginInvoke queues the label and bar updates on the form's thread, so the
                    // Work delegate never touches the controls directly.
                    BeginInvoke((ProgressCallback) delegate
                    {
                        label.Text = "Recycling " + entry.AbsolutePath;
                        progressBar.Value = 30;
                    });
                    FileHelper.Recycle(entry);
                }
                // The other two directories are found by the project folder's Name, not its full
                // path.
                entry = new FileEntry(Path.Combine("Worksrc", directoryInfo.Name));
                if (entry.Exists)
                {
                    BeginInvoke((ProgressCallback) delegate
                    {
                        label.Text = "Recycling " + entry.AbsolutePath;
                        progressBar.Value = 60;
                    });
                    FileHelper.Recycle(entry);
                }
                entry = new FileEntry(Path.Combine("Workjava", directoryInfo.Name));
                if (entry.Exists)
                {
                    BeginInvoke((ProgressCallback) delegate
                    {
                        label.Text = "Recycling " + entry.AbsolutePath;
                        progressBar.Value = 90;
                    });
                    FileHelper.Recycle(entry);
                }
                BeginInvoke((ProgressCallback) delegate
                {
                    label.Text = "OK!";
                    progressBar.Value = 100;
                });
            };
            // The menu item is removed whether or not an exception was reported, and an error
            // message is added when one was.
            threadActionDialog.OnCompleted = delegate(Exception ex)
            {
                this.miProjectsCleanup.DropDownItems.Remove(toolStripMenuItem);
                if (ex != null)
                {
                    MessageBoxHelper.ShowAlert(this, LanguageStrings.GetString("sTipFailedInfo") + ex.Message,
                        LanguageStrings.GetString("sTipFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            };
            threadActionDialog.Show();
            threadActionDialog.StartWork(LanguageStrings.GetString("sTipCleaningOldProject"));
        }

        /// <summary>
        /// Stores the language file name, applies the language file to this form with true as the
        /// last argument, and moves the check mark. Load reaches it through PerformClick.
        /// </summary>
        private void LanguageItem_Click(object sender, EventArgs e)
        {
            if (this.selectedLanguageItem != null)
            {
                this.selectedLanguageItem.Checked = false;
            }
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            AppSession.Settings.Language = toolStripMenuItem.Tag.ToString();
            LanguageStrings.ApplyLanguage(this, AppSession.Settings.LanguageFilePath, true);
            this.selectedLanguageItem = toolStripMenuItem;
            this.selectedLanguageItem.Checked = true;
        }

        private void OnCompileFinished(WorkResult result)
        {
            // Install and Get Compiled APK follow only result.Succeeded, so a failed build
            // disables them even if an older rebuilt APK is still on disk.
            this.tbtnInstallApk.Enabled = this.tbtnGetCompiledApk.Enabled = result.Succeeded;
            this.EnableProjectActions();
            this.miCancelCompile.Enabled = false;
        }

        /// <summary>
        /// These steps run for every result. Install and Get Compiled APK depend on whether the
        /// rebuilt APK file exists, and the Project menu is re-enabled last.
        /// </summary>
        private void OnDecompileFinished(WorkResult result)
        {
            this.pnProject.ShowProjectInfo();
            this.pnProject.LoadTree();
            this.tbtnCompile.Enabled = true;
            MainLayout.SearchView.SearchButtonsEnabled = true;
            this.tbtnInstallApk.Enabled = this.tbtnGetCompiledApk.Enabled =
                File.Exists(AppSession.openedWorkspace.RebuiltApkPath);
            this.EnableProjectActions();
            this.LoadProjectFiles();
            this.meuProject.Enabled = true;
        }

        /// <summary>
        /// After confirmation, only the menu entry is removed. The framework file stays on disk,
        /// and the next GetFrameworkPaths call no longer includes it.
        /// </summary>
        private void FrameworkItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            FileInfo fileInfo = toolStripMenuItem.Tag as FileInfo;
            string message = LanguageStrings.GetString("sAskDeleteFramework") + fileInfo.FullName;
            if (MessageBoxHelper.ShowAlert(this, message, LanguageStrings.GetString("sTipDeleteFramework"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            this.miFrameworks.DropDownItems.Remove(toolStripMenuItem);
        }
    }
}
