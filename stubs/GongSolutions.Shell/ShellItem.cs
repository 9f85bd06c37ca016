// Stand-in for the GongSolutions.Shell Explorer item: a file or folder named by its path.
namespace GongSolutions.Shell
{
    public class ShellItem
    {
        public ShellItem(string path)
        {
            this.Path = path;
        }

        internal string Path { get; private set; }
    }
}
