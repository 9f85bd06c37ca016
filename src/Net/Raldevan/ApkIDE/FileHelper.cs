using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// File, folder and shell helpers shared by the panes and workers.
    /// </summary>
    internal static class FileHelper
    {
        /// <summary>
        /// Opens the folder that holds the file.
        /// </summary>
        public static void OpenContainingFolder(string path)
        {
            OpenFolder(Path.GetDirectoryName(Path.GetFullPath(path)));
        }

        public static void OpenFolder(string dir)
        {
            ExecuteFile(Path.GetFullPath(dir));
        }

        /// <summary>
        /// Hands a file, program, folder, URL or mailto: link to the system, which opens it with
        /// the program registered for it: the shell on Windows, the desktop's opener elsewhere.
        /// </summary>
        public static void ExecuteFile(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + target + "\"");
            else
                Process.Start(target);
        }

        /// <summary>
        /// Reads a whole text file; a null encoding lets the reader detect it.
        /// </summary>
        public static string GetString(string path, Encoding encoding)
        {
            if (encoding == null)
                return File.ReadAllText(path);
            return File.ReadAllText(path, encoding);
        }

        /// <summary>
        /// Writes a whole text file in the given encoding. A byte order mark is written only when
        /// the file being replaced started with one, so files read without a mark keep none.
        /// </summary>
        public static void ModifyString(string path, string text, Encoding encoding)
        {
            if (encoding == null)
                encoding = new UTF8Encoding(false);
            byte[] preamble = encoding.GetPreamble();
            bool keepMark = preamble.Length > 0 && File.Exists(path) && StartsWith(path, preamble);
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                if (keepMark)
                    stream.Write(preamble, 0, preamble.Length);
                byte[] bytes = encoding.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static bool StartsWith(string path, byte[] preamble)
        {
            byte[] head = new byte[preamble.Length];
            using (FileStream stream = File.OpenRead(path))
            {
                if (stream.Read(head, 0, head.Length) < head.Length)
                    return false;
            }
            for (int i = 0; i < head.Length; i++)
            {
                if (head[i] != preamble[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// An APK name is accepted when it holds only ASCII letters, digits, '_', '-' and '.',
        /// since it ends up in the tools' command lines and in the work folder names.
        /// </summary>
        public static bool IsValidFileName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, "^[A-Za-z0-9_.-]+$");
        }

        /// <summary>
        /// The file name without folder and extension, as shown in menus.
        /// </summary>
        public static string GetFileTitle(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Removes a folder with everything in it, or a single file.
        /// </summary>
        public static void Recycle(FileEntry entry)
        {
            if (Directory.Exists(entry.Path))
                Directory.Delete(entry.Path, true);
            else if (File.Exists(entry.Path))
                File.Delete(entry.Path);
        }

        public static string GetApplicationStartupPath()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// The path without its extension, folder kept: "C:\a\B.smali" gives "C:\a\B".
        /// </summary>
        public static string GetPathWithoutExtension(string path)
        {
            return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
        }

        public static string GetFileVersion(string path)
        {
            return FileVersionInfo.GetVersionInfo(path).FileVersion ?? string.Empty;
        }

        public static string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Reads a file and drops every &lt;!-- ... --&gt; comment from its text.
        /// </summary>
        public static string RemoveHtmlComment(string path, Encoding encoding)
        {
            return Regex.Replace(GetString(path, encoding), "<!--.*?-->", string.Empty, RegexOptions.Singleline);
        }
    }
}
