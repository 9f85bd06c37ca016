/*
 * Collects the full paths of files that change under one or more folders. AddWatcher creates one
 * FileSystemWatcher per folder, and its Changed handler adds each path once to ChangedFiles.
 * IsWatching turns raising on or off for every watcher unless IsSuspended is set, in which case
 * the setter does nothing. StopWatchers disables and disposes all of them. Nothing here clears
 * ChangedFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Net.Raldevan.ApkIDE
{
    class FileChangeWatcher
    {
        /// <summary>
        /// Starts false; the Changed handler restores its watcher to this value after every event.
        /// </summary>
        private bool isWatching;
        private List<FileSystemWatcher> watchers;
        private List<string> changedFiles;
        private bool isSuspended;

        public FileChangeWatcher()
        {
            this.watchers = new List<FileSystemWatcher>();
            this.ChangedFiles = new List<string>();
        }

        public void StopWatchers()
        {
            foreach (FileSystemWatcher watcher in this.watchers)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            // After clearing, later IsWatching changes reach only watchers added afterwards.
            this.watchers.Clear();
        }

        public void AddWatcher(string path, string filter, bool includeSubdirectories = true, bool enableRaisingEvents = true)
        {
            // A null, empty or missing folder is skipped silently and no watcher is added.
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return;
            }
            // Create a new FileSystemWatcher and set its properties.
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = path;
            watcher.IncludeSubdirectories = includeSubdirectories;
            watcher.Filter = filter;
            // Only size and last-write changes raise Changed, so renames or attribute-only edits
            // are not reported.
            watcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite;
            //监视文件变化
            watcher.Filter = filter;
            // The handler runs on a thread-pool thread, so the list is updated under a lock;
            // raising is paused and set back to IsWatching in finally, even if the add throws.
            FileSystemEventHandler onChanged = delegate(object sender, FileSystemEventArgs e)
            {
                try
                {
                    //在进行其它操作之前先将文件监视关闭
                    watcher.EnableRaisingEvents = false;
                    //每当对象被改变,就会触发这个事件
                    lock (this)
                    {
                        // Paths are compared exactly, so the same file reported twice is stored
                        // once.
                        if (!this.ChangedFiles.Contains(e.FullPath))
                        {
                            this.ChangedFiles.Add(e.FullPath);
                        }
                    }                    
                }
                finally
                {
                    //别忘了最后还是要打开监视  不然只会触发一次                    
                    watcher.EnableRaisingEvents = this.isWatching;
                }
            };
            
            // Only Changed is subscribed, so Created, Deleted and Renamed are not recorded.
            // Raising starts from enableRaisingEvents, not IsWatching, so a watcher added as on
            // while IsWatching is false records one change and is then switched off by the
            // handler.
            watcher.Changed += onChanged;
            //开始监视
            watcher.EnableRaisingEvents = enableRaisingEvents;
            //保存监视器
            this.watchers.Add(watcher);
        }

        public List<string> ChangedFiles
        {
            get
            {
                return this.changedFiles;
            }
            set
            {
                this.changedFiles = value;
            }
        }

        public bool IsWatching
        {
            get
            {
                return this.isWatching;
            }
            set
            {
                // While suspended, neither the flag nor the watchers change, so the value is
                // dropped rather than applied later.
                if (this.IsSuspended)
                {
                    return;
                }
                this.isWatching = value;
                foreach (FileSystemWatcher watcher in this.watchers)
                {
                    watcher.EnableRaisingEvents = value;
                }
            }
        }

        public bool IsSuspended
        {
            get
            {
                return this.isSuspended;
            }
            set
            {
                this.isSuspended = value;
            }
        }
    }
}
