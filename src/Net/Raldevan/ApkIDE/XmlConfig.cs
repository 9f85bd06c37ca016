/*
 * Wraps an XmlDocument holding a settings tree and hands out XmlConfigNode views of it through
 * Root. It remembers the path it last loaded from or saved to. While AutoSave is on (the default),
 * loading another path, loading raw XML, creating a root or calling Dispose first writes the
 * current document to that path. Every load and save runs Validate, which throws unless all
 * element names are letters or digits.
 */
using System;
using System.IO;
using System.Xml;

namespace Net.Raldevan.ApkIDE
{
    public class XmlConfig : IDisposable
    {
        private const string DefaultXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Config></Config>";
        private XmlDocument document;
        private string loadedPath;

        public XmlConfig()
        {
            this.document = new XmlDocument();
            this.LoadXml(DefaultXml);
        }

        public XmlConfig(string path, bool create)
        {
            this.document = new XmlDocument();
            this.LoadOrCreate(path, create);
        }

        public bool Validate(bool silent)
        {
            if (!this.Root.IsValid())
            {
                if (silent)
                    return false;
                throw new Exception("This is not a valid configuration xml file! Probably duplicate children with the same names, or non-alphanumerical tagnames!");
            }
            return true;
        }

        public void CleanupEmptyNodes()
        {
            this.Root.CleanupEmpty();
        }

        private bool cleanupOnSave;
        public bool CleanupOnSave
        {
            get
            {
                return cleanupOnSave;
            }
            set
            {
                cleanupOnSave = value;
            }
        }

        private bool autoSave = true;
        public bool AutoSave
        {
            get
            {
                return autoSave;
            }
            set
            {
                autoSave = value;
            }
        }

        public void Dispose()
        {
            if (this.AutoSave)
                this.SaveToLoadedPath();
        }

        public void LoadOrCreate(string path, bool create)
        {
            // The old document is saved only when switching to a different path; reloading the
            // same path discards unsaved changes.
            if (this.AutoSave && path != this.loadedPath)
                this.SaveToLoadedPath();
            try
            {
                // Any load failure lands in the catch, including parse errors, not only a missing
                // file.
                this.document.Load(path);
            }
            catch
            {
                if (!create)
                    throw new Exception("xmldoc.Load() failed! Probably file does NOT exist!");
                this.document.LoadXml(DefaultXml);
                // Save also sets loadedPath, so the newly created file becomes the auto-save
                // target.
                this.Save(path);
            }
            // Runs before loadedPath is updated, so an invalid file throws while the previous path
            // is still remembered.
            this.Validate(false);
            this.loadedPath = path;
        }

        public void Load(string path)
        {
            this.LoadOrCreate(path, false);
        }

        public void LoadXml(string xml)
        {
            if (this.AutoSave)
                this.SaveToLoadedPath();
            this.document.LoadXml(xml);
            // Raw XML has no file behind it, so clearing the path stops later auto-saves from
            // writing anywhere.
            this.loadedPath = null;
            this.Validate(false);
        }

        public void CreateRoot(string rootName)
        {
            if (this.AutoSave)
                this.SaveToLoadedPath();
            // The root name must be letters or digits, or the Validate inside LoadXml throws.
            this.LoadXml(string.Format("<{0}></{0}>", rootName));
        }

        public void Save(string path)
        {
            this.Validate(false);
            if (this.CleanupOnSave)
                this.CleanupEmptyNodes();
            this.document.Save(path);
            this.loadedPath = path;
        }

        public void SaveTo(Stream stream)
        {
            this.Validate(false);
            if (this.CleanupOnSave)
                this.CleanupEmptyNodes();
            this.document.Save(stream);
        }

        public bool SaveToLoadedPath()
        {
            if (this.loadedPath == null)
                return false;
            this.Save(this.loadedPath);
            return true;
        }

        public bool Reload()
        {
            if (this.loadedPath == null)
                return false;
            this.Load(this.loadedPath);
            return true;
        }

        public XmlConfigNode Root
        {
            get
            {
                // Returns a new wrapper on each call, which throws if the document has no root
                // element.
                return new XmlConfigNode(this.document.DocumentElement);
            }
        }
    }
}
