/*
 * Base UserControl for the IDE's editors: it holds the open file and a dirty flag, and declares
 * virtual editing commands that do nothing here, so subclasses override only what they support.
 */
namespace Net.Raldevan.ApkIDE
{
    using System.Windows.Forms;

    public class EditorControlBase : UserControl //UserControl
    {
        /// <summary>
        /// Protected so subclasses can set it directly; Open is the only place here that assigns
        /// it.
        /// </summary>
        protected FileEntry currentFile;
        private bool isDirty;

        public EditorControlBase()
        {
        }

        public virtual FileEntry CurrentFile
        {
            get
            {
                return this.currentFile;
            }
        }

        public virtual bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                this.isDirty = value;
            }
        }

        public virtual void Save()
        {
        }

        public virtual void Reload(bool isOutEdited = false)
        {
        }

        public virtual void Undo()
        {
        }

        public virtual void Redo()
        {
        }

        public virtual void Cut()
        {
        }

        public virtual void SetSelectedText(string text)
        {
        }

        public virtual void Copy()
        {
        }

        public virtual void Paste()
        {
        }

        public virtual void ShowFindAndReplaceDialog()
        {
        }

        public virtual void ShowGotoLineDialog()
        {
        }

        public virtual void OpenFolder()
        {
        }

        public virtual void OpenInSysEditor()
        {
        }

        public virtual void SelectAll()
        {
        }

        public virtual void SelectText(int start, int len)
        {
        }

        public virtual void OnOpened(params object[] args)
        {
        }

        /// <summary>
        /// The base has no selection, so it reports an empty string rather than null.
        /// </summary>
        public virtual string GetSelectedText()
        {
            return string.Empty;
        }

        /// <summary>
        /// The file is stored before OnOpened runs, so an override of OnOpened already sees it
        /// through CurrentFile; the extra args pass through unchanged.
        /// </summary>
        public virtual void Open(FileEntry file, params object[] args)
        {
            this.currentFile = file;
            this.OnOpened(args);
        }
    }
}
