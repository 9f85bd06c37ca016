/*
 * Holds an ItemKind value and a FileEntry together in a plain container. Both properties read and
 * write their backing fields directly, with no checks.
 */
using Net.Raldevan.ApkIDE.Properties;

namespace Net.Raldevan.ApkIDE.Components
{
    enum ItemKind
    {
    }

    class ProjectComponent
    {
        private ItemKind kind;
        private FileEntry entry;

        public ItemKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }
        
        public FileEntry Entry
        {
            get { return entry; }
            set { entry = value; }
        }

    }
}
