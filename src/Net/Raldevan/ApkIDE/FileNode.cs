/*
 * A tree node bound to one FileEntry that shows the entry's name and loads its children lazily. A
 * folder node gets one placeholder child with a null entry until real children replace it. Icons
 * come from a static map of kind to index that all nodes share, and SetIconMap must fill it before
 * any child is added.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System;

namespace Net.Raldevan.ApkIDE{
	public class FileNode : TreeNode{
		public static void SetIconMap(Dictionary<FileKind, int> iconMap, int defaultIndex)
		{
			FileNode.iconMap = iconMap;
			FileNode.defaultIconIndex = defaultIndex;
		}

		/// <summary>
		/// A kind missing from the map gets the default index, which is 0 unless SetIconMap sets
		/// another.
		/// </summary>
		public static int GetIconIndex(FileKind kind)
		{
			if (FileNode.iconMap == null)
			{
				throw new ApplicationException("JMS: Node Icon Resource are not Setted.");
			}
			if (!FileNode.iconMap.ContainsKey(kind))
			{
				return FileNode.defaultIconIndex;
			}
			return FileNode.iconMap[kind];
		}

		public FileNode(FileEntry entry)
		{
			this.Entry = entry;
		}

		public FileEntry Entry
		{
			get
			{
				return this.entry;
			}
			set
			{
				this.entry = value;
				if (this.entry != null)
				{
					base.Text = this.entry.MFileName;
					return;
				}
				base.Text = string.Empty;
			}
		}

		/// <summary>
		/// Valid only for nodes that have an entry; a placeholder has none.
		/// </summary>
		public bool IsFile
		{
			get
			{
				return this.entry.FileType == EntryKind.File;
			}
		}

		public bool IsFolder
		{
			get
			{
				return this.entry.FileType == EntryKind.Directory;
			}
		}

		public FileNode ParentFileNode
		{
			get
			{
				return base.Parent as FileNode;
			}
		}

		/// <summary>
		/// Exactly one child with a null entry means only the placeholder is there; any other
		/// count, zero included, counts as loaded.
		/// </summary>
		public bool IsLoaded
		{
			get
			{
				if (base.Nodes.Count != 1)
				{
					return true;
				}
				return base.Nodes.Count == 1 && (base.Nodes[0] as FileNode).Entry != null;
			}
		}

		/// <summary>
		/// Joins the Text of this node and each ancestor with backslashes, root first: nodes app,
		/// res and icon.png give app\res\icon.png.
		/// </summary>
		public FilePath GetFilePath()
		{
			TreeNode treeNode = this;
			StringBuilder stringBuilder = new StringBuilder(treeNode.Text);
			while ((treeNode = treeNode.Parent) != null)
			{
				stringBuilder.Insert(0, "\\").Insert(0, treeNode.Text);
			}
			return new FilePath(stringBuilder.ToString());
		}

		public FileNode AddChild(FileEntry childEntry)
		{
			FileNode node = new FileNode(childEntry);
			node.ImageIndex = (node.SelectedImageIndex = FileNode.GetIconIndex(childEntry.FileStructType));
			if (node.Entry.FileType == EntryKind.Directory)
			{
				node.AddPlaceholder();
			}
			base.Nodes.Add(node);
			return node;
		}

		public void AddChildren(FileEntry[] childEntries)
		{
			FileNode[] nodes = new FileNode[childEntries.Length];
			for (int i = 0; i < nodes.Length; i++)
			{
				nodes[i] = new FileNode(childEntries[i]);
				nodes[i].ImageIndex = (nodes[i].SelectedImageIndex = FileNode.GetIconIndex(nodes[i].Entry.FileStructType));
				if (nodes[i].Entry.FileType == EntryKind.Directory)
				{
					nodes[i].AddPlaceholder();
				}
			}
			base.Nodes.AddRange(nodes);
		}

		public FileNode AddPlaceholder()
		{
			FileNode node = new FileNode(null);
			base.Nodes.Add(node);
			return node;
		}

		/// <summary>
		/// Starts at the parent rather than this node and returns the nearest folder above, or null
		/// once past the root.
		/// </summary>
		public FileNode FindFolderAncestor()
		{
			FileNode node = this;
			while ((node = node.ParentFileNode) != null)
			{
				if (node.Entry.FileType == EntryKind.Directory)
				{
					return node;
				}
			}
			return null;
		}

		private FileEntry entry;

		private static int defaultIconIndex = 0;

		private static Dictionary<FileKind, int> iconMap;
	}
}
