/*
 * Wraps one file-system path and classifies it when the path is assigned: it records whether the
 * path is a file, a directory or unknown, and for text-like files it records the detected
 * encoding. Display properties decide how ToString renders the entry in lists. The text-search
 * members read the file with that encoding. They escape the query unless noEscape is set and
 * report matches with 1-based lines and 0-based columns. ReplaceInFile rewrites the file, and the
 * static helpers list a directory or convert FileInfo arrays into entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Net.Raldevan.ApkIDE {
    /// <summary>
    /// 一个基础的文件类，通过File的路径可以判断文件的属性
    /// </summary>
    public class FileEntry
    {
        public enum PathDisplay {
            FileName,
            FullPath,
            PaddedWithPath
        }

        /// <summary>
        /// 枚举，文件的类型是一个基础：文件/目录
        /// </summary>
        private EntryKind entryKind;
        /// <summary>
        /// 文件的路径或目录
        /// </summary>
        private string path;

        /// <summary>
        /// Chooses the format ToString uses. It defaults to FileName, the first enum member.
        /// </summary>
        private PathDisplay display;

        /// <summary>
        /// Used only by PaddedWithPath, and it is measured in characters.
        /// </summary>
        private int padWidth;

        private System.Text.Encoding fileEncoding;

        public FileEntry() { }
        /// <summary>
        /// 初始化一个类通过文件路径，而根据传入的文件是目录或是文件而设定类型
        /// </summary>
        /// <param name="path"></param>
        public FileEntry(string path):this()
        {
            this.Path = path;
        }

        /// <summary>
        /// Depends on the kind detected when Path was set. An entry whose path did not exist at
        /// that moment yields an empty name.
        /// </summary>
        public virtual string MFileName
        {
            get { 
                switch (entryKind)
                {
                    case EntryKind.Unknown:  return string.Empty; 
                    case EntryKind.File: return new System.IO.FileInfo(path).Name; 
                    case EntryKind.Directory: return new System.IO.DirectoryInfo(path).Name; 
                    default: return string.Empty;
                }
            }
        }
        /// <summary>
        /// 此项获取后：
        /// 获取一个完整的文件路径（绝对或是相对）
        /// 设置的时候将返回能分析出文件类型
        /// </summary>
        public string Path {
            get { return this.path; }
            // The kind is detected once, here. It is not refreshed if the file is later created or
            // deleted, so the kind-based properties reflect the disk as it was at assignment.
            set {
                this.path = value;
                this.entryKind = DetectPathKind(value);
                switch (this.entryKind)
                {
                    case EntryKind.File:
                        {
                            // The detector reads the whole file, so building an entry for a large
                            // text file costs a full read.
                            if (System.IO.File.Exists(this.Path))
                            {
                                // Encoding detection runs only on text-like files. Binary files
                                // keep a null TextEncoding.
                                if (FileKindHelper.IsTextKind(FileStructType))
                                    this.TextEncoding = EncodingDetector.DetectEncoding(this.Path);
                            }
                        } break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// 相对路径
        /// 或绝对路径
        /// </summary>
        public string AbsolutePath {
            // Any path with a colon is returned as given. Other paths are resolved against the
            // current directory, e.g. "a\b.txt" becomes "<cwd>\a\b.txt".
            get {
                if (path.Contains(":")) return path;
                return new System.IO.FileInfo(this.path).FullName;
            }
        }

        /// <summary>
        /// 文件类型
        /// </summary>
        public EntryKind FileType {
            get { return this.entryKind; }
        }

        public PathDisplay Display
        {
            get { return display; }
            set { display = value; }
        }

        public int PadWidth
        {
            get { return padWidth; }
            set { padWidth = value; }
        }

        /// <summary>
        /// 文件扩展名
        /// </summary>
        public string Extension
        {
            get {
                switch (this.FileType)
                {
                    case EntryKind.File: return System.IO.Path.GetExtension(this.path);
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Derived from the extension on each call. Unknown entries have an empty extension, and
        /// that empty value is passed to the lookup as well.
        /// </summary>
        public FileKind FileStructType {
            get {
                if (this.FileType == EntryKind.Directory) return FileKind.Directory;
                return FileKindHelper.GetKindFromExtension(this.Extension);
            }
        }
        public override string ToString()
        {
            switch (this.Display)
            {
                case PathDisplay.FileName: return this.MFileName;//显示名称
                case PathDisplay.FullPath: return this.path;//显示路径
                // Pads the name to PadWidth so the paths line up, e.g. name "a.xml" with width 8
                // gives "a.xml   " followed by the path. A name longer than the width is not cut.
                case PathDisplay.PaddedWithPath: return this.MFileName.PadRight(this.PadWidth) + this.path;//格式显示
                default: return this.path;
            }
        }
        /// <summary>
        /// 当前的目录
        /// </summary>
        public string ParentDirectory
        {
            get
            {
                switch (this.FileType)
                {
                    case EntryKind.Unknown: return string.Empty; 
                    case EntryKind.File: return new System.IO.FileInfo(path).Directory.FullName;
                    case EntryKind.Directory: return this.path;//当类型为目录时返回此目录
                    default: return string.Empty;
                }
            }
        }
        /// <summary>
        /// 获取或设置文件的编码类型 
        /// </summary>
        public Encoding TextEncoding
        {
            get
            {
                return this.fileEncoding;
            }
            set
            {
                this.fileEncoding = value;
            }
        }
        /// <summary>
        /// 判断是否存在此文件或目录
        /// </summary>
        public bool Exists
        {
            get
            {
                switch (entryKind)
                {
                    case EntryKind.Unknown: return false; //将返回为假
                    case EntryKind.File: return System.IO.File.Exists(path);
                    case EntryKind.Directory: return System.IO.Directory.Exists(path);//检查目录是否存在
                    default: return false;
                }
            }
        }
        /// <summary>
        /// Returns null rather than an empty array for files and unknown entries, so callers must
        /// check before looping.
        /// </summary>
        public FileEntry[] GetChildren()
        {
            if (FileType == EntryKind.Directory) return ListChildren(this.Path);
            else {
                return null;
            }
        }
        /// <summary>
        /// 通过给定的正则表达式去匹配当前文件的匹配项
        /// </summary>
        public bool ContainsText(string reg, bool matchCase, bool wholeWord, bool noEscape) {
            string template;
            if (noEscape) template = reg;
            else template = EscapeRegexChars(reg);
            string txt = FileHelper.GetString(this.Path, this.TextEncoding);
            bool isMatch;
            if (noEscape) isMatch = Regex.Match(txt, template).Success;
            else isMatch = OnRegexMatch(template, txt, matchCase, wholeWord);
            return isMatch;
        }
        /// <summary>
        /// Returns null when there is no match, and otherwise one SearchResult holding a
        /// SearchMatch for each match, in order.
        /// </summary>
        public SearchResult FindMatches(string reg, bool matchCase, bool wholeWord, bool noEscape) {
            string template;
            if (noEscape) template = reg;
            else template = EscapeRegexChars(reg);
            string txt = FileHelper.GetString(this.Path, this.TextEncoding);
            string[] lines; List<SearchMatch> reslist;
            int[] lineAndColumn;
            MatchCollection matchCollection;
            // With noEscape the pattern runs with default options, so the matchCase and wholeWord
            // flags have no effect.
            if (noEscape) matchCollection = Regex.Matches(txt, template);
            else matchCollection = OnRegexMatches(template, txt, matchCase, wholeWord);
            if (matchCollection.Count > 0) {
                reslist = new List<SearchMatch>();
                // CRLF is turned into LF before splitting, so lines[i] holds line i+1 without a
                // trailing '\r'. Line is 1-based, hence the Line-1 below.
                lines = txt.Replace("\r\n", "\n").Split("\n".ToCharArray());
                SearchResult res = new SearchResult();
                res.FileName = this.Path;
                foreach (Match item in matchCollection) {
                    SearchMatch searchMatch = new SearchMatch();
                    searchMatch.ResultString = item.Value;
                    lineAndColumn = getLineIndex(txt, item.Index);
                    searchMatch.Line = lineAndColumn[0];
                    searchMatch.Column = lineAndColumn[1];
                    searchMatch.TxtIndex = item.Index;
                    searchMatch.LineString = lines[searchMatch.Line-1];
                    reslist.Add(searchMatch);
                }
                res.Matches = reslist.ToArray();
                return res;
            }
            return null;
        }
        private int[] getLineIndex(string txt, int index) {
            if (index <= 0) return new int[] { 1, 0 };
            string prefix = txt.Substring(0, index);
            string[] parts = prefix.Split("\n".ToCharArray());
            int line = parts.Length;
            int column = parts[parts.Length - 1].Length;
            return new int[] { line, column };
        }
        
        /// <summary>
        /// Singleline lets '.' also match newlines. wholeWord wraps the pattern in \b anchors,
        /// which only take effect next to word characters.
        /// </summary>
        private bool OnRegexMatch(string pattern, string txt, bool matchCase, bool wholeWord) {
            System.Text.RegularExpressions.RegexOptions regexOptions = System.Text.RegularExpressions.RegexOptions.Singleline;
            // IgnoreCase is added when matchCase is false.
            if (!matchCase) {
                regexOptions |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
            }
                
            string template = pattern;
            if (wholeWord) {
                template = @"\b" + template + @"\b";
            }
            return Regex.Match(txt, template, regexOptions).Success;
        }

        /// <summary>
        /// Builds its options the same way as OnRegexMatch but returns every match, for
        /// FindMatches.
        /// </summary>
        private MatchCollection OnRegexMatches(string pattern, string txt, bool matchCase, bool wholeWord) {
            System.Text.RegularExpressions.RegexOptions regexOptions = System.Text.RegularExpressions.RegexOptions.Singleline;
            if (!matchCase) {
                regexOptions |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
            }
                
            string template = pattern;
            if (wholeWord) {
                template = @"\b" + template + @"\b";
            }
            return Regex.Matches(txt, template, regexOptions);
        }

        /// <summary>
        /// 将当前的正则表达式进行转换为Regex正则
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string EscapeRegexChars(string text) {
            // The backslash comes first on purpose. If it were escaped later, it would double the
            // backslashes already added for the other characters. Example: "a.b" becomes "a\.b".
            string specialChars = @"\.$^{[(|)*+?";
            string val = text;
            foreach (char item in specialChars) {
                val = val.Replace(item.ToString(), "\\"+item.ToString());
            }
            return val;
        }

        /// <summary>
        /// 实现替换方法，用新的字符串替换原匹配的正则
        /// </summary>
        /// <param name="reg">正则表达式</param>
        /// <param name="replacement">用于文件的替换内容</param>
        /// <param name="matchCase">是否大小写</param>
        /// <param name="wholeWord">是否开始匹配出所有</param>
        /// <param name="noEscape">是否会根据正则表达式的转义字符进行处理</param>
        /// <returns>执行替换后执行结果</returns>
        public bool ReplaceInFile(string reg, string replacement, bool matchCase, bool wholeWord, bool noEscape) {
            string okReg = null;
            System.Text.RegularExpressions.RegexOptions regexOptions;
            string template;
            if (noEscape) {
                template = reg;
            } else {
                template = EscapeRegexChars(reg);
            }
            OnReplaceRegex(template, out okReg, out regexOptions, matchCase, wholeWord);
            string txt = FileHelper.GetString(this.Path, this.TextEncoding);
            txt = Regex.Replace(txt, okReg, replacement, regexOptions);
            // Switches to UTF-8 without a BOM when the result needs more bytes than characters
            // under Encoding.Default, i.e. a multi-byte code page with non-ASCII text.
            // TextEncoding keeps that new value for later reads.
            if (this.TextEncoding != System.Text.Encoding.UTF8) {
                if (System.Text.Encoding.Default.GetByteCount(txt) > txt.Length) {
                    this.TextEncoding = new System.Text.UTF8Encoding(false);
                }
            }
            try {
                FileHelper.ModifyString(this.Path, txt, this.TextEncoding);
                return true;
            } catch {
                return false;
            }

        }
        /// <summary>
        /// 修改正则变量的格式 
        /// </summary>
        /// <param name="pattern">正则表达式</param>
        /// <param name="newPattern">新的正则变量</param>
        /// <param name="regexOptions">正则验证类型</param>
        /// <param name="matchCase">是否支持大小写</param>
        /// <param name="wholeWord">开启全部匹配，这将使用\b开头强匹配一个完整的字符，此功能不要随便开启，能匹配的不多，只能适用单词性选择</param>
        private static void OnReplaceRegex(string pattern, out string newPattern, out System.Text.RegularExpressions.RegexOptions regexOptions, bool matchCase, bool wholeWord) {
            regexOptions = System.Text.RegularExpressions.RegexOptions.Singleline;
            if (!matchCase) {
                regexOptions |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
            }
            newPattern = pattern;
            if (wholeWord) {
                newPattern = @"\b" + newPattern + @"\b";
            }
        }
        /// <summary>
        /// 枚举指定目录
        /// </summary>
        /// <param name="path">指定目录</param>
        /// <returns>一个没有进行分析的FileEntry组</returns>
        public static FileEntry[] ListChildren(string path) {
            List<FileEntry> eFiles = new List<FileEntry>();
            string[] strs = System.IO.Directory.GetDirectories(path);
            int i;
            for (i = 0; i < strs.Length; i++) {
                eFiles.Add(new FileEntry(strs[i]));
            }
            strs = System.IO.Directory.GetFiles(path);
            for (i = 0; i < strs.Length; i++) {
                eFiles.Add(new FileEntry(strs[i]));
            }
            return eFiles.ToArray();
        }
        /// <summary>
        /// 获取给定路径的文件类型
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>文件类型</returns>
        public static EntryKind DetectPathKind(string path) {
            if (System.IO.Directory.Exists(path)) {
                return EntryKind.Directory;
            } else if (System.IO.File.Exists(path)) {
                return EntryKind.File;
            } else {
                return EntryKind.Unknown;
            }
        }
        /// <summary>
        /// 当知道是文件类型时，可使用此方法效率更好
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static EntryKind GetPathKindFromAttributes(string path) {
            System.IO.FileAttributes fileAttributes = System.IO.File.GetAttributes(path);
            if ((fileAttributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory) {
                return EntryKind.Directory;
            } else {
                return EntryKind.File;
            }
        }
        /// <summary>
        /// 将FileInfo组转换为FileEntry组
        /// </summary>
        /// <param name="fileInfos"></param>
        /// <returns></returns>
        public static FileEntry[] FromFileInfos(System.IO.FileInfo[] fileInfos) {
            FileEntry[] eFiles = new FileEntry[fileInfos.Length];
            for (int i = 0; i < eFiles.Length; i++) {
                eFiles[i] = new FileEntry(fileInfos[i].FullName);
            }
            return eFiles;
        }
    }
}
