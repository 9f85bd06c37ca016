/*
 * Holds static references to the main window's panes, tab control and progress bar, so any code
 * can reach them without a MainLayout instance. The setters only store the value, and the getters
 * return null until something assigns them. ToggleExpandedPanels works on the BSE panels that host
 * three of them.
 */
namespace Net.Raldevan.ApkIDE
{
    using BSE.Windows.Forms;
    using System.Windows.Forms;

    public class MainLayout : UserControl
    {
        /// <summary>
        /// Static, so every MainLayout instance shares one set of references.
        /// </summary>
        private static ProjectPane projectExplorer;
        private static TabControl tabs;
        private static SearchPane searchView;
        private static EditorPane editor;
        private static SearchResultPane searchResults;
        private static ToolStripProgressBar progressBar;

        public MainLayout()
        {
        }

        public static ProjectPane ProjectExplorer
        {
            get
            {
                return projectExplorer;
            }
            set
            {
                projectExplorer = value;
            }
        }

        public static TabControl Tabs
        {
            get
            {
                return tabs;
            }
            set
            {
                tabs = value;
            }
        }

        public static SearchPane SearchView
        {
            get
            {
                return searchView;
            }
            set
            {
                searchView = value;
            }
        }

        public static EditorPane Editor
        {
            get
            {
                return editor;
            }
            set
            {
                editor = value;
            }
        }

        public static SearchResultPane SearchResults
        {
            get
            {
                return searchResults;
            }
            set
            {
                searchResults = value;
            }
        }

        public static ToolStripProgressBar ProgressBar
        {
            get
            {
                return progressBar;
            }
            set
            {
                progressBar = value;
            }
        }

        public static void ToggleExpandedPanels()
        {
            // Each parent must be a BSE.Windows.Forms.Panel; any other parent makes the cast null,
            // and reading Expand then throws NullReferenceException.
            BSE.Windows.Forms.Panel projectPanel = ProjectExplorer.Parent as BSE.Windows.Forms.Panel;
            BSE.Windows.Forms.Panel searchPanel = SearchView.Parent as BSE.Windows.Forms.Panel;
            BSE.Windows.Forms.Panel tabsPanel = Tabs.Parent as BSE.Windows.Forms.Panel;
            bool anyExpanded = (projectPanel.Expand || searchPanel.Expand) || tabsPanel.Expand;
            // If at least one panel is expanded, all three collapse; only when all are collapsed
            // do all three expand, e.g. expanded, collapsed, collapsed becomes all collapsed.
            projectPanel.Expand = searchPanel.Expand = tabsPanel.Expand = !anyExpanded;
        }
    }
}
