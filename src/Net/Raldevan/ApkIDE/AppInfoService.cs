using Net.Raldevan.ApkIDE.Properties;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
namespace Net.Raldevan.ApkIDE
{
    internal class AppInfoService
    {
        /// <summary>
        /// Returns true only when the downloaded version is higher than ProductVersion (without the
        /// build's "+commit" suffix), compared number by number. For example, "1.10.0" against
        /// "1.9.5" gives true. The latest version is handed back even when the result is false.
        /// Any exception gives false.
        /// </summary>
        public static bool IsNewerVersionAvailable(ref string latestVersion)
        {
            try
            {
                string latest = WebTextDownloader.DownloadText(Resources.ApkIdeUpdateVerUrl, System.Text.Encoding.UTF8);
                latestVersion = latest;
                return new Version(latest).CompareTo(new Version(Application.ProductVersion.Split('+')[0])) > 0;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Reads an Ads root whose children each need Msg and Url nodes. DTDs are ignored. Any
        /// error, such as a network failure or a missing node, stops loading silently, and entries
        /// added before it stay in the list.
        /// </summary>
        public static void LoadAds(List<RegexEntry> ads)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(Resources.ApkIdeAdsUrl, settings))
                {
                    xmlDocument.Load(reader);
                }
                XmlNode node = xmlDocument.SelectSingleNode("Ads");
                foreach (XmlNode xmlNode in node.ChildNodes)
                {
                    string message = xmlNode.SelectSingleNode("Msg").InnerText;
                    string url = xmlNode.SelectSingleNode("Url").InnerText;
                    ads.Add(new RegexEntry(message, url));
                }
            }
            catch
            {
            }
        }
    }
}
