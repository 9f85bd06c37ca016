/*
 * Lists the subdirectories or the files under a directory, optionally through every level below
 * it. Each public static method builds a private collector, runs its recursive Collect on the
 * starting directory and copies the collector's list into an array. The starting directory itself
 * is never part of the result. Files are filtered by comparing their lowercased extension with the
 * given type list.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// 文件夹搜索
    /// </summary>
    public class FileFinder
    {
        /// <summary>
        /// 获取文件夹
        /// </summary>        
        public static DirectoryInfo[] ListDirectories(DirectoryInfo directory, bool includeSubfolders)
        {
            
            // Each call uses a fresh collector, so results never carry over from an earlier
            // listing.
            DirectoryCollector collector = new DirectoryCollector(includeSubfolders);
            collector.Collect(directory);
            return collector.Directories.ToArray();
        }

        /// <summary>
        /// 获取文件夹以及子文件夹里的文件（以集合的方式返回）
        /// </summary>
        /// <param name="directory">文件夹</param>
        /// <param name="includeSubfolders">是否包括文件夹里的子文件夹里的文件</param>
        /// <param name="fileTypes">包含的文件类型列表，为空返回全部满足条件的文件，不为空则进行判断</param>
        public static FileInfo[] ListFiles(DirectoryInfo directory, bool includeSubfolders, List<string> fileTypes)
        {
            FileCollector collector = new FileCollector(includeSubfolders, fileTypes);
            collector.Collect(directory);

            return collector.Files.ToArray();
        }

        /// <summary>
        /// Accumulates DirectoryInfo objects in one list across recursive Collect calls; one
        /// instance serves one listing.
        /// </summary>
        private class DirectoryCollector
        {
            /// <summary>
            /// 文件夹信息的泛型列表
            /// </summary>
            private List<DirectoryInfo> directories;
            /// <summary>
            /// 是否显示子文件夹
            /// </summary>
            private bool includeSubfolders;

            public List<DirectoryInfo> Directories
            {
                get
                {
                    return directories;
                }
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public DirectoryCollector(bool includeSubFolder)
            {
                this.includeSubfolders = includeSubFolder;
                this.directories = new List<DirectoryInfo>();
            }

            /// <summary>
            /// 获取文件夹
            /// </summary>
            /// <param name="directory">文件路径</param>
            public void Collect(DirectoryInfo directory)
            {
                // All direct children are added before any of them is descended into. For a root
                // with children A and B, where A holds A1, the order is A, B, A1.
                DirectoryInfo[] directoryInfos = directory.GetDirectories();

                this.Directories.AddRange(directoryInfos);
                if (this.includeSubfolders)
                {
                    foreach (DirectoryInfo di in directoryInfos)
                    {
                        this.Collect(di);
                    }
                }
            }
        }

        /// <summary>
        /// Accumulates matching FileInfo objects across recursive Collect calls, with the type
        /// filter and subfolder flag fixed at construction.
        /// </summary>
        private class FileCollector
        {
            /// <summary>
            /// 文件信息的泛型列表
            /// </summary>
            private List<FileInfo> files;
            /// <summary>
            /// 包含的文件类型列表
            /// </summary>
            private List<string> fileTypes;
            /// <summary>
            /// 是否显示子文件夹
            /// </summary>
            private bool includeSubfolders;

            public List<FileInfo> Files
            {
                get
                {
                    return files;
                }
            }

            /// <summary>
            /// 构造函数
            /// </summary>
            public FileCollector(bool includeSubFolder, List<string> fileTypeList)
            {
                this.includeSubfolders = includeSubFolder;
                this.fileTypes = fileTypeList;

                this.files = new List<FileInfo>();
            }

            /// <summary>
            /// 获取集合里的文件
            /// </summary>
            /// <param name="directory">文件夹</param>
            public void Collect(DirectoryInfo directory)
            {
                // A directory's own files are added before its subdirectories are searched, which
                // gives a depth-first order.
                FileInfo[] fileInfoArray = directory.GetFiles();

                foreach (FileInfo fi in fileInfoArray)
                {
                    // A null or empty type list accepts every file. Otherwise the lowercased
                    // extension must equal a list entry exactly, so entries need the leading dot
                    // and lower case: "Main.SMALI" yields ".smali", which matches only if ".smali"
                    // is listed.
                    if (fileTypes == null || fileTypes.Count==0 || fileTypes.Contains(fi.Extension.ToLower()))
                    {
                        this.Files.Add(fi);
                    }
                }

                // Without includeSubfolders only the starting directory's own files are returned.
                if (this.includeSubfolders)
                {
                    DirectoryInfo[] subDirArray = directory.GetDirectories();
                    foreach (DirectoryInfo di in subDirArray)
                    {
                        this.Collect(di);
                    }
                }
            }
        }
    }
}
