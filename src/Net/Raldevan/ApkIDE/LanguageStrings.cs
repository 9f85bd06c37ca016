using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// The UI texts of the current language, read from a file under Langs. A language file holds
    /// the string table as &lt;String key="..."&gt; elements and, per form, the texts of its
    /// controls as &lt;Form name="FormType"&gt;&lt;Control name="controlName"&gt;text&lt;/Control&gt;.
    /// </summary>
    internal static class LanguageStrings
    {
        private const string LanguageDir = "Langs";
        private const string DefaultLanguageFile = "English.xml";
        private static Dictionary<string, string> strings;

        /// <summary>
        /// The text for a key in the current language; the key itself when the file lacks it.
        /// </summary>
        public static string GetString(string key)
        {
            if (strings == null)
            {
                string file = AppSession.Settings == null ? DefaultLanguageFile : AppSession.Settings.LanguageFilePath;
                strings = ReadStrings(LoadDocument(file));
            }
            string text;
            return strings.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Sets the texts of the form's controls from the language file. For the main window the
        /// file also becomes the current string table.
        /// </summary>
        public static void ApplyLanguage(Control root, string languageFile, bool mainWindow)
        {
            XmlDocument document = LoadDocument(languageFile);
            if (mainWindow)
                strings = ReadStrings(document);
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (XmlNode form in document.DocumentElement.SelectNodes("Form"))
            {
                if (form.Attributes["name"] != null && form.Attributes["name"].Value == root.GetType().Name)
                {
                    foreach (XmlNode control in form.SelectNodes("Control"))
                        texts[control.Attributes["name"].Value] = control.InnerText;
                }
            }
            if (texts.ContainsKey(root.Name))
                root.Text = texts[root.Name];
            ApplyTexts(root, texts);
        }

        private static void ApplyTexts(Control parent, Dictionary<string, string> texts)
        {
            foreach (Control control in parent.Controls)
            {
                if (texts.ContainsKey(control.Name))
                    control.Text = texts[control.Name];
                if (control is ToolStrip)
                    ApplyTexts((control as ToolStrip).Items, texts);
                if (control.ContextMenuStrip != null)
                    ApplyTexts(control.ContextMenuStrip.Items, texts);
                ApplyTexts(control, texts);
            }
        }

        private static void ApplyTexts(ToolStripItemCollection items, Dictionary<string, string> texts)
        {
            foreach (ToolStripItem item in items)
            {
                if (texts.ContainsKey(item.Name))
                    item.Text = texts[item.Name];
                if (item is ToolStripDropDownItem)
                    ApplyTexts((item as ToolStripDropDownItem).DropDownItems, texts);
            }
        }

        /// <summary>
        /// The file is under Langs, named by itself or by its path there ("Langs\English.xml"). A
        /// missing file falls back to the English one, so every key still has a text.
        /// </summary>
        private static XmlDocument LoadDocument(string languageFile)
        {
            string path = Path.Combine(LanguageDir, languageFile.Substring(languageFile.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
            if (!File.Exists(path))
                path = Path.Combine(LanguageDir, DefaultLanguageFile);
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(path);
            return document;
        }

        private static Dictionary<string, string> ReadStrings(XmlDocument document)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            foreach (XmlNode node in document.DocumentElement.SelectNodes("String"))
                table[node.Attributes["key"].Value] = node.InnerText;
            return table;
        }
    }
}
