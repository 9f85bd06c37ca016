/*
 * Maps file extensions to FileKind values and marks which kinds hold text. EncodingDetector uses
 * the Ude charset detector to choose an Encoding for a file. FileEntry calls IsTextKind and
 * DetectEncoding together when it classifies a path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Net.Raldevan.ApkIDE {
    internal class FileKindHelper
    {
        private static List<FileKind> binaryKinds;
        /// <summary>
        /// 获取文件扩展名
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public static string GetExtension(FileKind kind) {
            switch (kind) {
                case FileKind.APK:return ".apk";
                case FileKind.SO: return ".so";
                case FileKind.LIB: return ".lib";
                case FileKind.DLL: return ".dll";
                case FileKind.JAVA: return ".java";
                case FileKind.SMALI: return ".smali";
                case FileKind.XML: return ".xml";
                case FileKind.PNG: return ".png";
                case FileKind.JPG: return ".jpg";
                case FileKind.JPEG: return ".jpeg";
                case FileKind.GIF: return ".gif";
                case FileKind.BMP: return ".bmp";
                case FileKind.ICO: return ".ico";
                case FileKind.TXT: return ".txt";
                case FileKind.HTM: return ".htm";
                case FileKind.HTML: return ".html";
                case FileKind.JS: return ".js";
                case FileKind.ASP: return ".asp";
                case FileKind.JSP: return ".jsp";
                case FileKind.PHP: return ".php";
                case FileKind.SQL: return ".sql";
                case FileKind.YML: return ".yml";
                case FileKind.MP3: return ".mp3";
                case FileKind.WAV: return ".wav";
                case FileKind.MID: return ".mid";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// 获取指定文件的类型
        /// </summary>
        /// <param name="fileExtension">文件扩展名。 形如： .xml, .java</param>
        /// <returns>获得的枚举形</returns>
        public static FileKind GetKindFromExtension(string fileExtension) {
            // Builds the extension list by casting 0..26 to FileKind. The index of the first match
            // is then cast back, so the result is right only when each listed kind's numeric value
            // equals its position. The comparison lowercases the input, so ".XML" maps to XML.
            List<string> extensions = new List<string>();
            for (int i = 0; i < 27; i++) {
                extensions.Add(GetExtension((FileKind)i));
            }
            if (!extensions.Contains(fileExtension.ToLower())) {
                return FileKind.Unknown;
            } else {
                return (FileKind)extensions.IndexOf(fileExtension.ToLower());
            }
        }
        /// <summary>
        /// The list is built lazily with no locking; it holds the binary kinds plus Unknown, which
        /// are not text.
        /// </summary>
        public static bool IsTextKind(FileKind kind) {
            if (binaryKinds == null) {
                binaryKinds = new List<FileKind>();
                FileKind[] kinds = new FileKind[] { 
                    FileKind.Unknown, FileKind.APK, FileKind.DLL, FileKind.GIF, FileKind.ICO, 
                    FileKind.JPEG, FileKind.JPG, FileKind.LIB, FileKind.PNG, FileKind.SO,
                    FileKind.MP3, FileKind.WAV, FileKind.MID };
                foreach (FileKind item in kinds) {
                    binaryKinds.Add(item);
                }
            }
            return !binaryKinds.Contains(kind);
        }
    }
    public class EncodingDetector
    {
        
        /// <summary>
        /// Opens the file read-only, feeds it to the detector until the detector is done or the
        /// file ends, then closes it before reading the result.
        /// </summary>
        public static Encoding DetectEncoding(string path)
        {
            Ude.CharsetDetector detector = new Ude.CharsetDetector();
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                detector.Feed(fs);
                detector.DataEnd();
            }
            try
            {
                // Encoding.GetEncoding throws for a charset name the runtime does not support.
                // That case, like an empty result, falls back to Encoding.Default.
                if (!string.IsNullOrEmpty(detector.Charset))
                    return Encoding.GetEncoding(detector.Charset);
            }
            catch
            {

            }
            return Encoding.Default;
        }
    }
}
