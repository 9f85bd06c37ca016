using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Net.Raldevan.ApkIDE
{
    class ManifestReader
    {
        public ApkInfo ReadManifest(string apkPath)
        {
            // AndroidManifest.xml is binary inside the package, so it is extracted to a temp file
            // and converted to text before parsing.
            string text = Path.GetTempFileName();
            try
            {
                ZipHelper.ExtractEntry(apkPath, "AndroidManifest.xml", text);
                string text2 = ConvertBinaryXml(text);
                ApkInfo apkInfo = ParseManifest(text2);
                if (apkInfo != null)
                {
                    apkInfo.ApkPath = apkPath;
                }
                return apkInfo;
            }
            finally
            {
                // The extracted temp file is deleted also when reading fails; a failed delete is
                // ignored, so the parsed result is still returned.
                try
                {
                    File.Delete(text);
                }
                catch
                {
                }
            }
        }

        private string ConvertBinaryXml(string binaryXmlPath)
        {
            string text = Path.GetTempFileName();
            CommandRunner runner = new CommandRunner();
            List<string> list = new List<string>();
            list.Add(string.Format("set path={0}", Path.Combine(AppSession.JavaSdkPath, "bin")));
            // The output is redirected to a second temp file, which is then read back with its
            // detected encoding and deleted.
            list.Add(string.Format("java -jar AXMLPrinter2.jar \"{0}\" > \"{1}\"", binaryXmlPath, text));
            runner.Run(list.ToArray());
            string xml = FileHelper.GetString(text, EncodingDetector.DetectEncoding(text));
            File.Delete(text);
            return xml;
        }

        private ApkInfo ParseManifest(string xml)
        {
            ApkInfo apkInfo = new ApkInfo();
            XmlDocument xmlDocument = new XmlDocument();
            // Clearing the resolver stops the document from fetching any external resources while
            // loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xml);
            XmlNode xmlNode = xmlDocument.SelectSingleNode("manifest");
            // A missing package attribute throws out of ReadManifest. The version attributes below
            // may be absent and are left unset instead.
            apkInfo.PackageName = xmlNode.Attributes["package"].Value;
            apkInfo.AppLabel = apkInfo.PackageName;
            try
            {
                apkInfo.VersionCode = xmlNode.Attributes["android:versionCode"].Value;
            }
            catch
            {
            }
            try
            {
                apkInfo.VersionName = xmlNode.Attributes["android:versionName"].Value;
            }
            catch
            {
            }
            List<string> list = new List<string>();
            XmlNodeList childNodes = xmlNode.ChildNodes;
            foreach (XmlNode item in childNodes)
            {
                // Matched case-insensitively, and only among direct children of manifest.
                if (item.Name.ToLower() == "uses-permission")
                {
                    list.Add(item.Attributes["android:name"].Value);
                }
            }
            apkInfo.Permissions = list;
            return apkInfo;
        }
    }
}
