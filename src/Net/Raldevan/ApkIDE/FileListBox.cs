/*
 * Adds files to the list as FileEntry items shown padded with their path. Every entry gets the
 * same pad width, so the names line up.
 */
using System;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Properties;


namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// ListBox that shows files with their names padded to a common width
    /// </summary>
    class FileListBox : ListBox
    {
        public FileListBox()
        {

        }


        public void AddFiles(System.IO.FileInfo[] files)
        {
            int maxNameLength = GetMaxNameLength(files);
            for (int i = 0; i < files.Length; i++)
            {
                System.IO.FileInfo fi = files[i];
                FileEntry entry = new FileEntry(fi.FullName);
                entry.Display = FileEntry.PathDisplay.PaddedWithPath;
                // For names "a.txt" and "readme.md" the longest is 9, so every entry gets PadWidth
                // 14.
                entry.PadWidth = maxNameLength + 5;
                Items.Add(entry);
            }
        }
        private int GetMaxNameLength(System.IO.FileInfo[] files)
        {
            // Stays 0 for an empty array, giving a pad width of 5.
            int maxLength = 0;
            for (int i = 0; i < files.Length; i++)
            {
                System.IO.FileInfo fileInfo = files[i];
                maxLength = Math.Max(maxLength, fileInfo.Name.Length);
            }
            return maxLength;
        }

    }
}
