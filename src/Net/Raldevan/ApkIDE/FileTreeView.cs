/*
 * A sorted tree of FileNodes that loads a folder's children only when the folder is first
 * expanded, and that finds and selects nodes by a backslash path. Expanding fires BeforeExpand,
 * which replaces the placeholder with real children, so a path lookup expands each node it passes
 * to make the next level searchable. A right-click can open the shell context menu for the clicked
 * item.
 */
using System.Windows.Forms;
using GongSolutions.Shell;
namespace Net.Raldevan.ApkIDE
{
	internal class FileTreeView : TreeView
	{
		public FileTreeView()
		{
			this.AllowDrop = false;
			base.Sorted = true;
			base.HideSelection = false;
			this.BeforeExpand += new TreeViewCancelEventHandler(this.OnBeforeExpandNode);
			this.MouseClick += new MouseEventHandler(this.OnTreeMouseClick);
		}

		public bool ShellMenuEnabled
		{
			get
			{
				return this.shellMenuEnabled;
			}
			set
			{
				this.shellMenuEnabled = value;
			}
		}

		public FileNode SelectedFileNode
		{
			get
			{
				return base.SelectedNode as FileNode;
			}
			set
			{
				base.SelectedNode = value;
			}
		}

		public void LoadChildren(FileNode node)
		{
			// Clearing removes the placeholder; if GetChildren returns null the node stays empty,
			// and IsLoaded then counts it as loaded.
			node.Nodes.Clear();
			FileEntry[] children = node.Entry.GetChildren();
			if (children != null)
			{
				node.AddChildren(children);
			}
		}

		public void SetRoot(string path, int imageIndex)
		{
			FileEntry entry = new FileEntry(path);
			base.Nodes.Clear();
			FileNode root = new FileNode(entry);
			root.SelectedImageIndex = (root.ImageIndex = imageIndex);
			if (entry.FileType == EntryKind.Directory)
			{
				root.AddPlaceholder();
			}
			base.Nodes.Add(root);
		}

		public FileNode SelectPath(FilePath filePath)
		{
			FileNode node = this.FindNodeByPath(filePath);
			FileNode result;
			if (node != null)
			{
				this.SelectedFileNode = node;
				result = node;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Only the first part is matched against the top-level nodes, and FindChildNode handles
		/// the rest. Nodes along the way stay expanded even when a later part has no match.
		/// </summary>
		public FileNode FindNodeByPath(FilePath filePath)
		{
			FileNode found = null;
			string[] parts = filePath.SplitPath();
			int index = 0;
			foreach (FileNode node in this.Nodes)
			{
				if (node.Entry.MFileName == parts[index])
				{
					found = node;
					found.Expand();
					index++;
					break;
				}
			}
			if (index < parts.Length && found != null)
			{
				found = this.FindChildNode(found, parts, index);
			}
			return found;
		}

		/// <summary>
		/// Returns the node matching the last part, or null once any part has no match, because a
		/// failed inner call replaces the partial result.
		/// </summary>
		public FileNode FindChildNode(FileNode parent, string[] parts, int index)
		{
			FileNode result = null;
			foreach (FileNode node in parent.Nodes)
			{
				if (node.Entry.MFileName == parts[index])
				{
					result = node;
					result.Expand();
					index++;
					if (index == parts.Length)
					{
						break;
					}
					if (index < parts.Length)
					{
						result = this.FindChildNode(result, parts, index);
					}
					break;
				}
			}
			return result;
		}

		private void OnBeforeExpandNode(object sender, TreeViewCancelEventArgs e)
		{
			FileNode node = e.Node as FileNode;
			if (!node.IsLoaded)
			{
				this.LoadChildren(node);
			}
		}

		private void OnTreeMouseClick(object sender, MouseEventArgs e)
		{
			// Any mouse button selects the node under the pointer, or clears the selection over
			// empty space.
			this.SelectedFileNode = (this.GetNodeAt(e.X, e.Y) as FileNode);
			if (this.ShellMenuEnabled && this.SelectedFileNode != null && e.Button == MouseButtons.Right)
			{
				ShellItem shellItem = new ShellItem(this.SelectedFileNode.Entry.Path);
				this.shellContextMenu = new ShellContextMenu(shellItem);
				// Errors from the shell menu are swallowed.
				try
				{
					this.shellContextMenu.ShowContextMenu(this, new System.Drawing.Point(e.X, e.Y));
				}
				catch
				{
				}
			}
		}

		private ShellContextMenu shellContextMenu;

		private bool shellMenuEnabled;
	}
}
