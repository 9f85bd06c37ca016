using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Reads single entries of a zip file such as an APK or a jar.
    /// </summary>
    internal static class ZipHelper
    {
        public static void ExtractEntry(string zipPath, string entryName, string destFile)
        {
            using (ZipFile zip = new ZipFile(zipPath))
            using (Stream input = OpenEntry(zip, entryName))
            using (FileStream output = File.Create(destFile))
            {
                input.CopyTo(output);
            }
        }

        public static string ReadEntryText(string zipPath, string entryName)
        {
            using (ZipFile zip = new ZipFile(zipPath))
            using (StreamReader reader = new StreamReader(OpenEntry(zip, entryName)))
            {
                return reader.ReadToEnd();
            }
        }

        private static Stream OpenEntry(ZipFile zip, string entryName)
        {
            ZipEntry entry = zip.GetEntry(entryName);
            if (entry == null)
                throw new FileNotFoundException("No such entry in the archive.", entryName);
            // The stream reads through zip, so zip must stay open until the stream is disposed.
            return zip.GetInputStream(entry);
        }
    }
}
