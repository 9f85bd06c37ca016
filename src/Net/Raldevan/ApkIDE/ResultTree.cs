using System.IO;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// The tree of one search: a node per file, with a node per match below it.
    /// </summary>
    internal class ResultTree : TreeView
    {
        public ResultTree()
        {
            this.HideSelection = false;
        }

        public void LoadResults(SearchResult[] results)
        {
            this.BeginUpdate();
            this.Nodes.Clear();
            foreach (SearchResult result in results)
            {
                ResultFileNode fileNode = new ResultFileNode(result);
                foreach (SearchMatch match in result.Matches)
                    fileNode.Nodes.Add(new MatchNode(match));
                this.Nodes.Add(fileNode);
            }
            this.EndUpdate();
        }
    }

    /// <summary>
    /// A file of the search result: its name, folder and number of matches.
    /// </summary>
    internal class ResultFileNode : TreeNode
    {
        private SearchResult result;

        public ResultFileNode(SearchResult result)
        {
            this.result = result;
            this.Text = string.Format("{0} ({1})  {2}", Path.GetFileName(result.FileName), result.Matches.Length, Path.GetDirectoryName(result.FileName));
            this.ToolTipText = result.FileName;
        }

        public SearchResult Result
        {
            get { return this.result; }
        }
    }

    /// <summary>
    /// One match, shown with its line number and line.
    /// </summary>
    internal class MatchNode : TreeNode
    {
        private SearchMatch match;

        public MatchNode(SearchMatch match)
        {
            this.match = match;
            this.Text = string.Format("{0}: {1}", match.Line, match.LineString.Trim());
        }

        public SearchMatch Match
        {
            get { return this.match; }
        }
    }
}
