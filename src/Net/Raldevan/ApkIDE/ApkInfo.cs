/*
 * Holds the metadata of one APK package and turns it into text reports. The package file is kept
 * as a FileInfo, and the name and path properties are derived from it. The version, package, SDK,
 * screen, density, permission and feature values are stored only as callers assign them; nothing
 * here reads the package itself. BuildSummary formats the core fields, and BuildFullReport adds
 * the list fields to that summary through JoinItems.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Net.Raldevan.ApkIDE {
    /// <summary>
    /// APK程序包的信息
    /// </summary>
    public class ApkInfo
    {
        /// <summary>
        /// Stays null until ApkPath is set, so ApkPath, ApkFile, ApkFileName, ApkBaseName and
        /// ApkPathWithoutExtension all need ApkPath assigned first, which the parameterless
        /// constructor does not do.
        /// </summary>
        private System.IO.FileInfo fileInfo;
        /// <summary>
        /// 图标路径
        /// </summary>
        private string iconPath;
        /// <summary>
        /// 程序版本号
        /// </summary>
        private string versionCode; 
        /// <summary>
        /// 程序显示的版本文本。 形如： 1.1.x 
        /// </summary>
        private string versionName;
        /// <summary>
        /// 包名。 形如：com.xxx.x.x
        /// </summary>
        private string packageName;
        /// <summary>
        /// 最低SDK版本
        /// </summary>
        private string minSdkVersion;
        /// <summary>
        /// 目标Target版本
        /// </summary>
        private string targetSdkVersion;
        /// <summary>
        /// APP支持屏幕大小
        /// </summary>
        private string[] supportScreens;
        /// <summary>
        /// APP支持屏幕密度 mpdi...
        /// </summary>
        private string[] supportDensities;
        /// <summary>
        /// APP功能操作权限
        /// </summary>
        private List<string> permissions;
        /// <summary>
        /// App所需功能
        /// </summary>
        private List<string> features;
        private string apkLabel;

        public ApkInfo() {
        }
        /// <summary>
        /// 通过指定文件来加载ApkInfo
        /// </summary>
        /// <param name="apkFilePath"></param>
        public ApkInfo(string apkFilePath)
            : this() {
            // Assigning through the property builds the FileInfo. The file is not required to
            // exist at this point.
            this.ApkPath = apkFilePath;
        }

        /// <summary>
        /// 图标路径
        /// </summary>
        public string IconPath {
            get { return iconPath; }
            set { iconPath = value; }
        }
        /// <summary>
        /// APK程序的版本号
        /// </summary>
        public string VersionCode {
            get { return versionCode; }
            set { versionCode = value; }
        }
        /// <summary>
        /// APK程序显示的版本文本。 形如： 1.1.x 
        /// </summary>
        public string VersionName {
            get { return versionName; }
            set { versionName = value; }
        }
        /// <summary>
        /// APK程序的包名。 形如：com.xxx.x.x
        /// </summary>
        public string PackageName {
            get { return packageName; }
            set { packageName = value; }
        }
        /// <summary>
        /// 最低SDK版本
        /// </summary>
        public string MinSdkVersion {
            get { return minSdkVersion; }
            set { minSdkVersion = value; }
        }
        /// <summary>
        /// 目标Target版本
        /// </summary>
        public string TargetSdkVersion {
            get { return targetSdkVersion; }
            set { targetSdkVersion = value; }
        }
        /// <summary>
        /// APP可支持的屏幕尺寸模式，如：
        /// --screens: 'small', 
        /// </summary>
        public string[] SupportedScreens {
            get { return supportScreens; }
            set { supportScreens = value; }
        }
        /// <summary>
        /// APP支持的显示模式，如：
        /// --densities: '160', '240', '320'
        /// </summary>
        public string[] Densities {
            get { return supportDensities; }
            set { supportDensities = value; }
        }
        /// <summary>
        /// 此程序所需的操作权限
        /// </summary>
        public List<string> Permissions {
            get { return permissions; }
            set { permissions = value; }
        }
        /// <summary>
        /// 此程序需提供的功能
        /// </summary>
        public List<string> Features {
            get { return features; }
            set { features = value; }
        }
        /// <summary>
        /// APK程序的显示名
        /// </summary>
        public string AppLabel {
            get { return apkLabel; }
            set { apkLabel = value; }
        }
        /// <summary>
        /// 基础的程序包，形如：XXX.apk
        /// </summary>
        public string ApkPath {
            get { return fileInfo.FullName; }
            // Each assignment replaces the FileInfo. A relative value is resolved by FileInfo
            // against the process's current directory, so the getter returns the full path.
            set { fileInfo = new System.IO.FileInfo(value); }
        }
        public System.IO.FileInfo ApkFile {
            get { return this.fileInfo; }
        }
        public string ApkFileName {
            get { return this.fileInfo.Name; }
        }
        public string ApkBaseName {
            get {
                string s = this.fileInfo.Name;
                // The text before the extension is kept, e.g. "app.apk" gives "app"; a name with
                // no extension is kept whole.
                int i = s.Length - this.fileInfo.Extension.Length;
                return s.Substring(0, i);
            }
        }
        /// <summary>
        /// Works like ApkBaseName but keeps the directory, e.g. "C:\a\app.apk" gives "C:\a\app".
        /// </summary>
        public string ApkPathWithoutExtension {
            get {
                string s = this.fileInfo.FullName;
                int i = s.Length - this.fileInfo.Extension.Length;
                return s.Substring(0, i);
            }
        }

        /// <summary>
        /// 解析后的的配置摘要
        /// </summary>
        /// <returns></returns>
        public string BuildSummary() {
            // Placeholders 0 to 5 take the label, version name, version code, package, min SDK and
            // target SDK, e.g.
            // "Demo\r\nVer:1.2(12)\r\nPackage:com.a.b\r\nSDKVer:9\r\nTargetSDKVer:19".
            string s = "{0}\r\n"
                + "Ver:{1}({2})\r\n"
                + "Package:{3}\r\n"
                + "SDKVer:{4}\r\n"
                + "TargetSDKVer:{5}";
            return string.Format(s, this.AppLabel, this.VersionName, this.VersionCode, this.PackageName, this.MinSdkVersion, this.TargetSdkVersion);
        }
        /// <summary>
        /// 解析后的配置摘要
        /// </summary>
        /// <returns></returns>
        public string BuildFullReport() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(this.BuildSummary());
            string baseInfo = 
                "Support-Screens:{0}\r\n" +
                "Densities:{1}\r\nFeatures:\r\n{2}\r\nPermissions:\r\n{3}";
            sb.Append(string.Format(
                baseInfo,
                this.JoinItems(this.SupportedScreens, string.Empty, " "),
                this.JoinItems(this.Densities, string.Empty, " "),
                this.JoinItems(this.Features.ToArray(), "  ", Environment.NewLine),
                this.JoinItems(this.Permissions.ToArray(), "  ", Environment.NewLine)));
            return sb.ToString();
        }
        /// <summary>
        /// The string arrays are passed as object[] through array covariance, and each item is
        /// written as prefix, ToString, separator. TrimEnd then drops the last separator along with
        /// any other trailing whitespace, e.g. {"a","b"} with prefix "  " and a new-line separator
        /// gives "  a\r\n  b". A null or empty array gives an empty string, and an item that is
        /// itself null throws.
        /// </summary>
        private string JoinItems(object[] items, string prefix, string separator) {
            if (items == null || items.Length == 0) return string.Empty;
            System.Text.StringBuilder r = new System.Text.StringBuilder();
            foreach (object item in items) {
                r.Append(prefix).Append(item.ToString()).Append(separator);
            }
            return r.ToString().TrimEnd();
        }
    }
}
