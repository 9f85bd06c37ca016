/*
 * Tests LanguageStrings, which reads XML language files from the Langs folder under the working
 * directory. String elements keyed by name feed GetString, and Form and Control elements set the
 * texts of a form and of its toolbar and context menu items. ApplyLanguage with true also replaces
 * the shared string table, so the test puts English.xml back afterwards.
 */
using System.IO;
using System.Xml;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void KeysAreLookedUpInTheEnglishFile()
        {
            TestEnvironment.FreshSettings();
            XmlDocument english = new XmlDocument();
            english.Load(Path.Combine("Langs", "English.xml"));
            // The expected text is read from the file itself, so the test does not depend on its
            // wording.
            string expected = english.SelectSingleNode("/Language/String[@key='sTipSuccessfully']").InnerText;

            Assert.Equal(expected, LanguageStrings.GetString("sTipSuccessfully"));
            // sAskSaveFile is a format string with a placeholder for a value.
            Assert.Contains("{0}", LanguageStrings.GetString("sAskSaveFile"));
        }

        [Fact]
        public void FormTextsComeFromTheLanguageFile()
        {
            Ui.Run(() =>
            {
                TestEnvironment.FreshSettings();
                string file = Path.Combine("Langs", "Test.xml");
                // A minimal language file: one string plus texts for the dialog and two of its
                // items.
                File.WriteAllText(file,
                    "<Language><String key=\"sTipSuccessfully\">Fertig.</String>" +
                    "<Form name=\"TextEditorDialog\"><Control name=\"TextEditorDialog\">Editor</Control>" +
                    "<Control name=\"tbtnSave\">Speichern</Control><Control name=\"miUndo\">Rückgängig</Control></Form></Language>");
                using (TextEditorDialog dialog = new TextEditorDialog())
                {
                    // This call passes a path under Langs while the later ones pass a bare file
                    // name; both forms are expected to find the file.
                    LanguageStrings.ApplyLanguage(dialog, "Langs\\Test.xml", false);
                    Assert.Equal("Editor", dialog.Text);
                    Assert.Equal("Speichern", FindItem(dialog, "tbtnSave"));
                    Assert.Equal("Rückgängig", FindItem(dialog, "miUndo"));
                    // Only the main window changes the string table.
                    Assert.NotEqual("Fertig.", LanguageStrings.GetString("sTipSuccessfully"));
                    LanguageStrings.ApplyLanguage(dialog, "Test.xml", true);
                    Assert.Equal("Fertig.", LanguageStrings.GetString("sTipSuccessfully"));
                    // Reapplying English restores the shared string table for other tests.
                    LanguageStrings.ApplyLanguage(dialog, "English.xml", true);
                }
                // Removed so the Langs folder holds only the real language files.
                File.Delete(file);
            });
        }

        private static string FindItem(System.Windows.Forms.Form form, string name)
        {
            foreach (System.Windows.Forms.Control control in form.Controls)
            {
                // A control may be a ToolStrip itself or carry a context menu; both item lists are
                // searched by name.
                System.Windows.Forms.ToolStrip strip = control as System.Windows.Forms.ToolStrip ?? control.ContextMenuStrip;
                if (strip != null && strip.Items.ContainsKey(name))
                    return strip.Items[name].Text;
                if (control.ContextMenuStrip != null && control.ContextMenuStrip.Items.ContainsKey(name))
                    return control.ContextMenuStrip.Items[name].Text;
            }
            // Null when no strip holds the item, so the assertion fails showing null.
            return null;
        }
    }
}
