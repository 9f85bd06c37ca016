/*
 * Reads package details from an APK. ReadManifest extracts the binary AndroidManifest.xml to a
 * temp file, and ConvertBinaryXml turns it into text XML with AXMLPrinter2.jar. ParseManifest then
 * reads the package name, version code and name, and permissions into an ApkInfo, and the APK path
 * is stored on the result.
 */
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
            string binaryManifestPath = Path.GetTempFileName();
            try
            {
                ZipHelper.ExtractEntry(apkPath, "AndroidManifest.xml", binaryManifestPath);
                ApkInfo apkInfo = ParseManifest(ConvertBinaryXml(binaryManifestPath));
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
                    File.Delete(binaryManifestPath);
                }
                catch
                {
                }
            }
        }

        private string ConvertBinaryXml(string binaryXmlPath)
        {
            string textXmlPath = Path.GetTempFileName();
            CommandRunner runner = new CommandRunner();
            List<string> lines = new List<string>();
            // The first command line points PATH at the JDK's bin folder, so the java command on
            // the next line is found there.
            lines.Add(string.Format("set path={0}", Path.Combine(AppSession.JavaSdkPath, "bin")));
            // The output is redirected to a second temp file, which is then read back with its
            // detected encoding and deleted.
            lines.Add(string.Format("java -jar AXMLPrinter2.jar \"{0}\" > \"{1}\"", binaryXmlPath, textXmlPath));
            runner.Run(lines.ToArray());
            // Read as soon as Run returns, with the encoding detected from the file itself.
            string xml = FileHelper.GetString(textXmlPath, EncodingDetector.DetectEncoding(textXmlPath));
            File.Delete(textXmlPath);
            return xml;
        }

        private ApkInfo ParseManifest(string xml)
        {
            ApkInfo apkInfo = new ApkInfo();
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, DTDs and external entities in the converted XML are not fetched.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xml);
            XmlNode manifestNode = xmlDocument.SelectSingleNode("manifest");
            // A missing manifest root or package attribute throws here, and the exception
            // propagates out of ReadManifest after the temp file is removed; the label defaults to
            // the package name.
            apkInfo.PackageName = manifestNode.Attributes["package"].Value;
            apkInfo.AppLabel = apkInfo.PackageName;
            try
            {
                // A missing version attribute makes Value throw on null; the empty catch leaves
                // the property unset.
                apkInfo.VersionCode = manifestNode.Attributes["android:versionCode"].Value;
            }
            catch
            {
            }
            try
            {
                apkInfo.VersionName = manifestNode.Attributes["android:versionName"].Value;
            }
            catch
            {
            }
            List<string> permissions = new List<string>();
            // Only direct children of manifest are scanned, with names compared in lower case; a
            // uses-permission without android:name throws.
            foreach (XmlNode item in manifestNode.ChildNodes)
            {
                if (item.Name.ToLower() == "uses-permission")
                {
                    permissions.Add(item.Attributes["android:name"].Value);
                }
            }
            apkInfo.Permissions = permissions;
            return apkInfo;
        }
    }
}
