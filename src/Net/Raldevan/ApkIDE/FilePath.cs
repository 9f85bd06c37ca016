/*
 * Holds a path with backslash separators, and the constructor turns any forward slashes into
 * backslashes.
 */
using Net.Raldevan.ApkIDE;
namespace Net.Raldevan.ApkIDE{
	public class FilePath{
		public const string Separator = "\\";

		private string path;

		public FilePath()
		{
		}

		public FilePath(string path)
		{
			if (!path.Contains("/"))
			{
				this.Path = path;
				return;
			}
			this.Path = path.Replace("/", "\\");
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		/// <summary>
		/// For example, app/res/a.png splits into app, res and a.png.
		/// </summary>
		public string[] SplitPath()
		{
			return this.Path.Split("\\".ToCharArray());
		}
	}
}
