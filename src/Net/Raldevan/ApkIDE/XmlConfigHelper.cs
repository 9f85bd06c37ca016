/*
 * Static helpers that load and save XmlDocument files and read or write typed values in nodes
 * found by XPath from a given node. Colours are stored as "R,G,B" text by ColorToString and read
 * back by GetNodeColor. Lists written by SetNodeJoinedText are read back by GetNodeSplitValues.
 * Plain getters throw when the node is missing or its text does not parse; the OrDefault variants
 * return the default instead.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;

namespace Net.Raldevan.ApkIDE
{
    class XmlConfigHelper
    {
        #region static method

        internal static XmlDocument LoadXmlFile(string path)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            document.XmlResolver = null;
            // The finally block closes the stream even when the XML is malformed and Load throws.
            FileStream stream = new FileStream(path, FileMode.Open);
            try
            {
                document.Load(stream);
            }
            finally
            {
                stream.Close();
            }
            return document;
        }
        internal static void SaveXmlFile(string path, XmlDocument xmlDocument)
        {
            // FileMode.Create overwrites an existing file from the start.
            FileStream stream = new FileStream(path, FileMode.Create);
            xmlDocument.Save(stream);
            stream.Close();
        }

        internal static Color GetNodeColor(XmlNode xmlNode, string path)
        {
            string textColor = xmlNode.SelectSingleNode(path).InnerText;
            // "255,128,0" gives Color.FromArgb(255, 128, 0) with full alpha; empty entries are
            // dropped, so "255,,128,0" reads the same, while fewer than three numbers or a value
            // outside 0–255 throws.
            string[] rgb = textColor.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            return Color.FromArgb(
                int.Parse(rgb[0]),
                int.Parse(rgb[1]),
                int.Parse(rgb[2]));
        }
        internal static string[] GetNodeSplitValues(XmlNode xmlNode, string path, string separator)
        {
            // Each character of separator is a delimiter on its own, not the whole string.
            return xmlNode.SelectSingleNode(path).InnerText.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }
        internal static void SetNodeText(XmlNode xmlNode, string path, object value)
        {
            // A path that matches no node makes SelectSingleNode return null, so this throws.
            xmlNode.SelectSingleNode(path).InnerText = value.ToString();
        }
        internal static void SetNodeJoinedText(XmlNode xmlNode, string path, object[] values, string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object value in values)
            {
                // Every value is followed by a separator: {1, 2} with "," gives "1,2,", and the
                // trailing empty entry is dropped again by GetNodeSplitValues.
                sb.Append(value).Append(separator);
            }
            SetNodeText(xmlNode, path, sb.ToString());
        }
        internal static string GetNodeText(XmlNode xmlNode, string path)
        {
            return xmlNode.SelectSingleNode(path).InnerText;
        }
        internal static bool GetBoolOrDefault(XmlNode xmlNode, string path, bool defaultValue)
        {

            // A missing node or text that does not parse yields defaultValue.
            try
            {
                return GetBool(xmlNode, path);
            }
            catch
            {
                return defaultValue;
            }
        }
        internal static bool GetBool(XmlNode xmlNode, string path)
        {
            // bool.Parse accepts "true" or "false" in any letter case.
            return bool.Parse(XmlConfigHelper.GetNodeText(xmlNode, path));
        }
        internal static int GetInt(XmlNode xmlNode, string path)
        {
            return int.Parse(XmlConfigHelper.GetNodeText(xmlNode, path));
        }
        internal static int GetIntOrDefault(XmlNode xmlNode, string path, int defaultValue)
        {
            // A missing node, non-numeric text or a value outside the int range yields defaultValue.
            try
            {
                return GetInt(xmlNode, path);
            }
            catch
            {
                return defaultValue;
            }
        }
        internal static string ColorToString(Color color)
        {
            // Alpha is not written, so a colour read back always has full alpha.
            return color.R + "," + color.G + "," + color.B;
        }
        #endregion
    }
}
