/*
 * Provides a search-and-replace side pane for the opened workspace. Two multi-line term boxes,
 * option check boxes, a folder-scope combo and a file-type filter feed a SearchTask or
 * ReplaceTask. Those tasks report back through OnSearchCompleted or OnReplaceCompleted, which
 * publish results and raise the pane's public callbacks. Each term box has a context menu with
 * history, text conversions, word wrap and clipboard items, and history is seeded from and read
 * back as string arrays. When translation is enabled, a hidden WebBrowser loads a translation
 * page, the search text is copied into the page, and a background TranslationPoller copies the
 * page's result text into the replacement box.
 */
using Net.Raldevan.ApkIDE.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    public class SearchPane : MainLayout
    {
        /// <summary>
        /// Special entry in the file-type combo. When it is chosen, GetSelectedFileTypes returns
        /// null instead of a list of extensions, and btnEditSearchFileTypes_Click starts the dialog
        /// from the full extension list.
        /// </summary>
        private const string AllFileTypesText = "All(*.*)";
        /// <summary>
        /// Created on the first edit-button click and never reset in this class, so every
        /// SearchPane instance shares this one dialog.
        /// </summary>
        private static TextEditorDialog textEditorDialog;
        /// <summary>
        /// Created on the first LoadTranslator call and not added to the pane's Controls here. Its
        /// DocumentCompleted handler binds the HTML element fields below.
        /// </summary>
        private WebBrowser translateBrowser;
        /// <summary>
        /// This field and the next five are looked up by id in translateBrowser_DocumentCompleted
        /// and rebound whenever reloadTranslationPage is set. They stay null until a page load
        /// completes.
        /// </summary>
        private HtmlElement sourceBox;
        private HtmlElement resultBox;
        private HtmlElement dictionaryBox;
        private HtmlElement sourceLanguageList;
        private HtmlElement targetLanguageList;
        private HtmlElement submitButton;
        /// <summary>
        /// On a reload, the current poller gets stopRequested set and a new poller and thread
        /// replace both fields.
        /// </summary>
        private TranslationPoller translationPoller;
        private Thread pollerThread;
        /// <summary>
        /// Set by LoadTranslator and tmiTranslate_Click. It makes the next DocumentCompleted look
        /// up every element again and restart the poller, and that handler clears it afterwards.
        /// </summary>
        private bool reloadTranslationPage;
        /// <summary>
        /// Static, so it is chosen once in SearchPane_Load and reused by ChangeTranslationLanguages
        /// when the languages change.
        /// </summary>
        private static string translateUrl;
        /// <summary>
        /// DocumentCompleted ignores a URL equal to this one. ChangeTranslationLanguages sets it to
        /// null so the reloaded page is processed even if its URL is unchanged.
        /// </summary>
        private Uri lastLoadedUrl;
        private IContainer components;
        private Button btnEditSearchFileTypes;
        private CheckBox chxUseRegularExp;
        private CheckBox chxMatchWholeWord;
        private CheckBox chxMatchCase;
        private ComboBox cbxFileTypesForSearch;
        private ComboBox cbxSearchinFolder;
        private Label lblSearchIn;
        private TextBox tbxReplacementTerm;
        private TextBox tbxSearchTerm;
        private CheckBox chxIncludeSubFolders;
        private Button btnSearchAll;
        private Button btnReplaceAll;
        private Label lblSupportedFileTypes;
        private StateButton sbtnSearchTerm;
        private StateButton sbtnReplacementTerm;
        private ContextMenuStrip cmsOpSearch;
        private ToolStripMenuItem tmiSchConvertToUnicode;
        private ToolStripMenuItem tmiSchWordWrap;
        private ContextMenuStrip cmsOpReplacement;
        private ToolStripMenuItem tmiRepConverToUnicode;
        private ToolStripMenuItem tmiRepWordWrap;
        private ToolStripMenuItem tmiSchConvertToAscII;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tmiRepConvertToAscII;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tmiSchHistory;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tmiRepHistory;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tmiTranslateFrom;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripComboBox cbxOrigLangs;
        private ToolStripMenuItem tmiTranslate;
        private ToolStripMenuItem tmiTranslateTo;
        private ToolStripComboBox cbxAimLangs;
        private ToolStripMenuItem tmiRealtimeTranslation;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem miCut;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miPaste;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tmiCut;
        private ToolStripMenuItem tmiCopy;
        private ToolStripMenuItem tmiPaste;
        private ToolStripMenuItem miSelectAll;
        private ToolStripMenuItem tmiSelectAll;
        private Button btnReplacementTerm;
        private Button btnEditSearchTerm;
        private ToolStripMenuItem tmiSchHexDecimalConvert;
        private ToolStripMenuItem tmiSchRegularExpression;
        private ToolTip toolTip;
        /// <summary>
        /// Backing fields for the public callbacks. Each is invoked with a null argument and may be
        /// left unset.
        /// </summary>
        private Action<object> searchStarting;
        private Action<object> searchCompleted;
        private Action<object> replaceStarting;
        private Action<object> replaceCompleted;

        public SearchPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised by both StartSearch and StartReplaceAll, so a listener sees replace runs as
        /// searches too.
        /// </summary>
        public Action<object> SearchStarting
        {
            get
            {
                return searchStarting;
            }
            set
            {
                searchStarting = value;
            }
        }

        /// <summary>
        /// Raised after every search and, through OnReplaceCompleted, after every replace as well.
        /// </summary>
        public Action<object> SearchCompleted
        {
            get
            {
                return searchCompleted;
            }
            set
            {
                searchCompleted = value;
            }
        }

        public Action<object> ReplaceStarting
        {
            get
            {
                return replaceStarting;
            }
            set
            {
                replaceStarting = value;
            }
        }

        public Action<object> ReplaceCompleted
        {
            get
            {
                return replaceCompleted;
            }
            set
            {
                replaceCompleted = value;
            }
        }

        /// <summary>
        /// Wraps the arguments in a SearchTask that reports to the shared progress bar and to
        /// OnSearchCompleted. It passes the opened workspace's build directory along with the
        /// chosen search path.
        /// </summary>
        public void StartSearch(string searchTerm, string searchPath, bool includeSubFolders, bool matchCase, bool matchWholeWord, bool useRegularExpressions, List<string> fileTypes)
        {
            if (SearchStarting != null)
            {
                SearchStarting.Invoke(null);
            }
            SearchTask task = new SearchTask(MainLayout.ProgressBar, new Action<WorkResult>(OnSearchCompleted), searchTerm, searchPath, AppSession.openedWorkspace.BuildDirPath, includeSubFolders, matchCase, matchWholeWord, useRegularExpressions, fileTypes);
            task.Start();
        }

        /// <summary>
        /// Raises SearchStarting and then ReplaceStarting, and builds a ReplaceTask with the same
        /// arguments as a search plus the replacement term. OnReplaceCompleted receives the task's
        /// result.
        /// </summary>
        public void StartReplaceAll(string searchTerm, string replacementTerm, string searchPath, bool includeSubFolders, bool matchCase, bool matchWholeWord, bool useRegularExpressions, List<string> fileTypes)
        {
            if (SearchStarting != null)
            {
                SearchStarting.Invoke(null);
            }
            if (ReplaceStarting != null)
            {
                ReplaceStarting.Invoke(null);
            }
            ReplaceTask task = new ReplaceTask(MainLayout.ProgressBar, new Action<WorkResult>(OnReplaceCompleted), searchTerm, replacementTerm, searchPath, AppSession.openedWorkspace.BuildDirPath, includeSubFolders, matchCase, matchWholeWord, useRegularExpressions, fileTypes);
            task.Start();
        }

        /// <summary>
        /// The getter reads only the search button, while the setter enables or disables both
        /// buttons together. Both start disabled in InitializeComponent, so some outside caller
        /// must set this to true before either can be clicked.
        /// </summary>
        public bool SearchButtonsEnabled
        {
            get
            {
                return btnSearchAll.Enabled;
            }
            set
            {
                this.btnSearchAll.Enabled = this.btnReplaceAll.Enabled = value;
            }
        }

        /// <summary>
        /// Reading or writing this changes the box directly. Writing raises TextChanged, which can
        /// push the text into the translation page.
        /// </summary>
        public string SearchTermText
        {
            get
            {
                return tbxSearchTerm.Text;
            }
            set
            {
                this.tbxSearchTerm.Text = value;
            }
        }

        public string ReplacementTermText
        {
            get
            {
                return tbxReplacementTerm.Text;
            }
            set
            {
                this.tbxReplacementTerm.Text = value;
            }
        }

        public bool MatchCase
        {
            get
            {
                return chxMatchCase.Checked;
            }
        }

        public bool MatchWholeWord
        {
            get
            {
                return chxMatchWholeWord.Checked;
            }
        }

        public bool UseRegularExpressions
        {
            get
            {
                return chxUseRegularExp.Checked;
            }
        }

        /// <summary>
        /// Returns the Tag strings of the history submenu from top to bottom, newest first,
        /// skipping items without a Tag. These are full terms, not the shortened captions.
        /// </summary>
        public string[] GetSearchHistory()
        {
            List<string> list = new List<string>();
            foreach (ToolStripMenuItem item in tmiSchHistory.DropDownItems)
            {
                if (item.Tag != null)
                {
                    list.Add(item.Tag.ToString());
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Same as GetSearchHistory but for the replacement term history submenu.
        /// </summary>
        public string[] GetReplaceHistory()
        {
            List<string> list = new List<string>();
            foreach (ToolStripMenuItem item in this.tmiRepHistory.DropDownItems)
            {
                if (item.Tag != null)
                {
                    list.Add(item.Tag.ToString());
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Goes through the button's click path, so empty-term checking and history recording
        /// apply. PerformClick does nothing while the button is disabled.
        /// </summary>
        public void TriggerSearch()
        {
            btnSearchAll.PerformClick();
        }

        /// <summary>
        /// Runs once when the pane loads. It fills the regex preset submenu, picks the first folder
        /// scope, and builds the file-type list. It then starts the translator if enabled and
        /// replays the saved search and replace logs into the history menus.
        /// </summary>
        private void SearchPane_Load(object sender, EventArgs e)
        {
            // One handler instance serves every preset item. It reads the pattern back from the
            // clicked item's Tag.
            EventHandler handler = new EventHandler(this.RegexPresetItem_Click);
            foreach (RegexEntry item in AppSession.Settings.RegexEntries)
            {
                ToolStripMenuItem presetItem = new ToolStripMenuItem(item.Description);
                presetItem.Tag = item.Content;
                presetItem.Click += handler;
                this.tmiSchRegularExpression.DropDownItems.Add(presetItem);
            }
            // Index 0 is the whole-project scope, as GetSearchPath relies on.
            if (this.cbxSearchinFolder.Items.Count > 0)
            {
                this.cbxSearchinFolder.SelectedIndex = 0;
            }
            // The all-types entry is always first. The saved full list and the saved selection are
            // added only if not already present, so equal strings produce one entry.
            this.cbxFileTypesForSearch.Items.Add(AllFileTypesText);
            if (!this.cbxFileTypesForSearch.Items.Contains(AppSession.Settings.SearchExtensions))
            {
                this.cbxFileTypesForSearch.Items.Add(AppSession.Settings.SearchExtensions);
            }
            if (!this.cbxFileTypesForSearch.Items.Contains(AppSession.Settings.SelectedSearchExtensions))
            {
                this.cbxFileTypesForSearch.Items.Add(AppSession.Settings.SelectedSearchExtensions);
            }
            // If the saved selection cannot be found, the combo falls back to index 0, the
            // all-types entry.
            int selectedIndex = this.cbxFileTypesForSearch.Items.IndexOf(AppSession.Settings.SelectedSearchExtensions);
            if (selectedIndex == -1)
            {
                selectedIndex = 0;
            }
            this.cbxFileTypesForSearch.SelectedIndex = selectedIndex;
            if (AppSession.Settings.TranslationEnabled)
            {
                // Chooses one of two translation-site addresses by comparing the current UI
                // culture's LCID with 0x804.
                if (CultureInfo.CurrentUICulture.LCID != 0x804)
                {
                    translateUrl = "http://translate.google.com/";
                }
                else
                {
                    translateUrl = "http://translate.google.cn/";
                }
                LoadTranslator(translateUrl, AppSession.Settings.TranslateFrom, AppSession.Settings.TranslateTo);
            }
            this.tmiRealtimeTranslation.Checked = AppSession.Settings.RealTimeTranslation;
            // Both logs are replayed in reverse because AddToHistory inserts at the top. For a log
            // of [a, b, c], c is added first and a last, so a ends up at the top.
            foreach (string searchTerm in Enumerable.Reverse(AppSession.Settings.SearchLog))
            {
                this.AddToHistory(searchTerm, null);
            }
            foreach (string replacementTerm in Enumerable.Reverse(AppSession.Settings.ReplaceLog))
            {
                this.AddToHistory(null, replacementTerm);
            }
        }

        /// <summary>
        /// An empty search term does nothing. Otherwise the term is recorded in history, tab 0 is
        /// selected while the search runs, and the search starts with the current check box and
        /// combo states.
        /// </summary>
        private void btnSearchAll_Click(object sender, EventArgs e)
        {
            string searchValue = this.tbxSearchTerm.Text;
            if (searchValue.Length != 0)
            {
                this.AddToHistory(searchValue, null);
                MainLayout.Tabs.SelectedIndex = 0;
                this.StartSearch(searchValue, this.GetSearchPath(), this.chxIncludeSubFolders.Checked, this.chxMatchCase.Checked, this.chxMatchWholeWord.Checked, this.chxUseRegularExp.Checked, this.GetSelectedFileTypes());
            }
        }

        /// <summary>
        /// Needs a non-empty search term and a Yes in the confirmation box. An empty replacement
        /// term is allowed: it is passed to the task but not added to history, because AddToHistory
        /// skips empty strings.
        /// </summary>
        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            string searchTerm = this.tbxSearchTerm.Text;
            if (searchTerm.Length != 0 && (MessageBoxHelper.ShowAlert(this.ParentForm, LanguageStrings.GetString("sAskReplaceAllFiles"), LanguageStrings.GetString("sTipReplaceAllFiles"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                this.AddToHistory(searchTerm, this.tbxReplacementTerm.Text);
                MainLayout.Tabs.SelectedIndex = 0;
                this.StartReplaceAll(this.tbxSearchTerm.Text, this.tbxReplacementTerm.Text, this.GetSearchPath(), this.chxIncludeSubFolders.Checked, this.chxMatchCase.Checked, this.chxMatchWholeWord.Checked, this.chxUseRegularExp.Checked, this.GetSelectedFileTypes());
            }
        }

        /// <summary>
        /// Index 0 of the scope combo means the whole project directory. Any other index means the
        /// node selected in the project explorer.
        /// </summary>
        private string GetSearchPath()
        {
            if (this.cbxSearchinFolder.SelectedIndex == 0)
            {
                return MainLayout.ProjectExplorer.Workspace.WorkDirPath;
            }
            FileNode selectedNode = MainLayout.ProjectExplorer.CategoryTree.SelectedFileNode;
            // The selected node counts only if it has an entry whose kind is not Unknown. Otherwise
            // the search falls back to the project root, so there is always a path to search.
            if (((selectedNode != null) && (selectedNode.Entry != null)) && (selectedNode.Entry.FileType != EntryKind.Unknown))
            {
                return selectedNode.Entry.Path;
            }
            return MainLayout.ProjectExplorer.Workspace.WorkDirPath;
        }

        /// <summary>
        /// Splits the selected entry on '|' and drops empty parts. For example, ".smali|.xml||.txt"
        /// gives [".smali", ".xml", ".txt"]. The all-types entry gives null rather than a list.
        /// </summary>
        private List<string> GetSelectedFileTypes()
        {
            if (cbxFileTypesForSearch.Text == AllFileTypesText)
            {
                return null;
            }
            List<string> list = new List<string>();
            list.AddRange(cbxFileTypesForSearch.SelectedItem.ToString().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            return list;
        }

        /// <summary>
        /// Nothing happens when no file-type entry is selected. On OK, both the full list and the
        /// chosen subset are saved to settings, and the subset is added to the combo if new and
        /// then selected, so the next search uses it.
        /// </summary>
        private void btnEditSearchFileTypes_Click(object sender, EventArgs e)
        {
            if (this.cbxFileTypesForSearch.SelectedIndex != -1)
            {
                string fileTypes;
                if (this.cbxFileTypesForSearch.SelectedItem.ToString() != AllFileTypesText)
                {
                    fileTypes = this.cbxFileTypesForSearch.SelectedItem.ToString();
                }
                else
                {
                    fileTypes = AppSession.Settings.SearchExtensions;
                }
                FileTypesSelectDialog dialog = new FileTypesSelectDialog();
                dialog.AllFileTypes = AppSession.Settings.SearchExtensions;
                dialog.SelectedFileTypes = fileTypes;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AppSession.Settings.SearchExtensions = dialog.AllFileTypes;
                    AppSession.Settings.SelectedSearchExtensions = dialog.SelectedFileTypes;
                    if (!this.cbxFileTypesForSearch.Items.Contains(AppSession.Settings.SelectedSearchExtensions))
                    {
                        this.cbxFileTypesForSearch.Items.Add(AppSession.Settings.SelectedSearchExtensions);
                    }
                    this.cbxFileTypesForSearch.SelectedIndex = this.cbxFileTypesForSearch.Items.IndexOf(AppSession.Settings.SelectedSearchExtensions);
                }
            }
        }

        /// <summary>
        /// One handler serves four search-box menu items, told apart by sender. The conversions act
        /// on the selection if there is one, otherwise on the whole text, and write the result back
        /// to the same place.
        /// </summary>
        private void tmiSchWordWrap_Click(object sender, EventArgs e)
        {
            string text;
            bool hasSelectedText = this.tbxSearchTerm.SelectionLength > 0;
            if (hasSelectedText)
            {
                text = this.tbxSearchTerm.SelectedText;
            }
            else
            {
                text = this.tbxSearchTerm.Text;
            }
            string converted = string.Empty;
            // Word wrap only flips the box's setting and mirrors it in the check mark, ignoring
            // the text read above.
            if (sender == this.tmiSchWordWrap)
            {
                this.tbxSearchTerm.WordWrap = !this.tbxSearchTerm.WordWrap;
                this.tmiSchWordWrap.Checked = this.tbxSearchTerm.WordWrap;
                return;
            }
            if (sender == this.tmiSchConvertToUnicode)
            {
                converted = TextConverter.ToUnicode(text);
                if (hasSelectedText)
                {
                    this.tbxSearchTerm.SelectedText = converted;
                    return;
                }
                this.tbxSearchTerm.Text = converted;
                return;
            }
            if (sender == this.tmiSchConvertToAscII)
            {
                converted = TextConverter.ToAscii(text);
                if (!hasSelectedText)
                {
                    this.tbxSearchTerm.Text = converted;
                    return;
                }
                this.tbxSearchTerm.SelectedText = converted;
                return;
            }
            // Converts between hex and decimal. For example, "0x1F" gives "31" because
            // Convert.ToInt32 with base 16 accepts the 0x prefix, and "255" gives "0xff". A
            // negative value such as "-1" gives "0xffffffff". Any parse or overflow failure is
            // caught and leaves the text unchanged.
            if (sender == this.tmiSchHexDecimalConvert)
            {
                text = text.Trim();
                try
                {
                    if (text.ToLower().StartsWith("0x"))
                    {
                        converted = Convert.ToInt32(text, 16).ToString();
                    }
                    else
                    {
                        converted = "0x" + int.Parse(text).ToString("x");
                    }
                    if (!hasSelectedText)
                    {
                        this.tbxSearchTerm.Text = converted;
                    }
                    else
                    {
                        this.tbxSearchTerm.SelectedText = converted;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The replacement-box counterpart of tmiSchWordWrap_Click, with word wrap and the two text
        /// conversions but no hex conversion.
        /// </summary>
        private void tmiRepWordWrap_Click(object sender, EventArgs e)
        {
            string text;
            bool hasSelectedText = this.tbxReplacementTerm.SelectionLength > 0;
            if (hasSelectedText)
            {
                text = this.tbxReplacementTerm.SelectedText;
            }
            else
            {
                text = this.tbxReplacementTerm.Text;
            }
            string converted = string.Empty;
            if (sender == this.tmiRepWordWrap)
            {
                this.tbxReplacementTerm.WordWrap = !this.tbxReplacementTerm.WordWrap;
                this.tmiRepWordWrap.Checked = this.tbxReplacementTerm.WordWrap;
            }
            else if (sender == this.tmiRepConverToUnicode)
            {
                converted = TextConverter.ToUnicode(text);
                if (hasSelectedText)
                {
                    this.tbxReplacementTerm.SelectedText = converted;
                }
                else
                {
                    this.tbxReplacementTerm.Text = converted;
                }
            }
            else if (sender == this.tmiRepConvertToAscII)
            {
                converted = TextConverter.ToAscii(text);
                if (!hasSelectedText)
                {
                    this.tbxReplacementTerm.Text = converted;
                }
                else
                {
                    this.tbxReplacementTerm.SelectedText = converted;
                    return;
                }
            }
        }

        /// <summary>
        /// Clipboard and select-all items from the search box's menu, told apart by sender and
        /// applied only to the search box.
        /// </summary>
        private void tmiSelectAll_Click(object sender, EventArgs e)
        {
            if (sender == this.tmiCut)
            {
                this.tbxSearchTerm.Cut();
            }
            else if (sender == this.tmiCopy)
            {
                this.tbxSearchTerm.Copy();
            }
            else if (sender == this.tmiPaste)
            {
                this.tbxSearchTerm.Paste();
            }
            else if (sender == this.tmiSelectAll)
            {
                this.tbxSearchTerm.SelectAll();
            }
        }

        /// <summary>
        /// The same four clipboard and select-all actions, applied to the replacement box for its
        /// menu's items.
        /// </summary>
        private void miSelectAll_Click(object sender, EventArgs e)
        {
            if (sender == this.miCut)
            {
                this.tbxReplacementTerm.Cut();
            }
            else if (sender == this.miCopy)
            {
                this.tbxReplacementTerm.Copy();
            }
            else if (sender == this.miPaste)
            {
                this.tbxReplacementTerm.Paste();
            }
            else if (sender == this.miSelectAll)
            {
                this.tbxReplacementTerm.SelectAll();
            }
        }

        /// <summary>
        /// Adds either or both terms to the top of their history submenu. Null, empty or already
        /// present terms are skipped, so a repeated term keeps its old position. Once a list holds
        /// 21 items, the bottom one is removed before each insert, so it stays at 21.
        /// </summary>
        private void AddToHistory(string searchTerm, string replacementTerm = null)
        {
            ToolStripItemCollection historyItems;
            if (!string.IsNullOrEmpty(searchTerm))
            {
                historyItems = this.tmiSchHistory.DropDownItems;
                if (!this.HistoryContains(historyItems, searchTerm))
                {
                    if (this.tmiSchHistory.DropDownItems.Count > 20)
                    {
                        this.tmiSchHistory.DropDownItems.RemoveAt(this.tmiSchHistory.DropDownItems.Count - 1);
                    }
                    // The caption may be shortened by GetHistoryCaption, while the Tag keeps the
                    // full term. The click lambda and HistoryContains both use the Tag.
                    ToolStripMenuItem searchItem = new ToolStripMenuItem(this.GetHistoryCaption(searchTerm));
                    searchItem.Tag = searchTerm;
                    searchItem.Click += (sender, e) =>
                    {
                        this.tbxSearchTerm.Text = searchItem.Tag.ToString();
                    };
                    // Inserting at index 0 keeps the newest term first. At load, saved history is
                    // replayed from its last (oldest) entry, so the saved order comes back.
                    historyItems.Insert(0, searchItem);
                }
            }
            if (!string.IsNullOrEmpty(replacementTerm))
            {
                historyItems = this.tmiRepHistory.DropDownItems;
                if (!this.HistoryContains(historyItems, replacementTerm))
                {
                    if (this.tmiRepHistory.DropDownItems.Count > 20)
                    {
                        this.tmiRepHistory.DropDownItems.RemoveAt(this.tmiRepHistory.DropDownItems.Count - 1);
                    }
                    ToolStripMenuItem replacementItem = new ToolStripMenuItem(this.GetHistoryCaption(replacementTerm));
                    replacementItem.Tag = replacementTerm;
                    replacementItem.Click += (sender, e) =>
                    {
                        this.tbxReplacementTerm.Text = replacementItem.Tag.ToString();
                    };
                    historyItems.Insert(0, replacementItem);
                }
            }
        }

        private string GetHistoryCaption(string text)
        {
            text = text.Replace("\r\n", "\n");
            string[] lines = text.Split("\r\n".ToCharArray());
            if (lines.Length <= 4)
            {
                if (text.Length > 300)
                {
                    text = text.Substring(0, 300) + " ...";
                }
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < 4; i++)
                {
                    builder.AppendLine(lines[i]);
                }
                text = builder.ToString() + " ...";
            }
            return text;
        }

        /// <summary>
        /// Compares full Tag strings exactly and case-sensitively. Every item in these submenus is
        /// created by AddToHistory, so each has a Tag.
        /// </summary>
        private bool HistoryContains(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Tag.ToString() == text)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selecting everything on drag entry means the drop replaces the whole text. Any drag is
        /// accepted as a copy, but only text data is used on drop.
        /// </summary>
        private void tbxSearchTerm_DragEnter(object sender, DragEventArgs e)
        {
            this.tbxSearchTerm.SelectAll();
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Non-text drops are ignored and leave the box unchanged.
        /// </summary>
        private void tbxSearchTerm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                this.tbxSearchTerm.Text = e.Data.GetData(DataFormats.Text).ToString();
            }
        }

        private void tbxReplacementTerm_DragEnter(object sender, DragEventArgs e)
        {
            this.tbxReplacementTerm.SelectAll();
            e.Effect = DragDropEffects.Copy;
        }

        private void tbxReplacementTerm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                this.tbxReplacementTerm.Text = e.Data.GetData(DataFormats.Text).ToString();
            }
        }

        /// <summary>
        /// Disables the translation menu items until the page's DocumentCompleted handler turns
        /// them back on. It creates the browser once and schedules navigation with BeginInvoke, so
        /// navigation runs later on the UI thread. The languages are passed in the URL fragment as
        /// source|target, and the reload flag is set so that load rebinds everything.
        /// </summary>
        private void LoadTranslator(string url, string sourceLanguage, string targetLanguage)
        {
            cbxAimLangs.Enabled = false;
            cbxOrigLangs.Enabled = false;
            tmiTranslate.Enabled = false;
            tmiRealtimeTranslation.Enabled = false;
            tmiTranslateFrom.Enabled = false;
            tmiTranslateTo.Enabled = false;
            // This subscribes the handler on every call to this method.
            tbxSearchTerm.TextChanged += new EventHandler(tbxSearchTerm_TextChanged);
            if (this.translateBrowser == null)
            {
                this.translateBrowser = new WebBrowser();
                this.translateBrowser.ScriptErrorsSuppressed = true;
                this.translateBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.translateBrowser_DocumentCompleted);
            }
            base.BeginInvoke(new NavigateDelegate(this.NavigateTranslator), new object[] { url + "#" + sourceLanguage + "|" + targetLanguage });
            this.reloadTranslationPage = true;
        }

        private void NavigateTranslator(string url)
        {
            this.translateBrowser.Navigate(url);
        }

        /// <summary>
        /// Handles the first completion for each new URL. It binds the language lists, fills the
        /// menu combos once, selects saved languages if none is selected, binds the source, result,
        /// dictionary and submit elements, and restarts the poller on a reload. Any exception is
        /// swallowed, and if one occurs before the last step the translation menu items stay
        /// disabled.
        /// </summary>
        private void translateBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if ((this.lastLoadedUrl == null) || (e.Url.ToString() != this.lastLoadedUrl.ToString()))
                {
                    this.lastLoadedUrl = e.Url;
                    if (this.reloadTranslationPage || (this.sourceLanguageList == null))
                    {
                        this.sourceLanguageList = this.translateBrowser.Document.GetElementById("gt-sl");
                        HtmlElementCollection languageOptions = this.sourceLanguageList.Children;
                        // The lists are filled once; a reload keeps them and their selection.
                        if (cbxOrigLangs.Items.Count == 0)
                        {
                            foreach (HtmlElement item in languageOptions)
                            {
                                cbxOrigLangs.Items.Add(new LanguageItem(item.InnerText, item.GetAttribute("value")));
                            }
                        }
                    }
                    if (this.reloadTranslationPage || (this.targetLanguageList == null))
                    {
                        this.targetLanguageList = this.translateBrowser.Document.GetElementById("gt-tl");
                        HtmlElementCollection languageOptions = this.targetLanguageList.Children;
                        if (cbxAimLangs.Items.Count == 0)
                        {
                            foreach (HtmlElement item in languageOptions)
                            {
                                cbxAimLangs.Items.Add(new LanguageItem(item.InnerText, item.GetAttribute("value")));
                            }
                        }
                    }
                    // Choosing a language here raises SelectedIndexChanged, which reloads the
                    // translator with the chosen pair. On the next load both combos already have a
                    // selection, so this does not repeat.
                    if (this.cbxOrigLangs.SelectedIndex == -1)
                    {
                        SelectLanguage(this.cbxOrigLangs, AppSession.Settings.TranslateFrom);
                    }
                    if (this.cbxAimLangs.SelectedIndex == -1)
                    {
                        SelectLanguage(this.cbxAimLangs, AppSession.Settings.TranslateTo);
                    }
                    if (this.reloadTranslationPage || (this.sourceBox == null))
                    {
                        this.sourceBox = this.translateBrowser.Document.GetElementById("source");
                    }
                    if (this.reloadTranslationPage || (this.resultBox == null))
                    {
                        this.resultBox = this.translateBrowser.Document.GetElementById("result_box");
                    }
                    if (this.reloadTranslationPage || (this.dictionaryBox == null))
                    {
                        this.dictionaryBox = this.translateBrowser.Document.GetElementById("gt-res-dict");
                    }
                    if (this.reloadTranslationPage || (this.submitButton == null))
                    {
                        this.submitButton = this.translateBrowser.Document.GetElementById("gt-submit");
                    }
                    if (this.reloadTranslationPage)
                    {
                        if (this.translationPoller != null)
                        {
                            this.translationPoller.stopRequested = true;
                        }
                        this.translationPoller = new TranslationPoller();
                        // The poller's translation element is the result box, so translated text
                        // flows into the replacement term box.
                        this.translationPoller.translationElement = this.resultBox;
                        this.translationPoller.targetTextBox = this.tbxReplacementTerm;
                        this.translationPoller.dictionaryElement = this.dictionaryBox;
                        this.translationPoller.owner = this;
                        try
                        {
                            // The background thread lets the poller sleep between reads without
                            // blocking the UI. A failure to start the thread is ignored.
                            this.pollerThread = new Thread(new ThreadStart(this.translationPoller.PollTranslation));
                            this.pollerThread.IsBackground = true;
                            this.pollerThread.Start();
                        }
                        catch
                        {
                        }
                    }
                    this.reloadTranslationPage = false;
                    this.cbxAimLangs.Enabled = true;
                    this.cbxOrigLangs.Enabled = true;
                    this.tmiTranslate.Enabled = true;
                    this.tmiRealtimeTranslation.Enabled = true;
                    this.tmiTranslateFrom.Enabled = true;
                    this.tmiTranslateTo.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the trimmed search term into the page's source element. It needs a completed page
        /// load, since sourceBox and submitButton are null before that.
        /// </summary>
        private void tmiTranslate_Click(object sender, EventArgs e)
        {
            string text = this.tbxSearchTerm.Text.Trim();
            this.sourceBox.InnerText = text;
            if (text.Length > 200)
            {
                this.reloadTranslationPage = true;
                this.submitButton.InvokeMember("click");
            }
        }

        /// <summary>
        /// Flips the check mark and stores the new state in settings. tbxSearchTerm_TextChanged
        /// reads that setting on every edit.
        /// </summary>
        private void tmiRealtimeTranslation_Click(object sender, EventArgs e)
        {
            AppSession.Settings.RealTimeTranslation = this.tmiRealtimeTranslation.Checked = !this.tmiRealtimeTranslation.Checked;
        }

        /// <summary>
        /// Both language combos use this handler, so a change on either side reloads the page.
        /// </summary>
        private void cbxAimLangs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ChangeTranslationLanguages();
        }

        /// <summary>
        /// Reads the code of the selected item in each combo, or falls back to the page list's
        /// value attribute when nothing is selected. It saves the pair to settings and reloads the
        /// translation page with it.
        /// </summary>
        private void ChangeTranslationLanguages()
        {
            LanguageItem languageItem = this.cbxOrigLangs.SelectedItem as LanguageItem;
            string sourceLanguage = "";
            if (languageItem != null)
            {
                sourceLanguage = languageItem.LanguageCode.ToString();
            }
            else
            {
                sourceLanguage = this.sourceLanguageList.GetAttribute("value");
            }
            languageItem = this.cbxAimLangs.SelectedItem as LanguageItem;
            string targetLanguage = "";
            if (languageItem == null)
            {
                targetLanguage = this.targetLanguageList.GetAttribute("value");
            }
            else
            {
                targetLanguage = languageItem.LanguageCode.ToString();
            }
            this.lastLoadedUrl = null;
            AppSession.Settings.TranslateFrom = sourceLanguage;
            AppSession.Settings.TranslateTo = targetLanguage;
            this.LoadTranslator(SearchPane.translateUrl, sourceLanguage, targetLanguage);
        }

        /// <summary>
        /// Exchanges the selected source and target codes. If either combo has no selection, the
        /// null dereference is caught and nothing changes. Each SelectLanguage call raises
        /// SelectedIndexChanged, and with it a page reload.
        /// </summary>
        private void SwapLanguages()
        {
            try
            {
                LanguageItem languageItem = this.cbxOrigLangs.SelectedItem as LanguageItem;
                string sourceLanguage = languageItem.LanguageCode.ToString();
                languageItem = this.cbxAimLangs.SelectedItem as LanguageItem;
                string targetLanguage = languageItem.LanguageCode.ToString();
                this.SelectLanguage(this.cbxOrigLangs, targetLanguage);
                this.SelectLanguage(this.cbxAimLangs, sourceLanguage);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Matches on the code's string form. If no item matches, the current selection is left as
        /// it is.
        /// </summary>
        private void SelectLanguage(ToolStripComboBox comboBox, string languageCode)
        {
            foreach (LanguageItem item in comboBox.Items)
            {
                if (item.LanguageCode.ToString() == languageCode)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Wired to both term boxes. It uses sender so Ctrl+A selects all in whichever multi-line
        /// box has focus.
        /// </summary>
        private void tbxSearchTerm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A)
            {
                if (e.Control)
                {
                    (sender as TextBox).SelectAll();
                }
            }
        }

        /// <summary>
        /// The editor dialog is static and shared by both boxes. SaveAction is reassigned on each
        /// open so saved text goes back to the box that opened it.
        /// </summary>
        private void btnEditSearchTerm_Click(object sender, EventArgs e)
        {
            if (textEditorDialog == null)
            {
                textEditorDialog = new TextEditorDialog();
                textEditorDialog.Icon = ParentForm.Icon;
            }
            textEditorDialog.EditorText = this.tbxSearchTerm.Text;
            textEditorDialog.WordWrap = this.tbxSearchTerm.WordWrap;
            textEditorDialog.SaveAction = new Action<string>(this.SetSearchTerm);
            textEditorDialog.ShowDialog();
        }

        /// <summary>
        /// Opens the shared editor on the replacement text and its word-wrap setting. SaveAction is
        /// pointed at SetReplacementTerm so saved text returns to this box.
        /// </summary>
        private void btnReplacementTerm_Click(object sender, EventArgs e)
        {
            if (textEditorDialog == null)
            {
                textEditorDialog = new TextEditorDialog();
                textEditorDialog.Icon = this.ParentForm.Icon;
            }
            textEditorDialog.EditorText = this.tbxReplacementTerm.Text;
            textEditorDialog.WordWrap = this.tbxReplacementTerm.WordWrap;
            textEditorDialog.SaveAction = new Action<string>(this.SetReplacementTerm);
            textEditorDialog.ShowDialog();
        }

        /// <summary>
        /// Shows an image and a fixed tooltip while regex mode is on. The text is trimmed before
        /// three spaces are appended, so checking again never adds more padding. Unchecking clears
        /// the tooltip but keeps the padded text.
        /// </summary>
        private void chxUseRegularExp_CheckedChanged(object sender, EventArgs e)
        {
            this.chxUseRegularExp.Image = this.chxUseRegularExp.Checked ? Resources.InfoImage : null;
            if (this.chxUseRegularExp.Checked)
            {
                this.chxUseRegularExp.Text = chxUseRegularExp.Text.Trim() + "   ";
                this.toolTip.SetToolTip(this.chxUseRegularExp, "已启用正则查找！若是普通关键字查找请关闭本选项！");
            }
            else
            {
                this.toolTip.SetToolTip(this.chxUseRegularExp, string.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and menus and wires their events. Several handlers are
        /// shared: both term boxes use tbxSearchTerm_KeyDown, both language combos use
        /// cbxAimLangs_SelectedIndexChanged, and the conversion and clipboard items dispatch by
        /// sender. The search and replace buttons and the translation items start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chxUseRegularExp = new System.Windows.Forms.CheckBox();
            this.chxMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.chxMatchCase = new System.Windows.Forms.CheckBox();
            this.cbxFileTypesForSearch = new System.Windows.Forms.ComboBox();
            this.cbxSearchinFolder = new System.Windows.Forms.ComboBox();
            this.lblSearchIn = new System.Windows.Forms.Label();
            this.tbxReplacementTerm = new System.Windows.Forms.TextBox();
            this.cmsOpReplacement = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiRepHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiRepConverToUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiRepConvertToAscII = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiRepWordWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.miCut = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tbxSearchTerm = new System.Windows.Forms.TextBox();
            this.cmsOpSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiSchHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiSchConvertToUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiSchConvertToAscII = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiSchHexDecimalConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiSchRegularExpression = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiSchWordWrap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiRealtimeTranslation = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiTranslateFrom = new System.Windows.Forms.ToolStripMenuItem();
            this.cbxOrigLangs = new System.Windows.Forms.ToolStripComboBox();
            this.tmiTranslateTo = new System.Windows.Forms.ToolStripMenuItem();
            this.cbxAimLangs = new System.Windows.Forms.ToolStripComboBox();
            this.tmiTranslate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.chxIncludeSubFolders = new System.Windows.Forms.CheckBox();
            this.lblSupportedFileTypes = new System.Windows.Forms.Label();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.btnSearchAll = new System.Windows.Forms.Button();
            this.btnEditSearchFileTypes = new System.Windows.Forms.Button();
            this.sbtnReplacementTerm = new Net.Raldevan.ApkIDE.StateButton();
            this.sbtnSearchTerm = new Net.Raldevan.ApkIDE.StateButton();
            this.btnReplacementTerm = new System.Windows.Forms.Button();
            this.btnEditSearchTerm = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmsOpReplacement.SuspendLayout();
            this.cmsOpSearch.SuspendLayout();
            base.SuspendLayout();
            this.chxUseRegularExp.AutoSize = true;
            this.chxUseRegularExp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chxUseRegularExp.Location = new System.Drawing.Point(3, 417);
            this.chxUseRegularExp.Name = "chxUseRegularExp";
            this.chxUseRegularExp.Size = new System.Drawing.Size(162, 16);
            this.chxUseRegularExp.TabIndex = 7;
            this.chxUseRegularExp.Text = "Use Regular Expressions";
            this.chxUseRegularExp.UseVisualStyleBackColor = true;
            this.chxUseRegularExp.CheckedChanged += new System.EventHandler(this.chxUseRegularExp_CheckedChanged);
            this.chxMatchWholeWord.AutoSize = true;
            this.chxMatchWholeWord.Location = new System.Drawing.Point(3, 395);
            this.chxMatchWholeWord.Name = "chxMatchWholeWord";
            this.chxMatchWholeWord.Size = new System.Drawing.Size(120, 16);
            this.chxMatchWholeWord.TabIndex = 6;
            this.chxMatchWholeWord.Text = "Match Whole Word";
            this.chxMatchWholeWord.UseVisualStyleBackColor = true;
            this.chxMatchCase.AutoSize = true;
            this.chxMatchCase.Location = new System.Drawing.Point(3, 373);
            this.chxMatchCase.Name = "chxMatchCase";
            this.chxMatchCase.Size = new System.Drawing.Size(84, 16);
            this.chxMatchCase.TabIndex = 5;
            this.chxMatchCase.Text = "Macth Case";
            this.chxMatchCase.UseVisualStyleBackColor = true;
            this.cbxFileTypesForSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbxFileTypesForSearch.AutoCompleteCustomSource.AddRange(new string[] { ".smali|.xml|.so|.html|.htm|.txt", AllFileTypesText });
            this.cbxFileTypesForSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFileTypesForSearch.FormattingEnabled = true;
            this.cbxFileTypesForSearch.Location = new System.Drawing.Point(3, 339);
            this.cbxFileTypesForSearch.Name = "cbxFileTypesForSearch";
            this.cbxFileTypesForSearch.Size = new System.Drawing.Size(195, 20);
            this.cbxFileTypesForSearch.TabIndex = 4;
            this.cbxSearchinFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbxSearchinFolder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxSearchinFolder.FormattingEnabled = true;
            this.cbxSearchinFolder.Items.AddRange(new object[] { "Current Project", "Selected Folder/File" });
            this.cbxSearchinFolder.Location = new System.Drawing.Point(3, 301);
            this.cbxSearchinFolder.Name = "cbxSearchinFolder";
            this.cbxSearchinFolder.Size = new System.Drawing.Size(231, 20);
            this.cbxSearchinFolder.TabIndex = 3;
            this.lblSearchIn.AutoSize = true;
            this.lblSearchIn.Location = new System.Drawing.Point(1, 286);
            this.lblSearchIn.Name = "lblSearchIn";
            this.lblSearchIn.Size = new System.Drawing.Size(59, 12);
            this.lblSearchIn.TabIndex = 19;
            this.lblSearchIn.Text = "Search In";
            this.tbxReplacementTerm.AllowDrop = true;
            this.tbxReplacementTerm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbxReplacementTerm.ContextMenuStrip = this.cmsOpReplacement;
            this.tbxReplacementTerm.HideSelection = false;
            this.tbxReplacementTerm.Location = new System.Drawing.Point(3, 175);
            this.tbxReplacementTerm.Multiline = true;
            this.tbxReplacementTerm.Name = "tbxReplacementTerm";
            this.tbxReplacementTerm.ScrollBars = ScrollBars.Both;
            this.tbxReplacementTerm.Size = new System.Drawing.Size(231, 108);
            this.tbxReplacementTerm.TabIndex = 2;
            this.tbxReplacementTerm.WordWrap = false;
            this.tbxReplacementTerm.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbxReplacementTerm_DragDrop);
            this.tbxReplacementTerm.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbxReplacementTerm_DragEnter);
            this.tbxReplacementTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxSearchTerm_KeyDown);
            this.cmsOpReplacement.Items.AddRange(new ToolStripItem[] { this.tmiRepHistory, this.toolStripMenuItem4, this.tmiRepConverToUnicode, this.tmiRepConvertToAscII, this.toolStripMenuItem2, this.tmiRepWordWrap, this.toolStripMenuItem10, this.miCut, this.miCopy, this.miPaste, this.miSelectAll });
            this.cmsOpReplacement.Name = "cmsOpReplacement";
            this.cmsOpReplacement.Size = new System.Drawing.Size(187, 198);
            this.tmiRepHistory.Image = Resources.HistoryImage;
            this.tmiRepHistory.Name = "tmiRepHistory";
            this.tmiRepHistory.Size = new System.Drawing.Size(186, 22);
            this.tmiRepHistory.Text = "&History";
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(183, 6);
            this.tmiRepConverToUnicode.Name = "tmiRepConverToUnicode";
            this.tmiRepConverToUnicode.Size = new System.Drawing.Size(186, 22);
            this.tmiRepConverToUnicode.Text = "Convert to &Uncode";
            this.tmiRepConverToUnicode.Click += new System.EventHandler(this.tmiRepWordWrap_Click);
            this.tmiRepConvertToAscII.Name = "tmiRepConvertToAscII";
            this.tmiRepConvertToAscII.Size = new System.Drawing.Size(186, 22);
            this.tmiRepConvertToAscII.Text = "Convert to &ASCII";
            this.tmiRepConvertToAscII.Click += new System.EventHandler(this.tmiRepWordWrap_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
            this.tmiRepWordWrap.Name = "tmiRepWordWrap";
            this.tmiRepWordWrap.Size = new System.Drawing.Size(186, 22);
            this.tmiRepWordWrap.Text = "WordW&rap";
            this.tmiRepWordWrap.Click += new System.EventHandler(this.tmiRepWordWrap_Click);
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(183, 6);
            this.miCut.Image = Resources.CutImage;
            this.miCut.Name = "miCut";
            this.miCut.Size = new System.Drawing.Size(186, 22);
            this.miCut.Text = "Cu&t";
            this.miCut.Click += new System.EventHandler(this.miSelectAll_Click);
            this.miCopy.Image = Resources.CopyImage;
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(186, 22);
            this.miCopy.Text = "&Copy";
            this.miCopy.Click += new System.EventHandler(this.miSelectAll_Click);
            this.miPaste.Image = Resources.PasteImage;
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new System.Drawing.Size(186, 22);
            this.miPaste.Text = "&Paste";
            this.miPaste.Click += new System.EventHandler(this.miSelectAll_Click);
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(186, 22);
            this.miSelectAll.Text = "Select &All";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            this.tbxSearchTerm.AllowDrop = true;
            this.tbxSearchTerm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbxSearchTerm.ContextMenuStrip = this.cmsOpSearch;
            this.tbxSearchTerm.HideSelection = false;
            this.tbxSearchTerm.Location = new System.Drawing.Point(3, 32);
            this.tbxSearchTerm.Multiline = true;
            this.tbxSearchTerm.Name = "tbxSearchTerm";
            this.tbxSearchTerm.ScrollBars = ScrollBars.Both;
            this.tbxSearchTerm.Size = new System.Drawing.Size(231, 108);
            this.tbxSearchTerm.TabIndex = 1;
            this.tbxSearchTerm.WordWrap = false;
            this.tbxSearchTerm.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbxSearchTerm_DragDrop);
            this.tbxSearchTerm.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbxSearchTerm_DragEnter);
            this.tbxSearchTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxSearchTerm_KeyDown);
            this.cmsOpSearch.Items.AddRange(new ToolStripItem[] 
            { 
                this.tmiSchHistory, this.toolStripMenuItem3, this.tmiSchConvertToUnicode, this.tmiSchConvertToAscII, this.tmiSchHexDecimalConvert, this.toolStripMenuItem1, this.tmiSchRegularExpression, this.tmiSchWordWrap, this.toolStripMenuItem5, this.tmiRealtimeTranslation, this.tmiTranslateFrom, this.tmiTranslateTo, this.tmiTranslate, this.toolStripMenuItem6, 
                this.tmiCut, this.tmiCopy, this.tmiPaste, this.tmiSelectAll
             });
            this.cmsOpSearch.Name = "cmsOpSearch";
            this.cmsOpSearch.Size = new System.Drawing.Size(200, 336);
            this.tmiSchHistory.Image = Resources.HistoryImage;
            this.tmiSchHistory.Name = "tmiSchHistory";
            this.tmiSchHistory.Size = new System.Drawing.Size(199, 22);
            this.tmiSchHistory.Text = "&History";
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(196, 6);
            this.tmiSchConvertToUnicode.Name = "tmiSchConvertToUnicode";
            this.tmiSchConvertToUnicode.Size = new System.Drawing.Size(199, 22);
            this.tmiSchConvertToUnicode.Text = "Convert to &Unicode";
            this.tmiSchConvertToUnicode.Click += new System.EventHandler(this.tmiSchWordWrap_Click);
            this.tmiSchConvertToAscII.Name = "tmiSchConvertToAscII";
            this.tmiSchConvertToAscII.Size = new System.Drawing.Size(199, 22);
            this.tmiSchConvertToAscII.Text = "Convert to &ASCII";
            this.tmiSchConvertToAscII.Click += new System.EventHandler(this.tmiSchWordWrap_Click);
            this.tmiSchHexDecimalConvert.Name = "tmiSchHexDecimalConvert";
            this.tmiSchHexDecimalConvert.Size = new System.Drawing.Size(199, 22);
            this.tmiSchHexDecimalConvert.Text = "Hex/Decimal Convert";
            this.tmiSchHexDecimalConvert.Click += new System.EventHandler(this.tmiSchWordWrap_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(196, 6);
            this.tmiSchRegularExpression.Name = "tmiSchRegularExpression";
            this.tmiSchRegularExpression.Size = new System.Drawing.Size(199, 22);
            this.tmiSchRegularExpression.Text = "Regular &Expressions";
            this.tmiSchWordWrap.Name = "tmiSchWordWrap";
            this.tmiSchWordWrap.Size = new System.Drawing.Size(199, 22);
            this.tmiSchWordWrap.Text = "WordW&rap";
            this.tmiSchWordWrap.Click += new System.EventHandler(this.tmiSchWordWrap_Click);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(196, 6);
            this.tmiRealtimeTranslation.Enabled = false;
            this.tmiRealtimeTranslation.Name = "tmiRealtimeTranslation";
            this.tmiRealtimeTranslation.Size = new System.Drawing.Size(199, 22);
            this.tmiRealtimeTranslation.Text = "&Real-time Translation";
            this.tmiRealtimeTranslation.Click += new System.EventHandler(this.tmiRealtimeTranslation_Click);
            this.tmiTranslateFrom.DropDownItems.AddRange(new ToolStripItem[] { this.cbxOrigLangs });
            this.tmiTranslateFrom.Enabled = false;
            this.tmiTranslateFrom.Name = "tmiTranslateFrom";
            this.tmiTranslateFrom.Size = new System.Drawing.Size(199, 22);
            this.tmiTranslateFrom.Text = "Translate &From";
            this.cbxOrigLangs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxOrigLangs.Name = "cbxOrigLangs";
            this.cbxOrigLangs.Size = new System.Drawing.Size(152, 25);
            this.cbxOrigLangs.SelectedIndexChanged += new System.EventHandler(this.cbxAimLangs_SelectedIndexChanged);
            this.tmiTranslateTo.DropDownItems.AddRange(new ToolStripItem[] { this.cbxAimLangs });
            this.tmiTranslateTo.Enabled = false;
            this.tmiTranslateTo.Name = "tmiTranslateTo";
            this.tmiTranslateTo.Size = new System.Drawing.Size(199, 22);
            this.tmiTranslateTo.Text = "Translate &To";
            this.cbxAimLangs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxAimLangs.Name = "cbxAimLangs";
            this.cbxAimLangs.Size = new System.Drawing.Size(152, 25);
            this.cbxAimLangs.SelectedIndexChanged += new System.EventHandler(this.cbxAimLangs_SelectedIndexChanged);
            this.tmiTranslate.Enabled = false;
            this.tmiTranslate.Image = Resources.TranslateImage;
            this.tmiTranslate.Name = "tmiTranslate";
            this.tmiTranslate.Size = new System.Drawing.Size(199, 22);
            this.tmiTranslate.Text = "&Translate";
            this.tmiTranslate.Click += new System.EventHandler(this.tmiTranslate_Click);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(196, 6);
            this.tmiCut.Image = Resources.CutImage;
            this.tmiCut.Name = "tmiCut";
            this.tmiCut.Size = new System.Drawing.Size(199, 22);
            this.tmiCut.Text = "Cu&t";
            this.tmiCut.Click += new System.EventHandler(this.tmiSelectAll_Click);
            this.tmiCopy.Image = Resources.CopyImage;
            this.tmiCopy.Name = "tmiCopy";
            this.tmiCopy.Size = new System.Drawing.Size(199, 22);
            this.tmiCopy.Text = "&Copy";
            this.tmiCopy.Click += new System.EventHandler(this.tmiSelectAll_Click);
            this.tmiPaste.Image = Resources.PasteImage;
            this.tmiPaste.Name = "tmiPaste";
            this.tmiPaste.Size = new System.Drawing.Size(199, 22);
            this.tmiPaste.Text = "&Paste";
            this.tmiPaste.Click += new System.EventHandler(this.tmiSelectAll_Click);
            this.tmiSelectAll.Name = "tmiSelectAll";
            this.tmiSelectAll.Size = new System.Drawing.Size(199, 22);
            this.tmiSelectAll.Text = "Select &All";
            this.tmiSelectAll.Click += new System.EventHandler(this.tmiSelectAll_Click);
            this.chxIncludeSubFolders.AutoSize = true;
            this.chxIncludeSubFolders.Checked = true;
            this.chxIncludeSubFolders.CheckState = CheckState.Checked;
            this.chxIncludeSubFolders.Location = new System.Drawing.Point(3, 439);
            this.chxIncludeSubFolders.Name = "chxIncludeSubFolders";
            this.chxIncludeSubFolders.Size = new System.Drawing.Size(138, 16);
            this.chxIncludeSubFolders.TabIndex = 8;
            this.chxIncludeSubFolders.Text = "Include Sub-Folders";
            this.chxIncludeSubFolders.UseVisualStyleBackColor = true;
            this.lblSupportedFileTypes.AutoSize = true;
            this.lblSupportedFileTypes.Location = new System.Drawing.Point(1, 324);
            this.lblSupportedFileTypes.Name = "lblSupportedFileTypes";
            this.lblSupportedFileTypes.Size = new System.Drawing.Size(125, 12);
            this.lblSupportedFileTypes.TabIndex = 19;
            this.lblSupportedFileTypes.Text = "Supported File Types";
            this.btnReplaceAll.Enabled = false;
            this.btnReplaceAll.Image = Resources.ReplaceImage;
            this.btnReplaceAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnReplaceAll.Location = new System.Drawing.Point(114, 0x1d1);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new System.Drawing.Size(105, 0x17);
            this.btnReplaceAll.TabIndex = 10;
            this.btnReplaceAll.Text = "Replace All";
            this.btnReplaceAll.TextAlign = ContentAlignment.MiddleRight;
            this.btnReplaceAll.UseVisualStyleBackColor = true;
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            this.btnSearchAll.Enabled = false;
            this.btnSearchAll.Image = Resources.FindImage;
            this.btnSearchAll.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSearchAll.Location = new System.Drawing.Point(3, 0x1d1);
            this.btnSearchAll.Name = "btnSearchAll";
            this.btnSearchAll.Size = new System.Drawing.Size(105, 0x17);
            this.btnSearchAll.TabIndex = 9;
            this.btnSearchAll.Text = "Search All";
            this.btnSearchAll.TextAlign = ContentAlignment.MiddleRight;
            this.btnSearchAll.UseVisualStyleBackColor = true;
            this.btnSearchAll.Click += new System.EventHandler(this.btnSearchAll_Click);
            this.btnEditSearchFileTypes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEditSearchFileTypes.FlatStyle = FlatStyle.Popup;
            this.btnEditSearchFileTypes.Image = Resources.EditImage;
            this.btnEditSearchFileTypes.Location = new System.Drawing.Point(0xcc, 0x151);
            this.btnEditSearchFileTypes.Name = "btnEditSearchFileTypes";
            this.btnEditSearchFileTypes.Size = new System.Drawing.Size(0x1e, 0x17);
            this.btnEditSearchFileTypes.TabIndex = 0x1a;
            this.btnEditSearchFileTypes.UseVisualStyleBackColor = true;
            this.btnEditSearchFileTypes.Click += new System.EventHandler(this.btnEditSearchFileTypes_Click);
            this.sbtnReplacementTerm.ShowMenuOnClick = true;
            this.sbtnReplacementTerm.ClickedImageKey = "Clicked";
            this.sbtnReplacementTerm.ContextMenuStrip = this.cmsOpReplacement;
            this.sbtnReplacementTerm.DisabledImageKey = "Disabled";
            this.sbtnReplacementTerm.FlatStyle = FlatStyle.Popup;
            this.sbtnReplacementTerm.FocusedImageKey = "Focused";
            this.sbtnReplacementTerm.HoverImageKey = "Hover";
            this.sbtnReplacementTerm.ImageAlign = ContentAlignment.MiddleRight;
            this.sbtnReplacementTerm.ImageKey = "Normal";
            this.sbtnReplacementTerm.Location = new System.Drawing.Point(3, 146);
            this.sbtnReplacementTerm.Name = "sbtnReplacementTerm";
            this.sbtnReplacementTerm.NormalImageKey = "Normal";
            this.sbtnReplacementTerm.Size = new System.Drawing.Size(0xa8, 0x17);
            this.sbtnReplacementTerm.TabIndex = 0x1b;
            this.sbtnReplacementTerm.Text = "Replacement Term";
            this.sbtnReplacementTerm.TextAlign = ContentAlignment.MiddleLeft;
            this.sbtnReplacementTerm.UseVisualStyleBackColor = true;
            this.sbtnSearchTerm.ShowMenuOnClick = true;
            this.sbtnSearchTerm.ClickedImageKey = "Clicked";
            this.sbtnSearchTerm.ContextMenuStrip = this.cmsOpSearch;
            this.sbtnSearchTerm.DisabledImageKey = "Disabled";
            this.sbtnSearchTerm.FlatStyle = FlatStyle.Popup;
            this.sbtnSearchTerm.FocusedImageKey = "Focused";
            this.sbtnSearchTerm.HoverImageKey = "Hover";
            this.sbtnSearchTerm.ImageAlign = ContentAlignment.MiddleRight;
            this.sbtnSearchTerm.ImageKey = "Normal";
            this.sbtnSearchTerm.Location = new System.Drawing.Point(3, 3);
            this.sbtnSearchTerm.Name = "sbtnSearchTerm";
            this.sbtnSearchTerm.NormalImageKey = "Normal";
            this.sbtnSearchTerm.Size = new System.Drawing.Size(0xa8, 0x17);
            this.sbtnSearchTerm.TabIndex = 0x1b;
            this.sbtnSearchTerm.Text = "Search Term";
            this.sbtnSearchTerm.TextAlign = ContentAlignment.MiddleLeft;
            this.sbtnSearchTerm.UseVisualStyleBackColor = true;
            this.btnReplacementTerm.FlatStyle = FlatStyle.Popup;
            this.btnReplacementTerm.Image = Resources.EditImage;
            this.btnReplacementTerm.Location = new System.Drawing.Point(0xb1, 146);
            this.btnReplacementTerm.Name = "btnReplacementTerm";
            this.btnReplacementTerm.Size = new System.Drawing.Size(0x1e, 0x17);
            this.btnReplacementTerm.TabIndex = 0x1c;
            this.btnReplacementTerm.UseVisualStyleBackColor = true;
            this.btnReplacementTerm.Click += new System.EventHandler(this.btnReplacementTerm_Click);
            this.btnEditSearchTerm.FlatStyle = FlatStyle.Popup;
            this.btnEditSearchTerm.Image = Resources.EditImage;
            this.btnEditSearchTerm.Location = new System.Drawing.Point(0xb1, 3);
            this.btnEditSearchTerm.Name = "btnEditSearchTerm";
            this.btnEditSearchTerm.Size = new System.Drawing.Size(0x1e, 0x17);
            this.btnEditSearchTerm.TabIndex = 0x1c;
            this.btnEditSearchTerm.UseVisualStyleBackColor = true;
            this.btnEditSearchTerm.Click += new System.EventHandler(this.btnEditSearchTerm_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnEditSearchTerm);
            base.Controls.Add(this.btnReplacementTerm);
            base.Controls.Add(this.sbtnReplacementTerm);
            base.Controls.Add(this.sbtnSearchTerm);
            base.Controls.Add(this.btnReplaceAll);
            base.Controls.Add(this.btnSearchAll);
            base.Controls.Add(this.btnEditSearchFileTypes);
            base.Controls.Add(this.chxIncludeSubFolders);
            base.Controls.Add(this.chxUseRegularExp);
            base.Controls.Add(this.chxMatchWholeWord);
            base.Controls.Add(this.chxMatchCase);
            base.Controls.Add(this.cbxFileTypesForSearch);
            base.Controls.Add(this.cbxSearchinFolder);
            base.Controls.Add(this.lblSupportedFileTypes);
            base.Controls.Add(this.lblSearchIn);
            base.Controls.Add(this.tbxReplacementTerm);
            base.Controls.Add(this.tbxSearchTerm);
            base.Name = "SearchPane";
            base.Size = new System.Drawing.Size(0xed, 0x1f0);
            base.Load += new System.EventHandler(this.SearchPane_Load);
            this.cmsOpReplacement.ResumeLayout(false);
            this.cmsOpSearch.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Adds a result tab and switches to tab 1 only when the outcome reports at least one file.
        /// SearchCompleted is raised either way.
        /// </summary>
        private void OnSearchCompleted(WorkResult result)
        {
            if ((result.Value as SearchOutcome).FileCount > 0)
            {
                MainLayout.SearchResults.Results.AddResultTab(result.Value as SearchOutcome);
                MainLayout.Tabs.SelectedIndex = 1;
            }
            if (SearchCompleted != null)
            {
                SearchCompleted.Invoke(null);
            }
        }

        /// <summary>
        /// Raises SearchCompleted and then ReplaceCompleted, matching the two starting callbacks
        /// raised by StartReplaceAll. The result itself is not used here.
        /// </summary>
        private void OnReplaceCompleted(WorkResult result)
        {
            if (SearchCompleted != null)
            {
                SearchCompleted.Invoke(null);
            }
            if (ReplaceCompleted != null)
            {
                ReplaceCompleted.Invoke(null);
            }
        }

        /// <summary>
        /// Turns regex mode on before loading the preset pattern from the item's Tag, which also
        /// updates the check box's image and tooltip.
        /// </summary>
        private void RegexPresetItem_Click(object sender, EventArgs e)
        {
            if (!this.chxUseRegularExp.Checked)
            {
                this.chxUseRegularExp.Checked = true;
            }
            this.tbxSearchTerm.Text = (sender as ToolStripMenuItem).Tag as string;
        }

        /// <summary>
        /// Copies each edit into the page's source element only while real-time translation is on
        /// and a page has been bound.
        /// </summary>
        private void tbxSearchTerm_TextChanged(object sender, EventArgs e)
        {
            if ((this.sourceBox != null) && AppSession.Settings.RealTimeTranslation)
            {
                this.sourceBox.InnerText = this.tbxSearchTerm.Text;
            }
        }

        private void SetSearchTerm(string text)
        {
            this.tbxSearchTerm.Text = text;
        }

        private void SetReplacementTerm(string text)
        {
            this.tbxReplacementTerm.Text = text;
        }

        /// <summary>
        /// Runs on a background thread. Every 100 ms it reads the HTML element's text on the UI
        /// thread with Invoke, and when the text changes it posts an update there with BeginInvoke,
        /// because neither the page nor the controls may be touched from this thread.
        /// </summary>
        private class TranslationPoller
        {
            /// <summary>
            /// Read on the UI thread through Invoke in each pass. Its text changes are what get
            /// posted to targetTextBox.
            /// </summary>
            public HtmlElement translationElement;
            public HtmlElement dictionaryElement;
            public TextBox targetTextBox;
            public Control owner;
            /// <summary>
            /// Set from the UI thread when a new poller replaces this one, and checked once per
            /// loop pass.
            /// </summary>
            public bool stopRequested;
            public bool isFinished;
            /// <summary>
            /// Starts as null, so the first text read is posted to the box.
            /// </summary>
            private string lastText;
            private string currentText;

            public void PollTranslation()
            {
                this.isFinished = false;
                // The loop ends when stopRequested is set, when the element's COM object has
                // gone away after the page was replaced, or when the owner's handle is gone.
                // isFinished records that the loop has exited.
                while (!this.stopRequested)
                {
                    lock (this)
                    {
                        try
                        {
                            // The element is read on the UI thread through Invoke. A COM failure
                            // after the page changes, or an InvalidOperationException such as one
                            // from a missing owner handle, ends the loop.
                            this.currentText = (string)this.owner.Invoke(new Func<string>(() => this.translationElement.InnerText));
                        }
                        catch (InvalidComObjectException)
                        {
                            break;
                        }
                        catch (InvalidOperationException)
                        {
                            break;
                        }
                        if (this.currentText != this.lastText)
                        {
                            this.lastText = this.currentText;
                            try
                            {
                                // BeginInvoke posts the update without waiting, so the loop does
                                // not stall on the UI thread. Posting failures are ignored.
                                this.owner.BeginInvoke(new TextUpdateDelegate(this.UpdateTextBox), new object[] { this.lastText });
                            }
                            catch
                            {
                            }
                        }
                    }
                    Thread.Sleep(100);
                }
                this.isFinished = true;
            }

            /// <summary>
            /// Runs on the UI thread. It trims the translated text and selects it all, and any
            /// exception is ignored.
            /// </summary>
            private void UpdateTextBox(string text)
            {
                try
                {
                    this.targetTextBox.Text = text.Trim();
                    this.targetTextBox.SelectAll();
                }
                catch
                {
                }
            }

            private delegate void TextUpdateDelegate(string text);
        }

        /// <summary>
        /// Item type for the language combos. ToString returns the display name, which is what the
        /// combo shows, while LanguageCode holds the page option's value attribute.
        /// </summary>
        private class LanguageItem
        {
            private string displayName;
            private object languageCode;

            public LanguageItem(string text, object value)
            {
                this.DisplayName = text;
                this.LanguageCode = value;
            }

            public string DisplayName
            {
                get
                {
                    return this.displayName;
                }
                set
                {
                    this.displayName = value;
                }
            }

            public object LanguageCode
            {
                get
                {
                    return this.languageCode;
                }
                set
                {
                    this.languageCode = value;
                }
            }

            public override string ToString()
            {
                return this.displayName;
            }
        }

        /// <summary>
        /// Lets LoadTranslator queue NavigateTranslator through BeginInvoke with the URL as its
        /// only argument.
        /// </summary>
        private delegate void NavigateDelegate(string url);
    }
}
